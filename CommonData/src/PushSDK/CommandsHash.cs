using Shared.Common;
using Shared.Common.ThreadSafe;
using System;

namespace CommonData.PushSDK
{
    /// <summary>
    /// El objetivo de la entidad es el de contabilizar los comandos "ya enviados" y de esta forma,
    /// de ser los mismos datos, no reenviar de nuevo, evitando bloqueos.
    /// 
    /// Se recomienda usar este comportamiento sólo en ambientes donde garantice que los paquetes
    /// llegaran y no habra corrupcion de información.
    /// 
    /// Cuentas F Utilizan la llave del elemento como identificador de la instancia,
    /// Ubicaciones F Utilizan el id de la cuenta como identificador de la instancia
    /// </summary>
    public class CommandsHash : ThreadSafeDictionary<string, string>, IEquatable<CommandsHash>, IComparable<CommandsHash>, IComparable
    {
        /// <summary>
        /// DbId is the identity of the instance; equality and hashing use it without regard to
        /// case.
        /// </summary>
        public CommandsHash(string dbId)
        {
            this.DbId = dbId;
        }

        public string DbId { get; }

        public void AddCommandHash<TCommand>(TCommand command)
            where TCommand : IHasheable
        {
            // Every public member returns early while the hash behaviour is turned off, so nothing
            // is stored and nothing reports as hashed.
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
                return;
            
            this.GetData(command, out string key, out string hash);

            this.AddCommandHash(key, hash);
        }

        public void AddCommandHash(string key, string hash)
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
                return;

            this.SafeAddOrUpdate(key, hash);
        }

        public void RemoveCommandHash(string key)
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
                return;

            this.SafeRemoveKey(key);
        }

        public bool HasBeenHashed<TCommand>(TCommand command, out string outHash)
            where TCommand : IHasheable
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
            {
                outHash = null;
                return false;
            }

            this.GetData(command, out string key, out string hash);
            
            // True only when the stored entry for the key matches this command's hash; if the data
            // under the same key has changed, it is sent again.
            return this.SafeTryGet(key, hash, out outHash);
        }

        private void GetData<TCommand>(TCommand command, out string key, out string hash)
            where TCommand : IHasheable
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
            {
                key = null;
                hash = null;
                return;
            }

            // A command with no key or no hash is rejected, because it could never be matched
            // later.
            key = command.HashedKey;
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException("key");

            hash = command.Hash;
            if (string.IsNullOrEmpty(hash))
                throw new ArgumentNullException("hash");
        }

        #region Equatable

        public bool Equals(CommandsHash other)
        {
            if (other is null)
            {
                return false;
            }

            // Optimization for a common success case.
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality ignores case, but CompareTo uses ordinal order, so two instances can be
            // equal yet compare as nonzero.
            return string.Equals(this.DbId, other.DbId, StringComparison.InvariantCultureIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            // Optimization for a common success case.
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // If run-time types are not exactly the same, return false.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((CommandsHash)obj);
        }

        public override int GetHashCode()
        {
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.DbId);
        }

        public int CompareTo(CommandsHash other)
        {
            if (this == other)
                return 0;

            if (other == null)
                return 1;

            return string.Compare(this.DbId, other.DbId, StringComparison.Ordinal);
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            if (this == obj)
                return 0;

            var settings = obj as CommandsHash;
            if (settings == null)
                throw new ArgumentException("Object must be of type CommandsHash");

            return this.CompareTo(settings);
        }

        #endregion Equatable
    }
}
