/*
 * Base for commands that turn a subclass's data into several device command forms: a typed
 * Command, a JSON string, a Comandos record and a TerminalesComandos row. The typed, JSON and
 * Comandos forms all start at GetCommandData, which takes the subclass data and then runs the
 * DoStuff hook. So every serialization, hash, TransformData call or Comandos build runs that hook
 * again. GetTerminalComandosData wraps GetComandosData, which wraps SerializeData. HashData fills
 * m_hash only when the hash behaviour flag is on and the instance is IHasheable.
 */
using CommonData.FENVOVIO;
using CommonData.EnterpriseRepository;
using CommonData.Devices;
using Newtonsoft.Json;
using Shared.Common.Cryptography.HashAlgorithms;
using Shared.Common;
using Shared.Common.Serialization;
using System;
using System.Collections.Generic;
using Shared.Common.Extensions;
using System.Linq;
using CommonData.PushSDK.Labels;
using Newtonsoft.Json.Linq;
using ExtensionMethods;

namespace CommonData.PushSDK
{
    public abstract class CommandTransformable<TDataType> : ICommandTransformable<TDataType>, ICommandPropagable
    {
        /// <summary>
        /// SHA-256 string of the serialized command. Only HashData writes it, so it stays null
        /// until HashData runs with the hash behaviour on.
        /// </summary>
        protected string m_hash;

        [JsonIgnore] public abstract IDictionary<object, object> KeyFields { get; }

        protected CommandTransformable() { }

        protected abstract TDataType InternalGetCommandData(DeviceLocator device);

        public TDataType GetCommandData(DeviceLocator device)
        {
            // The data is taken before the hook runs. DoStuff can change the result only by
            // mutating the same object, as happens when InternalGetCommandData returns this.
            TDataType output = InternalGetCommandData(device);
            DoStuff(device);
            return output;
        }

        [JsonIgnore] public abstract CommandTaskType TaskType { get; }

        public virtual void DoStuff(DeviceLocator device)
        {
            InternalDoStuff(device);
        }

        protected virtual void InternalDoStuff(DeviceLocator device) { }

        public TerminalesComandos GetTerminalComandosData(DeviceLocator locator, Comandos comando)
        {
            // Enviado starts false and IdComando copies comando.Id, which keeps the row tied to
            // the given Comandos.
            return new TerminalesComandos
            {
                Comando = comando,
                Enviado = false,
                IdComando = comando.Id,
                NumeroSerie = locator.DeviceSN
            };
        }

        public TerminalesComandos GetTerminalComandosData(DeviceLocator locator, long? stamp = null)
        {
            Comandos comando = GetComandosData(locator, stamp);
            return GetTerminalComandosData(locator, comando);
        }

        public string SerializeData(DeviceLocator locator = null)
        {
            string output;
            // locator defaults to null, so InternalGetCommandData overrides must accept a null
            // device.
            var data = GetCommandData(locator);
            try
            {
                output = Serializer.SerializeJSON(data, Formatting.None, null);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return output;
        }

        protected string JoinKeyFieldsValues(params string[] keys)
        {
            // A key matches when its ToString equals one of the given keys, ignoring case. Output
            // follows KeyFields enumeration order, not the order of keys, and no match gives an
            // empty string.
            return string.Join(LCommon.Semicolon.ToString(),
                                KeyFields.Where(kvp => keys.Contains(kvp.Key.ToString(), StringComparer.InvariantCultureIgnoreCase)).Select(kvp => kvp.Value.ToString()));
        }

        public virtual Command<TDataType> TransformData(DeviceLocator locator)
        {
            // Metadata is the same dictionary instance that KeyFields returned, so the hash entry
            // below is added to it. If KeyFields already holds HashedKey, Add throws per the
            // IDictionary contract.
            Command<TDataType> output = new Command<TDataType>
            {
                Metadata = this.KeyFields,
                DeviceCommand = GetCommandData(locator),
                Device = locator
            };

            if (ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
            {
                if (this is IHasheable hasheable)
                {
                    if (string.IsNullOrEmpty(hasheable.HashedKey) == false && string.IsNullOrEmpty(hasheable.Hash) == false)
                    {
                        output.Metadata.Add(hasheable.HashedKey, hasheable.Hash);
                    }
                }
            }

            return output;
        }

        [JsonIgnore]
        public object Key => string.Join(LCommon.TwoDots.ToString(), KeyFields.Select(kvp => kvp.Value.ToString()));

        public virtual Command<Comandos> ToComando(DeviceLocator locator, long? stamp = null)
        {
            return new Command<Comandos>
            {
                Metadata = KeyFields,
                DeviceCommand = GetComandosData(locator, stamp),
                Device = locator
            };
        }

        public virtual Comandos GetComandosData(DeviceLocator locator, long? stamp = null)
        {
            // Id is a fresh tick count on every call. A null stamp reuses that Id, so Id and
            // StampComando match unless the caller passes a stamp.
            var id = HiResDateTime.UnixNowTicks;
            var stp = stamp ?? id;
            return new Comandos() { Id = id, StampComando = stp, Accion = TaskType, Valor = SerializeData(locator) };
        }

        /// <summary>Gets the hashed data for the actual command to allow later use for destilling and searching </summary>
        public void HashData(DeviceLocator locator)
        {
            string data;
            if (ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour == false) return;
            if (this is IHasheable == false) return;

            // Serializing goes through GetCommandData, so the DoStuff hook fires here too.
            data = SerializeData(locator);
            m_hash = data.UseSha256().ComputeHashedString();
        }

        public override string ToString()
        {
            // Types that ship a text payload print it; all others fall back to the default type
            // name.
            if (this is IDeviceShippable)
            {
                string payload = ((IDeviceShippable)this).GetDevicePayload();
                return payload;
            }
            else
            {
                return base.ToString();
            }
        }
    }
}
