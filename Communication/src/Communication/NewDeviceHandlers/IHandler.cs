using CommonData.Communications.FunctionKeys;
using Communication.DeviceClasses;
using NorreTra.Communication;

namespace Communication.NewDeviceHandlers
{
    /// <summary>
    /// Interface que describe los tipos de tareas que un Device debe de poder hacer
    /// </summary>
    public interface IHandler
    {
        void SetFunctionKeys(FunctionKeysConfig config);
        void CleanFunctionKeys();
        /// <summary>
        /// Both the name and the value are passed as strings; the caller formats them for the
        /// device.
        /// </summary>
        void SetSystemOption(string parameter, string value);
    }
}
