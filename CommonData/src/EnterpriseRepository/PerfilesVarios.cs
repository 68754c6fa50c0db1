using System;
using CommonData.Devices;

namespace CommonData.EnterpriseRepository
{
  public class PerfilesVarios : IEquatable<PerfilesVarios>, IComparable<PerfilesVarios>, IComparable
  {
    /// <summary>
    /// Gets or Set Publico
    /// </summary>
    public bool Publico { get; set; }
    /// <summary>
    /// Gets or Set AsignacionCostes
    /// </summary>
    public int AsignacionCostes { get; set; }
    /// <summary>
    /// Gets or Set AusenciaIncidencia
    /// </summary>
    public string AusenciaIncidencia { get; set; }
    /// <summary>
    /// Gets or Set IdPerfil
    /// </summary>
    public string IdPerfil { get; set; }


    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(PerfilesVarios other)
    {
      // Identity is all four fields together; rows differing only in cost assignment are distinct.
      return Publico == other.Publico && AsignacionCostes == other.AsignacionCostes && AusenciaIncidencia == other.AusenciaIncidencia && IdPerfil == other.IdPerfil;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
      // Publico formats as "True" or "False", and fields are joined without separators, matching
      // the fields Equals uses.
      return string.Format("{0}{1}{2}{3}", Publico, AsignacionCostes, AusenciaIncidencia, IdPerfil).GetHashCode();
    }

    public int CompareTo(object obj)
    {
      if (!(obj is PerfilesVarios))
      {
        throw new ArgumentException("Compared Object is not PerfilesVarios");
      }

      return CompareTo((PerfilesVarios)obj);
    }

    public int CompareTo(PerfilesVarios other)
    {
      // Ordinal comparison of the joined text means "False" sorts before "True", and
      // AsignacionCostes compares as digits, so 10 sorts before 9.
      return string.Compare(string.Format("{0}{1}{2}{3}", Publico, AsignacionCostes, AusenciaIncidencia, IdPerfil), string.Format("{0}{1}{2}{3}", other.Publico, other.AsignacionCostes, other.AusenciaIncidencia, other.IdPerfil), StringComparison.Ordinal);
    }
  }
}
