using System;
using System.Collections.Generic;
using System.Linq;
using ExtensionMethods;

namespace CommonData.EnterpriseRepository
{
  public class Terminales : IEquatable<Terminales>, IComparable<Terminales>, IComparable
  {
    /// <summary>
    /// Gets or Set Codigo
    /// </summary>
    public string Codigo { get; set; }

    /// <summary>
    /// Gets or Set Modelo
    /// </summary>
    public int Modelo { get; set; }
    /// <summary>
    /// Gets or Set Descripcion
    /// </summary>
    public string Descripcion { get; set; }
    /// <summary>
    /// Gets or Set IP
    /// </summary>
    public string IP { get; set; }
    /// <summary>
    /// Gets or Set Puerto
    /// </summary>
    public int Puerto { get; set; }
    /// <summary>
    /// Gets or Set Ethernet
    /// </summary>
    public bool Ethernet { get; set; }
    /// <summary>
    /// Gets or Set NumeroSerie
    /// </summary>
    public string NumeroSerie { get; set; }
    /// <summary>
    /// Gets or Set Utc
    /// </summary>
    public string Utc { get; set; }
    /// <summary>
    /// Gets or Set EnablePush
    /// </summary>
    public bool EnablePush { get; set; }
    /// <summary>
    /// Gets or Set ApplyDST
    /// </summary>
    public bool ApplyDST { get; set; }
    /// <summary>
    /// Gets or Set AFDMonth
    /// </summary>
    public string AFDMonth { get; set; }
    /// <summary>
    /// Gets or Set AFDWeek
    /// </summary>
    public string AFDWeek { get; set; }
    /// <summary>
    /// Gets or Set AFDDay
    /// </summary>
    public string AFDDay { get; set; }
    /// <summary>
    /// Gets or Set AFDHour
    /// </summary>
    public string AFDHour { get; set; }
    /// <summary>
    /// Gets or Set ABDMonth
    /// </summary>
    public string ABDMonth { get; set; }
    /// <summary>
    /// Gets or Set ABDWeek
    /// </summary>
    public string ABDWeek { get; set; }
    /// <summary>
    /// Gets or Set ABDDay
    /// </summary>
    public string ABDDay { get; set; }
    /// <summary>
    /// Gets or Set ABDHour
    /// </summary>
    public string ABDHour { get; set; }
    /// <summary>
    /// Gets or Set AttLogStamp
    /// </summary>
    public string AttLogStamp { get; set; }
    /// <summary>
    /// Gets or Set OpLogStamp
    /// </summary>
    public string OpLogStamp { get; set; }
    /// <summary>
    /// Gets or Set UserInfoStamp
    /// </summary>
    public string UserInfoStamp { get; set; }
    /// <summary>
    /// Gets or Set AttPhotoStamp
    /// </summary>
    public string AttPhotoStamp { get; set; }
    /// <summary>
    /// Gets or Set PushVersion
    /// </summary>
    public int PushVersion { get; set; }
    /// <summary>
    /// Gets or Set UpdateUsers
    /// </summary>
    public bool UpdateUsers { get; set; }
    /// <summary>
    /// Gets or Set FechaUltimaConexion
    /// </summary>
    public string FechaUltimaConexion { get; set; }
    /// <summary>
    /// Gets or Set HoraUltimaConexion
    /// </summary>
    public string HoraUltimaConexion { get; set; }
    /// <summary>
    /// Gets or Set Protocolo
    /// </summary>
    public int Protocolo { get; set; }
    /// <summary>
    /// Indicates if a terminal has been synced.
    /// </summary>
    public bool Sincronizado { get; set; }
    /// <summary>
    /// Indicates the terminal's type.
    /// </summary>
    public int Tipo { get; set; }
    /// <summary>
    /// Indicates if a terminal must send the workcode when stamping.
    /// </summary>
    public int Workcode { get; set; }
    /// <summary>
    /// Indicates if a terminal must instantly send recordings.
    /// </summary>
    public bool TiempoReal { get; set; }
    /// <summary>
    /// Entry or exit default mode for this device
    /// </summary>
    public int ModoEntradaSalida { get; set; }

    /// <summary>
    /// <see cref="Grupos.Id"/>
    /// </summary>
    public string IdGrupo { get; set; }

    public IList<TerminalesComandos> TerminalesComandos { get; set; }
        
    /// <summary>
    /// List of <see cref="Empleados.Id"/> that can access this device.
    /// </summary>
    public IList<string> Empleados { get; set; }

    /// <summary>
    /// Compares ids as numbers, so "007" and "7" match. Returns false when Empleados is null.
    /// </summary>
    public bool EmpleadoPerteneceAEsteTerminal(string idEmpleado)
    {
      // The caller's id is converted once, outside the loop, and each stored id is converted per
      // comparison.
      long idEmpleadoLong = idEmpleado.ToLong();
      return Empleados?.Any(thisIdEmpleado => thisIdEmpleado.ToLong() == idEmpleadoLong) ?? false;
    }

    /// <summary>
    /// Check if two objects are equals. Business unique restriction.
    /// </summary>
    /// <param name="other">Compared object</param>
    /// <returns>If both objects are equal or not</returns>
    public bool Equals(Terminales other)
    {
			// Only Codigo identifies a terminal; all connection and sync fields are ignored, so a
			// refreshed copy still equals the stored one.
			return Codigo == other.Codigo;
    }

    /// <summary>
    /// Get Hashcode for object. Business unique restriction.
    /// </summary>
    /// <returns>Object Hashcode</returns>
    public override int GetHashCode()
    {
			// Throws when Codigo is null, so a terminal must have a code before it goes into a
			// hashed collection.
			return Codigo.GetHashCode();
    }


    public int CompareTo(object obj)
    {
      if (!(obj is Terminales))
      {
        throw new ArgumentException("Compared Object is not Terminales");
      }

      return CompareTo((Terminales)obj);
    }

    public int CompareTo(Terminales other)
    {
      // Ordinal comparison, so "10" sorts before "9"; codes sort by digit only when they have the
      // same width.
      return string.Compare(Codigo, other.Codigo, StringComparison.Ordinal);
    }
  }
}
