using System;
using CommonData.Devices;

namespace CommonData.Communications.StandaloneSDK
{
    /// <summary>
    /// A punch read from a standalone terminal's log, in the order the terminal's SDK gives a log
    /// record: the employee's number, how it was verified, the in/out state, the date and time
    /// field by field, and the work code.
    /// </summary>
    public class StandaloneSDKPunch
    {
        public StandaloneSDKPunch(DeviceLocator locator, string employeeId, int verifyMode, int inOutMode, int year, int month, int day, int hour, int minute, int second, int workCode)
        {
            Locator = locator;
            EmployeeID = employeeId;
            VerifyMode = verifyMode;
            InOutMode = inOutMode;
            Date = new DateTime(year, month, day, hour, minute, second);
            WorkCode = workCode;
        }

        public DeviceLocator Locator { get; }
        public string EmployeeID { get; }
        public int VerifyMode { get; }
        public int InOutMode { get; }
        public DateTime Date { get; }
        public int WorkCode { get; }
    }
}
