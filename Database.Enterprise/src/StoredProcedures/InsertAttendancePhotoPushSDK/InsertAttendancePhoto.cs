/*
 * Stores one attendance photo by calling the company's PX_PUSH_INSERT_ATTENDANCEPHOTO procedure,
 * starting at version 1.817 rather than the 1.799 used by several sibling procedures. The Photo
 * overload only unpacks the object's fields into the field overload. That overload builds the
 * named parameters, calls the company-suffixed procedure through dr and throws
 * DatabaseConnectionErrorException when the call reports failure.
 */
using System;
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;

namespace Database.Enterprise.StoredProcedures.InsertAttendancePhotoPushSDK
{
    public abstract class InsertAttendancePhoto : DBStoredProcedure
    {
        // Versión de la 3.0.10, diferente a otros y no tiene por qué subirse siempre
        protected const double InitialProcedureVersion = 1.817;

        protected override string Folder => "InsertAttendancePhoto\\";

        protected InsertAttendancePhoto(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "PX_PUSH_INSERT_ATTENDANCEPHOTO{0}", version, false)
        { }

        public static void ExecuteProcedure(TELVORIA dr, Photo photo, bool isAccess)
        {
            ExecuteProcedure(dr, isAccess, photo.EmployeeId, photo.AuthenticationFailed, photo.DateTime, photo.PhotoImage);
        }

        public static void ExecuteProcedure(TELVORIA dr, bool isAccess, string employeeId, bool authenticationFailed, DateTime dateTime, string photo)
        {
            // The timestamp is split in two: fecha comes from the whole DateTime and hora from its
            // TimeOfDay. is_device_access is sent as a bool, while authentication_failed becomes
            // an integer, and a null photo is sent as an empty string.
            var parameters = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("is_device_access", isAccess),
                new KeyValuePair<string, object>("employee_id", employeeId.ToDatabaseField(CodeLengths.EmployeeId)),
                new KeyValuePair<string, object>("authentication_failed", authenticationFailed.ToStringExt().ToInt()),
                new KeyValuePair<string, object>("fecha", dateTime.ToDatabaseString()),
                new KeyValuePair<string, object>("hora", dateTime.TimeOfDay.ToDatabaseString()),
                new KeyValuePair<string, object>("attendance_photo", !string.IsNullOrEmpty(photo) ? photo : string.Empty)
            };

            var database = $"PX_PUSH_INSERT_ATTENDANCEPHOTO{dr.CompanyId}";

            if (!dr.ExecuteProcedure(database, parameters))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
        }
    }
}
