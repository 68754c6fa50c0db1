using System.Net;
using CommonData;
using Shared.Common.Delegates;

namespace PushSDK
{
    /// <summary>
    /// Clase de tarea para procesar las peticiones HTTP lanzadas como POSTS
    /// por el protocolo PushComm que vienen del servicio extractor (las credenciales maestras)
    /// </summary>
    internal class ExtractorServicePushSDKRequestTask : PushSDKRequestTask
    {
        /// <summary>
        /// Task variant for the extraction service; it only forwards every dependency to the base
        /// class and changes how the local log option is read.
        /// </summary>
        public ExtractorServicePushSDKRequestTask(HttpListenerContext context,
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
        protected override bool UseLogLocal => true;
    }
}
