/*
 * Employee upload steps. No preparation or post-processing is done; each employee is sent with the
 * device's SetUserInfo. Connect, disconnect and progress reporting come from GeneralMethods.
 */
using CommonData.Communications.StandaloneSDK;
using StandaloneSDK.Classes.Devices;

namespace StandaloneSDK.Classes.Methods
{
    internal class UploadEmployeeMethods : GeneralMethods, IUploadMethods<StandaloneSDKEmployee>
    {
        public UploadEmployeeMethods(ReportProgressDelegate reportProgressMethod) : base(reportProgressMethod) { }
        public void PrepareDevice(IDevice device) { }
        public void UploadData(IDevice device, StandaloneSDKEmployee data)
        {
            // How the employee is sent, and whether it is altered, depends on the device wrapper.
            device.SetUserInfo(data);
        }
        public void PostUploadMethod(IDevice device) { }
    }
}
