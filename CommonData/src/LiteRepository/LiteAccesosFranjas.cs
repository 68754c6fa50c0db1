/*
 * Access time-band set for a terminal, made of seven Desde/Hasta pairs, each with its own Sin
 * flag. Equality compares Codigo only, so the same code on different terminals counts as equal.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteAccesosFranjas : IEquatable<LiteAccesosFranjas>
	{
		public string Codigo { get; set; }
		public string IdTerminal { get; set; }
		public string Descripcion { get; set; }
		/// <summary>
		/// Each Desde and Hasta value is a plain string, so any time parsing or range check is done
		/// by the code that reads it.
		/// </summary>
		public string Desde1 { get; set; }
		public string Hasta1 { get; set; }
		public bool Sin1 { get; set; }
		public string Desde2 { get; set; }
		public string Hasta2 { get; set; }
		public bool Sin2 { get; set; }
		public string Desde3 { get; set; }
		public string Hasta3 { get; set; }
		public bool Sin3 { get; set; }
		public string Desde4 { get; set; }
		public string Hasta4 { get; set; }
		public bool Sin4 { get; set; }
		public string Desde5 { get; set; }
		public string Hasta5 { get; set; }
		public bool Sin5 { get; set; }
		public string Desde6 { get; set; }
		public string Hasta6 { get; set; }
		public bool Sin6 { get; set; }
		public string Desde7 { get; set; }
		public string Hasta7 { get; set; }
		public bool Sin7 { get; set; }

		public bool Equals(LiteAccesosFranjas other)
		{
			return Codigo == other.Codigo;
		}
	}
}
