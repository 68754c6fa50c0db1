/*
 * Pairs an HttpListener request with its response and reads the whole request body into a string
 * as soon as it is built. Build it while the request's input stream is still unread, since the
 * constructor consumes that stream. The culture is taken from the process-wide default at
 * construction. Dispose closes and disposes the response. The finalizer path only drops the
 * request, body and culture references.
 */
using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Globalization;
using System.Net.NetworkInformation;

namespace PushSDK
{
    /// <summary>
    /// Analyze received protocol data
    /// </summary>
    [Obsolete("Don´t use wrappers for HTTPListenerContext objects",false)]
    internal class HTTPAnalyzeArgs:IDisposable
    {
        private HttpListenerResponse m_response;
        private HttpListenerRequest m_request;
        private string m_requestBody;
        private CultureInfo m_language;

        public HttpListenerResponse Response
        {
             get { return m_response; }
        }

        public HttpListenerRequest Request
        {
            get { return m_request; }
        }

        public string RequestBody
        {
            get { return m_requestBody; }
        }

        public CultureInfo Language
        {
            get { return m_language; }
        }

        public HTTPAnalyzeArgs(HttpListenerRequest request, HttpListenerResponse response)
        {
            m_response = response;
            this.m_request = request;

            // Consumes InputStream, so the body can only be read from RequestBody afterwards.
            SetRequestBody();
            
            // DefaultThreadCurrentCulture is null unless a process-wide default culture has been
            // set, so Language can be null.
            m_language = CultureInfo.DefaultThreadCurrentCulture;
        }

        private void SetRequestBody()
        {
            try
            {
                // Disposing the StreamReader also closes the request's input stream.
                using (StreamReader reader = new StreamReader(m_request.InputStream,
                                                              m_request.ContentEncoding))
                {
                    this.m_requestBody = reader.ReadToEnd();
                    reader.Close();
                }
            }
            catch (Exception error)
            {
                Debug.Print(error.GetType().Name + " " + error.Message);

                // After logging, the exception is rethrown with its original stack, so a failed
                // read makes the constructor fail.
                throw;
            }
        }

        private void ReleaseUnmanagedResources()
        {
            m_request = null;
            m_requestBody = null;
            m_language = null;
        }

        /// <summary>
        /// The response is closed only from an explicit Dispose; the finalizer passes false because
        /// the response object may already have been finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            this.ReleaseUnmanagedResources();
            
            if (disposing)
            {
                m_response.Close();
                ((IDisposable)m_response).Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);           
        }

        ~HTTPAnalyzeArgs()
        {
            Dispose(false);
        }
    }
}
