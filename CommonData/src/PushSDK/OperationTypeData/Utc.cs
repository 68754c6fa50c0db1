/*
 * Models a device time setting command that carries either a time zone id or numeric UTC and DST
 * hour offsets, serialized to JSON under short property names with absent parts left out. The two
 * Create overloads fix the mode through ApplyTimeZone, and the instance itself is the command
 * payload. Equality works across modes by turning the time-zone side into numeric offsets at its
 * last DST change, and ToString gives a compact tagged summary.
 */
using System;
using System.Collections.Generic;
using CommonData.Devices;
using CommonData.FENVOVIO;
using ExtensionMethods;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Common.Serialization.OptionalBehaviour;
namespace CommonData.PushSDK.OperationTypeData
{
    /// <summary>
    /// A UTC setting is either a time zone id (ApplyTimeZone) or explicit UTC and DST hour values.
    /// Equality switches on this mode.
    /// </summary>
    public class Utc : CommandTransformable<Utc>
    {
        /// <summary>
        /// Keyed only by task type: the enum's hash code as text, padded to two characters, so a
        /// hash code of 7 gives "07". Every Utc command therefore produces the same key.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>(){
            { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') }
        };
        public override CommandTaskType TaskType => CommandTaskType.SetDeviceUtc;

        /// <summary>
        /// Kept out of the JSON, but EqualsNew passes it to the time-zone conversion, so it still
        /// affects comparisons.
        /// </summary>
        [JsonIgnore]
        public ConnectionType ConnectionType { get; set; }

        [JsonProperty(PropertyName = "timezone")]
        public Optional<string> IdTimeZone { get; set; }

        [JsonProperty(PropertyName = "utc")]
        public Optional<float> DeviceUtc { get; set; }

        [JsonProperty(PropertyName = "dst")]
        public Optional<float> DeviceDSTOffset { get; set; }
        public DSTAction ActionDST { get; set; }
        public bool ApplyTimeZone { get; set; }

        public Utc() { }

        /// <summary>
        /// These ShouldSerialize methods make Newtonsoft.Json omit fields that are absent or at
        /// their default value.
        /// </summary>
        public bool ShouldSerializeIdTimeZone() => IdTimeZone.IsValuePresent;
        public bool ShouldSerializeDeviceDSTOffset() => DeviceDSTOffset.IsValuePresent;
        public bool ShouldSerializeActionDST() => ActionDST != DSTAction.None;
        public bool ShouldSerializeApplyTimeZone() => ApplyTimeZone;

        /// <summary>
        /// The command data is this instance unchanged, and the device locator is not consulted.
        /// </summary>
        protected override Utc InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }
        /// <summary>
        /// With includeOffSet false only DeviceUtc counts, so UTC 5.5 gives 5:30 whatever the DST
        /// value is.
        /// </summary>
        public TimeSpan? AsTimeSpan(bool includeOffSet = true)
        {
            // Hours can be fractional, e.g. UTC 5.5 with DST 1 gives 6:30. Returns null when the
            // value is not valid.
            return !this.IsValid() ? new TimeSpan?() : TimeSpan.FromHours(DeviceUtc.Value + (includeOffSet ? DeviceDSTOffset.Value : 0f));
        }

        /// <summary>
        /// Numeric mode: IdTimeZone is left unset, so it is not serialized.
        /// </summary>
        public static Utc Create(ConnectionType connectionType, float utc, float dstOffset, DSTAction action = DSTAction.None)
        {
            return new Utc { ConnectionType = connectionType, DeviceUtc = utc, DeviceDSTOffset = dstOffset, ActionDST = action, ApplyTimeZone = false };
        }

        /// <summary>
        /// Time-zone mode: DeviceUtc and DeviceDSTOffset are left unset, and comparisons with
        /// numeric instances get those values through conversion instead.
        /// </summary>
        public static Utc Create(ConnectionType connectionType, string timeZoneId, DSTAction action = DSTAction.None)
        {
            return new Utc { ConnectionType = connectionType, IdTimeZone = timeZoneId, ActionDST = action, ApplyTimeZone = true };
        }

        /// <summary>
        /// True only in numeric mode with a DST offset present and equal to zero. Time-zone mode or
        /// a missing offset gives false.
        /// </summary>
        public bool TestCase()
        {
            if (ApplyTimeZone)
                return false;

            return DeviceDSTOffset.IsValuePresent ? DeviceDSTOffset.Value == 0.0f : false;
        }
        public bool Equals(Utc other)
        {
            return EqualsNew(other);
        }

        public bool EqualsNew(Utc other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            bool equals;
            // When the modes differ, the time-zone side is converted to UTC/DST at its last DST
            // change, using this instance's ActionDST, and then compared as numbers.
            if (ApplyTimeZone) {
                if (other.ApplyTimeZone) {
                    equals = IdTimeZone.Equals(other.IdTimeZone);
                }
                else {
                    var lastChangeStamp = IdTimeZone.Value.GetDSTInfo().LastChangeStamp;
                    // The conversion uses this side's own ConnectionType together with its
                    // ActionDST.
                    var calculatedUtc = this.AsTimeZoneInfo(ConnectionType).CalculateUtcFromUtcEquals(lastChangeStamp, ActionDST, ConnectionType);

                    var utcEquals = calculatedUtc.DeviceUtc.Value.Equals(other.DeviceUtc.Value);
                    var offsetEquals = calculatedUtc.DeviceDSTOffset.Value.Equals(other.DeviceDSTOffset.Value);

                    equals = utcEquals && offsetEquals;
                }
            } else {
                bool utcEquals, offsetEquals;
                if (other.ApplyTimeZone) {
                    var lastChangeStamp = other.IdTimeZone.Value.GetDSTInfo().LastChangeStamp;
                    // ActionDST comes from this instance here as well, while the zone id and
                    // connection type come from other.
                    var calculatedUtc = other.AsTimeZoneInfo(other.ConnectionType).CalculateUtcFromUtcEquals(lastChangeStamp, ActionDST, other.ConnectionType);

                    utcEquals = this.DeviceUtc.Value.Equals(calculatedUtc.DeviceUtc.Value);
                    offsetEquals = this.DeviceDSTOffset.Value.Equals(calculatedUtc.DeviceDSTOffset.Value);
                }
                else {
                    // Both sides are numeric, so this is exact float equality: 5.5 matches 5.5,
                    // but 5.5 does not match 5.50001.
                    utcEquals = this.DeviceUtc.Value.Equals(other.DeviceUtc.Value);
                    offsetEquals = this.DeviceDSTOffset.Value.Equals(other.DeviceDSTOffset.Value);
                }

                equals = utcEquals && offsetEquals;
            }

            return equals;
        }
        /// <summary>
        /// Only this instance's ApplyTimeZone picks the branch. The Optional wrappers are compared
        /// directly, with no time-zone conversion.
        /// </summary>
        public bool EqualsOld(Utc other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            bool equals;
            if (ApplyTimeZone) {
                equals = this.IdTimeZone.Equals(other.IdTimeZone);
            }
            else {
                 var utcEquals = this.DeviceUtc.Equals(other.DeviceUtc);
                var offsetEquals = this.DeviceDSTOffset.Equals(other.DeviceDSTOffset);
                equals = utcEquals && offsetEquals;
            }

            return equals;
        }


        public override bool Equals(object obj)
        {
            if (obj is null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so a subclass instance never equals a Utc. Matching
            // objects go to Equals(Utc), which delegates to EqualsNew.
            if (obj.GetType() != this.GetType()) return false;

            return Equals((Utc) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A time-zone instance can Equal a numeric one, so all instances share one hash.
                return 397;
            }
        }

        public override string ToString()
        {
            // Each part gets its label and becomes an empty string when the helper returns null,
            // so absent fields drop out of the output.
            var connectionType = ((Enum)ConnectionType).IfNullAndQuoted(null, "Protocol:") ?? "";
            var timeZoneOk = IdTimeZone.IsValuePresent;
            var utcOk = DeviceUtc.IsValuePresent;
            var dstOk = DeviceDSTOffset.IsValuePresent;
            var timeZone = timeZoneOk.IfNullAndQuoted(IdTimeZone.Value, "", "TimeZone:") ?? "";
            // The "#0.##" format keeps at most two decimals: 5.5 prints as 5.5 and 3 prints as 3.
            var dcoordU = utcOk.IfNullAndQuoted(DeviceUtc.Value.ToString("#0.##"), "", "Utc:") ?? "";
            var dcoordDST = dstOk.IfNullAndQuoted(DeviceDSTOffset.Value.ToString("#0.##"), "", "DST:") ?? "";

            return
                $"{connectionType}" +
                $"{timeZone}" +
                $"{dcoordU}" +
                $"{dcoordDST}";
        }
    }
}
