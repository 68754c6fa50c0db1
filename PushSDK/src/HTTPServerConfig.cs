/*
 * Holds the settings for the device-facing HTTP server: the listener ports, whether unknown
 * devices are accepted, and loader delegates that supply the command threshold, the companies with
 * device logs enabled, and the server thread count. Both constructors compute the listen prefixes
 * from the listener config's HTTP and HTTPS ports. The device-log flag comes from the company
 * loader when one is given, and is forced on when none is.
 */
using System.Collections.Generic;
using System.Linq;
using CommonData.Devices;
using Shared.Common.Delegates;
using Shared.Common.Extensions;

namespace PushSDK
{
    public struct HTTPServerConfig
    {
        #region PUBLIC FIELDS
        public PushSDKListenerConfig ListenerConfig;
        public IEnumerable<string> Prefixes;
        public bool AcceptUnknownConnections;
        public GetIntValue MaxCommandThresholdLoader;
        public GetStringArray CompaniesDeviceLogsEnabledLoader;
        public GetIntValue DevicesHTTPServerThreadsLoader;
        public bool IsDeviceLogsEnabled;
        #endregion

        #region CONSTRUCTORS
        public HTTPServerConfig(PushSDKListenerConfig listenerConfig, bool acceptUnknownConnections, GetIntValue maxCommandThresholdLoader, GetStringArray companiesDeviceLogsEnabledLoader, GetIntValue devicesHTTPServerThreadsLoader)
        {
            // A struct constructor must assign every field before calling an instance method, so
            // this placeholder lets GetPrefixesFromConfig run at the end.
            Prefixes = null;
            ListenerConfig = listenerConfig;
            AcceptUnknownConnections = acceptUnknownConnections;
            MaxCommandThresholdLoader = maxCommandThresholdLoader;
            CompaniesDeviceLogsEnabledLoader = companiesDeviceLogsEnabledLoader;
            // A null loader makes the comparison false, so the flag is set only when the loader
            // returns at least one company.
            IsDeviceLogsEnabled = CompaniesDeviceLogsEnabledLoader?.Invoke().Any() == true;
            DevicesHTTPServerThreadsLoader = devicesHTTPServerThreadsLoader;
            Prefixes = GetPrefixesFromConfig();
        }

        public HTTPServerConfig(PushSDKListenerConfig listenerConfig, bool acceptUnknownConnections, GetIntValue maxCommandThresholdLoader, GetIntValue devicesHTTPServerThreadsLoader) : this(listenerConfig, acceptUnknownConnections, maxCommandThresholdLoader, null, devicesHTTPServerThreadsLoader)
        {
            // Without a company loader, device logs are treated as enabled for everyone, which
            // overrides the false computed by the chained constructor.
            IsDeviceLogsEnabled = true;
        }
        #endregion

        #region PRIVATE METHODS
        private IEnumerable<string> GetPrefixesFromConfig()
        {
            return new List<string>
            {
                $"http://*:{ListenerConfig.ListeningPort}/",
                $"https://*:{ListenerConfig.ListeningHttpsPort}/"
            };
        }
        #endregion
    }
}
