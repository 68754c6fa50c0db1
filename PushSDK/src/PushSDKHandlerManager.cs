/*
 * Picks the push handler class for a device from its push protocol version: version 3000 gets
 * PushSDKHandler3000 and every other value gets the plain PushSDKHandler. The three
 * GetPushSDKHandler overloads differ only in how device and time settings arrive (a DST object, a
 * DeviceInfo, or raw UTC and DST offsets), and each attaches the given petition log files to the
 * new handler before returning it. A separate method keeps one shared default handler in a static
 * field, built on its first call.
 */
using CommonData.Devices;
using CommonData.PushSDK;
using PushSDK.Homologation;
using Shared.Common;

namespace PushSDK
{
    internal static class PushSDKHandlerManager
    {
        /// <summary>
        /// Shared default handler, created by the first GetDefaultPushSDKHandler call and returned
        /// by every later one; nothing in this class resets it.
        /// </summary>
        private static IPushSDKHandler m_defaultPushHandler = null;

        #region Methods

        public static IPushSDKHandler GetPushSDKHandler(string serial, SoftwareType software, DeviceType deviceType, PetitionLogFiles petitionLogFiles, int pushProtocolVersion, IDaylightSavingTime dst, int? maxCommandsThreshold)
        {
            IPushSDKHandler pushHandler;

            // Only version 3000 has a dedicated handler; for example 2000 or 0 falls to the
            // default branch.
            switch(pushProtocolVersion)
            {
                case 3000:
                    pushHandler = new PushSDKHandler3000(serial, software, deviceType, dst, maxCommandsThreshold);
                    break;

                default:
                    pushHandler = new PushSDKHandler(serial, software, deviceType, dst, maxCommandsThreshold);
                    break;
            }

            // The log files are set after construction, so the handler gets them whichever branch
            // built it.
            pushHandler.PetitionsLogHandler = petitionLogFiles;
            return pushHandler;
        }

        public static IPushSDKHandler GetPushSDKHandler(PetitionLogFiles petitionLogFiles, DeviceInfo deviceInfo, int? maxCommandsThreshold)
        {
            IPushSDKHandler pushHandler;

            // The version comes from the DeviceInfo itself instead of a separate argument.
            switch(deviceInfo.PushProtocolVersion)
            {
                case 3000:
                    pushHandler = new PushSDKHandler3000(deviceInfo, maxCommandsThreshold);
                    break;

                default:
                    pushHandler = new PushSDKHandler(deviceInfo, maxCommandsThreshold);
                    break;
            }

            pushHandler.PetitionsLogHandler = petitionLogFiles;
            return pushHandler;
        }

        public static IPushSDKHandler GetPushSDKHandler(string serial, SoftwareType software, DeviceType deviceType, PetitionLogFiles petitionLogFiles, int pushProtocolVersion, float utc, float dstOffset, bool applyDST, int? maxCommandsThreshold)
        {
            IPushSDKHandler pushHandler;

            switch(pushProtocolVersion)
            {
                case 3000:
                    pushHandler = new PushSDKHandler3000(serial, software, deviceType, utc, dstOffset, applyDST, maxCommandsThreshold);
                    break;

                default:
                    pushHandler = new PushSDKHandler(serial, software, deviceType, utc, dstOffset, applyDST, maxCommandsThreshold);
                    break;
            }

            pushHandler.PetitionsLogHandler = petitionLogFiles;
            return pushHandler;
        }

        public static IPushSDKHandler GetDefaultPushSDKHandler(string serial, SoftwareType software, PetitionLogFiles petitionLogFiles, float utc, float dstOffset, bool applyDST, DeviceType deviceType, int? maxCommandsThreshold)
        {
            // Only the first call's arguments take effect: later calls return the same handler
            // even when serial, software, offsets, device type or log files differ.
            if(m_defaultPushHandler == null)
            {
                m_defaultPushHandler = new PushSDKHandler(serial, software, deviceType, utc, dstOffset, applyDST, maxCommandsThreshold);

                m_defaultPushHandler.Software = software;
                m_defaultPushHandler.PetitionsLogHandler = petitionLogFiles;
            }

            return m_defaultPushHandler;
        }

        #endregion
    }
}
