/*
 * Holds one attendance punch received over the push SDK and turns it into the forms other code
 * consumes: a tab-separated device payload, an XML petition string, plugin database rows and a
 * one-line log text. Validate reports a missing employee or date and replaces an over-long or
 * non-integer Workcode with "0000" instead of rejecting the punch. The UTC and DST offset live in
 * private fields. They are filled from an IDaylightSavingTime source or from UpdateUTCDST, and
 * CalculateUtc recomputes them for devices whose DST mode is client-side. Equality, hashing and
 * ordering all rest on EmployeeId and Date alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using CommonData.Class;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.Devices.DST;
using CommonData.FENVOVIO;
using CommonData.PushSDK.Labels;
using ExtensionMethods;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.Extensions;

namespace CommonData.PushSDK
{
    public class Punch : CommandTransformable<Punch>, IDeviceIdentity<string,string,string>, IDaylightSavingTime, IEquatable<Punch>, IComparable<Punch>, IComparable, ISDKValidable<Punch>, IDeviceShippable
    {
        /// <summary>
        /// A Mask equal to this text is treated like an empty one: GetPluginData writes no mask row
        /// for it, and ToString prints no mask state.
        /// </summary>
        private const string NullMask = "255";
        public const string UtcFormat = "#0.##";
        public const string DateFormat = "dd-MM-yyyy";
        public const string TimeFormat = "HH:mm:ss";
        /// <summary>
        /// Used by ToString to print the parsed punch time, for example as "dd-MM-yyyy HH:mm:ss".
        /// </summary>
        public static string PunchDateFormat = "dd-MM-yyyy HH:mm:ss";

        /// <summary>
        /// Exposed read-only through Utc and Offset. Only the DST constructor and UpdateUTCDST
        /// write these fields directly.
        /// </summary>
        private float m_utc;
        private float m_dstOffset;

        private string m_latitude;
        private string m_longitude;

        public Punch()
        {
        }

        /// <summary>
        /// Copies the DST flag, UTC and offset from an existing source. The other fields stay at
        /// their defaults.
        /// </summary>
        public Punch(IDaylightSavingTime dst) : this()
        {
            ApplyDST = dst.ApplyDST;
            m_utc = dst.Utc;
            m_dstOffset = dst.Offset;
        }

        /// <summary>
        /// Also the value Validate puts back when the incoming Workcode is rejected.
        /// </summary>
        public string Workcode { get; set; } = "0000";
        /// <summary>
        /// A new dictionary is built on every read. TaskType.GetHashCode yields the enum's
        /// underlying number, padded to two digits. EmployeeId is left-padded with zeros, so "42"
        /// with a length of 6 would become "000042". A null EmployeeId makes this getter throw.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>(){
            { "Order", TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0') },
            { "TaskType", TaskType.GetHashCode().ToString().PadLeft(2, '0') },
            { "EmployeeId", EmployeeId.PadLeft(CodeLengths.EmployeeId, '0') },
            { "Date", Date }
        };
        public Enum Subject => PetitionTable.AttendanceLog;
        public override CommandTaskType TaskType => CommandTaskType.SavePunch;
        public string DeviceSN { get; set; }

        public string DeviceIP { get; set; }

        public string DeviceID { get; set; }
        public long TimeStamp { set; get; }
        public bool IsValid { get; private set; }

        [JsonIgnore]
        public bool ApplyDST { get; set; }

        [JsonIgnore]
        public float Utc => m_utc;

        [JsonIgnore]
        public float Offset => m_dstOffset;

        public string EmployeeId { get; set; }
        public string Date { get; set; }
        public string Statecode { get; set; }

        public string VerifyMode { get; set; }      

        /// <summary>
        /// The setters turn null or empty into "0". The backing fields stay null until a setter
        /// runs, so ToString can still see null here.
        /// </summary>
        public string Latitude
        {
            get => m_latitude;
            set => m_latitude = string.IsNullOrEmpty(value) ? "0" : value;
        }
        public string Longitude
        {
            get => m_longitude;
            set => m_longitude = string.IsNullOrEmpty(value) ? "0" : value;
        }
        public string Mask { get; set; }
        public string Temperature { get; set; }

        protected override Punch InternalGetCommandData(DeviceLocator device)
        {
            return this;
        }

        /// <summary>
        /// Joins nine fields with tabs in a fixed order that the receiving side depends on. A field
        /// that comes back null, such as an unset Mask or Temperature, becomes an empty string
        /// between tabs, so the field count stays nine.
        /// </summary>
        public string GetDevicePayload()
        {
            var padded = string.Join(LCommon.Tab.ToString(), new[]
            {
                EmployeeId,
                Date,
                GetFieldValue(Statecode, "0", x => x.RemoveLeadingZeros()),
                GetFieldValue(VerifyMode, PunchVerifyMode.Automatic.GetHashCode().ToString()),
                GetFieldValue(Workcode, "0", x => x.RemoveLeadingZeros()),
                GetFieldValue(Latitude, "0"),
                GetFieldValue(Longitude, "0"),
                GetFieldValue(Mask),
                GetFieldValue(Temperature),
            });

            return padded;
        }

        /// <summary>
        /// Null or empty input returns defaultValue, which is null when none is given. Otherwise
        /// the adapter's result is used, falling back to the raw value when there is no adapter or
        /// it returns null.
        /// </summary>
        private string GetFieldValue(string value, string defaultValue = null, Func<string, string> adapter = null)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var adapterValue = adapter?.Invoke(value);
                if (adapterValue == null)
                {
                    return value;
                }
                return adapterValue;
            }
            return defaultValue;
        }

        /// <summary>
        /// Missing EmployeeId or Date are filed as Mandatory errors. Workcode problems are only
        /// Recomended, and they repair the field in place. After the length check resets Workcode,
        /// the integer check runs on "0000" rather than on the rejected text.
        /// </summary>
        public SDKValidationResult<Punch> Validate()
        {
            var validation = new SDKValidationResult<Punch>(this);

            if (string.IsNullOrEmpty(EmployeeId))
                validation.AddError(ImportanceLevel.Mandatory, $"EmployeeID is mandatory.");

            if (string.IsNullOrEmpty(Date))
                validation.AddError(ImportanceLevel.Mandatory, $"Date is mandatory.");

            if (Workcode.ExceedsLength(CodeLengths.EventId)) {
                validation.AddError(ImportanceLevel.Recomended, $"'{Workcode}' length '{Workcode.Length}' exceeds {CodeLengths.EventId}.");
                Workcode = "0000";
                IsValid = true;
            }

            if (!Workcode.IsInteger()) {
                validation.AddError(ImportanceLevel.Recomended, $"'{Workcode}' is not a valid Workcode number.");
                Workcode = "0000";
                IsValid = true;
            }
            
            return validation;
        }

        public void UpdateUTCDST(OperationTypeData.Utc utc)
        {
            m_utc = utc.DeviceUtc.Value;
            m_dstOffset = utc.DeviceDSTOffset.Value;
        }

        /// <summary>
        /// Keeps the current Utc and sets the DST flag to 1 when forward is true or 0 when it is
        /// false, through the SetUtcDST extension.
        /// </summary>
        public void ModifyDST(bool forward)
        {
            this.SetUtcDST(Utc, forward ? 1 : 0, ConnectionType.PushSDK);
        }

        /// <summary>
        /// Parses Date with the current culture. A null or unparsable Date throws, and this happens
        /// in every caller: ToString, IsBefore, IsInRange and CalculateUtcInternal.
        /// </summary>
        public DateTime ParseDate() => DateTime.Parse(Date);

        /// <summary>
        /// Acts only when the device registered under DeviceSN uses ClientWay DST and dstInfo
        /// carries an AdjustRange. It returns true only when the recalculated UTC/DST differs from
        /// the stored one and has been written back. In every other case it returns false and
        /// changes nothing.
        /// </summary>
        public bool CalculateUtc(DSTInfoDevices dstInfo)
        {
            var deviceLocator = DeviceLocator.GetLocator(DeviceSN, true);
            if (deviceLocator.DSTMode == DSTBehaviour.ClientWay && dstInfo != null)
            {
                if (dstInfo.AdjustRange.HasValue)
                {
                    var dst = this.AsUtcDST(ConnectionType.PushSDK);
                    var calculated = this.CalculateUtcInternal(dstInfo.TimeZone, dstInfo.AdjustRange.Value);
                    if (dst.Equals(calculated)) return false;

                    this.SetUtcDST(calculated);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The returned value depends only on the time zone and on whether the parsed punch date
        /// falls inside adjustForward. That yes/no answer is passed to AsUtcDST as the DST flag.
        /// </summary>
        private OperationTypeData.Utc CalculateUtcInternal(TimeZoneInfo timeZone, DateTimeRange adjustForward)
        {
            var timeStamp = ParseDate();
            var isInAdjustLimit = timeStamp.IsInRange(adjustForward);
            var offset = timeZone.BaseUtcOffset + (isInAdjustLimit ? timeZone.GetAdjustmentRuleForYear(DateTime.Now.Year).DaylightDelta : TimeSpan.Zero);

            var newTimeStamp = new DateTimeOffset(timeStamp, offset);
            return timeZone.AsUtcDST(ConnectionType.PushSDK, isInAdjustLimit);
        }


        /// <summary>
        /// Parses Date directly, without ParseDate, and formats date, time, employee and Workcode
        /// through the database helpers. The returned text is built by plain string concatenation.
        /// </summary>
        public string ToPetition()
        {
            DateTime dtVar = DateTime.Parse(Date);
            string date = dtVar.ToDatabaseString();
            string time = dtVar.TimeOfDay.ToDatabaseString();
            string employee = EmployeeId.ToDatabaseField(CodeLengths.EmployeeId);
            string eventId = Workcode.ToDatabaseField(CodeLengths.EventId);
            var doc = new XmlDocument();

            XmlNode root = doc.CreateNode(XmlNodeType.Element, "petition", null);

            XmlNode dateNode = doc.CreateNode(XmlNodeType.Element, "date", null);
            dateNode.InnerText = date;

            XmlNode vDateNode = doc.CreateNode(XmlNodeType.Element, "vdate", null);
            vDateNode.InnerText = date;

            XmlNode timeNode = doc.CreateNode(XmlNodeType.Element, "time", null);
            timeNode.InnerText = time;

            XmlNode employeeNode = doc.CreateNode(XmlNodeType.Element, "employee", null);
            employeeNode.InnerText = employee;

            XmlNode eventNode = doc.CreateNode(XmlNodeType.Element, "event", null);
            eventNode.InnerText = eventId;

            XmlNode pk = doc.CreateNode(XmlNodeType.Element, "pk", null);
            pk.AppendChild(dateNode);
            pk.AppendChild(timeNode);
            pk.AppendChild(employeeNode);

            XmlNode nv = doc.CreateNode(XmlNodeType.Element, "nv", null);
            nv.AppendChild(dateNode);
            nv.AppendChild(timeNode);
            nv.AppendChild(eventNode);
            nv.AppendChild(vDateNode);

            root.AppendChild(pk);
            root.AppendChild(nv);

            // The first block holds date, time and employee. The second repeats date and time and
            // adds event plus vdate, which carries the same value as date.
            return "<petition><pk><date>" + date + "</date><time>" + time + "</time><employee>" + employee + "</employee></pk><nv><date>" + date + "</date><time>" + time + "</time><event>" + eventId + "</event><vdate>" + date + "</vdate></nv></petition>";
        }

        /// <summary>
        /// Only the Sanitary plugin type produces data. Any other type returns null rather than an
        /// empty array. For Sanitary the result holds zero to two collections, a mask row and a
        /// temperature row, each keyed by employee, date and time with seconds.
        /// </summary>
        public BaseConfigurationCollection[] GetPluginData(PluginType pluginType)
        {
            List<BaseConfigurationCollection> collection = null;
            if (pluginType == PluginType.Sanitary)
            {
                collection = new List<BaseConfigurationCollection>();

                var dtVar = DateTime.Parse(Date);
                var databaseDate = dtVar.ToDatabaseString();
                var databaseTime = dtVar.TimeOfDay.ToDatabaseString(TimeStringFormat.WithSeconds);

                // A Mask of "255" counts as no reading, so no mask row is added for it.
                if (!string.IsNullOrEmpty(Mask) && !Mask.Equals(NullMask))
                {
                    var dataMask = BaseConfigurationCollection.Create
                    (
                        BaseConfiguration.CreateWithDbColumn("idempleado", EmployeeId.ToDatabaseField(CodeLengths.EmployeeId)),
                        BaseConfiguration.CreateWithDbColumn("fecha", databaseDate),
                        BaseConfiguration.CreateWithDbColumn("hora", databaseTime),
                        BaseConfiguration.Create("mascarafacial", Mask)
                    );
                    collection.Add(dataMask);
                }

                // A temperature row is added only when the Temperature text yields a value. It is
                // stored in Celsius with two decimals.
                var val = CommonData.Temperature.Create(Temperature);
                if (val != null)
                {
                    var dataTemperature = BaseConfigurationCollection.Create
                    (
                        BaseConfiguration.CreateWithDbColumn("idempleado", EmployeeId.ToDatabaseField(CodeLengths.EmployeeId)),
                        BaseConfiguration.CreateWithDbColumn("fecha", databaseDate),
                        BaseConfiguration.CreateWithDbColumn("hora", databaseTime),
                        BaseConfiguration.Create("temperatura", ((Temperature)val).ToDatabase(TemperatureUnit.Celsius, 2))
                    );
                    collection.Add(dataTemperature);
                }
            }

            return collection?.ToArray();
        }

        /// <summary>
        /// Compares the parsed times, not the Date strings. Both punches must hold parsable dates.
        /// </summary>
        public bool IsBefore(Punch punch)
        {
           return ParseDate().IsPosition(Position.Before, punch.ParseDate());
        }

        private bool IsInRange(DateTimeRange range)
        {
            return ParseDate().IsInRange(range);
        }

        /// <summary>
        /// The checks short-circuit, so the date is parsed only when DST applies and a range is
        /// given.
        /// </summary>
        public bool CouldClockHasChanged(DateTimeRange? range) => ApplyDST && range.HasValue && IsInRange(range.Value);

        /// <summary>
        /// Empty text gives Undefined, and non-numeric text gives Unknown. A number that does not
        /// map to a member also gives Unknown, because the first ParseEnum falls back to Unknown's
        /// value. For example, "abc" yields Unknown.
        /// </summary>
        private PunchVerifyMode GetVerifyMode()
        {
            if (string.IsNullOrEmpty(VerifyMode)) return PunchVerifyMode.Undefined;

            if (!int.TryParse(VerifyMode, out var val)) return PunchVerifyMode.Unknown;

            return val.ParseEnum<PunchVerifyMode>(defaultValue: PunchVerifyMode.Unknown.GetHashCode()) == PunchVerifyMode.Unknown ? PunchVerifyMode.Unknown : val.ParseEnum<PunchVerifyMode>();
        }

        /// <summary>
        /// Undefined maps to null so ToString leaves the part out. Unknown keeps the raw VerifyMode
        /// text. Any recognised mode prints its enum name.
        /// </summary>
        private string GetVerifyVal()
        {
            string verifyVal;
            switch (GetVerifyMode())
            {
                case PunchVerifyMode.Undefined:
                    verifyVal = null;
                    break;
                case PunchVerifyMode.Unknown:
                    verifyVal = VerifyMode;
                    break;
                default:
                    verifyVal = GetVerifyMode().ToString();
                    break;
            }
            return verifyVal;
        }

        /// <summary>
        /// Only EmployeeId and Date take part, compared as exact strings. Two punches that differ
        /// only in Workcode or Statecode are equal. The same moment written in two different
        /// formats is not.
        /// </summary>
        public bool Equals(Punch other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return EmployeeId == other.EmployeeId && Date == other.Date;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact-type check keeps a subclass instance from being equal to a plain Punch.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((Punch)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the same two fields Equals uses, so equal punches share a hash. A null
                // field counts as 0, and unchecked lets the multiplication by 397 wrap on
                // overflow.
                return ((EmployeeId != null ? EmployeeId.GetHashCode() : 0) * 397) ^ (Date != null ? Date.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Orders by EmployeeId, then by the Date text, both compared ordinally, so the order
        /// follows the characters of Date rather than the parsed time. Any punch sorts after null.
        /// </summary>
        public int CompareTo(Punch other)
        {
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            if (other is null)
            {
                return 1;
            }

            var employeeIdComparison = string.Compare(EmployeeId, other.EmployeeId, StringComparison.Ordinal);
            if (employeeIdComparison != 0)
            {
                return employeeIdComparison;
            }

            return string.Compare(Date, other.Date, StringComparison.Ordinal);
        }

        public int CompareTo(object obj)
        {
            if (obj is null)
            {
                return 1;
            }

            if (ReferenceEquals(this, obj))
            {
                return 0;
            }

            // A non-Punch argument throws ArgumentException instead of returning an order.
            return obj is Punch other ? CompareTo(other) : throw new ArgumentException($"Object must be of type {nameof(Punch)}");
        }

        /// <summary>
        /// Builds one log line. Each part goes through IfNullAndQuoted, and a null result becomes
        /// an empty string through "?? \"\"", so absent fields simply drop out. The date is parsed
        /// first, so an unparsable Date makes the whole call throw.
        /// </summary>
        public override string ToString()
        {
            var dtVar = ParseDate();

            const bool withSign = true;
            var utcVal = this.GetDeviceFriendlyUtc(ConnectionType.PushSDK, withSign);

            // Null when Mask is empty or "255", so the mask part prints only for a real reading,
            // as MASKED or UNMASKED.
            bool? mask = !string.IsNullOrEmpty(Mask) && Mask != NullMask ? Mask.ToBool() : (bool?)null;
            var verifyVal = GetVerifyVal();
            var statecodeVal = Statecode;

            var temperature = CommonData.Temperature.Create(Temperature);
            return $"{Subject.ToString().ToDatabaseField(15)}: " +
                   $"{(EmployeeId?.ToDatabaseField(CodeLengths.EmployeeId)).IfNullAndQuoted("Employee: ") ?? ""}" +
                   $"{dtVar.ToString(PunchDateFormat).IfNullAndQuoted("DateTime: ") ?? ""}" +
                   $"{utcVal.IfNullAndQuoted() ?? ""}" +
                   $"{Workcode.IfNullAndQuoted("Workcode: ") ?? ""}" +
                   $"{statecodeVal.IfNullAndQuoted("Statecode: ") ?? ""}" +
                   $"{verifyVal.IfNullAndQuoted("VerifyMode: ") ?? ""}" +
                   $"{(Longitude != null && Latitude != null ? $"{Longitude} - {Latitude}" : null).IfNullAndQuoted("Geo: ") ?? ""}" +
                   $"{mask.HasValue.IfNullAndQuoted(mask.GetValueOrDefault() ? "MASKED" : "UNMASKED", "") ?? ""}" +
                   $"{temperature.HasValue.IfNullAndQuoted(temperature.GetValueOrDefault().ToString() ?? "", "", "Temperature: ") ?? ""}";
        }
    }
}
