/*
 * Models an operation-log record received from a device. CreateOperation maps the split record
 * onto properties by fixed positions: it strips the label prefix from the first field to get the
 * op type and parses the date. Validate requires a known op type and a set date, while Equals,
 * GetHashCode and CompareTo all rest on the stamp and op type alone. Key fields order records by
 * the task type's configured order, the task type and the date. There is no device payload, so
 * this record cannot be shipped back to a device.
 */
using CommonData.Devices;
using CommonData.FENVOVIO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Operation log entry reported by a device. The position constants give the index of each
    /// field in the split record.
    /// </summary>
    public class Operation : CommandTransformable<Operation>
        , IEquatable<Operation>, IComparable<Operation>, IComparable
        , ISDKValidable<Operation>, IDeviceShippable
    {
        /// <summary>
        /// Zero-based indices into the fields given to CreateOperation. It needs at least seven
        /// fields, and ElementAt throws ArgumentOutOfRangeException when fewer arrive.
        /// </summary>
        public const Int32 OpTypePosition = 0;
        public const Int32 AdminIdPosition = 1;
        public const Int32 DatePosition = 2;
        public const Int32 Field1Position = 3;
        public const Int32 Field2Position = 4;
        public const Int32 Field3Position = 5;
        public const Int32 Field4Position = 6;
        /// <summary>
        /// CreateOperation skips Label.Length + 1 characters of the first field, covering the label
        /// and one separator. A first field made of the label, one separator and "7" therefore
        /// yields "7" for the op type.
        /// </summary>
        public static string Label { get { return "OPLOG"; } }

        public override IDictionary<Object, Object> KeyFields
        {
            get
            {
                // Date is stored as a DateTime object, unlike the padded text of the other two
                // keys.
                return new Dictionary<Object, Object>()
                {
                    { "Order", Shared.Common.CommonAttributeExtensions.Configuration<CommandTaskType, OrderAttribute>(TaskType).Order.ToString().PadLeft(2, '0') },
                    { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') } , 
                    { "Date", this.Date }
                };
            }
        }

        public Enum Subject
        {
            get
            {
                return PetitionTable.OperationLog;
            }
        }

        public override CommandTaskType TaskType { get { return CommandTaskType.Operation; } }

        /// <summary>
        /// Marca de tiempo de la operación en ticks.
        /// </summary>
        [JsonProperty]
        public Int64 Stamp { get; set; }

        /// <summary>
        /// Tipo de operación.
        /// </summary>
        [JsonProperty]
        public OperationType OpType { get; set; }

        /// <summary>
        /// Fecha de la operación
        /// </summary>
        [JsonProperty]
        public DateTime Date { get; set; }

        /// <summary>
        /// AdminId and Field1 to Field4 are copied as raw text from positions 1 and 3 to 6, without
        /// parsing.
        /// </summary>
        [JsonProperty]
        public String AdminId { get; set; }

        [JsonProperty]
        public String Field1 { get; set; }

        [JsonProperty]
        public String Field2 { get; set; }

        [JsonProperty]
        public String Field3 { get; set; }

        [JsonProperty]
        public String Field4 { get; set; }

        public Operation()
        { }

        /// <summary>
        /// DateTime.Parse uses the current culture and throws FormatException on text it cannot
        /// read. A null fields sequence throws on the first ElementAt.
        /// </summary>
        public static Operation CreateOperation(Int64 stamp, IEnumerable<String> fields)
        {
            return new Operation()
            {
                Stamp = stamp,
                OpType = fields.ElementAt(OpTypePosition).Substring(Label.Length +1).ToInt().ParseEnum<OperationType>(),
                AdminId = fields.ElementAt(AdminIdPosition),
                Date = DateTime.Parse(fields.ElementAt(DatePosition)),
                Field1 = fields.ElementAt(Field1Position),
                Field2 = fields.ElementAt(Field2Position),
                Field3 = fields.ElementAt(Field3Position),
                Field4 = fields.ElementAt(Field4Position)
            };
        }

        protected override Operation InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        /// <summary>
        /// Always throws, so this type must not be asked for a device payload.
        /// </summary>
        public String GetDevicePayload()
        {
            throw new NotImplementedException("Operation to device not implemented.");
        }

        public SDKValidationResult<Operation> Validate()
        {
            var validationResult = new SDKValidationResult<Operation>(this);

            // Both checks are added at Essential importance: one for an Unknown op type, one for
            // an unset date.
            if (this.OpType == OperationType.Unknown)
            {
                validationResult.AddError(ImportanceLevel.Essential, $"{nameof(this.OpType)} is mandatory.");
            }

            // A new Operation has Date equal to DateTime.MinValue, so a date that was never set is
            // caught here.
            if (this.Date == DateTime.MinValue)
            {
                validationResult.AddError(ImportanceLevel.Essential, $"{nameof(this.Date)} is mandatory.");
            }
            
            return validationResult;
        }
        #region Equals, GetHashCode & CompatrTo

        public Boolean Equals(Operation other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Identity is the stamp plus the op type; the admin, date and fields are ignored,
            // which matches GetHashCode and CompareTo.
            return this.Stamp == other.Stamp
                   &&
                   this.OpType == other.OpType;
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
            // The exact runtime type must match, so a derived instance is never equal through this
            // overload, even with the same stamp and op type.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return this.Equals((Operation)obj);
        }

        public override Int32 GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the multiply by 397 wrap instead of throwing.
                return (this.Stamp.GetHashCode() * 397)
                    ^ (Int32)this.OpType;
            }
        }

        /// <summary>
        /// Orders by stamp, then by op type, so it returns 0 exactly when Equals holds. For
        /// example, stamps 100 and 200 give a negative result whatever the op types. A null other
        /// sorts first.
        /// </summary>
        public Int32 CompareTo(Operation other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            if (other is null)
            {
                return 1;
            }

            var stampComparison = this.Stamp.CompareTo(other.Stamp);
            if (stampComparison != 0)
            {
                return stampComparison;
            }
            return this.OpType.CompareTo(other.OpType);
        }

        public Int32 CompareTo(Object obj)
        {
            if (obj is null)
            {
                return 1;
            }

            if (ReferenceEquals(this, obj))
            {
                return 0;
            }

            // Null sorts first as above, while any non-Operation object throws.
            if (!(obj is Operation other))
            {
                throw new ArgumentException($"Object must be of type {nameof(Operation)}");
            }

            return this.CompareTo(other);
        }
        #endregion

        #region ToString()
        public override String ToString()
        {
            // Day-first, 24-hour format, shared by the stamp and the date.
            var format = "dd/MM/yyyy HH:mm:ss";
            // A zero stamp or a MinValue date is treated as absent and prints empty.
            var s_stamp = (this.Stamp == 0 ? null as DateTime? : new DateTime(this.Stamp)).IfNullAndQuoted(format) ?? String.Empty;
            var s_fecha = (this.Date == DateTime.MinValue ? null as DateTime? : this.Date).IfNullAndQuoted(format) ?? String.Empty;
            var s_fields = this.Field1.IfNullAndQuoted() + this.Field2.IfNullAndQuoted() + this.Field3.IfNullAndQuoted() + this.Field4.IfNullAndQuoted();
            // Fields print in the order subject, op type, admin, date, stamp, then the four free
            // fields.
            return $"{this.Subject.ToString().ToDatabaseField(15)}: {this.OpType.IfNullAndQuoted()}{this.AdminId.IfNullAndQuoted()}{s_fecha}{s_stamp}{s_fields}";
        }
        #endregion
    }
}
