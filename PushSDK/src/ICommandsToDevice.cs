using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using System.Collections.Generic;

namespace PushSDK
{
    /// <summary>
    /// Interface to implement when command have to be sent to a BRIDATOR.PushSDK compliant device.
    /// </summary>
    public interface ICommandsToDevice
    {
        /// <summary>
        /// Sets the <see cref="IPushSDKListener"/> that will handle the communication.
        /// </summary>
        /// <param name="listener"></param>
        void SetListener(IPushSDKListener listener);
        /// <summary>
        /// Sends the <paramref name="commands"/> specified to a device
        /// </summary>
        /// <param name="commands"></param>
        void SendCommandsToDevice(IEnumerable<Command<Comandos>> commands);
    }
}
