/*
 * Location row made of just a code and a description.
 */
using System;

namespace CommonData.LiteRepository
{
	public class LiteUbicaciones : IEquatable<LiteUbicaciones>
	{
		public string Codigo { get; set; }
		public string Descripcion { get; set; }

		public bool Equals(LiteUbicaciones other)
		{
			throw new NotImplementedException();
		}
	}
}
