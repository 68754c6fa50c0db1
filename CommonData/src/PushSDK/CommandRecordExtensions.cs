/*
 * Converts between domain objects that can be sent to a device and the CommandRecord form of the
 * push protocol, in both directions. Outgoing objects become command records; a Set command is
 * always followed by an options Reload record. Records are rendered as device command lines or
 * body text, optionally wrapped as UTF-8 HttpContent. Incoming records are turned back into
 * objects by first flattening each record into a key/value dictionary and then choosing a
 * converter from the runtime type and value of the record's subject and its operation. Converters
 * read optional fields leniently, throw ArgumentNullException for required ones, and finish with
 * EnsureValid, which throws InvalidOperationException when the built entity fails its own
 * validation.
 */
using CommonData.Communications.FunctionKeys;
using CommonData.Devices;
using CommonData.PushSDK.BioData;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Version = CommonData.Devices.Version;

namespace CommonData.PushSDK
{
    public static class CommandRecordExtensions
    {
        #region Command Setters - Adapters

        /// <summary>
        /// Builds the command for one shippable with the given type and operation. When the type is
        /// Set, a Reload record with subject Options is appended after it, so the device reloads
        /// its options once the value is written. Any other type yields a single-record batch.
        /// </summary>
        public static CommandRecords As(this IDeviceShippable shippable, CommandType type, CommandOperation operation = CommandOperation.None)
        {
            var commands = new List<CommandRecord>();

            var command = CommandRecord.ToDevice(type, operation, shippable);
            commands.Add(command);

            if (type == CommandType.Set)
            {
                var reload = CommandRecord.ToDevice(CommandType.Reload, CommandSubject.Options);
                commands.Add(reload);
            }

            return CommandRecords.ToDevice(commands.ToArray());
        }

        /// <summary>
        /// Uses the one-argument ToDevice overload, so no command type or operation is attached to
        /// the record.
        /// </summary>
        public static CommandRecord AsBody(this IDeviceShippable shippable)
        {
            var record = CommandRecord.ToDevice(shippable);

            return record;
        }
        #endregion

        #region Command Setters - Collections

        public static CommandRecords As(this IEnumerable<IDeviceShippable> shippables, CommandType type, CommandOperation operation = CommandOperation.None)
        {
            // Produces one Set/Get/etc. record per shippable, in enumeration order.
            var commandList = shippables.Select(shippable => CommandRecord.ToDevice(type, operation, shippable)).ToList();

            // The Reload is appended once at the end of the batch, not after each item. For
            // example, three employees with Set give four records. An empty input with Set still
            // yields a batch holding only the Reload.
            if (type == CommandType.Set)
            {
                var reload = CommandRecord.ToDevice(CommandType.Reload, CommandSubject.Options);
                commandList.Add(reload);
            }

            return CommandRecords.ToDevice(commandList.ToArray());
        }
        #endregion

        #region Filters Stream

        #region Exists

        /// <summary>
        /// Counts records whose type matches and whose Info subject equals the given enum; records
        /// with null Info never count. Object.Equals on boxed enums needs both the same enum type
        /// and the same value, so a different enum with the same numeric value does not match. The
        /// optional criteria is consulted only for records that already passed these checks.
        /// </summary>
        public static Int32 Count(this CommandRecords records, CommandType type, Enum subject, Func<CommandRecord, Boolean> criteria = null)
        {
            return records.Count(r => r.Type == type &&
                                      r.Info != null &&
                                      Object.Equals(r.Info.Subject, subject) &&
                                      (criteria == null || criteria(r)));
        }

        /// <summary>
        /// Small factory for a string-keyed pair with an untyped value; it does not touch any
        /// record.
        /// </summary>
        public static KeyValuePair<String, Object> CreatePair(String key, Object value)
        {
            return new KeyValuePair<String, Object>(key, value);
        }
        #endregion
        #endregion

        #region Converters

        /// <summary>
        /// Rebuilds domain objects from records, skipping records without Info. The pattern switch
        /// dispatches on the runtime type of the subject: CommandSubject, PetitionTable or
        /// CommandType. Subjects that no case handles leave shippable null and are silently
        /// dropped. Exceptions thrown by a converter are not caught here, so one malformed record
        /// aborts the whole conversion.
        /// </summary>
        public static List<IDeviceShippable> AsShippables(this CommandRecords records)
        {
            var result = new List<IDeviceShippable>();

            foreach (var record in records)
            {
                if (record.Info == null) continue;

                var operation = record.Info.Operation;
                Enum target = record.Info.Subject;

                IDeviceShippable shippable = null;

                switch (target)
                {
                    #region Command Tables

                    case CommandSubject subject:
                        // For employees, fingerprints, faces, biometrics and workcodes, a Delete
                        // operation picks the Deleted* variant, which carries only identifying
                        // fields; every other operation builds the full entity.
                        switch (subject)
                        {
                            case CommandSubject.User:
                                shippable = operation == CommandOperation.Delete ? record.AsDeletedEmployee() : record.AsEmployee();
                                break;
                            case CommandSubject.Fingerprint:
                                shippable = operation == CommandOperation.Delete ? record.AsDeletedFingerprint() : record.AsFingerprint();
                                break;
                            case CommandSubject.Face:
                                shippable = operation == CommandOperation.Delete ? record.AsDeletedFace() : record.AsFace();
                                break;
                            case CommandSubject.BioData:
                            // Both BioData and BioPhoto subjects are parsed into the same unified
                            // bio data shape.
                            case CommandSubject.BioPhoto:
                                shippable = operation == CommandOperation.Delete ? record.AsDeletedBiometry() : record.AsUnifiedBioData();
                                break;
                            case CommandSubject.Workcode:
                                shippable = operation == CommandOperation.Delete ? record.AsDeletedEvent() : record.AsEvent();
                                break;
                            // These subjects ignore the operation, so even a Delete record is
                            // parsed as the full configuration object.
                            case CommandSubject.ShortcutKey:
                                shippable = record.AsSimpleFunctionKeyConfig();
                                break;
                            case CommandSubject.AccessTimePeriods:
                                shippable = record.AsAccessTimePeriod();
                                break;
                            case CommandSubject.AccessGroup:
                                shippable = record.AsAccessGroup();
                                break;
                            case CommandSubject.AccessHoliday:
                                shippable = record.AsAccessHoliday();
                                break;
                        }
                        break;
                    #endregion

                    #region Petition Tables

                    case PetitionTable petitionTable:
                        // Only UserInformation and BioData petition tables are mapped; other
                        // tables produce nothing.
                        switch (petitionTable)
                        {
                            case PetitionTable.UserInformation:
                                shippable = operation == CommandOperation.Delete ? record.AsDeletedEmployee() : record.AsEmployee();
                                break;
                            case PetitionTable.BioData:
                                shippable = operation == CommandOperation.Delete ? record.AsDeletedBiometry() : record.AsUnifiedBioData();
                                break;
                        }
                        break;
                    #endregion

                    #region Generic Tables

                    case CommandType commandType:
                        // A CommandType used as the subject only yields a shippable for Handshake,
                        // parsed as the attendance handshake.
                        if (commandType == CommandType.Handshake) { shippable = record.AsHandshakeAttendance(); }
                        break;
                    #endregion

                }

                // Null shippables are dropped here, so the result can be shorter than the input.
                if (shippable != null) { result.Add(shippable); }
            }
            return result;
        }
        #endregion

        #region Command Styles

        /// <summary>
        /// Joins the per-record command text with AppendLine, so every record, including the last,
        /// ends with a line terminator.
        /// </summary>
        public static StringBuilder AsDeviceCmdStringBuilder(this CommandRecords records)
        {
            var sb = new StringBuilder();
            records.SafeSelect(r => r.AsDeviceCmdStringBuilder()).ForEach(c => sb.AppendLine(c.ToString()));
            return sb;
        }

        /// <summary>
        /// Wraps the multi-line command text in UTF-8 string content for an HTTP response.
        /// </summary>
        public static HttpContent AsDeviceCmdHttpContent(this CommandRecords records)
        {
            return new StringContent(records.AsDeviceCmdStringBuilder().ToString(), Encoding.UTF8);
        }

        public static HttpContent AsHttpContentBody(this CommandRecords records)
        {
            // Same as the command form, but each record is rendered through its body string
            // instead of the ID/Return/CMD triple.
            return new StringContent(records.AsStringBuilderBody().ToString(), Encoding.UTF8);
        }

        public static StringBuilder AsStringBuilderBody(this CommandRecords records)
        {
            var sb = new StringBuilder();
            records.SafeSelect(r => r.AsStringBuilderBody()).ForEach(c => sb.AppendLine(c.ToString()));
            return sb;
        }

        /// <summary>
        /// Builds the textual body of one record as an optional type word followed by the server
        /// form of its Info. Data is included when the subject is a command type, when the record
        /// type has a configuration key, or when Info has an operation.
        /// </summary>
        public static String AsBodyString(this CommandRecord record)
        {
            Boolean isSubjectCmdType = record.Info?.IsSubjectCommandType() ?? false;
            Boolean hasParams = (ConfigurationExtensions.HasKey(record.Type)) || (record.Info?.HasOperation() ?? false);

            Boolean includeData = isSubjectCmdType || hasParams;

            // The type word is left out when the subject is itself a command type or the Info
            // targets the AttendanceLog petition table; otherwise the description of record.Type
            // is used.
            String recordType = isSubjectCmdType || (record.Info?.IsPetitionTable(PetitionTable.AttendanceLog) ?? false) ? String.Empty : record.Type.ToDescription();

            // ToServerString is an extension that tolerates null, so a record without Info gives a
            // null info string here rather than throwing.
            String info = record.Info.ToServerString();

            // The separator handed to IfNullAndQuoted is a space only when data is included.
            // TrimStart removes the leading whitespace left when the type word is empty.
            return (recordType + info.IfNullAndQuoted(includeData ? " " : String.Empty)).TrimStart();
        }

        /// <summary>
        /// Renders the three parts ID, Return and CMD, each as name, LCommon.Equal, value, joined
        /// by LCommon.AmperSand. The ID value is the record Id prefixed with the literal text "ID",
        /// so Id 7 renders its first part as ID, Equal, "ID7".
        /// </summary>
        public static StringBuilder AsDeviceCmdStringBuilder(this CommandRecord record)
        {
            String[] pairs = new String[3];

            pairs[0] = $"ID{LCommon.Equal}ID{record.Id}";
            pairs[1] = $"Return{LCommon.Equal}{record.Result}";
            pairs[2] = $"CMD{LCommon.Equal}{record.ToData()}";

            String text = String.Join($"{LCommon.AmperSand}", pairs);

            return new StringBuilder(text);
        }

        public static StringBuilder AsStringBuilderBody(this CommandRecord record)
        {
            return new StringBuilder(record.AsBodyString());
        }

        public static HttpContent AsDeviceCmdHttpContent(this CommandRecord record)
        {
            return new StringContent(record.AsDeviceCmdStringBuilder().ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Uses the Info's own Pairs dictionary when present (the same instance, not a copy). Only
        /// when Info or its Pairs is null does it parse the raw data using the record type's
        /// separators.
        /// </summary>
        public static Dictionary<String, String> AsDictionary(this CommandRecord record)
        {
            return record.Info?.Pairs ?? AsDictionary(record.Type, record.ToData(), out _, out _);
        }

        /// <summary>
        /// Parses raw data by splitting it into pairs on the type's pairs token, then each pair on
        /// the pair token. The first piece is the key and the second the value, or null when the
        /// pair has no token. Pieces after the second are dropped, so a pair with two tokens keeps
        /// only the middle piece. A repeated key makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public static Dictionary<String, String> AsDictionary(CommandType type, String? dataRaw, out Char? pairsToken, out Char? pairToken)
        {
            var dictionary = new Dictionary<String, String>();

            // The pairs token is assigned before the null check, so callers always receive it; the
            // pair token is reported as null when there was no data to split.
            pairsToken = GetPairsToken(type);

            var data = dataRaw?.Split(pairsToken.Value);

            if (data == null)
            {
                pairToken = null;
                return dictionary;
            }

            pairToken = GetPairToken(type);

            foreach (var pair in data)
            {
                var values = pair.Split(pairToken.Value);
                dictionary.Add(values.ElementAt(0), values.ElementAtOrDefault(1));
            }

            return dictionary;
        }

        /// <summary>
        /// Handshake data is split on LCommon.NewLine. Every other type, listed or not, is split on
        /// LCommon.Tab, because the listed arm and the default arm return the same token.
        /// </summary>
        public static Char GetPairsToken(CommandType type)
        {
            return type switch { CommandType.Handshake => LCommon.NewLine, CommandType.GetRequest or CommandType.Set or CommandType.WithoutTableResponse or CommandType.Register or CommandType.Reply or CommandType.Reload or CommandType.SetConfig or CommandType.GetConfig or CommandType.ResetConfig or CommandType.SelfTest or CommandType.WithTableResponse => LCommon.Tab, _ => LCommon.Tab };
        }

        /// <summary>
        /// The type is ignored: key and value are always separated by LCommon.Equal.
        /// </summary>
        public static Char GetPairToken(CommandType type)
        {
            return LCommon.Equal;
        }
        #endregion

        #region Dictionary 1-1 Conversions

        /// <summary>
        /// Every employee field is optional at this stage, and missing keys become null. Whether
        /// the result is acceptable is decided entirely by EnsureValid.
        /// </summary>
        public static Employee AsEmployee(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new Employee
            {
                Alias = dic.SafeGetValue(LEmployee.NameLabel),
                Card = dic.SafeGetValue(LEmployee.CardLabel),
                EmployeeID = dic.SafeGetValue(LEmployee.PINLabel),
                Grp = dic.SafeGetValue(LEmployee.GroupLabel),
                Passwd = dic.SafeGetValue(LEmployee.PasswdLabel),
                Privileges = dic.SafeGetValue(LEmployee.PrivilegesLabel),
                TZ = dic.SafeGetValue(LEmployee.TimeZoneLabel),
            };

            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// A deleted employee needs only the PIN; other keys in the record are ignored.
        /// </summary>
        public static DeletedEmployee AsDeletedEmployee(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new DeletedEmployee
            {
                EmployeeID = dic.SafeGetValue(LEmployee.PINLabel)
            };

            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// Four fields are read with the plain indexer and throw KeyNotFoundException when absent:
        /// the BIODATA type, bio number, format and version. Other fields go through SafeGetValue.
        /// The bio type must be parsed first because both the bio number (mapped through that
        /// type's biometry configuration) and the full version depend on it.
        /// </summary>
        public static UnifiedBioData AsUnifiedBioData(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var bioType = ExtensionMethods.EnumExtensions.ParseEnum<BioDataType>(dic["BIODATA"]);
            var bioNumber = bioType.Configuration().Biometry.GetBioNumber(dic[LBioData.BioNumberLabel].ToInt());
            var format = ExtensionMethods.EnumExtensions.ParseEnum<BioFormatType>(dic[LBioData.FormatLabel]);
            var version = Version.CreateFullVersion(bioType, dic[LBioData.BioVersionLabel]);

            var result = new UnifiedBioData
            {
                EmployeeID = dic.SafeGetValue(LBioData.PINLabel),
                BioType = bioType,
                BioNumber = bioNumber,
                FormatType = format,
                Index = (dic.SafeGetValue(LBioData.IndexLabel) ?? throw new ArgumentNullException(nameof(UnifiedBioData.Index))).ToInt(),
                Valid = (dic.SafeGetValue(LBioData.ValidLabel) ?? throw new ArgumentNullException(nameof(UnifiedBioData.Valid))).ToBool(),
                Duress = (dic.SafeGetValue(LBioData.DuressLabel) ?? throw new ArgumentNullException(nameof(UnifiedBioData.Duress))).ToBool(),
                BioVersion = version,
                Stamp = 0,
                Template = dic.SafeGetValue(LBioData.TemplateLabel),
            };

            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// All identifying fields of a deleted biometry stay as raw strings with no numeric
        /// conversion.
        /// </summary>
        public static DeletedBiometry AsDeletedBiometry(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new DeletedBiometry
            {
                EmployeeID = dic.SafeGetValue(LBioData.PINLabel),
                Type = dic.SafeGetValue(LBioData.BioTypeLabel),
                Number = dic.SafeGetValue(LBioData.BioNumberLabel),
                Index = dic.SafeGetValue(LBioData.IndexLabel)
            };
            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// PIN, ID and size are kept as strings and may be null; the Valid flag is required.
        /// </summary>
        public static Fingerprint AsFingerprint(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            Fingerprint result = new Fingerprint
            {
                EmployeeID = dic.SafeGetValue(LFingerprint.PINLabel),
                FingerprintSN = dic.SafeGetValue(LFingerprint.IDLabel),
                FingerprintSize = dic.SafeGetValue(LFingerprint.SizeLabel),
            };

            result.IsValid = (dic.SafeGetValue(LFingerprint.ValidLabel) ?? throw new ArgumentNullException(nameof(result.IsValid))).ToBool();
            // BiokeyVersion is fixed to "10" and Stamp to 0 regardless of the record contents.
            result.BiokeyVersion = "10";
            result.Stamp = 0;
            result.Template = dic.SafeGetValue(LFingerprint.TemplateLabel);
            EnsureValid(result);

            return result;
        }

        public static DeletedFingerprint AsDeletedFingerprint(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new DeletedFingerprint
            {
                EmployeeID = dic.SafeGetValue(LFingerprint.PINLabel),
                FingerprintSN = dic.SafeGetValue(LFingerprint.IDLabel)
            };
            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// The face identifier is read from the literal key "FACE"; Size and Valid are required and
        /// converted, so a missing one throws before validation.
        /// </summary>
        public static Face AsFace(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            Face result = new Face
            {
                EmployeeID = dic.SafeGetValue(LFace.PINLabel),
                FID = dic.SafeGetValue("FACE"),
            };
            result.Size = (dic.SafeGetValue(LFace.SizeLabel) ?? throw new ArgumentNullException(nameof(result.Size))).ToInt();
            result.IsValid = (dic.SafeGetValue(LFace.ValidLabel) ?? throw new ArgumentNullException(nameof(result.IsValid))).ToBool();
            result.Template = dic.SafeGetValue(LFingerprint.TemplateLabel);
            EnsureValid(result);

            return result;
        }

        public static DeletedFace AsDeletedFace(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new DeletedFace
            {
                EmployeeID = dic.SafeGetValue(LFace.PINLabel),
                FID = dic.SafeGetValue("FACE"),
            };
            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// Copies code, PIN and name labels straight into the event's code, code index and
        /// description.
        /// </summary>
        public static Event AsEvent(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new Event
            {
                Code = dic.SafeGetValue(LEvent.CodeLabel),
                CodeIndex = dic.SafeGetValue(LEvent.PINLabel),
                Description = dic.SafeGetValue(LEvent.NameLabel),
            };
            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// Only the code identifies a deleted event; it is required and converted to an integer.
        /// </summary>
        public static DeletedEvent AsDeletedEvent(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new DeletedEvent
            {
                Code = (dic.SafeGetValue(LEvent.CodeLabel) ?? throw new ArgumentNullException(nameof(DeletedEvent.Code))).ToInt(),
            };
            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// Key id and key function are required integers; the status code and display name stay
        /// optional strings.
        /// </summary>
        public static SimpleFunctionKeyConfig AsSimpleFunctionKeyConfig(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new SimpleFunctionKeyConfig
            {
                FunctionKey = (dic.SafeGetValue(LFunctionKey.KeyIDLabel) ?? throw new ArgumentNullException(nameof(SimpleFunctionKeyConfig.FunctionKey))).ToInt(),
                Purpose = (dic.SafeGetValue(LFunctionKey.KeyFunLabel) ?? throw new ArgumentNullException(nameof(SimpleFunctionKeyConfig.Purpose))).ToInt(),
                StateCode = dic.SafeGetValue(LFunctionKey.StatusCodeLabel),
                StateName = dic.SafeGetValue(LFunctionKey.ShowNameLabel),
            };
            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// The period id is required (reported as "UID"); each day's start and end values are
        /// copied as raw strings and may be null.
        /// </summary>
        public static AccessTimePeriod AsAccessTimePeriod(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new AccessTimePeriod
            {
                ID = dic.SafeGetValue(LAccessTimePeriod.UIDLabel) ?? throw new ArgumentNullException("UID"),
                SunStart = dic.SafeGetValue(LAccessTimePeriod.SunStartLabel),
                SunEnd = dic.SafeGetValue(LAccessTimePeriod.SunEndLabel),

                MonStart = dic.SafeGetValue(LAccessTimePeriod.MonStartLabel),
                MonEnd = dic.SafeGetValue(LAccessTimePeriod.MonEndLabel),

                TueStart = dic.SafeGetValue(LAccessTimePeriod.TueStartLabel),
                TueEnd = dic.SafeGetValue(LAccessTimePeriod.TueEndLabel),

                WedStart = dic.SafeGetValue(LAccessTimePeriod.WedStartLabel),
                WedEnd = dic.SafeGetValue(LAccessTimePeriod.WedEndLabel),

                ThuStart = dic.SafeGetValue(LAccessTimePeriod.ThuStartLabel),
                ThuEnd = dic.SafeGetValue(LAccessTimePeriod.ThuEndLabel),

                FriStart = dic.SafeGetValue(LAccessTimePeriod.FriStartLabel),
                FriEnd = dic.SafeGetValue(LAccessTimePeriod.FriEndLabel),

                SatStart = dic.SafeGetValue(LAccessTimePeriod.SatStartLabel),
                SatEnd = dic.SafeGetValue(LAccessTimePeriod.SatEndLabel),
            };
            EnsureValid(result);

            return result;
        }

        public static AccessGroup AsAccessGroup(this CommandRecord record)
        {
            var dic = record.AsDictionary();
            // The time zone value is read and split on LCommon.Semicolon before the group itself
            // is built, so a missing time zone list is reported before a missing ID.
            var list = (dic.SafeGetValue(LAccessGroup.TimeZoneLabel) ?? throw new ArgumentNullException("TimeZones"))
                       .Split(new[] { LCommon.Semicolon }).ToList();

            var result = new AccessGroup
            {
                ID = dic.SafeGetValue(LAccessGroup.IDLabel) ?? throw new ArgumentNullException(nameof(AccessGroup.ID)),
                ValidHoliday = (dic.SafeGetValue(LAccessGroup.ValidHolidayLabel) ?? throw new ArgumentNullException(nameof(AccessGroup.ValidHoliday))).ToBool(),

                TimeZone1 = list[0] == "0" ? null : list[0],
                TimeZone2 = list[1] == "0" ? null : list[1],
                TimeZone3 = list[2] == "0" ? null : list[2]
            };
            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// UID and TimeZone are required. The time zone is read with the access group's time zone
        /// label; name and dates stay raw strings.
        /// </summary>
        public static AccessHoliday AsAccessHoliday(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new AccessHoliday
            {
                UID = dic.SafeGetValue(LAccessHoliday.UIDLabel) ?? throw new ArgumentNullException(nameof(AccessHoliday.UID)),
                Name = dic.SafeGetValue(LAccessHoliday.HolidayNameLabel),
                StartDate = dic.SafeGetValue(LAccessHoliday.StartDateLabel),
                EndDate = dic.SafeGetValue(LAccessHoliday.EndDateLabel),
                TimeZone = dic.SafeGetValue(LAccessGroup.TimeZoneLabel) ?? throw new ArgumentNullException(nameof(AccessHoliday.TimeZone)),
            };
            EnsureValid(result);

            return result;
        }

        /// <summary>
        /// Start and end times of the punch query are copied as raw strings; validation decides
        /// whether they are acceptable.
        /// </summary>
        public static QueryPunches AsQueryPunches(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var result = new QueryPunches
            {
                StartTime = dic.SafeGetValue(LFilter.StartTimeLabel),
                EndTime = dic.SafeGetValue(LFilter.EndTimeLabel)
            };
            EnsureValid(result);

            return result;
        }

        public static HandshakeAttendance AsHandshakeAttendance(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            // Starts a support descriptor for BioData and BioPhoto with only the Support subtype.
            // A subtype is filled only when the device sent its support label.
            var bio = HybridIdentification.Create(HybridIdentification.MultiBioTypes(MultiBioType.BioData, MultiBioType.BioPhoto), HybridIdentification.MultiBioSubTypes(MultiBioSubType.Support));

            // In the attendance handshake the stored value keeps its label, as label,
            // LCommon.Equal, value, rather than the bare value.
            if (dic.ContainsKey(LAttendanceHandshake.MultiBioDataSupportLabel))
                bio[MultiBioType.BioData, MultiBioSubType.Support, true] =
                    LAttendanceHandshake.MultiBioDataSupportLabel
                    + LCommon.Equal
                    + dic[LAttendanceHandshake.MultiBioDataSupportLabel];

            if (dic.ContainsKey(LAttendanceHandshake.MultiBioPhotoSupportLabel))
                bio[MultiBioType.BioPhoto, MultiBioSubType.Support, true] =
                    LAttendanceHandshake.MultiBioPhotoSupportLabel
                    + LCommon.Equal
                    + dic[LAttendanceHandshake.MultiBioPhotoSupportLabel];

            //Tell Origin that it does not support multibio
            bio = bio.IsTransient ? null : bio;

            // No EnsureValid is run for handshakes. Stamps and delays default to 0 and text fields
            // to null when absent, and boolean flags are true only when present and converting to
            // true.
            var result = new HandshakeAttendance
            {
                DeviceSN = dic.Keys.First(),
                AttendanceLogStamp = dic.ContainsKey(LAttendanceHandshake.AttendanceLogStampLabel) ? dic[LAttendanceHandshake.AttendanceLogStampLabel].ToLong() : 0,
                AttendancePhotoStamp = dic.ContainsKey(LAttendanceHandshake.AttendancePhotoStampLabel) ? dic[LAttendanceHandshake.AttendancePhotoStampLabel].ToLong() : 0,
                BioDataStamp = dic.ContainsKey(LAttendanceHandshake.BioDataStampLabel) ? dic[LAttendanceHandshake.BioDataStampLabel].ToLong() : 0,
                UserInfoStamp = dic.ContainsKey(LAttendanceHandshake.UserInfoStampLabel) ? dic[LAttendanceHandshake.UserInfoStampLabel].ToLong() : 0,
                OperationLogStamp = dic.ContainsKey(LAttendanceHandshake.OperationLogStampLabel) ? dic[LAttendanceHandshake.OperationLogStampLabel].ToLong() : 0,
                ErrorLogStamp = dic.ContainsKey(LAttendanceHandshake.ErrorLogStampLabel) ? dic[LAttendanceHandshake.ErrorLogStampLabel].ToLong() : 0,
                IdCardStamp = dic.ContainsKey(LAttendanceHandshake.IdCardStampLabel) ? dic[LAttendanceHandshake.IdCardStampLabel].ToLong() : 0,

                Delay = dic.ContainsKey(LAttendanceHandshake.DelayLabel) ? dic[LAttendanceHandshake.DelayLabel].ToInt() : 0,
                ErrorDelay = dic.ContainsKey(LAttendanceHandshake.ErrorDelayLabel) ? dic[LAttendanceHandshake.ErrorDelayLabel].ToInt() : 0,
                TimeZone = dic.ContainsKey(LAttendanceHandshake.TimeZoneLabel) ? dic[LAttendanceHandshake.TimeZoneLabel] : null,
                TransFlag = dic.ContainsKey(LAttendanceHandshake.TransFlagLabel) ? dic[LAttendanceHandshake.TransFlagLabel] : null,
                TransInterval = dic.ContainsKey(LAttendanceHandshake.TransIntervalLabel) ? dic[LAttendanceHandshake.TransIntervalLabel] : null,
                TransTimes = dic.ContainsKey(LAttendanceHandshake.TransTimesLabel) ? dic[LAttendanceHandshake.TransTimesLabel] : null,

                Encrypt = dic.ContainsKey(LAttendanceHandshake.EncryptLabel) && dic[LAttendanceHandshake.EncryptLabel].ToBool(),
                Realtime = dic.ContainsKey(LAttendanceHandshake.RealtimeLabel) && dic[LAttendanceHandshake.RealtimeLabel].ToBool(),

                ServerVersion = dic.ContainsKey(LAttendanceHandshake.ServerVersionLabel) ? Version.CreateFullVersion(VersionType.Server, dic[LAttendanceHandshake.ServerVersionLabel]) : null,
                AttendancePhotoBase64 = dic.ContainsKey(LAttendanceHandshake.AttendancePhotoBase64Label) && dic[LAttendanceHandshake.AttendancePhotoBase64Label].ToBool(),

                BioSupports = bio,
            };
            return result;
        }

        /// <summary>
        /// Builds the access handshake. Unlike the attendance variant, the support descriptor
        /// stores the bare value without the label prefix.
        /// </summary>
        public static HandshakeAccess AsHandshakeAccess(this CommandRecord record)
        {
            var dic = record.AsDictionary();

            var bio = HybridIdentification.Create(HybridIdentification.MultiBioTypes(MultiBioType.BioData, MultiBioType.BioPhoto), HybridIdentification.MultiBioSubTypes(MultiBioSubType.Support));

            if (dic.ContainsKey(LAttendanceHandshake.MultiBioDataSupportLabel)) bio[MultiBioType.BioData, MultiBioSubType.Support, true] = dic[LAttendanceHandshake.MultiBioDataSupportLabel];
            if (dic.ContainsKey(LAttendanceHandshake.MultiBioPhotoSupportLabel)) bio[MultiBioType.BioPhoto, MultiBioSubType.Support, true] = dic[LAttendanceHandshake.MultiBioPhotoSupportLabel];

            //Tell Origin that it does not support multibio
            bio = bio.IsTransient ? null : bio;

            // The shape depends on how many keys arrived. With none the result is null. With
            // exactly one, only RegistryCode is set, and it stays null if that key is not the
            // registry label. With two or more, the full server settings are read.
            HandshakeAccess result = dic.Keys.Count switch
            {
                < 1 => null,
                1 => new HandshakeAccess { RegistryCode = dic.ContainsKey(LAccessHandshake.RegistryCodeLabel) ? dic[LAccessHandshake.RegistryCodeLabel] : null, }
                ,
                _ => new HandshakeAccess
                {
                    ServerVersion = dic.ContainsKey(LAccessHandshake.ServerVersionLabel) ? Version.CreateFullVersion(VersionType.Server, dic[LAccessHandshake.ServerVersionLabel]) : null,
                    ServerName = dic.ContainsKey(LAccessHandshake.ServerNameLabel) ? dic[LAccessHandshake.ServerNameLabel] : null,
                    PushVersion = dic.ContainsKey(LAccessHandshake.PushProtocolVersionLabel) ? Version.CreateFullVersion(VersionType.PushService, dic[LAccessHandshake.PushProtocolVersionLabel]) : null,

                    ErrorDelay = dic.ContainsKey(LAttendanceHandshake.ErrorDelayLabel) ? dic[LAttendanceHandshake.ErrorDelayLabel].ToInt() : 0,
                    RequestDelay = dic.ContainsKey(LAccessHandshake.RequestDelayLabel) ? dic[LAccessHandshake.RequestDelayLabel].ToInt() : 0,
                    TransTimes = dic.ContainsKey(LAttendanceHandshake.TransTimesLabel) ? dic[LAttendanceHandshake.TransTimesLabel] : null,
                    TransTables = dic.ContainsKey(LAccessHandshake.TransTablesLabel) ? dic[LAccessHandshake.TransTablesLabel] : null,

                    TimeoutSeconds = dic.ContainsKey(LAccessHandshake.TimeoutSecondsLabel) ? dic[LAccessHandshake.TimeoutSecondsLabel].ToInt() : 0,
                    SessionId = dic.ContainsKey(LAccessHandshake.SessionIdLabel) ? dic[LAccessHandshake.SessionIdLabel] : null,

                    BioSupports = bio,
                }
                ,
            };
            return result;
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Returns null both for a missing key and for a key parsed without a value. Required-field
        /// checks therefore treat a bare key the same as an absent one.
        /// </summary>
        private static String? SafeGetValue(this Dictionary<String, String> data, String key)
        {
            if (!data.ContainsKey(key))
                return null;

            return data[key];
        }

        /// <summary>
        /// Runs the entity's own validation and turns a failed result into an
        /// InvalidOperationException whose message is the validation result's explicit string
        /// conversion.
        /// </summary>
        private static void EnsureValid<TEntity>(this ISDKValidable<TEntity> entity) where TEntity : CommandTransformable<TEntity>
        {
            var validation = entity.Validate();

            if (!validation.Success)
            {
                throw new InvalidOperationException((String)validation);
            }
        }
        #endregion

        #region Info converters

        /// <summary>
        /// Being an extension on a nullable Info, it returns null for a null Info instead of
        /// throwing.
        /// </summary>
        public static String? ToDeviceString(this CommandInfo? info, bool includeData)
        {
            return info?.AsDeviceString(includeData);
        }

        /// <summary>
        /// Null-tolerant wrapper around the server rendering of Info; AsBodyString relies on this
        /// for records without Info.
        /// </summary>
        public static String? ToServerString(this CommandInfo? info)
        {
            return info?.AsServerString();
        }


        #endregion
    }
}
