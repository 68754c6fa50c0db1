/*
 * Parses and builds ordered collections of PushSDK command records. Device replies are split into
 * lines: a line carrying the CMD label opens a new record, and any other line extends the previous
 * record. Outgoing command text is instead split on the CID label, giving one record per chunk.
 * Other factories wrap ready-made records, and implicit conversions turn the collection back into
 * text or build it from a DeviceOrder's raw order.
 */
using CommonData.PushSDK.Labels;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CommonData.PushSDK
{
    public class CommandRecords : ThreadSafeCollection<CommandRecord>
    {
        public static char OptionSeparator = LCommon.Tab;

        private CommandRecords()
            : this(new List<CommandRecord>())
        {
        }

        private CommandRecords(IEnumerable<CommandRecord> records)
            : base(records)
        {
        }

        public static CommandRecords FromDeviceCmdBody(string rawData, CommandsToSend commandsSent)
        {
            var result = new CommandRecords();
            // Empty lines are dropped, so consecutive newlines never produce empty records.
            var chunks = rawData.Split(new char[] { LCommon.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < chunks.Length; i++)
            {
                string item = chunks.ElementAt(i);
                CommandRecord record = null;
                try
                {
                    // A line holding the CMD label starts a new record. Any other line is
                    // appended, comma-separated, to the last record collected, so a reply whose
                    // data spans several lines folds into one record.
                    if (item.Contains(LCommandRecord.CMD))
                    {
                        record = CommandRecord.FromDeviceCmdBody(item);

                        // For a reply of unknown type, its numeric id is looked up among the
                        // commands sent. On a match, the record takes the id parsed from the
                        // stored command text, so the reply lines up with the queued command.
                        if (record.Type == CommandType.Unknown)
                        {
                            // Filtro para obtener el ID de los comandos que contienen las órdenes enviadas en b_Config.CommandsToSend.
                            var intId = record.GetIntId();
                            if (intId.HasValue)
                            {
                                var originalKey = intId.Value;
                                if (commandsSent != null && commandsSent.SafeTryGet(originalKey, out string commandToSend))
                                {
                                    // Obtenemos un comando proveniente de CommandsToSend y le cambiamos el ID
                                    var originalCommandRecord = (CommandRecord)commandToSend;
                                    record.SetIntId(originalCommandRecord.GetIntId());
                                }
                            }
                        }
                    }
                    else
                    {
                        result.SafeLast().AddData(item, LCommon.Comma);
                    }
                }
                catch (Exception)
                {
                    record = null;
                }
                finally
                {
                    // Continuation lines leave record null, so only CMD lines are added here.
                    if (record != null)
                        result.SafeAddOrIgnore(record);
                }
            }

            return result;
        }

        public static CommandRecords ToDevice(string commandLine)
        {
            var result = new CommandRecords();
            // Splitting on the CID label removes the label itself, so each chunk passed to
            // CommandRecord.ToDevice starts just after it, with trailing newline and return
            // characters trimmed. Chunks that yield no record are skipped without error.
            var chunks = commandLine.Split(new string[] { LCommandRecord.CID }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < chunks.Length; i++)
            {
                var record = CommandRecord.ToDevice(chunks.ElementAt(i).TrimEnd(LCommon.NewLine, LCommon.Return));

                if (record != null)
                {
                    result.SafeAddOrIgnore(record);
                }
            }
            return result;
        }

        public static CommandRecords ToEmulatorDevice(string commandLine)
        {
            var result = new CommandRecords();
            var chunks = commandLine.Split(new string[] { LCommandRecord.CID }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < chunks.Length; i++)
            {
                var record = CommandRecord.ToEmulatorDevice(chunks.ElementAt(i).TrimEnd(LCommon.NewLine, LCommon.Return));

                // Unlike ToDevice, a chunk that parses to nothing or to an unknown type stops the
                // whole parse with an exception.
                if (record == null)
                    throw new ArgumentNullException(nameof(record));

                if (record.Type == CommandType.Unknown)
                    throw new ArgumentNullException(nameof(record.Type));

                result.SafeAddOrIgnore(record);
            }
            return result;
        }

        /// <summary>
        /// Il metodo ha la sola funzione di mimare il comportamento del tracciamento dei record processati su device client
        /// </summary>
        public static CommandRecords ToEmulatorProcessed(params CommandRecord[] records)
        {
            // The passed records themselves are marked before being wrapped, so the caller's
            // instances change too.
            records.ForEach(r => r.MarkProcessed());
            return new CommandRecords(records);
        }

        public static CommandRecords ToDevice(params CommandRecord[] records)
        {
            return new CommandRecords(records);
        }

        public static CommandRecords ToDevice(IEnumerable<CommandRecord> records)
        {
            return new CommandRecords(records);
        }

        public static CommandRecords Empty()
        {
            return new CommandRecords();
        }

        public static implicit operator string(CommandRecords records)
        {
            StringBuilder sb = new StringBuilder();

            // Records are appended in collection order with no separator, so any line breaks come
            // from each record's own text.
            records.SafeApplyAction(r => sb.Append(r), false);

            return sb.ToString();
        }

        public static implicit operator CommandRecords(DeviceOrder deviceOrder)
        {
            // Parses the order's raw text through ToDevice, so chunks that yield no record are
            // dropped.
            return ToDevice(deviceOrder.OrderRaw);
        }

        public override string ToString()
        {
            // Gives the record count and each record's operation and subject, joined by commas.
            string info = string.Join(",", base.SafeSelect(cr => $"{cr.Info?.Operation.IfNullAndQuoted()}{cr.Info?.Subject.IfNullAndQuoted()}"));

            return $"{this.Count.IfNullAndQuoted()}commands{info.IfNullAndQuoted()}";
        }
    }
}
