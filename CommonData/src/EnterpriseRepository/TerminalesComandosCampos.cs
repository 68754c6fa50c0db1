using System;
using System.Collections.Generic;
using CommonData.Devices;

namespace CommonData.EnterpriseRepository
{
  /// <summary>
  /// Campos <see cref="TerminalesComandos"/> y relación de comando con el/los campos afectados.
  /// </summary>
  public class TerminalesComandosCampos : IEquatable<TerminalesComandosCampos>
  {
    /// <summary>
    /// Cosntructor
    /// </summary>
    public TerminalesComandosCampos()
    {
      // Starts empty so Fields is non-null after construction; the setter can still assign null.
      m_fields = new HashSet<DeviceCommandField>();
    }

    /// <summary>
    /// <see cref="CommonData.EnterpriseRepository.TerminalesComandos.IdComando" />
    /// </summary>
    public long IdComando { get; set; }

    /// <summary>
    /// Lista de campos que el comando afecta.
    /// </summary>
    public HashSet<DeviceCommandField> Fields
    {
      get => m_fields;
      set => m_fields = value;
    }

    /// <summary>
    /// Reemplazo de los campos físicos.
    /// </summary>
    private HashSet<DeviceCommandField> m_fields;

    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(TerminalesComandosCampos other)
    {
			// Identity is the command alone; the affected field set is not compared.
			return IdComando == other.IdComando;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
			// Hash by IdComando matches Equals, so sets of campos keep one entry per command.
			return IdComando.GetHashCode();
    }
  }
}
