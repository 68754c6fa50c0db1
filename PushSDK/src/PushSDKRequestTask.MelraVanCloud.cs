using System.Net;
using CommonData;
using Shared.Common.Delegates;
using Shared.Common.Extensions;

namespace PushSDK
{
    /// <summary>
    /// Clase de tarea para procesar las peticiones HTTP lanzadas como POSTS
    /// por el protocolo PushComm que vienen de los dispositivos de gestión
    /// de presencia que cuentan con empresas asociadas via su número de serie (las credenciales de dispositivo)
    /// </summary>
    internal class MelraVanCloudPushSDKRequestTask : PushSDKRequestTask
    {
        /// <summary>
        /// Task variant for the cloud service; it forwards every dependency to the base task and
        /// changes only the local log option and request logging.
        /// </summary>
        public MelraVanCloudPushSDKRequestTask(HttpListenerContext context,
                                             RequestInfo requestInfo,
                                             DeviceHandler terminals,
                                             IPushSDKEventLauncher eventLauncher,
                                             float utc,
                                             bool acceptUnknownConnections,
                                             PetitionLogFiles petitionLogFiles,
                                             GetStringArray companiesDeviceLogsEnabledLoader,
                                             Delegates.CompanyDevicesLogEnabled companiesDeviceLogsEnabled,
                                             Delegates.DeviceSNCompanyDataLoader deviceCompanyDataLoader) :
            base(context, requestInfo, terminals, eventLauncher, utc, acceptUnknownConnections, petitionLogFiles, companiesDeviceLogsEnabledLoader, companiesDeviceLogsEnabled, deviceCompanyDataLoader)
        {
        }

        /// <summary>
        /// Identifica si se mira la opción de report device local
        /// </summary>
        protected override bool UseLogLocal => ConditionalBehaviours.MelraVanCloud.UseDeviceLogLocalSettings;

        /// <summary>
        /// Request logging is opt-in through the debug setting, because writing every request in
        /// full would flood the log under normal load.
        /// </summary>
        protected override void LogRequest(RequestInfo request)
        {
            if (ConditionalBehaviours.MelraVanCloud.DebugRequests)
            {
                request.ToFriendlyString().HighlightedFull().LogInfo();
            }
        }
    }
}
