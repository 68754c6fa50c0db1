/*
 * Represents one device command whose payload is the JSON text in Valor, and every implicit
 * conversion reads it back through ParseData into a typed payload. SequenceId stamps Id and
 * StampComando with one tick value. Equality and hashing use Id, while ordering uses StampComando.
 * ClearRelatedEntities detaches the TerminalesComandos list, and
 * TerminalesComandos.ClearRelatedEntities calls it before it drops its own Comando reference.
 */
#region

using CommonData.Communications.FunctionKeys;
using CommonData.Devices;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using CommonData.PushSDK.BioData;
using ExtensionMethods;
using Newtonsoft.Json;
using Shared.Common.Extensions;
using System;
using System.Collections.Generic;

#endregion

namespace CommonData.EnterpriseRepository
{
  public class Comandos : IEquatable<Comandos>, IComparable<Comandos>, IComparable,
    IParseable
  {
    private const long CollisionStampOffset = 10000;

    public Comandos()
    {
    }

    public long Id { get; set; }

    public CommandTaskType Accion { get; set; }

    public long StampComando { get; set; }

    /// <summary>
    /// A new Lazy is created on every read, so the conversion is not shared between reads; keep the
    /// returned instance to reuse its Value.
    /// </summary>
    public Lazy<DateTime> LocalStampComando => new Lazy<DateTime>(() => StampComando.FromUnixMicroseconds());

    public string Valor { get; set; }

    public IList<TerminalesComandos> TerminalesComandos { get; set; }

    /// <summary>
    /// Each implicit conversion deserializes Valor into the target type. Assigning a command to a
    /// Fingerprint variable, for example, parses JSON and can throw JsonSerializationException, and
    /// a null command throws NullReferenceException before any parsing.
    /// </summary>
    public static implicit operator Fingerprint(Comandos command)
    {
      return command.ParseData<Fingerprint>();
    }

    public static implicit operator DeletedFingerprint(Comandos command)
    {
      return command.ParseData<DeletedFingerprint>();
    }

    public static implicit operator EmployeePhoto(Comandos command)
    {
      return command.ParseData<EmployeePhoto>();
    }

    public static implicit operator DeletedEmployeePhoto(Comandos command)
    {
      return command.ParseData<DeletedEmployeePhoto>();
    }

    public static implicit operator UnifiedBioData(Comandos command)
    {
      return command.ParseData<UnifiedBioData>();
    }

    public static implicit operator DeletedBiometry(Comandos command)
    {
      return command.ParseData<DeletedBiometry>();
    }

    public static implicit operator Employee(Comandos command)
    {
      return command.ParseData<Employee>();
    }

    public static implicit operator DeletedEmployee(Comandos command)
    {
      return command.ParseData<DeletedEmployee>();
    }

    public static implicit operator Event(Comandos command)
    {
      return command.ParseData<Event>();
    }

    public static implicit operator DeletedEvent(Comandos command)
    {
      return command.ParseData<DeletedEvent>();
    }

    public static implicit operator Punch(Comandos command)
    {
      return command.ParseData<Punch>();
    }

    public static implicit operator Operation(Comandos command)
    {
      return command.ParseData<Operation>();
    }

    public static implicit operator SimpleFunctionKeyConfig(Comandos command)
    {
      return command.ParseData<SimpleFunctionKeyConfig>();
    }

    public static implicit operator AccessTimePeriods(Comandos command)
    {
      return command.ParseData<AccessTimePeriods>();
    }

    public static implicit operator AccessGroups(Comandos command)
    {
      return command.ParseData<AccessGroups>();
    }

    public static implicit operator AccessHolidays(Comandos command)
    {
      return command.ParseData<AccessHolidays>();
    }

    public static implicit operator QueryPunches(Comandos command)
    {
      return command.ParseData<QueryPunches>();
    }

    public static implicit operator QueryBioData(Comandos command)
    {
      return command.ParseData<QueryBioData>();
    }

    public static implicit operator DeviceOrder(Comandos command)
    {
      return command.ParseData<DeviceOrder>();
    }

    /// <summary>
    /// A Valor holding the JSON literal null yields a null result rather than an exception.
    /// </summary>
    public TypeToTransform ParseData<TypeToTransform>()
      where TypeToTransform : CommandTransformable<TypeToTransform>, new()
    {
      try
      {
        return JsonConvert.DeserializeObject<TypeToTransform>(Valor);
      }
      catch (Exception e)
      {
        // Any deserialization failure is rethrown as JsonSerializationException with the original
        // as inner exception, so callers catch one type.
        throw new JsonSerializationException(e.Message, e);
      }
    }

    public void ClearRelatedEntities()
    {
      if (TerminalesComandos == null)
        return;

      // Clear empties the list instance itself, so any other holder of the same list also sees it
      // empty; the reference is then dropped.
      TerminalesComandos?.Clear();
      TerminalesComandos = null;
    }

    public void SequenceId()
    {
      // One value feeds both Id and StampComando, so for commands sequenced here the equality key
      // and the sort key match.
      var id = HiResDateTime.UnixNowTicks;
      Id = id;
      StampComando = id;
    }

    public bool Equals(Comandos other)
    {
      if (other is null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      return Id == other.Id;
    }

    public override bool Equals(object obj)
    {
      if (obj is null)
      {
        return false;
      }

      if (ReferenceEquals(this, obj))
      {
        return true;
      }

      // This is an exact type check, so an instance of a derived type never equals a Comandos,
      // even with the same Id.
      if (obj.GetType() != GetType())
      {
        return false;
      }

      return Equals((Comandos)obj);
    }

    /// <summary>
    /// Hashes only Id, matching Equals, so Id must not change while the command sits in a
    /// hash-based collection.
    /// </summary>
    public override int GetHashCode()
    {
      return Id.GetHashCode();
    }

    public int CompareTo(Comandos other)
    {
      if (ReferenceEquals(this, other))
      {
        return 0;
      }

      // Returning 1 places a null before any command in ascending order.
      if (other is null)
      {
        return 1;
      }

      // Orders by StampComando, not Id: two commands with different Ids but the same stamp compare
      // as 0 yet are not Equal.
      return StampComando.CompareTo(other.StampComando);
    }

    public int CompareTo(object obj)
    {
      if (obj is null)
      {
        return 1;
      }

      if (ReferenceEquals(this, obj))
      {
        return 0;
      }

      return obj is Comandos comando ? CompareTo(comando) : throw new ArgumentException("Object must be of type Comandos");
    }
  }
}
