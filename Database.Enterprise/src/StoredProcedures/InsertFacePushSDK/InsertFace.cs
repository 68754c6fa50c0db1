/*
 * Stores one face template for an employee through the company's INSERT_FACE_PUSHSDK procedure,
 * initial version 1.81. The static ExecuteProcedure sends three named parameters and appends
 * dr.CompanyId to the procedure name. It throws DatabaseConnectionErrorException on a false
 * result.
 */
using System.Collections.Generic;
using BD;
using DB.Clases;
using Shared.Common;
using Shared.Common.Serialization.OptionalBehaviour;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using CommonData.CodeLenghts;

namespace Database.Enterprise.StoredProcedures.InsertFacePushSDK
{
    public abstract class InsertFace : DBStoredProcedure
    {
        // Versión para Face
        protected const double InitialProcedureVersion = 1.81;

        protected override string Folder => "InsertFace\\";

        protected InsertFace(SoftwareType software, double version = InitialProcedureVersion) :
            base(software, "INSERT_FACE_PUSHSDK{0}", version, false)
        { }

        public static void ExecuteProcedure(TELVORIA dr, string employeeId, string faceId, string template)
        {
            // faceId must be an integer string, since int.Parse throws FormatException otherwise,
            // before the database is called. The employee id and template are sent as received.
            var parameters = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("employee_id", employeeId),
                new KeyValuePair<string, object>("face_id", int.Parse(faceId)),
                new KeyValuePair<string, object>("face_template", template)
            };

            var database = $"INSERT_FACE_PUSHSDK{dr.CompanyId}";

            if (!dr.ExecuteProcedure(database, parameters))
                throw new DB.Exceptions.DatabaseConnectionErrorException(dr.Err.Description, dr.DBException);
        }
    }
}
