using System;

namespace Communication.Exceptions {
	/// <summary>
	/// Exception thrown when ZKComm initialisation is not successfull due to an invalid terminal model definition.
	/// </summary>
	public class BadTerminalModelException : Exception {
		/// <summary>
		/// The message is kept here and returned by the Message override, not passed to the base
		/// constructor.
		/// </summary>
		private string m_message;

		public BadTerminalModelException(string message) {
			m_message = message;
		}

		public override string Message {
			get { return m_message; }
		}
	}
}
