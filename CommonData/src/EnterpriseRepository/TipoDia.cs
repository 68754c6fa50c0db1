using System;

namespace CommonData.EnterpriseRepository
{
  public class TipoDia : IEquatable<TipoDia>, IComparable<TipoDia>, IComparable
  {
    /// <summary>
    /// GetOrSet Codigo
    /// </summary>
    public string Codigo { get; set; }
    /// <summary>
    /// GetOrSet Descripcion
    /// </summary>
    public string Descripcion { get; set; }
    /// <summary>
    /// GetOrSet Laborable
    /// </summary>
    public bool Laborable { get; set; }

    
    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(TipoDia other)
    {
			return Codigo == other.Codigo;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
			// Throws when Codigo is null, although CompareTo tolerates null by treating it as "".
			return Codigo.GetHashCode();
    }

    public int CompareTo(object obj)
    {
      if (!(obj is TipoDia))
      {
        throw new ArgumentException("Compared Object is not TipoDia");
      }

      return CompareTo((TipoDia)obj);
    }

    public int CompareTo(TipoDia other)
    {
      // A null code sorts the same as an empty one, before every other code.
      return string.Compare(Codigo ?? "", other.Codigo ?? "", StringComparison.Ordinal);
    }
  }
}
