/*
 * Contract for a device handler to apply or clear a function-key configuration and to set one
 * system option by parameter name and value, both passed as strings.
 */
using ZKTime.Repository.Database;
using NorreTra.Communication;
using CommonData.Acccruals;
using Communication.DeviceClasses;
using LinkCommon.DataContracts.Communications;
using MyExtensionMethods;
using BrabeTro;
using CommonData.MaintenanceAlerts;
using CommonData.BioMetrics;

namespace Communication.NewDeviceHandlers
{
    public interface IHandler
    {
        void SetFunctionKeys(CommonData.Communications.FunctionKeys.FunctionKeysConfig config);
        void CleanFunctionKeys();
        void SetSystemOption(string parameter, string value);
    }
}
