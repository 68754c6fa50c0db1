// Stand-in for the terminals' SDK coclass lorrovik.CZKEUEMClass, a COM object that Mono cannot create (the first
// commit's ComImport declaration, lorrovik/src/CZKEUEMClass.cs, stays out of the build). Its members share the
// zkemkeeper SDK's signatures, so it is the zkemkeeper stand-in, on the same in-memory terminal, with the members
// that only this SDK has and the suite calls.
using System.IO;

namespace lorrovik
{
    public class CZKEUEMClass : zkemkeeper.CZKEMClass
    {
        public virtual bool SetUserHolidayEx_Spa(int dwMachineNumber, int UserNo, string StartDate, string FinishDate, int HolidayIndex)
            => StoreForUser(UserNo.ToString(), "UserHoliday", StartDate + "," + FinishDate, "/" + HolidayIndex);

        public virtual bool DeleteUserHolidayEx_Spa(int dwMachineNumber, int UserNo, int HolidayIndex)
            => Remove("UserHoliday/" + UserNo + "/" + HolidayIndex);

        public virtual bool SetWorkCodeEx_Spa(int WorkCodeID, int AWorkCode, int FlagValue, string WorkDetail)
            => Store("WorkCode/" + WorkCodeID, string.Join(",", AWorkCode, FlagValue, WorkDetail));

        public virtual bool SSR_SendFile(int FileOption, string FileName)
            => SendFile(0, FileName) && Store("SendFile/" + FileOption, Path.GetFileName(FileName));
    }
}
