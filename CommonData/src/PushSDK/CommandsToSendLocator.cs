/*
 * Keeps one process-wide set of command queues, one per device serial number, and forwards queue
 * operations to the queue for a given serial. Most mutating methods first create an empty queue
 * for the serial if none exists. They then apply the change only to the entry whose serial
 * matches, so callers need not register a device beforehand.
 */
using CommonData.PushSDK.Labels;
using Shared.Common.ThreadSafe;
using System.Collections.Generic;

namespace CommonData.PushSDK
{
    public class CommandsToSendLocator
    {
        static ThreadSafeHashSet<CommandsToSend> m_commandsToSend = new ThreadSafeHashSet<CommandsToSend>();

        public static void AddCommandsToSend(string serialNumber)
        {
            // Creates a queue only when no entry has this serial, leaving an existing queue and
            // its pending commands untouched.
            if (!m_commandsToSend.SafeTryGetValue(c => c.SerialNumber == serialNumber, out CommandsToSend commands))
                m_commandsToSend.SafeAddOrUpdate(new CommandsToSend(serialNumber));
        }

        public static void AddOrUpdateCommandsToSend(CommandsToSend commandsToSend)
        {
            // Copies every stored value of the given queue into the registered queue with the same
            // serial, instead of replacing that queue.
            m_commandsToSend.SafeApplyAction(c => c.SerialNumber == commandsToSend.SerialNumber, c =>
            {
               var values = commandsToSend.SafeGetValues();

                    foreach (var v in values)
                    {
                        c.AddCommandToSend((CommandRecord)v);
                    }                
            });
        }

        public static CommandsToSend GetCommandsToSend(string serialNumber)
        {
            return m_commandsToSend.SafeSingleOrDefault(c => c.SerialNumber == serialNumber);
        }

        public static void AddCommand(string serialNumber, CommandRecord record)
        {
            AddCommandsToSend(serialNumber);
            m_commandsToSend.SafeApplyAction(c => c.SerialNumber == serialNumber, c => c.AddCommand(record));
        }

        public static void AddCommandToSend(string serialNumber, CommandRecord commandData, params string[] keyInfo)
        {
            AddCommandsToSend(serialNumber);
            m_commandsToSend.SafeApplyAction(c => c.SerialNumber == serialNumber, c => c.AddCommandToSend(commandData, keyInfo));
        }

        public static void AddCommandsToSend(string serialNumber, CommandRecords records, params string[] keyInfo)
        {
            AddCommandsToSend(serialNumber);
            m_commandsToSend.SafeApplyAction(c => c.SerialNumber == serialNumber, c => c.AddCommandsToSend(records, keyInfo));
        }

        public static void RemoveCommandsToSend(string serialNumber)
        {
            m_commandsToSend.SafeRemove(GetCommandsToSend(serialNumber));
        }

        public static int RemoveSentCommands(string serialNumber, IEnumerable<int> commandIds)
        {
            // Ensures a queue exists, so an unknown serial ends up with an empty queue and a
            // result of 0.
            AddCommandsToSend(serialNumber);

            int removed = 0;
            // The count comes from the matching queue's removal and stays 0 if no queue matches.
            m_commandsToSend.SafeApplyAction(c => c.SerialNumber == serialNumber, c => removed = c.RemoveSentCommands(commandIds));

            return removed;
        }
    }
}
