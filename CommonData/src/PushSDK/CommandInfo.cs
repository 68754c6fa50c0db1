/*
 * Holds the operation, subject and compressed payload of one push command and turns them back into
 * text. The Get factories are the only way to build one. Both return null for any type outside
 * IncludedTypes, and the string overload also returns null unless the type is Data. For Data it
 * splits the line into words to find the operation, subject and payload. The payload is compressed
 * in the constructor and decompressed only when AsDeviceString or AsServerString formats it.
 * CommandRecord reads the predicates here (subject kind, operation set, composed subject) to
 * decide how to lay out a full command line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ExtensionMethods;

using Newtonsoft.Json;

using Shared.Common;
using Shared.Common.Compression;
using Shared.Common.Extensions;

using L = CommonData.PushSDK.Labels.LCommon;

// ReSharper disable PossiblyImpureMethodCallOnReadonlyVariable

namespace CommonData.PushSDK
{
    public class CommandInfo : IDisposable, ICloneable
    {
        /// <summary>
        /// Command types for which the Get factories build an instance; every other type yields
        /// null.
        /// </summary>
        private static CommandType[] IncludedTypes =
        {
            CommandType.Data,
            CommandType.Set,
            CommandType.Reload,
            CommandType.Check,
            CommandType.Handshake,
        };
        /// <summary>
        /// Subjects treated as composed; IsComposedCommandType checks against this list, and
        /// CommandRecord then drops the forced space before the info text.
        /// </summary>
        private static CommandSubject[] ComposedSubjects =
        {
            CommandSubject.Options,
        };

        /// <summary>
        /// Membership test over IncludedTypes, used as the first gate in Get.
        /// </summary>
        private static Func<CommandType, bool> HasInfo = type => IncludedTypes.Contains(type);

        /// <summary>
        /// Word indexes in a Data line split on spaces. Word 0 is the command type itself, so for
        /// "DATA SET USER a b" the operation is word 1, the subject word 2 and the payload words 3
        /// onward.
        /// </summary>
        private const Int32 OperationPosition = 1;
        private const Int32 SubjectPosition = 2;
        private const Int32 PayloadPosition = 3;

        private CommandOperation operation;
        private Enum subject;
        private String data;

        /// <summary>
        /// Key/value pairs parsed from the raw payload, plus the two separator tokens found while
        /// parsing; all three stay null unless Get was called with initPairs true.
        /// </summary>
        private Dictionary<String, String> pairs;
        private Char? pairsToken;
        private Char? pairToken;

        private CommandInfo(CommandInfo commandInfo)
        {
            operation = commandInfo.operation;
            subject = commandInfo.subject;
            data = commandInfo.data;
            // The pairs dictionary is copied so that clones never share it. Null source pairs,
            // which is the state after the private constructor when initPairs was false, stay null.
            pairs = commandInfo.pairs != null ? new Dictionary<String, String>(commandInfo.pairs) : null;
            pairsToken = commandInfo.pairsToken;
            pairToken = commandInfo.pairToken;
        }


        /// <summary>
        /// Stores the payload compressed; a null or empty payload is kept as null, so Data is null
        /// rather than empty and the formatters skip it.
        /// </summary>
        private CommandInfo(CommandOperation operation, Enum subject, String data)
        {
            this.operation = operation;
            this.subject = subject;
            this.data = !String.IsNullOrEmpty(data) ? StringCompression.Compress(data) : null;
            pairs = null;
            pairsToken = null;
            pairToken = null;
        }


        public CommandOperation Operation => operation;

        public Enum Subject => subject;

        public String Data => data;

        public Dictionary<String, String> Pairs => pairs;




        #region Factory Methods

        /// <summary>
        /// Parses a device data line such as "DATA UPDATE USERINFO payload". Non-Data types return
        /// null. A line with a single word also returns null. A line with two or three words leaves
        /// the missing subject or payload null.
        /// </summary>
        public static CommandInfo Get(CommandType type, String data)
        {
            CommandInfo result = null;

            if (type == CommandType.Data)
            {
                // data must not be null here, since Split is called on it directly.
                String[] splitted = data.Split(L.Space);

                // Only the type word is present, so there is no operation to parse.
                if (splitted.Length == 1)
                {
                    return result;
                }

                String operationRaw = splitted[OperationPosition];
                String subjectRaw = splitted.Length > SubjectPosition ? splitted[SubjectPosition] : null;
                // The payload is everything from the fourth word on, with its spaces kept.
                String payload = splitted.Length > PayloadPosition ? String.Join(L.Space.ToString(), splitted.Skip(PayloadPosition)) : null;

                CommandOperation operation = operationRaw.ParseEnum<CommandOperation>();

                Enum subject = subjectRaw != null ? GetSubjectType(subjectRaw) : null;

                // initPairs is false, so commands parsed from a line never carry Pairs.
                result = Get(type, operation, subject, payload, false);
            }

            return result;
        }

        /// <summary>
        /// Returns null for any type outside IncludedTypes before building anything, so callers
        /// must handle a null result.
        /// </summary>
        public static CommandInfo Get(CommandType type, CommandOperation operation, Enum subject, String data, Boolean initPairs)
        {
            if (!HasInfo(type))
            {
                return null;
            }

            var result = new CommandInfo(operation, subject, data);

            if (initPairs)
            {
                // Pairs are parsed from the raw data, as Data keeps it compressed. Both separator
                // tokens are recorded for later use.
                result.pairs = CommandRecordExtensions.AsDictionary(type, data, out result.pairsToken, out result.pairToken);
            }

            return result;
        }

        /// <summary>
        /// Tries the word as a PetitionTable first and falls back to CommandSubject when it parses
        /// to UnknownTable or the table parse throws. The returned Enum can therefore be of either
        /// type, and later checks must test its runtime type.
        /// </summary>
        private static Enum GetSubjectType(String subjectRaw)
        {
            try
            {
                var table = subjectRaw.ParseEnum<PetitionTable>();
                return table != PetitionTable.UnknownTable ? table : (Enum)subjectRaw.ParseEnum<CommandSubject>();
            }
            catch (Exception)
            {
                return subjectRaw.ParseEnum<CommandSubject>();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Formats the command as "OP SUBJECT payload". An empty operation or subject, or an
        /// omitted payload, contributes nothing; a handshake reply is its payload alone, as the
        /// terminal reads it ("GET OPTION FROM: ...").
        /// </summary>
        internal String AsDeviceString(Boolean includeData)
        {
            // A handshake is recognised either by a CommandType subject equal to Handshake or by
            // the HANDSHAKE operation; in both cases the operation and subject words are dropped.
            bool isHandshake = Equals(Subject, CommandType.Handshake) || Operation == CommandOperation.HANDSHAKE;
            String op = HasOperation() && !isHandshake ? Operation.ToDescription() : null;
            String sub = HasValidSubject() && !isHandshake ? Subject.ToDescription() : null;
            // Data is stored compressed, so it must be decompressed before it is written out.
            String data = includeData && !String.IsNullOrEmpty(Data) ? StringCompression.Decompress(Data) : null;

            op = op.IfNullAndQuoted();

            sub = sub.IfNullAndQuoted(" ");

            data = data.IfNullAndQuoted(" ");

            return op + sub + data;
        }

        /// <summary>
        /// Same layout as AsDeviceString, but the payload is always included and there is no
        /// handshake rule. The subject word is omitted when the subject is the AttendanceLog table,
        /// either directly or through its TableAttribute.
        /// </summary>
        public String AsServerString()
        {
            String op = HasOperation() ? Operation.ToDescription() : null;
            String sub = IsPetitionTable(new[] { CommonData.PushSDK.PetitionTable.AttendanceLog }) ? null : Subject.ToDescription();
            String data = !String.IsNullOrEmpty(Data) ? StringCompression.Decompress(Data) : null;

            op = op.IfNullAndQuoted();

            sub = sub.IfNullAndQuoted(" ");

            data = data.IfNullAndQuoted(" ");

            return op + sub + data;
        }

        /// <summary>
        /// A zero-valued member of an Int32-based enum hashes to 0, so the zero member counts as no
        /// subject here.
        /// </summary>
        public Boolean HasSubject()
        {
            return subject != null && subject.GetHashCode() != 0;
        }

        public Boolean IsSubjectCommandType()
        {
            return subject is CommandType;
        }

        public Boolean IsComposedCommandType()
        {
            return subject is CommandSubject subSubject && ComposedSubjects.Contains(subSubject);
        }

        /// <summary>
        /// Treats the zero value of CommandOperation as no operation.
        /// </summary>
        public Boolean HasOperation()
        {
            return (UInt32) operation != 0u;
        }

        /// <summary>
        /// Same test as HasSubject, made through the property.
        /// </summary>
        public Boolean HasValidSubject()
        {
            return Subject != null && Subject.GetHashCode() != 0;
        }

        /// <summary>
        /// An empty or null list never matches.
        /// </summary>
        public Boolean IsPetitionTable(params PetitionTable[] petitionTables)
        {
            if (petitionTables == null || !petitionTables.Any())
            {
                return false;
            }

            if (Subject is PetitionTable petitionTable && petitionTables.Contains(petitionTable))
            {
                return true;
            }

            // When the subject is not itself a listed table, the TableAttribute configured on the
            // subject value is consulted. A missing attribute maps to UnknownTable, which only
            // matches if the caller listed it.
            return petitionTables.Contains(Subject.Configuration<Enum, TableAttribute>()?.Table ?? PetitionTable.UnknownTable);
        }

        public override String ToString()
        {
            return this.ToDeviceString(false);
        }

        /// <summary>
        /// The copy gets its own Pairs dictionary but shares the compressed data string, which is
        /// immutable.
        /// </summary>
        public object Clone()
        {
            return new CommandInfo(this);
        }

        public string ToString(bool includeData)
        {
            return this.ToDeviceString(includeData);
        }

        /// <summary>
        /// Drops the pairs and payload; Operation and Subject stay readable afterwards.
        /// </summary>
        public void Dispose()
        {
            pairs?.Clear();
            pairs = null;

            data = null;
        }

        #endregion
    }
}
