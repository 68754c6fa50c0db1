using System;
using CommonData.Devices;
using CommonData.PushSDK;

// ReSharper disable once CheckNamespace
namespace CommonData.EnterpriseRepository
{
	public class TerminalesComandos : IEquatable<TerminalesComandos>, IComparable<TerminalesComandos>, IComparable
	{
    public TerminalesComandos()
    {
    }

    /// <summary>
    /// Identifica si el elemento se ha enviado
    /// </summary>
    public bool Enviado { get; set; }
    /// <summary>
    /// Identificador al comando
    /// </summary>
    public long IdComando { get; set; }
    /// <summary>
    /// Número de serie del terminal
    /// </summary>
    public string NumeroSerie { get; set; }

    public Comandos Comando { get; set; }

    /// <summary>
    /// Stamp is not used. Id and serial number are copied from the built command, so the row
    /// matches its command.
    /// </summary>
    public static TerminalesComandos Create<TType>(TType transformable, DeviceLocator device, DateTime? stamp = null)
      where TType : CommandTransformable<TType>
    {
      var command = transformable.ToComando(device);
      return new TerminalesComandos { IdComando = command.DeviceCommand.Id, Enviado = false, NumeroSerie = command.Device.DeviceSN, Comando = command.DeviceCommand };
    }

    public int CompareTo(object obj)
    {
      if (!(obj is TerminalesComandos))
      {
        throw new ArgumentException("Compared Object is not Comandos");
      }

      return CompareTo((TerminalesComandos)obj);
    }

    public int CompareTo(TerminalesComandos other)
    {
      // Fields are joined without a separator, so serial "A1" with command 23 and serial "A12"
      // with command 3 give the same text and compare as 0.
      return string.Compare(string.Format("{0}{1}", NumeroSerie, IdComando), string.Format("{0}{1}", other.NumeroSerie, other.IdComando), StringComparison.Ordinal);
    }


    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(TerminalesComandos other)
    {
      // One row per terminal and command pair; Enviado is ignored, so the sent and unsent states
      // of a pair are equal.
      return NumeroSerie == other.NumeroSerie && IdComando == other.IdComando;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
      // Has the same separator ambiguity as CompareTo; the only effect is a hash collision,
      // because Equals still compares each field.
      return string.Format("{0}{1}", NumeroSerie, IdComando).GetHashCode();
    }

    /// <summary>
    /// Clears both directions of the link so the row no longer holds the command or its terminal
    /// list.
    /// </summary>
    public void ClearRelatedEntities()
    {
      if (Comando == null)
        return;

      Comando.ClearRelatedEntities();
      Comando = null;
    }
  }
}
