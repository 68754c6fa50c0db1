/*
 * Holds per-connection receive state for asynchronous socket reads. Each chunk lands in the
 * 1024-byte buffer and is then copied either into MegaBody, which grows with every call, or into
 * BufferBody, which is sized to MessageExpectedLength and filled only up to it.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace PushSDK
{
	public class StateObject
	{
		// Client socket.
		public Socket workSocket = null;

		public byte[] MegaBody { get; set; }
		public byte[] BufferBody { get; set; }
		// Size of receive buffer.
		public const int BufferSize = 1024;

		// Receive buffer.
		public byte[] buffer = new byte[BufferSize];

		public int CurrentBufferBodyLenght { get; set; }

		public int CurrentMegaboryBufferLenght { get; set; }

		// Received data string.
		public StringBuilder sb = new StringBuilder();

		public StringBuilder messageBody = new StringBuilder();

		public int MessageExpectedLength;

		public bool HasBody;

		/// <summary>
		/// Every call allocates a new array of the old length plus bytesRead and copies both parts
		/// into it. For example, 1500 stored bytes and a 1024-byte read give 2524.
		/// </summary>
		public void AppendBufferToMegaBody(int bytesRead)
		{
			var futureLenght = CurrentMegaboryBufferLenght + bytesRead;
            var auxbuffer = new byte[futureLenght];
			// On the first call the counter is reset to 0, so nothing is copied from the new
			// placeholder array.
			if (MegaBody == null)
			{
				MegaBody = new byte[futureLenght];
				CurrentMegaboryBufferLenght = 0;
			}
			Array.Copy(MegaBody, 0, auxbuffer, 0, CurrentMegaboryBufferLenght);
			Array.Copy(buffer, 0, auxbuffer, CurrentMegaboryBufferLenght, bytesRead);
			MegaBody = auxbuffer;
			CurrentMegaboryBufferLenght = futureLenght;
        }

		/// <summary>
		/// MessageExpectedLength must be set before the first call, since it sizes BufferBody;
		/// changing it later does not resize the array.
		/// </summary>
		public void AppendBufferToBody(int bytesRead)
		{
			if (BufferBody == null)
			{
				BufferBody = new byte[MessageExpectedLength];
				CurrentBufferBodyLenght = 0;
			}

			var futureLenght = CurrentBufferBodyLenght + bytesRead;

			// Clips to the expected length. For example, with 1500 expected and 1024 held, a
			// 1024-byte read copies only 476 bytes.
			if (futureLenght > MessageExpectedLength)
			{
				futureLenght = MessageExpectedLength;
			}

			// Always copies from the start of buffer; bytes past the expected length are
			// discarded.
			Array.Copy(buffer, 0, BufferBody, CurrentBufferBodyLenght, futureLenght - CurrentBufferBodyLenght);
			CurrentBufferBodyLenght = futureLenght;
		}
	}
}
