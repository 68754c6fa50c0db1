/*
 * Holds one device's queue of outgoing commands, keyed by integer command id, with each command
 * stored compressed. A new command either keeps the id it already carries or receives the next
 * value of a counter that starts at a configured floor. ProjectCommands takes entries from the
 * sorted queue, optionally capped by a count and by the device's response length, and renders them
 * as CID-prefixed lines. Once the device answers, RemoveSentCommands drops the acknowledged ids.
 * Equality, hashing and ordering depend on the serial number alone.
 */
using CommonData.Devices;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using PushSDK.Homologation;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CommonData.PushSDK
{
    public class CommandsToSend : ThreadSafeDictionary<int, string>, IEquatable<CommandsToSend>, IComparable<CommandsToSend>, IComparable
    {
        private string m_serialNumber;
        private int m_currentId;

        /// <summary>
        /// Renders one entry as the CID label, the id, a colon and the decompressed command,
        /// trimmed of outer newline and return characters, with one newline appended. For example,
        /// id 7 holding "DATA X" and a trailing newline gives the CID label, "7:DATA X", then a
        /// newline.
        /// </summary>
        private Func<KeyValuePair<int, string>, string> ProjectComand
            => c => $"{string.Format("{0}{1}:{2}", LCommandRecord.CID, c.Key, Shared.Common.Compression.StringCompression.Decompress(c.Value)).TrimStart(LCommon.NewLine, LCommon.Return).TrimEnd(LCommon.NewLine, LCommon.Return)}{LCommon.NewLine}";

        private Func<string, KeyValuePair<int, string>, string> AddCommando
            => (commands, command) => string.Concat(commands, ProjectComand(command));

        public static Func<CommandRecord, bool> Pending => r => !r.Sent;

        public static Func<CommandRecord, bool> Sent => r => r.Sent;

        /// <summary>
        /// Passed to the base dictionary as its limit check. It fires at int.MaxValue - 1, one step
        /// before ++m_currentId could reach int.MaxValue.
        /// </summary>
        static ReachingLimit IsReachingTheLimit
            => idCommand => idCommand == (int.MaxValue - 1);

        public CommandsToSend(string serialNumber, int? initialValue)
            : base(IsReachingTheLimit)
        {
            m_serialNumber = serialNumber;
            SetInitialValue(initialValue, LCommandsToSend.INITIAL_COMMANDKEY);
        }

        public CommandsToSend(string serialNumber)
            : this(serialNumber, (int?)null)
        {
        }

        public CommandsToSend(string serialNumber, params CommandRecord[] records)
            : this(serialNumber)
        {
            // Every record must carry an id, since .Value throws otherwise. m_currentId is raised
            // to the largest id, so with ids 12 and 30 and a floor of 1, the next generated key is
            // 31.
            records.ForEach(r =>
            {
                var id = r.GetIntId().Value;
                m_currentId = Math.Max(m_currentId, id);
                SafeAddOrUpdate(id, Shared.Common.Compression.StringCompression.Compress(r));
            });
        }

        public string SerialNumber => m_serialNumber;

        public int CurrentId => m_currentId;

        public bool HasCommands => this.Count > 0;

        /// <summary>
        /// The caller's starting value is used only when it is at or above the configured floor.
        /// With a floor of 1, null or 0 gives 1, while 100 gives 100. The counter starts there, so
        /// the first generated key is one above it.
        /// </summary>
        private void SetInitialValue(int? initialValue, int configInitialValue)
        {
            if (initialValue.HasValue && initialValue >= configInitialValue)
                base.InitialKey = initialValue.Value;
            else
                base.InitialKey = configInitialValue;
            m_currentId = base.InitialKey;
        }

        protected override void SafeSequenceKey(ref int key, string value)
        {
            // Each generated key is the pre-incremented counter, so with m_currentId at 30 the
            // next key is 31.
            key = ++m_currentId;
        }

        public string ProjectCommands(Encoding encoding, int? maxCommandsThreshold, out IEnumerable<int> projectedIds)
        {
            int sum;

            // Looks up the device model by serial to read its response length for the current
            // software; the cast expects a CloudDeviceModel.
            var device = (CloudDeviceModel)CommonData.Devices.DeviceLocator.GetLocator(this.SerialNumber, true).Model;


            IEnumerable<KeyValuePair<int, string>> pendingCommands;

            var maxSize = device.ResponseLength(ConditionalBehaviours.Software);
            // With a length limit, each candidate is measured by ByRecordCriteria against a
            // running sum that starts at zero for each call. Without a limit, only
            // maxCommandsThreshold caps how many entries are taken.
            if (maxSize.HasValue)
            {
                sum = 0;
                pendingCommands = base.SafeTakeValues(@record => ByRecordCriteria(encoding, @record, ref sum, maxSize.Value), maxCommandsThreshold);
            }
            else
            {
                pendingCommands = base.SafeTakeValues(maxCommandsThreshold: maxCommandsThreshold);

            }
            
            // The taken ids are handed back so the caller can later pass the answered ones to
            // RemoveSentCommands.
            projectedIds = pendingCommands.Select(c => c.Key);

            // Yields the default value when nothing was taken.
            var projectedIdsMax = projectedIds.DefaultIfEmpty().Max();

            // Concatenates the taken entries through AddCommando, giving one CID line per command,
            // or an empty string when nothing was taken.
            return base.SafeAggregate(pendingCommands, string.Empty, AddCommando);
        }

        public string ProjectCommands(Encoding encoding, int? maxCommandsThreshold, out CommandRecords records, out IEnumerable<int> projectedIds)
        {
            // Takes entries by the same rules as the other overload. It then re-parses the
            // rendered text with CommandRecords.ToDevice, so callers get both the text and the
            // parsed records.
            var pendingCommands = TakeCommands(encoding, maxCommandsThreshold, out projectedIds);

            var resultProject = base.SafeAggregate(pendingCommands, string.Empty, AddCommando);
            records = CommandRecords.ToDevice(resultProject);
            return resultProject;
        }

        private IEnumerable<KeyValuePair<int, string>> TakeCommands(Encoding encoding, int? maxCommandsThreshold, out IEnumerable<int> projectedIds)
        {
            int sum;


            var device = (CloudDeviceModel)CommonData.Devices.DeviceLocator.GetLocator(this.SerialNumber, true).Model;


            IEnumerable<KeyValuePair<int, string>> pendingCommands;

            var maxSize = device.ResponseLength(ConditionalBehaviours.Software);
            if (maxSize.HasValue)
            {
                sum = 0;
                pendingCommands = base.SafeTakeValues(@record => ByRecordCriteria(encoding, @record, ref sum, maxSize.Value), maxCommandsThreshold);
            }
            else
            {
                pendingCommands = base.SafeTakeValues(maxCommandsThreshold: maxCommandsThreshold);

            }

            projectedIds = pendingCommands.Select(c => c.Key);


            return pendingCommands;
        }

        private bool ByRecordCriteria(Encoding encoding, string record, ref int sum, int maxSize)
        {
            return ByRecordLength(record, ref sum, maxSize);
        }

        /// <summary>
        /// Measures the decompressed command in characters. A record met while sum is still zero is
        /// always accepted, even when it alone reaches maxSize, so an oversized command can still
        /// go out by itself. With maxSize 100, lengths 40, 50 and 20 give sums 40, 90 and 110, so
        /// the first two pass and the third fails.
        /// </summary>
        private bool ByRecordLength(string record, ref int sum, int maxSize)
        {
            string decompressed;
            int length;

            decompressed = Shared.Common.Compression.StringCompression.Decompress(record);
            length = decompressed.Length;

            if (sum == 0)
            {
                // Si se desea pedir un solo registro porque su tamaño es superior
                // al limite, entonces asignamos el sum en 0 y retornamos true para
                // entrar a la solicitud del comando
                if (length >= maxSize)
                {
                    sum += length;
                    return true;
                }
                else
                {
                    sum += length;
                }
            }
            else
            {
                sum += length;
            }

            if (sum <= maxSize)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the same acceptance rule as ByRecordLength, but counts the bytes the given
        /// encoding needs for the decompressed command.
        /// </summary>
        private bool ByRecordSize(Encoding encoding, string record, ref int sum, int maxSize)
        {
            string decompressed;
            int length;

            decompressed = Shared.Common.Compression.StringCompression.Decompress(record);
            length = encoding.GetByteCount(decompressed);

            if (sum == 0)
            {
                // Si se desea pedir un solo registro porque su tamaño es superior
                // al limite, entonces asignamos el sum en 0 y retornamos true para
                // entrar a la solicitud del comando
                if (length >= maxSize)
                {
                    sum += length;
                    return true;
                }
                else
                {
                    sum += length;
                }
            }
            else
            {
                sum += length;
            }

            if (sum <= maxSize)
            {
                return true;
            }

            return false;
        }

        public void AddCommand(CommandRecord record)
        {
            AddCommandToSend(record);
        }

        public void AddCommandToSend(CommandRecord commandData, params string[] keyInfo)
        {
            // A command that already carries an id is stored compressed under that id, replacing
            // any command queued at the same id. The record is then disposed.
            int? existingKey = commandData.GetIntId();
            if (existingKey != null && existingKey.HasValue)
            {
                var commandCompressed = Shared.Common.Compression.StringCompression.Compress(commandData);

                this.SafeAddOrUpdate(existingKey.Value, commandCompressed);

                // Es fundamental dars de baja el record que fue traducido antes de salir de esta función
                // Esto se realiz debido a que es encesario mantener "infomación no administrada", la cual no es representada en los ids del comando
                commandData.Dispose();
                return;
            }

            // A record without an id gets a generated key written into its Id. It is then passed
            // back through this method, which stores it under that key.
            var key = m_currentId;
            this.SafeGetKey(ref key, commandData);
            commandData.Id = key;
            this.AddCommandToSend(commandData, keyInfo);
        }

        public void AddCommandsToSend(CommandRecords records, params string[] keyInfo)
        {
            foreach (CommandRecord record in records)
            {
                this.AddCommandToSend(record, keyInfo);
            }
        }

        public IEnumerable<int> GetCommandIds(int? maxCommandsThreshold)
        {
            return this.SafeSelectKeys(maxCommandsThreshold);
        }

        public bool IsPending(bool recursion = false, params CommandType[] commandTypes)
        {
            // Only command types that map to a key are checked; the result says whether any of
            // those keys is queued.
            var enums = commandTypes.Where(ct => ct.HasKey());

            return Executor.Execute(() => base.SafeContainsAnyKey(enums.Select(ct => ct.GetKey().Key.ToInt()), recursion), 3);
        }

        public bool IsPendingData(bool recursion = false)
        {
            // Gathers the key of every CommandType that has one; true means none of them is
            // queued.
            var enums = ExtensionMethods.EnumExtensions.ToEnumerable<CommandType>(c => c.HasKey()).Select(ct => ct.GetKey().Key.ToInt());

            return !base.SafeContainsAnyKey(enums, recursion);
        }

        /// <summary>
        /// Drops the commands the device has answered; gives how many of them were queued.
        /// </summary>
        public int RemoveSentCommands(IEnumerable<int> commandIds)
        {
            // Count performs the removals right away and tallies only the ids actually removed.
            // With ids 3, 4 and 9, where only 3 and 4 are queued, the result is 2. A null list
            // gives 0.
            return commandIds?.Count(id => this.SafeRemoveKey(id)) ?? 0;
        }

        protected override void InitializeDictionary()
        {
            // A sorted dictionary keeps enumeration running from the lowest id upward.
            m_dictionary = new SortedDictionary<int, string>();
        }

        #region Equatable

        public bool Equals(CommandsToSend other)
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

            // Two queues are equal when their serial numbers match exactly, whatever commands they
            // hold.
            return this.m_serialNumber == other.m_serialNumber;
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

            return this.Equals((CommandsToSend)obj);
        }

        public override int GetHashCode()
        {
            return this.m_serialNumber.GetHashCode();
        }

        public int CompareTo(CommandsToSend other)
        {
            if (this == other)
                return 0;

            if (other == null)
                return 1;

            return string.Compare(this.m_serialNumber, other.m_serialNumber, StringComparison.Ordinal);
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            if (this == obj)
                return 0;

            var settings = obj as CommandsToSend;
            if (settings == null)
                throw new ArgumentException("Object must be of type CommandsToSend");

            return this.CompareTo(settings);
        }

        #endregion Equatable
    }
}
