/*
 * Holds one terminal's weekly access time slot: a code plus a start, an end and a Sin flag for
 * each of seven days. It is converted to the push-protocol AccessTimePeriod through the explicit
 * ISDKParseable implementation. FreeAccess builds a preset that opens every day all day, and
 * Equals and GetHashCode key on Codigo alone.
 */
using System;
using CommonData.Communications.FunctionKeys;
using CommonData.PushSDK;

// ReSharper disable once CheckNamespace
namespace CommonData.EnterpriseRepository
{
  public class TerminalesFranjas : ISDKParseable<AccessTimePeriod>, IEquatable<TerminalesFranjas>
  {
    public string Codigo { get; set; }
    public string IdTerminal { get; set; }
    public string Descripcion { get; set; }
    public string Desde1 { get; set; }
    public string Hasta1 { get; set; }
    public bool Sin1 { get; set; }
    public string Desde2 { get; set; }
    public string Hasta2 { get; set; }
    public bool Sin2 { get; set; }
    public string Desde3 { get; set; }
    public string Hasta3 { get; set; }
    public bool Sin3 { get; set; }
    public string Desde4 { get; set; }
    public string Hasta4 { get; set; }
    public bool Sin4 { get; set; }
    public string Desde5 { get; set; }
    public string Hasta5 { get; set; }
    public bool Sin5 { get; set; }
    public string Desde6 { get; set; }
    public string Hasta6 { get; set; }
    public bool Sin6 { get; set; }
    public string Desde7 { get; set; }
    public string Hasta7 { get; set; }
    public bool Sin7 { get; set; }

    /// <summary>
    /// This preset has code "01" and 0000 to 2359 on all seven days. The Sin flags stay false, so
    /// no day is blanked. TerminalesGrupos.FreeAccess points its first slot at this same "01" code.
    /// </summary>
    public static TerminalesFranjas FreeAccess(string deviceId)
    {
      return new TerminalesFranjas
      {
        Codigo = "01",
        Descripcion = "FreeAccess",
        IdTerminal = deviceId,
        Desde1 = "0000",
        Hasta1 = "2359",
        Desde2 = "0000",
        Hasta2 = "2359",
        Desde3 = "0000",
        Hasta3 = "2359",
        Desde4 = "0000",
        Hasta4 = "2359",
        Desde5 = "0000",
        Hasta5 = "2359",
        Desde6 = "0000",
        Hasta6 = "2359",
        Desde7 = "0000",
        Hasta7 = "2359"
      };
    }

    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(TerminalesFranjas other)
    {
      // IdTerminal is ignored, so slots with the same Codigo on different terminals are Equal;
      // GetHashCode likewise needs Codigo set.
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

    /// <summary>
    /// Every instance is reported parseable, and no field is checked before ParseEntity.
    /// </summary>
    bool ISDKParseable<AccessTimePeriod>.CanParse()
    {
      return true;
    }

    AccessTimePeriod ISDKParseable<AccessTimePeriod>.ParseEntity()
    {
      // Day n maps in order, with 1 as Monday through 7 as Sunday, and a true Sin flag blanks both
      // ends of that day. For example, Sin3 true with Desde3 "0800" gives WedStart and WedEnd as
      // empty strings.
      return new AccessTimePeriod
      {
        ID = Codigo,
        MonStart = Sin1 ? string.Empty : Desde1,
        MonEnd = Sin1 ? string.Empty : Hasta1,
        TueStart = Sin2 ? string.Empty : Desde2,
        TueEnd = Sin2 ? string.Empty : Hasta2,
        WedStart = Sin3 ? string.Empty : Desde3,
        WedEnd = Sin3 ? string.Empty : Hasta3,
        ThuStart = Sin4 ? string.Empty : Desde4,
        ThuEnd = Sin4 ? string.Empty : Hasta4,
        FriStart = Sin5 ? string.Empty : Desde5,
        FriEnd = Sin5 ? string.Empty : Hasta5,
        SatStart = Sin6 ? string.Empty : Desde6,
        SatEnd = Sin6 ? string.Empty : Hasta6,
        SunStart = Sin7 ? string.Empty : Desde7,
        SunEnd = Sin7 ? string.Empty : Hasta7
      };
    }
  }
}
