/*
 * Keeps one process-wide set of CommandsHash entries, one per database id, and routes hash
 * additions, lookups and removals to the entry for a given id. Every public method first checks
 * ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour and does nothing, returns false or
 * returns null when it is off. Entries are created on demand inside GetCommandsHash, so callers
 * never register a database id beforehand.
 */
using Shared.Common;
using Shared.Common.ThreadSafe;

namespace CommonData.PushSDK
{
    public class CommandsHashLocator
    {
        private static ThreadSafeHashSet<CommandsHash> m_commandsHash = new ThreadSafeHashSet<CommandsHash>();

        private static void AddCommandsHash(string dbId)
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
                return;

            // Runs on every lookup. A new instance whose DbId matches an existing one is equal
            // under CommandsHash's case-insensitive equality, so the set keeps a single entry per
            // id.
            m_commandsHash.SafeAdd(new CommandsHash(dbId));
        }

        public static void AddCommandHash<TCommand>(string dbId, TCommand command)
            where TCommand : IHasheable
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
                return;

            // Passes key and hash straight through, without the empty-value checks that the
            // generic overload on CommandsHash applies.
            AddCommandHash(dbId, command.HashedKey, command.Hash);
        }

        public static void AddCommandHash(string dbId, string key, string hash)
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
                return;

            CommandsHash commandsHash = GetCommandsHash(dbId);

            commandsHash.AddCommandHash(key, hash);
        }

        /// <summary>
        /// Creates the entry on first use and then looks it up. The lookup compares DbId ignoring
        /// case, matching the set's equality. When the behaviour is
        /// off, this returns null.
        /// </summary>
        public static CommandsHash GetCommandsHash(string dbId)
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
                return null;

            AddCommandsHash(dbId);
            return m_commandsHash.SafeSingleOrDefault(c => string.Equals(c.DbId, dbId, System.StringComparison.OrdinalIgnoreCase));
        }

        public static bool HasBeenHashed<TCommand>(string dbId, TCommand command, out string outHash)
            where TCommand : IHasheable
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
            {
                outHash = null;
                return false;
            }

            return GetCommandsHash(dbId).HasBeenHashed(command, out outHash);
        }

        public static void RemoveCommandHash(string dbId, string key)
        {
            if (!ConditionalBehaviours.PushSDK.UseCommandsHashBehaviour)
                return;

            GetCommandsHash(dbId).RemoveCommandHash(key);
        }
    }
}
