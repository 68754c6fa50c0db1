/*
 * Copies an incoming HttpListenerRequest into plain public fields, so that its data stays usable
 * apart from the listener. It also adds the device serial, the X-Forwarded-For address and company
 * database identifiers found through a loader delegate. FromHttpListenerRequest builds each
 * instance and reports failures through Exception and HasErrors instead of throwing. The body is
 * decoded with the charset taken from the Content-Type. The ToString overloads format the captured
 * data as labelled lines for logging.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mime;
using System.Runtime.ExceptionServices;
using System.Text;
using CommonData;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using PushSDK.Delegates;
using Shared.Common;
using Shared.Common.Extensions;

namespace PushSDK
{
    internal class RequestInfo : ICompanyDataJoiner
    {
        #region Private Fields

        private const bool ReadCharset = true;
        private const bool AdaptCharSet = false;
        /// <summary>
        /// Passed to ReadAndGetBody as the target encoding.
        /// </summary>
        private static Encoding ForceEncoding = Encoding.UTF8;

        #endregion

        #region Public Fields

        public NameValueCollection QueryString;

        public bool KeepAlive;

        public bool HasEntityBody;

        public Version ProtocolVersion;

        public CookieCollection Cookies;

        public int ClientCertificateError;

        public string[] UserLanguages;

        public string UserHostName;

        public string UserHostAddress;

        public string UserAgent;

        public Uri UrlReferrer;

        public Uri Url;

        public string ServiceName;

        public string RawUrl;

        public IPEndPoint RemoteEndPoint;

        public IPEndPoint LocalEndPoint;

        public bool IsSecureConnection;

        public bool IsLocal;

        public bool IsAuthenticated;

        public string Body;

        public string HttpMethod;

        public NameValueCollection Headers;

        public string ContentType;

        public long ContentLength64;

        public Encoding ContentEncoding;

        public string[] AcceptTypes;

        public Guid RequestTraceIdentifier;

        public bool IsWebSocketRequest;

        /// <summary>
        /// UTC time at which this snapshot was created.
        /// </summary>
        public DateTime CreationDate;

        public string DeviceSN;

        public string DeviceIP;

        public string DbId;

        public string DbName;

        public Encoding SourceEncoding;

        /// <summary>
        /// Holds only the first captured exception; ExceptionDispatchInfo keeps its original stack
        /// so it can be rethrown later.
        /// </summary>
        public ExceptionDispatchInfo Exception;

        /// <summary>
        /// Set by ManageError whenever any step fails, including failures after the first.
        /// </summary>
        public bool HasErrors;

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so instances are only created inside this class.
        /// </summary>
        private RequestInfo()
        {
            CreationDate = DateTime.UtcNow;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the request's scalar values, then its collections, detects the encoding and reads
        /// the body. Any failure is recorded on the returned object. The finally block then fills
        /// DeviceSN, DbId, DbName and DeviceIP whether or not the earlier steps succeeded. A
        /// non-null result is always returned.
        /// </summary>
        public static RequestInfo FromHttpListenerRequest(HttpListenerRequest request, 
                                                          DeviceSNCompanyDataLoader companyDataLoader)
        {
            RequestInfo result = null;

            try
            {
                // Endpoints and URIs are rebuilt as new objects, the protocol version is cloned
                // and the arrays are rebuilt with ToArray. The snapshot therefore holds none of
                // those request objects.
                result = new RequestInfo
                {
                    AcceptTypes = request.AcceptTypes?.ToArray(),
                	SourceEncoding = request.ContentEncoding,
                    RawUrl = WebUtility.UrlDecode(request.RawUrl),
                    HasEntityBody = request.HasEntityBody,
                    ProtocolVersion = (Version)request.ProtocolVersion.Clone(),
                    HttpMethod = request.HttpMethod,
                    ContentLength64 = request.ContentLength64,
                    ContentType = request.ContentType,
                    IsAuthenticated = request.IsAuthenticated,
                    IsLocal = request.IsLocal,
                    IsSecureConnection = request.IsSecureConnection,
                    IsWebSocketRequest = request.IsWebSocketRequest,
                    KeepAlive = request.KeepAlive,
                    LocalEndPoint = request.LocalEndPoint != null
                       ? new IPEndPoint(request.LocalEndPoint.Address, request.LocalEndPoint.Port)
                       : null,
                    RemoteEndPoint = request.RemoteEndPoint != null
                        ? new IPEndPoint(request.RemoteEndPoint.Address, request.RemoteEndPoint.Port)
                        : null,
                    RequestTraceIdentifier = request.RequestTraceIdentifier,
                    ServiceName = request.ServiceName,
                    Url = new Uri(request.Url.ToString(), UriKind.RelativeOrAbsolute),
                    UrlReferrer = request.UrlReferrer != null
                       ? new Uri(request.UrlReferrer.ToString(), UriKind.RelativeOrAbsolute)
                       : null,
                    UserAgent = request.UserAgent,
                    UserHostAddress = request.UserHostAddress,
                    UserHostName = request.UserHostName,
                    UserLanguages = request.UserLanguages?.ToArray()
                };

                AddRequestCollections(result, request);

                // Must be set before the body is read, because ReadAndGetBody decodes with
                // request.ContentEncoding of this object.
                result.ContentEncoding = GetEncoding(request);

                // Reads and closes the request's input stream; the body stays null when the
                // request has no entity body.
                result.Body = ReadAndGetBody(request.InputStream, result, ForceEncoding);
            }
            catch (Exception e)
            {
                // result is still null when the object initializer itself threw, because the
                // variable is assigned only after every initializer has run.
                if (result == null) 
                    result = new RequestInfo();

                result.ManageError(e);
            }
            finally
            {
                // Runs after both success and failure. Errors raised here are recorded instead of
                // thrown, so the method still returns.
                try
                {
                    result.DeviceSN = GetDeviceSN(request);

                    if(!string.IsNullOrEmpty(result.DeviceSN))
                    {
                        // The loader is expected to return the database id at index 0 and a name
                        // at index 1. If the loader is null, DbId and DbName stay null. A shorter
                        // array or a null name throws, and that error is recorded by the catch
                        // below.
                        var dbIdAndDbNameOfCompanyArray = companyDataLoader?.Invoke(result, 
                                                                                    result.DeviceSN);

                        result.DbId = dbIdAndDbNameOfCompanyArray?[0];
                        // Keeps only the part of the name before the first LCommon.Space.
                        result.DbName = dbIdAndDbNameOfCompanyArray?[1].Split(LCommon.Space).ElementAt(0);
                    }

                    // Reads the copied Headers, so this throws and is recorded as an error when
                    // the headers were never copied.
                    result.DeviceIP = GetDeviceIP(result);
                }
                catch (Exception e)
                {
                    result.ManageError(e);
                }
            }

            return result;
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// Later exceptions do not replace the first one; they only keep HasErrors true.
        /// </summary>
        internal void ManageError(Exception e)
        {
            if (Exception == null)
                Exception = ExceptionDispatchInfo.Capture(e);

            HasErrors = true;
        }

        /// <summary>
        /// Needs a null target and AdaptCharSet; while AdaptCharSet is false, this returns false
        /// for any argument, so bodies are never converted.
        /// </summary>
        internal static bool MustAdaptCharSet(Encoding targetEncoding)
        {
            var result = targetEncoding == null && AdaptCharSet;

            return result;
        }
        #endregion Internal Methods

        #region Object Methods

        /// <summary>
        /// Uses the verbose form, which includes the endpoint, referrer, headers and query strings.
        /// </summary>
        public override string ToString()
        {
            string result = ToVerboseString();

            return result;
        }

        #endregion Object Methods

        #region ICompanyDataJoiner Members

        /// <summary>
        /// string.Join writes a null DbId or DbName as an empty string, leaving only the separator.
        /// </summary>
        public string GetCompanyInfo()
        {
            return string.Join(LCommon.TwoDots.ToString(), DbId, DbName);
        }

        public string GetDeviceInfo()
        {
            // The empty middle field makes two LCommon.TwoDots separators appear in a row between
            // the serial and the IP.
            return string.Join(LCommon.TwoDots.ToString(), DeviceSN, string.Empty, DeviceIP);
        }

        #endregion ICompanyDataJoiner Members

        #region Public Methods

        public string ToFriendlyString()
        {
            var result = ToString(includeEndpoint: false,
                                  includeReferrer: false,
                                  includeHeaders: false,
                                  includeQueryStrings: false);

            return result;
        }

        public string ToVerboseString()
        {
            var result = ToString(includeEndpoint: true,
                                  includeReferrer: true,
                                  includeHeaders: true,
                                  includeQueryStrings: true);

            return result;
        }

        /// <summary>
        /// Builds up to six labelled sections. Any section that comes out null or empty is dropped,
        /// and the rest are joined with newlines.
        /// </summary>
        public string ToString(bool includeEndpoint,
                               bool includeReferrer,
                               bool includeHeaders,
                               bool includeQueryStrings)
        {
            // Friendly Formatting.
            Func<string, string> padding = s => s.PadRight(12, ' ');

            // Labels are padded to 12 characters so the colons line up: "SN" is followed by ten
            // spaces, while "URL REFERRER" is already 12 characters and gets none.
            string deviceSNString = DeviceSN.IfNullAndQuoted(padding("SN") + ": ");

            string endpointString =
                ToStringExtensions.IfNullAndQuoted(includeEndpoint,
                                                   string.Format("{0}", RemoteEndPoint).IfNullAndQuoted(padding("ENDPOINT") + ": "),
                                                   string.Empty, null, null, null, false);

            string urlOnlyString = (HttpMethod + " " + RawUrl).IfNullAndQuoted(padding("URL") + ": ");

            string urlReferrerString =
                ToStringExtensions.IfNullAndQuoted(includeReferrer,
                                                   string.Format("{0}", UrlReferrer).IfNullAndQuoted(padding("URL REFERRER") + ": "),
                                                   string.Empty, null, null, null, false);

            var headers = Headers;

            // Each header becomes a "key=value" line. The section is built only when at least one
            // key exists, and the next statement removes it again unless includeHeaders is set.
            string headersString = ToStringExtensions.IfNullAndQuoted(headers?.AllKeys.Any() == true,
                                                                      string.Join(Environment.NewLine,
                                                                                  headers?.AllKeys.Select(k => k + "=" + headers.Get(k)) ?? Enumerable.Empty<string>()),
                                                                      string.Empty,
                                                                      padding("HEADERS") + ": ",
                                                                      null, null, true);

            headersString =
                ToStringExtensions.IfNullAndQuoted(includeHeaders, headersString, string.Empty, null, null, null, false);

            var queries = QueryString;

            // Same two-stage handling as the headers, driven by includeQueryStrings.
            string queryString = ToStringExtensions.IfNullAndQuoted(queries?.AllKeys.Any() == true,
                                                                    string.Join(Environment.NewLine,
                                                                                queries?.AllKeys.Select(k => k + "=" + queries.Get(k)) ?? Enumerable.Empty<string>()),
                                                                    string.Empty,
                                                                    padding("QUERIES") + ": ",
                                                                    null, null, true);

            queryString =
                ToStringExtensions.IfNullAndQuoted(includeQueryStrings, queryString, string.Empty, null, null, null, false);

            var result = string.Join(Environment.NewLine,
                                     new[]
                                     {
                                         deviceSNString, endpointString, urlOnlyString, urlReferrerString, headersString,
                                         queryString
                                     }.Where(s => !string.IsNullOrEmpty(s)));

            return result;
        }

        #endregion Public methods

        #region Private Methods

        private static void AddRequestCollections(RequestInfo requestInfo,
                                                  HttpListenerRequest request)
        {
            // Adding one collection to a new one copies its entries, so these collections are
            // separate from the request's.
            requestInfo.Headers = new NameValueCollection { request.Headers };
            requestInfo.Cookies = new CookieCollection { request.Cookies };
            requestInfo.QueryString = new NameValueCollection { request.QueryString };
        }

        private static string GetDeviceSN(HttpListenerRequest request)
        {
            // Returns null when the query string lacks the serial-number key; the caller then
            // skips the company lookup.
            var result = request?.QueryString[LPetition.SNLabel];
            
            return result;
        }

        /// <summary>
        /// Returns the X-Forwarded-For header exactly as sent, or an empty string when it is
        /// absent, so DeviceIP is never null. RemoteEndPoint is not used here.
        /// </summary>
        private static string GetDeviceIP(RequestInfo request)
        {
            var result = request.Headers["X-Forwarded-For"];

            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            return string.Empty;
        }

        private static Encoding GetEncoding(HttpListenerRequest request)
        {
            Encoding result;

            result = ReadCharSetEncoding(request);

            return result;
        }

        /// <summary>
        /// Takes the charset from the Content-Type header, or from request.ContentType when no
        /// header key exists, and falls back to UTF-8 when neither gives a charset. For example,
        /// "text/plain; charset=iso-8859-1" yields Latin-1. An unparsable Content-Type or unknown
        /// charset throws, and the listener's ContentEncoding is returned instead.
        /// </summary>
        private static Encoding ReadCharSetEncoding(HttpListenerRequest request)
        {
            Encoding result;

            try
            {
                string contentType = null;

                var hasHeadersContentTypeKey = request.Headers.AllKeys.Contains("Content-Type");

                // When both sources are present, the raw header value wins over
                // request.ContentType.
                if (!string.IsNullOrEmpty(request.ContentType) && !hasHeadersContentTypeKey)
                {
                    contentType = request.ContentType;
                }
                else if (hasHeadersContentTypeKey)
                {
                    contentType = request.Headers["Content-Type"];
                }

                var contentTypeCharset = !string.IsNullOrEmpty(contentType)
                                             ? new ContentType(contentType) 
                                             : null;
                
                string encodingString =
                    !string.IsNullOrEmpty(contentTypeCharset?.CharSet)
                        ? contentTypeCharset.CharSet
                        : "UTF-8";

                result = Encoding.GetEncoding(encodingString);
            }
            catch(Exception)
            {
                result = request.ContentEncoding; // Encoding isn't valid
            }

            return result;
        }

        private static string ReadAndGetBody(Stream stream, RequestInfo request, Encoding targetEncoding)
        {
            // Without an entity body the stream is left unread and the body stays null.
            if (!request.HasEntityBody)
            {
                return null;
            }

            string result = null;

            try
            {
                // Disposing the reader also closes the request stream. Any read error propagates
                // to the catch in FromHttpListenerRequest.
                using (var streamReader = new StreamReader(stream: stream, encoding: request.ContentEncoding))
                {
                    result = streamReader.ReadToEnd();
                    streamReader.Close();
                }
            }
            catch(Exception)
            {
                throw;
            }

            // The conversion also updates ContentEncoding so that it names the encoding the
            // returned text was converted to.
            if (MustAdaptCharSet(targetEncoding))
            {
                if (!request.ContentEncoding.Equals(targetEncoding))
                {
                    result = result.ConvertEncodingAsString(request.ContentEncoding, targetEncoding);

                    request.ContentEncoding = targetEncoding;
                }
            }

            return result;
        }

        #endregion Private Methods
    }
}
