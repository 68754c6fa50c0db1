/*
 * Terminal settings row. It holds connection data (IP, Puerto, Ethernet), identity (Codigo,
 * Modelo, NumeroSerie), clock settings, log stamps and connection date and hour, all as plain
 * properties.
 */
using System;
using Shared;

namespace CommonData.LiteRepository
{
	public class LiteTerminales : IEquatable<LiteTerminales>
	{
		public string Codigo { get; set; }
		public int Modelo { get; set; }
		public string Descripcion { get; set; }
		public string IP { get; set; }
		public int Puerto { get; set; }
		public bool Ethernet { get; set; }
		public string NumeroSerie { get; set; }
		public string Utc { get; set; }
		public bool EnablePush { get; set; }
		/// <summary>
		/// ApplyDST goes with the AFD and ABD month, week, day and hour values, which are all kept
		/// as text.
		/// </summary>
		public bool ApplyDST { get; set; }
		public string AFDMonth { get; set; }
		public string AFDWeek { get; set; }
		public string AFDDay { get; set; }
		public string AFDHour { get; set; }
		public string ABDMonth { get; set; }
		public string ABDWeek { get; set; }
		public string ABDDay { get; set; }
		public string ABDHour { get; set; }
		public string AttLogStamp { get; set; }
		public string OpLogStamp { get; set; }
		public string UserInfoStamp { get; set; }
		public string AttPhotoStamp { get; set; }
		public int PushVersion { get; set; }
		public bool UpdateUsers { get; set; }
		/// <summary>
		/// ConexionFecha and ConexionHora are two separate strings, not a DateTime.
		/// </summary>
		public string ConexionFecha { get; set; }
		public string ConexionHora { get; set; }
		public int Tipo { get; set; }

		public bool Equals(LiteTerminales other)
		{
			throw new NotImplementedException();
		}
	}
}
