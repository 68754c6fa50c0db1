/*
 * Handles one HTTP request from a push device as a background task. DoWork runs Analize, which
 * parses the request info, builds a petition parser, finds the device by serial, lets the device's
 * handler build a reply while its events are forwarded to the event launcher, and writes that
 * reply. Unknown serials go to ManageUnknownConnectionsStrategy. Caught errors become exception
 * data raised as error events. In the final step the response is closed and the parser and reply
 * are disposed. Command ids that were sent are removed from the device's pending queue only when
 * the response was delivered and closed without error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using CommonData;
using CommonData.Devices;
using CommonData.PushSDK;
using Labels = CommonData.PushSDK.Labels;
using Communications.Kernel;
using ExtensionMethods;
using PushSDK.Delegates;
using Shared.Common;
using Shared.Common.Delegates;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using Shared.Exceptions;
using Shared.Tasks;
using Shared.Tasks.Core;
using static CommonData.ConditionalBehaviours;

namespace PushSDK
{
    /// <summary>
    /// Subclasses supply UseLogLocal and may override Analize, ManageUnknownConnectionsStrategy and
    /// LogRequest.
    /// </summary>
    internal abstract class PushSDKRequestTask : MortalTask
    {
        #region PROTECTED CONSTS
        /// <summary>
        /// Passed as the last argument of AddDevice when an unknown serial is registered.
        /// </summary>
        protected const bool DEVICEISUNKNOWN = true;
        #endregion

        #region PROTECTED FIELDS
        protected HttpListenerContext m_context;
        /// <summary>
        /// May arrive already parsed; ParseRequestInfo returns it instead of parsing the request
        /// again.
        /// </summary>
        protected RequestInfo m_requestInfo;
        protected DeviceHandler m_terminals;
        protected IPushSDKEventLauncher m_eventLauncher;
        protected HttpMethod m_httpMethod;
        protected UriBuilder m_url;
        protected float m_utc;
        protected SoftwareType m_softwareType;
        protected bool m_acceptUnknownConnections;
        protected PetitionLogFiles m_petitionLogFiles;
        /// <summary>
        /// Per-request source of the company list, used by CreateParser only when UseLogLocal is
        /// true.
        /// </summary>
        protected GetStringArray m_companiesDeviceLogsEnabledLoader;
        /// <summary>
        /// Shared company list handed to the parser when UseLogLocal is false.
        /// </summary>
        protected CompanyDevicesLogEnabled m_companiesDeviceLogsEnabled;
        protected DeviceSNCompanyDataLoader m_deviceCompanyDataLoader;
        protected ExceptionDataProvider<CommunicationProviderInfo> m_exceptionProvider;
        #endregion

        #region PROTECTED PROPERTIES
        /// <summary>
        /// Chooses how the parser learns which companies log device traffic: true calls the loader
        /// on every request, false uses the shared m_companiesDeviceLogsEnabled instance.
        /// </summary>
        protected abstract bool UseLogLocal
        {
            get;
        }
        #endregion

        #region CONSTRUCTORS
        protected PushSDKRequestTask(
            HttpListenerContext context,
            RequestInfo requestInfo,
            DeviceHandler terminals,
            IPushSDKEventLauncher eventLauncher,
            float utc,
            bool acceptUnknownConnections,
            PetitionLogFiles petitionLogFiles,
            GetStringArray companiesDeviceLogsEnabledLoader,
            CompanyDevicesLogEnabled companiesDeviceLogsEnabled,
            DeviceSNCompanyDataLoader deviceCompanyDataLoader
        ) : base(false)
        {
            m_traceTasks = TestingCommon.TraceMortalTasks(GetType());

            m_softwareType = Software;
            m_context = context;
            m_requestInfo = requestInfo;
            m_httpMethod = context.Request.HttpMethod.ParseEnum<HttpMethod>();
            m_url = new UriBuilder(context.Request.Url);
            m_terminals = terminals;
            m_eventLauncher = eventLauncher;
            m_utc = utc;
            m_acceptUnknownConnections = acceptUnknownConnections;
            m_petitionLogFiles = petitionLogFiles;
            m_companiesDeviceLogsEnabledLoader = companiesDeviceLogsEnabledLoader;
            m_companiesDeviceLogsEnabled = companiesDeviceLogsEnabled;
            m_deviceCompanyDataLoader = deviceCompanyDataLoader;
            m_exceptionProvider = ExceptionDataProviderFactory.GetProvider<CommunicationExceptionDataProvider, CommunicationProviderInfo>();
            // Company info and serial joined with a colon, e.g. company "C1" and serial "ABC123"
            // give "C1:ABC123"; requestInfo is dereferenced here, so it must not be null.
            ProcessId = string.Join(":", requestInfo.GetCompanyInfo(), requestInfo.DeviceSN);
        }
        #endregion

        #region OVERRIDED METHODS
        protected override string GetProcessInfo()
        {
            return GetRawPetitionUrl();
        }

        private string GetRawPetitionUrl()
        {
            return string.Join(Labels.LCommon.Space.ToString(), m_httpMethod, m_url);
        }

        /// <summary>
        /// Errors that escape Analize, including those from its final close-and-dispose step, are
        /// raised as error events instead of leaving the task.
        /// </summary>
        protected override void DoWork()
        {
            try
            {
                Analize(m_context);
            }
            catch (Exception e)
            {
                m_eventLauncher.LaunchNewError(this, e);
            }
        }
        #endregion

        #region VIRTUAL METHODS
        protected virtual void Analize(HttpListenerContext hlc)
        {
            // With no context there is nothing to read from, reply to or close.
            if (hlc == null)
            {
                return;
            }

            RequestInfo request = null;
            HTTPPetitionParser parser = null;
            HTTPPetition petition = null;
            Device device = null;
            IPushSDKHandler handler = null;
            HTTPPetitionResult reply = null;
            // Stays null unless the outer catch runs, so the final step falls back to true and
            // removes sent commands after a request that raised no exception.
            bool? wasResponseDelivered = null;

            try
            {
                request = ParseRequestInfo(hlc);
                
                // Request parsing errors are rethrown so that they take the same error-reporting
                // path as every other failure, and the response is still closed.
                if (request.HasErrors)
                {
                    request.Exception.Throw();
                }
                
                LogRequest(request);

                parser = CreateParser(request);
                petition = parser.Petition;

                // The response is closed and the parser disposed right here, but the outer finally
                // still runs ResponseAndDispose afterwards with the same context and parser.
                if (!petition.CanProcess)
                {
                    try
                    {
                        hlc.Response.Close();
                        parser.Dispose();
                        return;
                    }
                    catch
                    {
                        return;
                    }
                }

                // Without a serial the device cannot be looked up; the raw URL and body go into
                // the exception for the error report.
                if (string.IsNullOrEmpty(petition.DeviceSN))
                {
                    throw new BadDataReceivedException(petition.DeviceIP, petition.RawUrl.IfNullAndQuoted() + " " + petition.Body.IfNullAndQuoted());
                }

                // An ArgumentNullException from the lookup is treated the same as a serial with no
                // registered device.
                try
                {
                    device = m_terminals.GetDevice(petition);
                }
                catch (ArgumentNullException)
                {
                    device = null;
                }

                if (device == null)
                {
                    ManageUnknownConnectionsStrategy(hlc, petition, request);
                }

                // For devices with push disabled, nothing is written here, and the final step only
                // closes the response.
                if (device != null && device.PushEnabled)
                {
                    handler = device.Handler;

                    if (handler != null)
                    {
                        try
                        {
                            // Subscriptions are added just before Handle, so events the handler
                            // raises while it works reach this task's launcher.
                            RegisterEventHandlers(handler);

                            reply = handler.Handle(petition);

                            // Runs only after Handle returns without throwing.
                            device.UpdateInfo();

                            // A null reply ends here; the inner finally still deregisters, and
                            // SendReply returns early for a null result.
                            if (reply == null)
                            {
                                return;
                            }

                            // Each log entry the reply produces for this petition is raised as a
                            // separate error event.
                            IEnumerable<LogData> logs = reply.GetLogData(petition);

                            if (logs == null)
                            {
                                return;
                            }
                            else
                            {
                                logs.ForEach(logData => m_eventLauncher.LaunchNewError(this, logData));
                            }
                        }
                        catch (Exception e)
                        {
                            // On a handler failure the reply becomes an error result with status
                            // NotImplemented, so the inner finally sends that to the device before
                            // the exception reaches the outer catch.
                            reply = HTTPPetitionResult.Error("OK", e, HttpStatusCode.NotImplemented, petition);
                            throw;
                        }
                        finally
                        {
                            // Removing the subscriptions in finally means the device's handler
                            // does not keep delegates to this launcher, and they do not pile up
                            // across requests.
                            DeregisterEventHandlers(handler);

                            // The status argument does not decide the HTTP status; PrepareResponse
                            // takes it from the result.
                            SendReply(device, reply, hlc, HttpStatusCode.OK, petition);
                        }
                    }
                    else
                    {
                        throw new NoHandlerImplementedException();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception itself decides, through WasResponseDelivered, whether the final
                // step removes the command ids that were sent.
                wasResponseDelivered = e.WasResponseDelivered();
                ProcessAnalizeError(e, request, petition);
            }
            finally
            {
                // Always runs, so the response is closed and the parser and reply disposed on
                // every path that gets past the null check.
                ResponseAndDispose(hlc, parser, reply, petition, wasResponseDelivered ?? true);
            }
        }

        /// <summary>
        /// Always raises a new-terminal event with the serial and the remote address, or a null
        /// address when there is no endpoint. When unknown devices are refused, a Forbidden reply
        /// is sent with no device and null is returned. Otherwise the serial is added with the
        /// task's UTC offset and the unknown flag, then fetched again using the version number
        /// recorded for its PunchList entry.
        /// </summary>
        protected virtual Device ManageUnknownConnectionsStrategy(HttpListenerContext hlc, HTTPPetition petition, RequestInfo request)
        {
            Device device = null;

            m_eventLauncher.LaunchNewTerminal(this, new NewDeviceEventArgs(petition.DeviceSN, request.RemoteEndPoint?.Address));

            if (!m_acceptUnknownConnections)
            {
                SendReply(null, HTTPPetitionResult.Forbidden(petition), hlc, HttpStatusCode.Forbidden, petition);
            }
            else
            {
                m_terminals.AddDevice(petition.DeviceSN, m_utc, DEVICEISUNKNOWN);
                device = m_terminals.GetDevice(petition.DeviceSN, DeviceVersionLocator.GetDeviceVersions(petition.DeviceSN)[VersionType.PunchList].Number);
            }

            return device;
        }

        /// <summary>
        /// Hook that does nothing here; Analize calls it once the request info has parsed without
        /// errors.
        /// </summary>
        protected virtual void LogRequest(RequestInfo request)
        {

        }
        #endregion

        #region METHODS
        /// <summary>
        /// Any failure while closing the response clears the removal flag, so command ids stay
        /// queued when delivery cannot be confirmed. Disposal still runs in finally.
        /// </summary>
        protected void ResponseAndDispose(HttpListenerContext hlc, HTTPPetitionParser parser, HTTPPetitionResult reply, HTTPPetition petition, bool wasResponseDelivered)
        {
            var wasResponseProcessed = wasResponseDelivered;

            try
            {
                hlc.Response.Close();
            }
            catch(HttpListenerException)
            {
                wasResponseProcessed = false;
            }
            catch(Exception)
            {
                wasResponseProcessed = false;
            }
            finally
            {
                DisposeStuff(parser, reply, petition, wasResponseProcessed);
            }
        }

        /// <summary>
        /// The petition log entry is written only when there is a reply. Sent commands are removed
        /// before the reply is disposed because RemoveSentCommands reads the reply's serial and
        /// command ids.
        /// </summary>
        protected void DisposeStuff(HTTPPetitionParser parser, HTTPPetitionResult reply, HTTPPetition petition, bool removeSentCommands)
        {
            if (parser != null)
            {
                parser.Dispose();
            }

            if (reply != null)
            {
                m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, false));

                if (removeSentCommands)
                {
                    RemoveSentCommands(reply);
                }

                reply.Dispose();
            }
        }

        /// <summary>
        /// A null or empty id list returns without touching the queue. The queue size is read first
        /// only when command logging is on, e.g. 5 queued and 3 removed logs "3 of 5"; with logging
        /// off, before stays 0 and is not used.
        /// </summary>
        protected static void RemoveSentCommands(HTTPPetitionResult reply)
        {
            ReadOnlyCollection<int> cmdIds = reply.CommandIdsSent;

            if (cmdIds?.Any() != true)
            {
                return;
            }

            int before = 0;

            if (ConditionalBehaviours.MelraVanCloud.LogDeviceCMDS)
            {
                before = CommonData.PushSDK.CommandsToSendLocator.GetCommandsToSend(reply.DeviceSN).Count;
            }

            int removed = CommonData.PushSDK.CommandsToSendLocator.RemoveSentCommands(reply.DeviceSN, reply.CommandIdsSent);

            if (ConditionalBehaviours.MelraVanCloud.LogDeviceCMDS)
            {
                LogExtensions.LogInfo($"[RemoveSentCommands for {reply.DeviceSN}] : {removed} of {before}");
            }
        }

        /// <summary>
        /// Returns without writing when the reply text is null or empty or the output stream cannot
        /// be written. The petition is logged once before sending and once after. Any failure is
        /// rethrown as a CommunicationException carrying the IP, serial, raw URL with body, and
        /// reply text.
        /// </summary>
        protected void SendReply(Device device, HTTPPetitionResult result, HttpListenerContext hlc, HttpStatusCode statusCode, HTTPPetition petition)
        {
            try
            {
                if(string.IsNullOrEmpty(result?.Reply))
                { // if there is no reply, there is nothing for send
                    return;
                }
                if(!hlc.Response.OutputStream.CanWrite)
                { // if the socket is not "writable", the reply can not be sent
                    return;
                }

                m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, true, "REPLY"));

                PrepareResponse(device, petition, result, statusCode, hlc);

                using (Stream output = hlc.Response.OutputStream) // here we send the reply to the device
                {
                    byte[] message = result.ToByteArray();
                    // The content length is taken from the same byte array that is written, so the
                    // header matches the body.
                    hlc.Response.ContentLength64 = message.Length;
                    output.Write(message, 0, message.Length);
                    output.Flush();
                    output.Close();
                }

                // Measured from the petition's creation, so the time includes parsing and handling
                // as well as the write.
                result.ResponseTime = DateTime.UtcNow - petition.CreationDate;
                // The connection-petition event is raised only after the write succeeds.
                m_eventLauncher.LaunchNewConnectionPetition(this, device, GetLocator(petition.DeviceSN), petition, result);
                m_petitionLogFiles?.SafeLogFile(new PetitionLogFile(petition, false, "REPLY"));
            }
            catch (Exception ex)
            {
                throw new CommunicationException(ex.Message, petition.DeviceIP, petition.DeviceSN, string.Empty, petition.RawUrl.IfNullAndQuoted() + " " + petition.Body.IfNullAndQuoted(), result?.Reply, ex);
            }
        }

        /// <summary>
        /// When no request info was passed to the constructor, it is built from the listener
        /// request and the device-company loader.
        /// </summary>
        protected RequestInfo ParseRequestInfo(HttpListenerContext hlc)
        {
            if (m_requestInfo != null)
            { // if it was already parsed
                return m_requestInfo;
            }

            return RequestInfo.FromHttpListenerRequest(hlc.Request, m_deviceCompanyDataLoader);
        }

        protected HTTPPetitionParser CreateParser(RequestInfo request)
        {
            HTTPPetitionParser parser;

            if(UseLogLocal)
            {
                parser = new HTTPPetitionParser(m_petitionLogFiles, request, (m_companiesDeviceLogsEnabledLoader?.Invoke()));
            }
            else
            {
                parser = new HTTPPetitionParser(m_petitionLogFiles, request, m_companiesDeviceLogsEnabled);
            }

            return parser;
        }

        /// <summary>
        /// Sets the encoding, then the content type, then the headers, and copies every response
        /// header and cookie into the result for event listeners. The HTTP status code and
        /// description come from the result, not from the statusCode argument.
        /// </summary>
        protected void PrepareResponse(Device device, HTTPPetition petition, HTTPPetitionResult result, HttpStatusCode statusCode, HttpListenerContext hlc)
        {
            hlc.Response.ContentEncoding = GetResponseEncoding(device, petition, result);

            SetResponseContentType(petition, hlc);
            SetResponseHeaders(device, petition, result, hlc);

            hlc.Response.Headers.AllKeys.ForEach(key => result.ResponseHeaders.Add(key, hlc.Response.Headers[key]));

            result.ResponseCookies.Add(hlc.Response.Cookies);
            hlc.Response.StatusCode = (int)result.StatusCode;
            hlc.Response.StatusDescription = result.StatusDescription;
        }

        protected void SetResponseContentType(HTTPPetition petition, HttpListenerContext hlc)
        {
            // Basic devices get "application/push" only for the GetLogs path. Every other path and
            // every other mode gets "text/plain".
            switch(petition.DeviceMode)
            {
                case DeviceType.Basic:
                    switch(petition.Path)
                    {
                        case LocalPath.GetLogs:
                            hlc.Response.ContentType = "application/push";
                            break;
                        default:
                            hlc.Response.ContentType = "text/plain";
                            break;
                    }

                    break;
                case DeviceType.Full:
                default:
                    hlc.Response.ContentType = "text/plain";
                    break;
            }
        }

        protected void SetResponseHeaders(Device device, HTTPPetition petition, HTTPPetitionResult result, HttpListenerContext hlc)
        {
            // Added for every device mode.
            hlc.Response.AddHeader("Server", "cx1193719-b");

            switch(petition.DeviceMode)
            {
                case DeviceType.Basic:
                    // Basic devices get only a Date header. Full devices and any other mode get
                    // Accept-Ranges plus a Content-Length computed from the serialized reply.
                    hlc.Response.AddHeader("Date", HttpProtocolConstants.Date);
                    break;
                case DeviceType.Full:
                default:
                    hlc.Response.AddHeader("Accept-Ranges", "bytes");
                    hlc.Response.AddHeader("Content-Length", result.ToByteArray().Length.ToString());
                    break;
            }
        }

        /// <summary>
        /// The reply is encoded the same way as the petition, and that choice is also recorded on
        /// the result; the device argument plays no part.
        /// </summary>
        protected Encoding GetResponseEncoding(Device device, HTTPPetition petition, HTTPPetitionResult result)
        {
            result.ResponseEncoding = petition.PetitionEncoding;
            return petition.PetitionEncoding;
        }

        /// <summary>
        /// Device and company info come from the petition when there is one and from the request
        /// otherwise, since a failure before parsing leaves the petition null. The cast gives both
        /// a common type for the ?? operator.
        /// </summary>
        protected void ProcessAnalizeError(Exception exception, RequestInfo request, HTTPPetition petition)
        {
            string petitionGUID = petition?.Id?.ToString();
            string deviceInfo = petition?.GetDeviceInfo() ?? request?.GetDeviceInfo() ?? string.Empty;
            string companyInfo = ((ICompanyDataJoiner)petition ?? request)?.GetCompanyInfo() ?? string.Empty;
            ExceptionData exceptionData;

            try
            {
                // All three branches configure the provider the same way. The match exists so the
                // static type of the exception selects the GetExceptionInfo overload for watchdog,
                // communication or other exceptions.
                switch (exception)
                {
                    case WatchdogException watch:
                        {
                            m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), petitionGUID, companyInfo, deviceInfo));
                            exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ProcessAnalizeError), watch);

                            break;
                        }
                    case CommunicationException commu:
                        {
                            m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), petitionGUID, companyInfo, deviceInfo));
                            exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ProcessAnalizeError), commu);

                            break;
                        }
                    default:
                        {
                            m_exceptionProvider.Configure(new CommunicationProviderInfo(GetType(), petitionGUID, companyInfo, deviceInfo));
                            exceptionData = m_exceptionProvider.GetExceptionInfo(GetType().Name, nameof(ProcessAnalizeError), exception);

                            break;
                        }
                }
            }
            catch(Exception)
            {
                // If the exception provider can't manage the exception, we can't do nothing more
                exceptionData = null;
            }

            // When the provider fails, no error event is raised for this exception.
            if (exceptionData != null)
            {
                m_eventLauncher.LaunchNewError(this, exceptionData);
            }
        }

        /// <summary>
        /// Must stay in step with DeregisterEventHandlers: an event added here but not removed
        /// there leaves the handler holding a delegate to this launcher.
        /// </summary>
        protected void RegisterEventHandlers(IPushSDKHandler handler)
        {
            handler.NewErrorOcurredEvent += m_eventLauncher.LaunchNewError;
            handler.NewPunchEvent += m_eventLauncher.LaunchNewPunch;
            handler.NewOperationEvent += m_eventLauncher.LaunchNewOperation;
            handler.NewConfigurationEvent += m_eventLauncher.LaunchNewConfig;
            handler.NewFingerprintEvent += m_eventLauncher.LaunchNewFingerprint;
            handler.NewBiometryEvent += m_eventLauncher.LaunchNewBiometry;
            handler.NewPhotoEvent += m_eventLauncher.LaunchNewPhoto;
            handler.NewEmployeeEvent += m_eventLauncher.LaunchNewUser;
            handler.GetRequestEvent += m_eventLauncher.LaunchNewGetRequestCommunication;
            handler.EmployeePhotoEvent += m_eventLauncher.LaunchEmployeePhoto;
            handler.EmployeeFaceEvent += m_eventLauncher.LaunchEmployeeFace;
        }

        protected void DeregisterEventHandlers(IPushSDKHandler handler)
        {
            handler.NewErrorOcurredEvent -= m_eventLauncher.LaunchNewError;
            handler.NewPunchEvent -= m_eventLauncher.LaunchNewPunch;
            handler.NewOperationEvent -= m_eventLauncher.LaunchNewOperation;
            handler.NewConfigurationEvent -= m_eventLauncher.LaunchNewConfig;
            handler.NewFingerprintEvent -= m_eventLauncher.LaunchNewFingerprint;
            handler.NewBiometryEvent -= m_eventLauncher.LaunchNewBiometry;
            handler.NewPhotoEvent -= m_eventLauncher.LaunchNewPhoto;
            handler.NewEmployeeEvent -= m_eventLauncher.LaunchNewUser;
            handler.GetRequestEvent -= m_eventLauncher.LaunchNewGetRequestCommunication;
            handler.EmployeePhotoEvent -= m_eventLauncher.LaunchEmployeePhoto;
            handler.EmployeeFaceEvent -= m_eventLauncher.LaunchEmployeeFace;
        }

        private string GetIpFromSocket(Socket socket)
        {
            return ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
        }

        protected DeviceLocator GetLocator(string serial)
        {
            DeviceLocator locator = DeviceLocator.GetLocator(serial);

            return locator;
        }
        #endregion

        #region IDispose METHODS
        /// <summary>
        /// Clears the shared collaborators before the base disposal, so a task must not be run
        /// again after Dispose.
        /// </summary>
        public override void Dispose()
        {
            m_requestInfo = null;
            m_terminals = null;
            m_petitionLogFiles = null;
            m_companiesDeviceLogsEnabledLoader = null;
            m_companiesDeviceLogsEnabled = null;
            m_deviceCompanyDataLoader = null;
            m_exceptionProvider = null;
            base.Dispose();
        }
        #endregion
    }
}
