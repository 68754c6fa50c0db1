/*
 * A device handler built on `IClock` that overrides only log reading and template writing and
 * clearing, and leaves everything else to the base class.
 */
using Communication.DeviceClasses;
using CommonData.Constants;
using Shared.Common;

namespace Communication.DeviceHandlers
{
    public class ZAM : IClock
    {
        internal ZAM(BrabeTro.CommunicationManagerBase communicationManager)
            : base(communicationManager)
        {
        }

        internal ZAM(string companyId)
            : base(companyId)
        {
        }

        protected override bool ReadGeneralLogData()
        {
            return Zk.ReadAllGLogData(dwMachineNumber);
        }

        public override bool SetUserTemplate(int deviceId, string employee, int fingerIndex, string fingerTemplate, bool overwrite)
        {
            bool retVal = false;

            // The template write, with flag 1, is wrapped in a batch update followed by a refresh.
            // If the batch can't start, nothing is written and the result is false.
            if (Zk.BeginBatchUpdate(deviceId, 1))
            {
                retVal = Zk.SetUserTmpExStr(deviceId, employee, fingerIndex, 1, fingerTemplate);
                Zk.BatchUpdate(deviceId);
                Zk.RefreshData(deviceId);
            }

            return retVal;
        }

        public override bool ClearUserTemplates(int deviceId, string employee, bool overwrite)
        {
            base.ClearUserTemplates(deviceId, employee, overwrite);

            bool retVal = false;

            // The code is normalised through an integer, so "00042" becomes "42". The extended
            // delete runs only with `overwrite`, otherwise false is returned. The base result is
            // discarded.
            string code = Utils.Conversor.StringToInt(employee).ToString();

            if (overwrite)
            {
                retVal = Zk.SSR_DelUserTmpExt(dwMachineNumber, code, 13);
            }

            return retVal;
        }
    }
}
