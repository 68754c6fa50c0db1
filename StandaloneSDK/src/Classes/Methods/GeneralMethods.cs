/*
 * Holds the device steps shared by the upload and download method sets. Connect and disconnect
 * forward straight to the device, and progress goes to an optional callback given at construction.
 */
using CommonData.Communications.StandaloneSDK;
using CommonData.Devices;
using StandaloneSDK.Classes.Devices;

namespace StandaloneSDK.Classes.Methods
{
    internal class GeneralMethods
    {
        protected ReportProgressDelegate m_reportProgressMethod;

        public GeneralMethods(ReportProgressDelegate reportProgressMethod)
        {
            m_reportProgressMethod = reportProgressMethod;
        }     

        public void ConnectToDevice(IDevice device)
        {
            device.Connect();
        }

        public void DisconnectFromDevice(IDevice device)
        {
            device.Disconnect();
        }

        public void ReportProgress(int progress, int total)
        {
            // A null callback turns progress reports into no-ops.
            if (m_reportProgressMethod != null)
            {
                m_reportProgressMethod.Invoke(progress, total);
            }
        }
    }
}
