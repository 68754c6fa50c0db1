using System;

namespace CommonData.EnterpriseRepository
{
  public class TerminalesSinAcceso : IEquatable<TerminalesSinAcceso>, IComparable<TerminalesSinAcceso>, IComparable
  {
    /// <summary>
    /// Gets or Set IdTerminal
    /// </summary>
    public string IdTerminal { get; set; }
    /// <summary>
    /// Gets or Set Desde
    /// </summary>
    public string Desde { get; set; }
    /// <summary>
    /// Gets or Set Hasta
    /// </summary>
    public string Hasta { get; set; }


    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(TerminalesSinAcceso other)
    {
			// Identity is terminal and start; Hasta is ignored, so a changed end date still
			// matches the stored row.
			return IdTerminal == other.IdTerminal && Desde == other.Desde;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
			return string.Format("{0}{1}", IdTerminal, Desde).GetHashCode();
    }

    public int CompareTo(object obj)
    {
      if (!(obj is TerminalesSinAcceso))
      {
        throw new ArgumentException("Compared Object is not TerminalesSinAcceso");
      }

      return CompareTo((TerminalesSinAcceso)obj);
    }

    public int CompareTo(TerminalesSinAcceso other)
    {
      // Terminal and start are joined without a separator; Desde compares as text, so it orders
      // chronologically only if its format is fixed-width.
      return string.Compare(IdTerminal + Desde, other.IdTerminal + other.Desde, StringComparison.Ordinal);
    }
  }
}
