using System;

namespace CommonData.EnterpriseRepository
{
  public class PeriodosPresencia : IEquatable<PeriodosPresencia>
  {
    /// <summary>
    /// Gets or Set Mes
    /// </summary>
    public string Mes { get; set; }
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
    public bool Equals(PeriodosPresencia other)
    {
			// Only Mes identifies a period; two periods for the same month with different Desde or
			// Hasta count as equal.
			return Mes == other.Mes;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
			// Throws when Mes is null.
			return Mes.GetHashCode();
    }
  }
}
