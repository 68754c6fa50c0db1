/*
 * Device handler for ZMM terminals built on the IClock base class, which supplies Zk, the device
 * IDs and the list of employees to upload. It uploads users with their validity dates, turns on
 * the user valid time option, reads validity dates back into EmployeeDeviceInfo and refuses bell
 * loading. Dates move between the database form yyyyMMdd and the SDK form yyyy-MM-dd HH:mm:ss
 * through two private converters.
 */
using CommonData.Devices;
using Communication.DeviceClasses;
using ExtensionMethods;
using System;
using System.Linq;

namespace Communication.DeviceHandlers
{
    public class ZMM : IClock
    {
        public ZMM(BrabeTro.CommunicationManagerBase manager) : base(manager)
        {
        }

        /// <summary>
        /// Returns the alias unchanged from the upload list at index i.
        /// </summary>
        protected override string GetAliasEncodedForDevice(int i)
        {
            return _employeesToUpload[i].Alias;
        }

        protected override TaskExecResultItem LoadBellsToDevice()
        {
            throw new CommunicationException(Idioma.Error.LoadBellsNotSupported);
        }

        /// <summary>
        /// Writes the option as "1" and refreshes the device only when the write succeeds. Ok
        /// reports whether the write succeeded.
        /// </summary>
        protected override TaskExecResultItem AllowUserValidTimeFun()
        {
            if (Zk.SetSysOption(_iDeviceId, CommonData.Constants.Constants.DeviceConfigurationOptions.UserValidTimeFun, "1"))
            {
                Zk.RefreshData(_iDeviceId);
                return new TaskExecResultItem() { Ok = true };
            }
            else
                return new TaskExecResultItem() { Ok = false };
        }

        /// <summary>
        /// Index i selects the employee record in the upload list. The validity date is written
        /// only after the user is stored, with the hiring date at the start of the day and the
        /// dismissal date at 23:59:00. The result reflects only SSR_SetUserInfo, not the date
        /// write.
        /// </summary>
        protected override bool LoadEmployeeToDevice(int code, int privileges, string alias, string password, int i)
        {
            var res = Zk.SSR_SetUserInfo(_iDeviceId,
                code.ToString(),
                alias,
                password,
                privileges,
                true);

            if (res)
                Zk.SetUserValidDate(_iDeviceId, code.ToString(), (int)_employeesToUpload[i].ExpirationPolicy, 0,
                    GetDateForSDKFromDBFormat(_employeesToUpload[i].HiringDate),
                    GetDateForSDKFromDBFormat(_employeesToUpload[i].DismissalDate, false));


            return res;
        }

        /// <summary>
        /// Converts a yyyyMMdd database date to the SDK text form, so yyyyMMdd becomes yyyy-MM-dd
        /// 00:00:00, or 23:59:00 when inOut is false. Input shorter than eight characters throws.
        /// </summary>
        private string GetDateForSDKFromDBFormat(string p, bool inOut = true)
        {
            return $"{p.Substring(0,4)}-{p.Substring(4,2)}-{p.Substring(6,2)} {(inOut ? "00:00:00" : "23:59:00")}";
        }

        /// <summary>
        /// Reads the mode and dates for data.Code, using _deviceId parsed as an int, which throws
        /// if it is not numeric. The method always returns true.
        /// </summary>
        protected override bool GetUserValidDate(EmployeeDeviceInfo data)
        {
            int mode, number;
            string ini, end;
            bool res = true;
            Zk.GetUserValidDate(int.Parse(_deviceId), data.Code, out mode, out number, out ini, out end);
            data.ExpirationPolicy = (EmployeeExpirationPolicy)mode;
            switch(data.ExpirationPolicy)
            {
                // Only these two policies copy the SDK's start and end dates back into the record.
                case EmployeeExpirationPolicy.ValidOnlyInInterval:
                case EmployeeExpirationPolicy.NotConsiderInEmployeeCounting:
                    data.HiringDate = GetDatabaseDateFromSDKFormat(ini);
                    data.DismissalDate = GetDatabaseDateFromSDKFormat(end);
                    break;

                // Other modes leave the stored dismissal date untouched and restart validity from
                // today.
                default:
                    //SDK does not support this type of expiration
                    //we create new validity from this current date
                    data.HiringDate = DateTime.Today.ToDatabaseString();
                    break;
            }

            return res;
        }

        /// <summary>
        /// Splits on spaces and dashes and pads month and day to two digits, so parts yyyy, M and d
        /// still give eight characters. The time part is dropped.
        /// </summary>
        private string GetDatabaseDateFromSDKFormat(string startDate)
        {
            string[] x = startDate.Split(' ','-');
            return $"{x[0]}{x[1].PadLeft(2,'0')}{x[2].PadLeft(2, '0')}";
        }
    }
}
