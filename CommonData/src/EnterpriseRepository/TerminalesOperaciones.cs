using System;
using CommonData.PushSDK;
using ExtensionMethods;
using Shared.Exceptions;
// ReSharper disable once CheckNamespace

namespace CommonData.EnterpriseRepository
{
  public class TerminalesOperaciones : ISDKParseable<Operation>, IEquatable<TerminalesOperaciones>
  {

    /// <summary>
    /// Identifica TID
    /// </summary>
    public string IdTerminal { get; set; }

    #region Datos que contienen el Operation Log

    /// <summary>
    /// Fecha de la operación realizada
    /// </summary>
    public string Fecha { get; set; }

    /// <summary>
    /// Hora de la operación realizada
    /// </summary>
    public string Hora { get; set; }

    /// <summary>
    /// Tipo de operacion realizada
    /// </summary>
    public int TipoOperacion { get; set; }

    /// <summary>
    /// El administrador que realizó la operación
    /// </summary>
    public string IdAdmin { get; set; }

    /// <summary>
    /// Dependiendo del tipo de operación, tendrá un valor u otro ...
    /// </summary>
    public string Valor1 { get; set; }

    public string Valor2 { get; set; }

    public string Valor3 { get; set; }

    public string Valor4 { get; set; }

    #endregion

    bool ISDKParseable<Operation>.CanParse()
    {
      return true;
    }

    Operation ISDKParseable<Operation>.ParseEntity()
    {
      return new Operation
      {
        AdminId = IdAdmin,
        OpType = TipoOperacion.ParseEnum<OperationType>(),
        Date = Fecha.ToDate().Add(Hora.ToTimeSpan(true)),
        Field1 = Valor1,
        Field2 = Valor2,
        Field3 = Valor3,
        Field4 = Valor4
      };
    }

    public bool Equals(TerminalesOperaciones y)
    {
      // Identity is terminal, date, time and type; the admin id and values are ignored, so two
      // operations at the same second are duplicates.
      return IdTerminal == y.IdTerminal && Fecha == y.Fecha && Hora == y.Hora && TipoOperacion == y.TipoOperacion;
    }

    public override int GetHashCode()
    {
      // Fields are joined without separators; it uses the same fields as Equals.
      return string.Format("{0}{1}{2}{3}", IdTerminal, Fecha, Hora, TipoOperacion).GetHashCode();
    }
  }
}
