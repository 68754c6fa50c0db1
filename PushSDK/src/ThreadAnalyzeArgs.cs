/*
 * Carries a connection's Socket together with its StateObject as one argument object. Both are set
 * once by the constructor and exposed only through read-only properties.
 */
using System.Net.Sockets;

namespace PushSDK
{
    /// <summary>
    /// Thread wnen there is a new connection
    /// </summary>
    internal class ThreadAnalyzeArgs
    {
        private Socket m_socket;
        private StateObject m_stateObject;

        public Socket Socket
        {
            get { return m_socket; }
        }

        public StateObject StateObject
        {
            get { return m_stateObject; }
        }

        /// <summary>
        /// Stores both arguments without null checks.
        /// </summary>
        public ThreadAnalyzeArgs(Socket socket, StateObject stateObject)
        {
            m_socket = socket;
            m_stateObject = stateObject;
        }
    }
}
