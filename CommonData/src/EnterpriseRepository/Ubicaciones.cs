using System;

namespace CommonData.EnterpriseRepository
{
  public class Ubicaciones : IEquatable<Ubicaciones>, IComparable<Ubicaciones>, IComparable
  {
    /// <summary>
    /// Gets or Set Codigo
    /// </summary>
    public string Codigo { get; set; }
    /// <summary>
    /// Gets or Set Descripcion
    /// </summary>
    public string Descripcion { get; set; }


    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(Ubicaciones other)
    {
			return Codigo == other.Codigo;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
			// Throws when Codigo is null, while CompareTo treats null as "".
			return Codigo.GetHashCode();
    }

    public int CompareTo(object obj)
    {
      if (!(obj is Ubicaciones))
      {
        throw new ArgumentException("Compared Object is not Ubicaciones");
      }

      return CompareTo((Ubicaciones)obj);
    }

    public int CompareTo(Ubicaciones other)
    {
      // A null code sorts like "", and Ordinal comparison puts "10" before "9".
      return string.Compare(Codigo ?? "", other.Codigo ?? "", StringComparison.Ordinal);
    }
  }
}
