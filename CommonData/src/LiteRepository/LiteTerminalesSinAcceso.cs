/*
 * Period on the terminal IdTerminal bounded by Desde and Hasta, both kept as strings.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteTerminalesSinAcceso : IEquatable<LiteTerminalesSinAcceso>
	{
		public string IdTerminal { get; set; }
		public string Desde { get; set; }
		public string Hasta { get; set; }
		public bool Equals(LiteTerminalesSinAcceso other)
		{
			throw new NotImplementedException();
		}
	}
}
