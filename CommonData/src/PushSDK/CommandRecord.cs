/*
 * Represents one command exchanged with a device: its id, result code, type, raw data, parsed
 * CommandInfo and a sent flag. Static parsers build records from the ampersand-separated fields of
 * a device reply (FromDeviceCmdBody) and from id-prefixed lines (ToDevice(String),
 * ToEmulatorDevice). The other ToDevice overloads compose outgoing commands from an
 * IDeviceShippable or from key/value pairs. The implicit conversion to String renders type plus
 * info text, and ToDevice() prefixes that with LR.CID and the integer id to form the line sent.
 * Equality and hashing use Id and Type only, and ordering uses the integer id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using Shared.Common;
using Shared.Common.Compression;
using Shared.Common.Extensions;

using ExtensionMethods;

using L = CommonData.PushSDK.Labels.LCommon;
using LR = CommonData.PushSDK.Labels.LCommandRecord;
using LC = CommonData.PushSDK.Labels.LCommon;

// ReSharper disable PossiblyImpureMethodCallOnReadonlyVariable

namespace CommonData.PushSDK
{
    public class CommandRecord : IDisposable, IEquatable<CommandRecord>, IComparable<CommandRecord>, ICloneable
    {
        /// <summary>
        /// Field indexes after a device reply is split on ampersands: id, result, then the command
        /// data.
        /// </summary>
        private const Int32 FromDeviceIdPosition = 0;
        private const Int32 FromDeviceResultPosition = 1;
        private const Int32 FromDeviceDataPosition = 2;

        /// <summary>
        /// Part indexes of an outgoing line split once on L.TwoDots: the id, then the rest of the
        /// line.
        /// </summary>
        private const Int32 ToDeviceIdPosition = 0;
        private const Int32 ToDeviceDataPosition = 1;

        /// <summary>
        /// Upper bound applied through LimitTo whenever Result is read or written.
        /// </summary>
        private const Int32 ResultMaxLenght = 7;

        private Object id;
        private String result;
        private String data;

        private CommandType type;
        private CommandInfo info;
        /// <summary>
        /// Every constructor, including the copy, starts this at false; only MarkSent changes it.
        /// </summary>
        private Boolean m_sent;


        #region Constructors

        /// <summary>
        /// The copy gets its info through the Clone extension and starts unsent regardless of the
        /// source.
        /// </summary>
        private CommandRecord(CommandRecord command)
        {
            id = command.id;
            result = command.result;
            type = command.type;
            info = command.info?.Clone<CommandInfo>();
            data = command.data;
            m_sent = false;
        }

        /// <summary>
        /// CommandInfo.Get(type, data) only builds an info for the Data type, while SetData only
        /// stores data when info exists and the type is Handshake or Info. Those two conditions
        /// never hold together, so this constructor alone leaves the data field null.
        /// </summary>
        private CommandRecord(Object id, String result, CommandType type, String data)
        {
            this.id = id;
            this.result = result;
            this.type = type;
            info = CommandInfo.Get(this.type, data);
            m_sent = false;
            this.data = null;

            SetData(data);
        }

        /// <summary>
        /// SetInfo runs after the chained constructor because it has no info check, which is what
        /// lets Handshake and Info records keep their text.
        /// </summary>
        private CommandRecord(Object id, CommandType type, String data) : this(id, null, type, data)
        {
            SetInfo(data);
        }

        /// <summary>
        /// Takes the subject and payload from the shippable, so shippable must not be null, and
        /// always parses pairs. Id stays null, so GetIntId returns null until SetIntId is called.
        /// </summary>
        private CommandRecord(CommandType type, CommandOperation operation, IDeviceShippable shippable)
        {
            id = null;
            result = null;
            this.type = type;
            m_sent = false;
            data = null;
            info = CommandInfo.Get(this.type, operation, shippable.Subject, shippable.GetDevicePayload(), true);
        }

        private CommandRecord(IDeviceShippable shippable) : this(CommandType.Data, CommandOperation.None, shippable)
        {
        }

        private CommandRecord(CommandType type, CommandOperation operation, Enum subject, IDeviceShippable shippable, Boolean initPairs)
        {
            // The id comes from the type's key when it has one; shippable may be null, giving a
            // command with no payload.
            id = type.HasKey() ? type.GetKey().Key : null;
            result = null;
            this.type = type;
            m_sent = false;
            data = null;
            info = CommandInfo.Get(this.type, operation, subject, shippable?.GetDevicePayload(), initPairs);
        }

        private CommandRecord(CommandType type, CommandOperation operation, Enum subject, String data, Boolean initPairs)
        {
            id = null;
            result = null;
            this.type = type;
            m_sent = false;
            this.data = null;
            info = CommandInfo.Get(this.type, operation, subject, data, initPairs);
        }

        #endregion

        #region Properties

        public Object Id
        {
            get => id;
            set => id = value;
        }

        /// <summary>
        /// A null or empty result counts as success. Setting false stores Int32.MinValue as text
        /// directly in the field, bypassing the ResultMaxLenght limit that the Result setter
        /// applies.
        /// </summary>
        public Boolean Success
        {
            get => String.IsNullOrEmpty(result) || result.Equals(LR.SuccessResult);
            set => result = value ? LR.SuccessResult : Int32.MinValue.ToString();
        }

        /// <summary>
        /// True only for a failed record with an integer id whose type key equals the Handshake
        /// value rendered as text. A non-numeric Id makes GetIntId, and so this getter, throw.
        /// </summary>
        public Boolean SendAgain
        {
            get
            {
                if (!Success)
                {
                    var id = GetIntId();
                    if (id.HasValue && type.HasKey())
                    {
                        if (new[] { CommandType.Handshake.GetHashCode().ToString() }.Contains(type.GetKey().Key))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        public String Result
        {
            get => result.LimitTo(ResultMaxLenght);
            set => result = value.LimitTo(ResultMaxLenght);
        }

        public CommandType Type => type;

        public CommandInfo Info => info;

        public Boolean Sent => m_sent;

        /// <summary>
        /// Renders the whole command through the implicit String conversion on every read.
        /// </summary>
        public Int32 Length => ((String) this).Length;
        #endregion


        #region Static Methods

        /// <summary>
        /// Expects at least three ampersand-separated fields, each read after its first L.Equal.
        /// Any failure, including a missing field or an unknown type, is rethrown as an
        /// ApplicationException that carries the line.
        /// </summary>
        public static CommandRecord FromDeviceCmdBody(String commandLine)
        {
            // Returns the text after the first occurrence of search, or cad unchanged when search
            // is absent; for "ID=7" with "=" this gives "7".
            String RemoveLabel(String cad, String search)
            {
                if (cad.IndexOf(search, StringComparison.Ordinal) != -1)
                {
                    return cad.Substring(cad.IndexOf(search, StringComparison.Ordinal) + search.Length);
                }
                return cad;
            }

            String[] splittedCommandLine = commandLine.ReplaceOcurrences(LR.FakeId, "").Split(LC.AmperSand);
            String id, result, data;
            CommandType type;
            String info;
            try
            {
                id = RemoveLabel(splittedCommandLine[FromDeviceIdPosition], L.Equal.ToString());

                result = RemoveLabel(splittedCommandLine[FromDeviceResultPosition], L.Equal.ToString());

                data = RemoveLabel(splittedCommandLine[FromDeviceDataPosition], L.Equal.ToString());
                // Underscores become spaces so the type word can be split off below.
                data = data.ReplaceOcurrences(L.Underscore.ToString(), L.Space.ToString());

                // Null, empty or whitespace-only data gives type None and no info instead of
                // failing.
                if (String.IsNullOrEmpty(data) || String.IsNullOrWhiteSpace(data))
                {
                    type = CommandType.None;
                    info = null;
                }
                else
                {
                    var remainsSplitted = data.Split(L.Space);
                    // First try: the first word, trimmed of L.Return, parsed as a CommandType.
                    type = remainsSplitted.ElementAt(0).Trim(L.Return).ParseEnum<CommandType>();

                    // info is read again from the raw field, so unlike data it keeps its
                    // underscores.
                    info = RemoveLabel(splittedCommandLine[FromDeviceDataPosition], L.Equal.ToString());
                    if (type == 0)
                    {
                        // Falls back to matching the first word against the type labels.
                        // SingleOrDefault throws if two labels match and gives 0 when none does.
                        var labeled = EnumExtensions.ToEnumerable<CommandType>(t => t.HasLabel() && (t.Labeled()?.Label ?? String.Empty).Equals(remainsSplitted.ElementAt(0)));
                        type = labeled?.SingleOrDefault() ?? 0;
                    }

                    // Last try for a two-word line: the whole trimmed data parsed as one type.
                    if (type == 0 && remainsSplitted.Length == 2)
                    {
                        type = data.Trim(L.Space).ParseEnum<CommandType>();
                    }

                    if (type == 0)
                    {
                        throw new ArgumentNullException(nameof(type), $@"Unknown command type {data}.");
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException($@"Error parsing command {commandLine}.", e);
            }

            return new CommandRecord(id, result, type, info);
        }

        /// <summary>
        /// Splits once on L.TwoDots into id and command text and returns null when no type can be
        /// determined. A line without the separator fails at the data read below, since index 1
        /// does not exist.
        /// </summary>
        public static CommandRecord ToDevice(String commandLine)
        {
            var splitted = commandLine.Split(new[] { L.TwoDots }, 2);
            var id = splitted[ToDeviceIdPosition];
            CommandType type = CommandType.None;
            if (splitted.Length == 2)
            {
                type = splitted[1].Split(L.Space).ElementAt(0).ParseEnum<CommandType>();
            }

            // Fallback: exactly one non-zero type whose description, or its label if it has one,
            // begins the whole line (id included) must match. Zero or several matches leave the
            // type at 0.
            if (type == 0)
            {
                try
                {
                    var candidates = EnumExtensions.ToEnumerable<CommandType>(t =>
                    {
                        if (t.GetHashCode() == 0)
                        {
                            return false;
                        }

                        return !t.HasLabel()
                            ? commandLine.StartsWith(t.ToDescription())
                            : commandLine.StartsWith(t.Labeled().Label);
                    });
                    type = candidates.Count() == 1 ? candidates.Single() : 0;
                }
                catch (Exception)
                {
                    throw;
                }
            }

            var data = splitted[ToDeviceDataPosition];

            CommandRecord result = null;
            if (type != 0)
            {
                result = new CommandRecord(id, null, type, data);
            }

            return result;
        }

        /// <summary>
        /// Splits on every L.TwoDots. One part yields type None with no id or info, and two parts
        /// give id and text. More parts leave the id null and rejoin the parts chosen by IsBetween
        /// as info.
        /// </summary>
        public static CommandRecord ToEmulatorDevice(String commandLine)
        {
            String id = null;
            CommandType type = CommandType.None;
            String info = null;

            var splitted = commandLine.Split(L.TwoDots);
            var result = splitted.Length.CompareTo(2);
            switch (result)
            {
                case -1:
                    type = CommandType.None;
                    break;
                case 0:
                    String typeStr;
                    id = splitted[ToDeviceIdPosition];
                    typeStr = splitted[1].Split(L.Space).ElementAt(0);
                    Func<CommandType, Boolean> WithDescription = t => !t.HasLabel() && typeStr.StartsWith(t.ToDescription());
                    Func<CommandType, Boolean> WithLabel = t => t.HasLabel() && t.Labeled().Label.StartsWith(typeStr);

                    // && binds tighter than ||, so a labeled type matches on its label even when
                    // its value is 0; Single throws unless exactly one type matches.
                    type = EnumExtensions.ToEnumerable<CommandType>(t => t.GetHashCode() > 0 && WithDescription(t) || WithLabel(t))
                           .Single();

                    info = splitted[1];
                    break;
                case 1:
                    // Each type must prefix-match exactly one of the parts, and the type is kept
                    // only if exactly one type qualifies; otherwise it is 0.
                    Func<CommandType, Boolean> WithDescription2 = t => !t.HasLabel() && splitted.Count(c => c.StartsWith(t.ToDescription())) == 1;
                    Func<CommandType, Boolean> WithLabel2 = t => t.HasLabel() && splitted.Count(c => t.Labeled().Label.StartsWith(c)) == 1;
                    var cmdTypes = EnumExtensions.ToEnumerable<CommandType>(t => WithDescription2(t) || WithLabel2(t));
                    type = (CommandType)(cmdTypes.Count() == 1 ? cmdTypes.Single() : 0);
                    info = String.Join(L.TwoDots.ToString(), splitted.Where((s, i) => i.IsBetween(1, splitted.Length, true)));
                    break;
            }

            // The three-argument constructor routes info through SetInfo, so only Handshake and
            // Info records keep it as data.
            return new CommandRecord(id, type, info);
        }

        public static CommandRecord ToDevice(CommandType type,
                                             CommandOperation operation,
                                             PetitionTable table,
                                             IDeviceShippable shippable,
                                             Boolean initPairs)
        {
            return ToDevice(type, operation, (Enum) table, shippable, initPairs);
        }

        public static CommandRecord ToDevice(CommandType type,
                                             CommandOperation operation,
                                             CommandSubject subject,
                                             IDeviceShippable shippable,
                                             Boolean initPairs)
        {
            return ToDevice(type, operation, (Enum) subject, shippable, initPairs);
        }

        public static CommandRecord ToDevice(CommandType type, CommandSubject subject = CommandSubject.None)
        {
            return ToDevice(type, CommandOperation.None, subject, null, false);
        }

        public static CommandRecord ToDevice(CommandType type, CommandOperation operation, IDeviceShippable shippable)
        {
            var result = new CommandRecord(type, operation, shippable);

            return result;
        }

        public static CommandRecord ToDevice(IDeviceShippable shippable)
        {
            return new CommandRecord(shippable);
        }

        private static CommandRecord ToDevice(CommandType type, CommandOperation operation, Enum subject, IDeviceShippable shippable, Boolean initPairs)
        {
            return new CommandRecord(type, operation, subject, shippable, initPairs);
        }

        public static CommandRecord ToDevice(
            CommandType type,
            CommandOperation operation,
            PetitionTable table,
            params KeyValuePair<String, Object>[] pairs)
        {
            return ToDevice(type, operation, (Enum) table, pairs);
        }

        public static CommandRecord ToDevice(
            CommandType type,
            CommandOperation operation,
            CommandSubject subject,
            params KeyValuePair<String, Object>[] pairs)
        {
            return ToDevice(type, operation, (Enum) subject, pairs);
        }

        /// <summary>
        /// Each pair with a non-null value becomes key, L.Equal, value, L.Tab, and null values are
        /// dropped; the run ends with L.NewLine. With pairs a=1 and b=null the data is a, L.Equal,
        /// 1, L.Tab, L.NewLine. A null or empty array gives no payload, and pairs are not parsed
        /// back.
        /// </summary>
        private static CommandRecord ToDevice(CommandType type, CommandOperation operation, Enum subject, params KeyValuePair<String, Object>[] pairs)
        {
            String ProjectPair(KeyValuePair<String, Object> kvp)
            {
                return kvp.Value != null ? $"{kvp.Key}{L.Equal}{kvp.Value}{L.Tab}" : String.Empty;
            }

            String ProjectPairs(String cur, KeyValuePair<String, Object> kvp)
            {
                return cur + ProjectPair(kvp);
            }

            var data = pairs != null && pairs.Any()
                ? $@"{pairs.Aggregate(String.Empty, ProjectPairs)}{L.NewLine}"
                : null;

            var result = new CommandRecord(type, operation, subject, data, false);

            return result;
        }

        /// <summary>
        /// Requires an integer Id, since GetIntId().Value throws InvalidOperationException when Id
        /// is null. Leading and trailing newlines and returns are trimmed before exactly one
        /// L.NewLine is appended.
        /// </summary>
        public string ToDevice()
        {
            var command = (String) this;
            var commandId = GetIntId().Value;
            var line = $@"{LR.CID}{commandId}:{command}".TrimStart(L.NewLine, L.Return).TrimEnd(L.NewLine, L.Return);
            var result = $@"{line}{L.NewLine}";

            return result;
        }

        /// <summary>
        /// Stores trimmed text only when info exists and the type is Handshake or Info; dataRaw
        /// must then be non-null.
        /// </summary>
        public void SetData(String dataRaw)
        {
            if (info != null)
            {
                switch (Type)
                {
                    case CommandType.Handshake:
                    case CommandType.Info:
                        data = dataRaw.Trim();
                        break;
                    default:break;
                }
            }
        }

        /// <summary>
        /// Same as SetData without the info check.
        /// </summary>
        public void SetInfo(String infoRaw)
        {
            switch (Type)
            {
                case CommandType.Handshake:
                case CommandType.Info:
                    data = infoRaw.Trim();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only Handshake and Info records contribute their data; other types render as the type
        /// description alone.
        /// </summary>
        public String ToData()
        {
            String info;
            switch (Type)
            {
                case CommandType.Handshake:
                case CommandType.Info:
                    info = data;
                    break;
                default:
                    info = null;
                    break;
            }

            var result = $@"{Type.ToDescription()}{info.IfNullAndQuoted(L.NewLine.ToString(), null, String.Empty)}";

            return result;
        }

        public String RawData()
        {
            return data;
        }

        /// <summary>
        /// Appends the separator and text even when data is empty: null data plus ',' and "x"
        /// becomes ",x".
        /// </summary>
        public void AddData(String moreData, Char separator)
        {
            var data = $"{this.data ?? string.Empty}{separator}{moreData}";

            this.data = data;
        }

        /// <summary>
        /// Id may hold a string from parsing or a boxed integer from SetIntId. Both are parsed from
        /// their text, so a non-numeric Id throws FormatException.
        /// </summary>
        public Int32? GetIntId()
        {
            var result = Id is null ? (Int32?) null : Int32.Parse(Id.ToString());

            return result;
        }

        public void SetIntId(Int32? intId)
        {
            id = intId;
        }

        /// <summary>
        /// A missing result code is recorded as "0"; the value passes through the Result setter and
        /// is cut to ResultMaxLenght characters.
        /// </summary>
        public void MarkProcessed(String res = null)
        {
            Result = String.IsNullOrEmpty(res) ? "0" : res;
        }

        public void MarkSent(Boolean sent)
        {
            m_sent = sent;
        }

        /// <summary>
        /// The type word is left out when the subject is itself a CommandType. A space is forced
        /// before the info text when the subject is a CommandType, the type has a key or an
        /// operation is set, unless the subject is composed. Leading whitespace is trimmed at the
        /// end.
        /// </summary>
        public static implicit operator String(CommandRecord record)
        {
            var isSubject = record.Info?.IsSubjectCommandType() ?? false;
            var isComposed = record.Info?.IsComposedCommandType() ?? false;
            var forceSpace = (isSubject || record.Type.HasKey() || (record.Info?.HasOperation() ?? false)) && !isComposed;
            var typeText = isSubject ? String.Empty : record.Type.ToDescription();
            var infoText = record.Info.ToDeviceString(true);
            var result = $"{typeText}{infoText.IfNullAndQuoted(forceSpace ? " " : string.Empty)}".TrimStart();

            return result;
        }

        /// <summary>
        /// Parses through ToDevice(String), so an unrecognised line converts to null.
        /// </summary>
        public static implicit operator CommandRecord(String record)
        {
            var result = ToDevice(record);

            return result;
        }

        public override String ToString()
        {
            return ToString(true);
        }

        /// <summary>
        /// Builds a compact status string from id, sent state, success, result, type and info, each
        /// passed through IfNullAndQuoted; null pieces become empty text.
        /// </summary>
        public String ToString(Boolean includeData)
        {
            String t = null,
                   i = null,
                   e = null;

            String _id = (Id?.ToString()).IfNullAndQuoted(null, null, null, true) ?? "",
                   a = Success.IfNullAndQuoted("OK", "ERR", null, null, null, true) ?? "",
                   s = Sent.IfNullAndQuoted("SENT", "PEND", null, null, null, true) ?? "",
                   d = Result.IfNullAndQuoted(null, null, null, true) ?? "",
                   _t = Type.IfNullAndQuoted(null, null, null, true) ?? "",
                   _i = (Info?.ToString(includeData)).IfNullAndQuoted(null, null, null, true) ?? "";

            var result = $@"{t}{i}{_id}{s}{a}{d}{_t}{_i}{e}";

            return result;
        }

        public object Clone()
        {
            return new CommandRecord(this);
        }

        /// <summary>
        /// Records are equal when Id and Type match. Id uses object equality, so a string id "5"
        /// from parsing and an integer 5 from SetIntId are not equal.
        /// </summary>
        public Boolean Equals(CommandRecord other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var idEquals = Equals(Id, other.Id);
            var typeEquals = Type == other.Type;
            var result = idEquals && typeEquals;

            return result;
        }

        public override Boolean Equals(Object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, so a derived instance never equals a base one.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var result = Equals((CommandRecord) obj);

            return result;
        }

        /// <summary>
        /// Combines the id hash with the type value, and a null id contributes 0. For an Int32 id 5
        /// and a type value of 3: 5 * 397 = 1985, then 1985 ^ 3 = 1986.
        /// </summary>
        public override Int32 GetHashCode()
        {
            unchecked
            {
                var result = ((id != null ? id.GetHashCode() : 0) * 397) ^ (Int32) type;

                return result;
            }
        }
        /// <summary>
        /// Orders by integer id, treating a null id as 0; a non-numeric id throws through GetIntId.
        /// </summary>
        public Int32 CompareTo(CommandRecord other)
        {
            return (GetIntId() ?? 0).CompareTo(other.GetIntId() ?? 0);
        }

        /// <summary>
        /// Resets the type to None and disposes the info along with the record.
        /// </summary>
        public void Dispose()
        {
            data = null;
            id = null;
            type = CommandType.None;
            info?.Dispose();
            info = null;
        }

        #endregion
    }
}
