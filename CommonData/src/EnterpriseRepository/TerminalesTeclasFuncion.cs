using System;

namespace CommonData.EnterpriseRepository
{
  public class TerminalesTeclasFuncion : IEquatable<TerminalesTeclasFuncion>
  {
    /// <summary>
    /// Gets or Set IdTerminal
    /// </summary>
    public string IdTerminal { get; set; }
    /// <summary>
    /// Gets or Set TeclaFuncion
    /// </summary>
    public string TeclaFuncion { get; set; }
    /// <summary>
    /// Gets or Set IdIncidencia
    /// </summary>
    public string IdIncidencia { get; set; }


    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(TerminalesTeclasFuncion other)
    {
			// One incidence per terminal and key; IdIncidencia is the value, not part of the
			// identity.
			return IdTerminal == other.IdTerminal && TeclaFuncion == other.TeclaFuncion;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
			// Joined without a separator; collisions only affect hashing, because Equals still
			// compares each field.
			return string.Format("{0}{1}", IdTerminal, TeclaFuncion).GetHashCode();
    }

  }
}
