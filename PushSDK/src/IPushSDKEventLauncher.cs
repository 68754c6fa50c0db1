using CommonData.Devices;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using System;

namespace PushSDK
{
    /// <summary>
    /// This interface is used internally to call the events of the bridator push sdk.
    /// It extends <see cref="IPushSDKEvents"/> adding the methods that call the events.
    /// </summary>
    public interface IPushSDKEventLauncher : IPushSDKEvents
    {
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewConnectionEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="device">Device received.</param>
        /// <param name="locator">Connection identity for the device received.</param>
        /// <param name="petition">HTTP Petition received by the device.</param>
        /// <param name="petitionResult">HTTP Result received by the device.</param>
        void LaunchNewConnectionPetition(object sender, Device device, DeviceLocator locator, HTTPPetition petition, HTTPPetitionResult petitionResult);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewEmployeeFaceEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New employee Face data arguments.</param>
        void LaunchEmployeeFace(object sender, PushSDKArgs<Face> args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewPunchEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New punch data arguments.</param>
        void LaunchNewPunch(object sender, PushSDKArgs<Punch> args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewOperationEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New operation data arguments.</param>
        void LaunchNewOperation(object sender, PushSDKArgs<Operation> args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewEmployeeEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New employee data arguments.</param>
        void LaunchNewUser(object sender, PushSDKArgs<Employee> args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewConfigurationEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New configuration received arguments.</param>
        void LaunchNewConfig(object sender, NewConfigurationEventArgs args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewFingerprintEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New employee fingerprint data arguments.</param>
        void LaunchNewFingerprint(object sender, PushSDKArgs<Fingerprint> args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewBiometryEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New employee biometry data arguments.</param>
        void LaunchNewBiometry(object sender, PushSDKArgs<UnifiedBioData> args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewTerminalEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New device connection information arguments.</param>
        void LaunchNewTerminal(object sender, NewDeviceEventArgs args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewErrorOcurredEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="error">Error that ocurred.</param>
        void LaunchNewError(object sender, object error);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewPhotoEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New employee photo data arguments.</param>
        void LaunchNewPhoto(object sender, PushSDKArgs<Photo> args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.GetRequestEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New get request arguments.</param>
        void LaunchNewGetRequestCommunication(object sender, PushSDKArgs<DeviceStatus> args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewPushProtocolEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New PushSDK protocol discovered arguments.</param>
        void LaunchNewPushProtocol(object sender, NewPushProtocolEventArgs args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.DeviceConfiguration"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New device option information arguments.</param>
        void LaunchDeviceConfig(object sender, OptionsEventArgs args);
        /// <summary>
        /// Raises the <see cref="IPushSDKEvents.NewEmployeePhotoEvent"/>.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="args">New employee photo data arguments.</param>
        void LaunchEmployeePhoto(object sender, PushSDKArgs<EmployeePhoto> args);
    }
}
