/*
 * A device handler built on `IClock` for a model with user validity periods. Employees are written
 * with `SSR_SetUserInfo`, then given a validity window from their hiring and dismissal dates,
 * which may be narrowed if today is a no-access day. Two private helpers convert between the
 * 8-digit database date and the SDK's "YYYY-MM-DD hh:mm:ss" text, in both directions. Bell loading
 * is refused, and `AllowUserValidTimeFun` turns on the device option that enforces validity
 * windows.
 */
using System;
using System.Linq;
using Communication.DeviceClasses;
using CommonData.Constants;
using CommonData.Devices;
using CommonData;
using Shared.Common;
using System.Collections.Generic;

namespace Communication.DeviceHandlers
{
    public class ZMM : IClock
    {

        internal ZMM(BrabeTro.CommunicationManagerBase communicationManager)
            : base(communicationManager)
        {
        }

        internal ZMM(string companyId)
            : base(companyId)
        {
        }

        /// <summary>
        /// The alias is returned exactly as stored, with no re-encoding or truncation.
        /// </summary>
        protected override string GetAliasEncodedForDevice(int i)
        {
            return this._employeesToUpload[i].Alias;
        }

        protected override TaskExecResultItem LoadBellsToDevice()
        {
            // Bell loading is not supported: every call throws `CommunicationException`.
            throw new CommunicationException(Communication.Idioma.Error.LoadBellsNotSupported);
        }

        protected override TaskExecResultItem AllowUserValidTimeFun()
        {

            // Data is refreshed only when the option was set. The refresh result does not affect
            // `Ok`.
            if (Zk.SetSysOption(dwMachineNumber, Constants.DeviceConfigurationOptions.UserValidTimeFun, "1"))
            {
                Zk.RefreshData(dwMachineNumber);
                return new TaskExecResultItem() { Ok = true };
            }
            else
            {
                return new TaskExecResultItem() { Ok = false };
            }
        }

        protected override bool LoadEmployeeToDevice(int code, int privileges, string alias, string password, int i)
        {

            EmployeeDeviceInfo employeeToUpload = _employeesToUpload[i];

            // The user is always written as enabled. Each later step runs only if the previous one
            // succeeded.
            bool retval = Zk.SSR_SetUserInfo(dwMachineNumber, code.ToString(), alias, password, privileges, true);

            if (retval)
            {
                // A missing hiring date becomes an empty start. The dismissal date is converted
                // with the end-of-day time.
                string startDate = employeeToUpload.HiringDate != null ? GetDateForSDKFromDBFormat(employeeToUpload.HiringDate) : string.Empty;
                string endDate = employeeToUpload.DismissalDate != null ? GetDateForSDKFromDBFormat(employeeToUpload.DismissalDate, false) : string.Empty;

                retval = Zk.SetUserValidDate(dwMachineNumber, code.ToString(), (int)employeeToUpload.ExpirationPolicy, 0, startDate, endDate);
            }

            if (retval)
            {
                // This may overwrite the window just set, blocking the user for today.
                retval = EvaluateTodayAccessible(employeeToUpload);
            }

            if (retval)
            {
                retval = Zk.RefreshData(dwMachineNumber);
            }
            else
            {
                int err = 0;
                Zk.GetLastError(ref err);
            }
            return retval;
        }

        protected bool EvaluateTodayAccessible(EmployeeDeviceInfo employeeToUpload)
        {
            // No no-access days, or none listed, means nothing changes and the result is true.
            if (employeeToUpload.NoAccessDays?.Any() != true)
            {
                return true;
            }

            DateTime today = DateTime.Today;


            List<Communication.DeviceClasses.NoAccessDays> noAccessDays = employeeToUpload.NoAccessDays?.OrderBy(nac => nac.StartDate).ToList();

            if(noAccessDays == null)
            {
                noAccessDays = new List<Communication.DeviceClasses.NoAccessDays>();
            }

            // If today falls in none of the ranges, the window is left as set and the result is
            // true.
            if (noAccessDays.FindIndex(nad => today.IsInRange(nad.StartDate, nad.EndDate)) == -1)
            {
                return true;
            }
            else
            {
                // Otherwise the window becomes yesterday 00:00:00 to yesterday 23:59:00 under the
                // `Date` policy, so the window has already ended today. A non-numeric `Code` makes
                // `int.Parse` throw.
                today = today.AddDays(-1);
                string startDate = GetDateForSDKFromDBFormat(today.ToDatabaseString());
                string endDate = GetDateForSDKFromDBFormat(today.ToDatabaseString(), false);

                return Zk.SetUserValidDate(dwMachineNumber, int.Parse(employeeToUpload.Code).ToString(), (int)EmployeeExpirationPolicy.Date, 0, startDate, endDate);
            }
        }


        private string GetDateForSDKFromDBFormat(string databaseDate, bool inOut = true)
        {
            // Formato DB: yyyyyMMdd
            // Formato SDK ZAM/ZMM => YYYY-MM-DD hh:mm:ss
            string year = databaseDate.Substring(0, 4);
            // Characters 0–3, 4–5 and 6–7 become the year, month and day. An input shorter than 8
            // characters makes `Substring` throw.
            string month = databaseDate.Substring(4, 2);
            string day = databaseDate.Substring(6, 2);

            // `inOut` true gives the start-of-day time, and false gives the end time used for end
            // dates.
            string time = inOut ? "00:00:00" : "23:59:00";

            return year + "-" + month + "-" + day + " " + time;
        }

        protected override bool GetUserValidDate(EmployeeDeviceInfo data)
        {
            int expiredFun;
            int type;
            string startDate;
            string endDate;
            bool retval = true;

            // A non-numeric `_deviceId` makes `int.Parse` throw.
            retval = Zk.GetUserValidDate(int.Parse(_deviceId), data.Code, out expiredFun, out type, out startDate, out endDate);

            if (retval)
            {
                data.ExpirationPolicy = (EmployeeExpirationPolicy)expiredFun;
                // Both date fields are filled only for the date-based policies. Any other policy
                // sets the hiring date to today and leaves the dismissal date unchanged.
                switch (data.ExpirationPolicy)
                {
                    case EmployeeExpirationPolicy.Date:
                    case EmployeeExpirationPolicy.DateAndEntries:
                        data.HiringDate = GetDatabaseDateFromSDKFormat(startDate);
                        data.DismissalDate = GetDatabaseDateFromSDKFormat(endDate);
                        break;

                    default:
                        data.HiringDate = DateTime.Today.ToDatabaseString();
                        break;
                }
            }
            else
            {
                int err = 0;

                Zk.GetLastError(ref err);
                // These two SDK error codes are treated as success, with both dates set to today.
                if (err == -4996 || err == -4993)
                {
                    string today = DateTime.Now.ToDatabaseString();

                    data.HiringDate = today;
                    data.DismissalDate = today;
                    retval = true;
                }
            }
            return retval;
        }



        private string GetDatabaseDateFromSDKFormat(string sdkDate)
        {
            // Formato SDK ZAM/ZMM => YYYY-MM-DD hh:mm:ss
            // Formato DB: yyyyyMMdd

            string[] dateParts = sdkDate.Split(new char[] { '-', ' ' });
            // Splits on '-' and ' ' and keeps the first three parts, padding month and day to two
            // digits. "YYYY-M-D hh:mm:ss" gives "YYYYMMDD", and the time is dropped.
            return string.Format("{0}{1}{2}", dateParts[0], dateParts[1].PadLeft(2, '0'), dateParts[2].PadLeft(2, '0'));
        }
    }
}
