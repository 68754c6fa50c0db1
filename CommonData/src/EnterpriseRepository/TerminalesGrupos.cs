/*
 * Holds a terminal's access group that references up to three time slot codes. It is converted
 * into the push-protocol AccessGroup through the explicit ISDKParseable implementation. Equality
 * and hashing use Codigo only, while sorting uses Codigo joined with IdTerminal.
 */
using System;
using CommonData.PushSDK;

namespace CommonData.EnterpriseRepository
{
  public class TerminalesGrupos : ISDKParseable<AccessGroup>, IEquatable<TerminalesGrupos>, IComparable<TerminalesGrupos>, IComparable
  {
    public string Codigo { get; set; }
    public string IdTerminal { get; set; }
    public string Descripcion { get; set; }
    public string IdFranja1 { get; set; }
    public string IdFranja2 { get; set; }
    public string IdFranja3 { get; set; }

    public static TerminalesGrupos FreeAccess(string deviceId)
    {
      // Slot 1 uses "01", the code of TerminalesFranjas.FreeAccess, and the other two slots carry
      // "00".
      return new TerminalesGrupos
      {
        Codigo = "01",
        IdTerminal = deviceId,
        Descripcion = "FreeAccess",
        IdFranja1 = "01",
        IdFranja2 = "00",
        IdFranja3 = "00"
      };
    }

    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(TerminalesGrupos other)
    {
      return Codigo == other.Codigo;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
      return Codigo.GetHashCode();
    }

    bool ISDKParseable<AccessGroup>.CanParse()
    {
      return true;
    }

    AccessGroup ISDKParseable<AccessGroup>.ParseEntity()
    {
      // Holiday validity is sent as false for every group.
      return new AccessGroup
      {
        ID = Codigo,
        TimeZone1 = IdFranja1,
        TimeZone2 = IdFranja2,
        TimeZone3 = IdFranja3,
        ValidHoliday = false
      };
    }

    public int CompareTo(object obj)
    {
      // A null argument also fails this type test and throws ArgumentException.
      if (!(obj is TerminalesGrupos))
      {
        throw new ArgumentException("Compared Object is not TerminalesGrupos");
      }

      return CompareTo((TerminalesGrupos)obj);
    }

    public int CompareTo(TerminalesGrupos other)
    {
      // The codes are joined without a separator, so Codigo "01" with IdTerminal "5" and Codigo
      // "015" with IdTerminal "" both become "015" and compare as 0.
      return string.Compare(Codigo + IdTerminal, other.Codigo + other.IdTerminal, StringComparison.Ordinal);
    }
  }
}
