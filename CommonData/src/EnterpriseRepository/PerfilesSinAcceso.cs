using System;
using Shared.Common;

namespace CommonData.EnterpriseRepository
{
  /// <summary>
  /// PerfilesSinAcceso
  /// </summary>
  public class PerfilesSinAcceso : IEquatable<PerfilesSinAcceso>, IComparable<PerfilesSinAcceso>, IComparable
  {
    /// <summary>
    /// Gets or Set Publico
    /// </summary>
    public int Publico { get; set; }

    /// <summary>
    /// Gets or Set IdTipoDia
    /// </summary>
    public string IdTipoDia { get; set; }
    /// <summary>
    /// Gets or Set Desde
    /// </summary>
    public DateTime Desde { get; set; }
    /// <summary>
    /// Gets or Set Hasta
    /// </summary>
    public DateTime Hasta { get; set; }

    /// <summary>
    /// Gets or Set IdPerfil
    /// </summary>
    public string IdPerfil { get; set; }


    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(PerfilesSinAcceso other)
    {
      // Identity is all five fields together, so two rows that differ only in profile or date
      // range are distinct entries in a set or dictionary.
      return Publico == other.Publico && IdTipoDia == other.IdTipoDia && Desde == other.Desde && Hasta == other.Hasta && IdPerfil == other.IdPerfil;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
      // The hash joins the same five fields as Equals with no separator, so equal objects always
      // hash alike; Desde and Hasta use the current culture's default date format here.
      return string.Format("{0}{1}{2}{3}{4}", Publico, IdTipoDia, Desde, Hasta, IdPerfil).GetHashCode();
    }

    public int CompareTo(object obj)
    {
      if (!(obj is PerfilesSinAcceso))
      {
        throw new ArgumentException("Compared Object is not PerfilesSinAcceso");
      }
      
      return CompareTo((PerfilesSinAcceso) obj);
    }

    public int CompareTo(PerfilesSinAcceso other)
    {
      // Ordering uses the database string form of the dates and compares ordinally, so the result
      // does not depend on culture. Fields are joined without separators, so Publico 1 against 10
      // shifts every later field.
      return string.Compare(string.Format("{0}{1}{2}{3}{4}", Publico, IdTipoDia, Desde.ToDatabaseString(), Hasta.ToDatabaseString(), IdPerfil), string.Format("{0}{1}{2}{3}{4}", other.Publico, other.IdTipoDia, other.Desde.ToDatabaseString(), other.Hasta.ToDatabaseString(), other.IdPerfil), StringComparison.Ordinal);
    }
  }
}
