/*
 * Represents an employee record sent to a device as a save command. Every field except EmployeeID
 * is an Optional value, so an absent field can be told apart from a present but empty one.
 * InternalDoStuff works out IsAccess from the target device. GetDevicePayload then renders the
 * fields as label=value pairs and reads IsAccess.Value to decide whether group and timezone
 * defaults are filled in. Through GetEffectiveDates, GetDevicePayload also calls
 * ManageEmployeeExpiration, which can rewrite the dates and ExpirationPolicy on the instance
 * itself. Equality uses the numeric ID plus a set of string fields, ordering uses the ordinal ID,
 * and ParseEntity turns the record into a DeletedEmployee with the same ID.
 */
using System;
using System.Collections.Generic;
using CommonData.CodeLenghts;
using CommonData.Devices;
using CommonData.PushSDK.Labels;
using CommonData.FENVOVIO;
using ExtensionMethods;
using Shared.Common.Serialization.OptionalBehaviour;
using Shared.Common.Extensions;
using Shared.Common;

namespace CommonData.PushSDK
{
    public class Employee : CommandTransformable<Employee>, IEquatable<Employee>, IComparable, IComparable<Employee>,IAccessDeviceShippable, IDeviceShippable, IHasheable, ISDKValidable<Employee>, ISDKParseable<DeletedEmployee>, ISDKCloneable<Employee>, ICloneable
    {
        /// <summary>
        /// Sixteen '0' characters, used as the timezone for a non-access employee whose TZ is
        /// absent or null.
        /// </summary>
        internal static string DefaultTimezone = new string('0', 16);
        /// <summary>
        /// Transient value for Verify in GetDevicePayload; EvaluateOptional decides when it
        /// replaces the stored value, for example when Verify holds 0.
        /// </summary>
        internal static int DefaultVerifyMode = (int) PunchVerifyMode.Automatic;
        internal const string DefaultGroup = "1";
        internal const EmployeeExpirationPolicy DefaultExpirationPolicy = EmployeeExpirationPolicy.Date;

        /// <summary>
        /// Key values are the task type's Order attribute and its hash code, each left-padded to
        /// two digits, plus the ID left-padded with zeros to CodeLengths.EmployeeId. EmployeeID
        /// must be non-null here, because PadLeft is called on it.
        /// </summary>
        public override IDictionary<object, object> KeyFields => new Dictionary<object, object>
        {
            {"Order", this.TaskType.Configuration<CommandTaskType, OrderAttribute>().Order.ToString().PadLeft(2, '0')},
            {"TaskType", this.TaskType.GetHashCode().ToString().PadLeft(2, '0')},
            {"EmployeeId", this.EmployeeID.PadLeft(CodeLengths.EmployeeId, '0')}
        };

        public Enum Subject => PetitionTable.UserInformation;

        public string HashedKey => JoinKeyFieldsValues("EmployeeId");

        #region Properties

        public override CommandTaskType TaskType => CommandTaskType.SaveEmployee;

        public string Hash => m_hash;

        public string EmployeeID { get; set; }
        public Optional<string> Alias { get; set; }
        public Optional<string> Privileges { get; set; }
        public Optional<string> Passwd { get; set; }
        public Optional<string> Card { get; set; }
        public Optional<string> Grp { get; set; }
        public Optional<string> TZ { get; set; }
        public Optional<int> Verify { get; set; }
        public Optional<EmployeeExpirationPolicy> ExpirationPolicy { get; set; }
        public Optional<bool> Enabled { get; set; }
        public Optional<string> HiringDate { get; set; }
        public Optional<string> DismissalDate { get; set; }
        public Optional<bool> IsAccess { get; set; }

        #endregion

        #region Constructor

        public Employee()
        {
            
        }

        /// <summary>
        /// Used by Clone; assigns each property and m_hash from the source without transforming any
        /// of them.
        /// </summary>
        Employee(Employee employee)
        {
            this.EmployeeID = employee.EmployeeID;
            this.Alias = employee.Alias;
            this.Privileges = employee.Privileges;
            this.Passwd = employee.Passwd;
            this.Card = employee.Card;
            this.Grp = employee.Grp;
            this.TZ = employee.TZ;
            this.Verify = employee.Verify;
            this.Enabled = employee.Enabled;
            this.ExpirationPolicy = employee.ExpirationPolicy;
            this.DismissalDate = employee.DismissalDate;
            this.HiringDate = employee.HiringDate;
            this.IsAccess = employee.IsAccess;
            this.m_hash = employee.Hash;
        }
        #endregion

        #region Implementation of  IParseable <ISDKDeletable>
        /// <inheritdoc />
        bool ISDKParseable<DeletedEmployee>.CanParse()
        {
            // An employee without an ID cannot become a DeletedEmployee.
            return !string.IsNullOrEmpty(EmployeeID);
        }

        /// <inheritdoc />
        DeletedEmployee ISDKParseable<DeletedEmployee>.ParseEntity()
        {
            return new DeletedEmployee(EmployeeID);
        }
        #endregion

        #region Implementation of ICommandTransformable

        /// <inheritdoc />
        protected override Employee InternalGetCommandData(DeviceLocator device)
        {
            // The employee is itself the command data, so the IsAccess change made by
            // InternalDoStuff lands on this instance.
            return this;
        }


        #endregion

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so IsAccess becomes true when it was already present
        /// and true, or when the device is an access device. For example, an absent IsAccess on an
        /// access device gives true, and a stored false on a non-access device stays false.
        /// </summary>
        protected override void InternalDoStuff(DeviceLocator device) => IsAccess = this.IsAccess.IsValuePresent && IsAccess.Value || device.IsAccess;

        public string GetDevicePayload()
        {
            string employeeId = EmployeeID.ToIntString();
            // Card is passed through RemoveLeadingZeros and privileges through
            // TranslateToDevicePrivilege. Enabled has the transient value false, which equals
            // default(bool), so an absent Enabled emits nothing while a present one is rendered by
            // ToStringExt. Group and timezone get DefaultGroup and DefaultTimezone only when
            // IsAccess.Value is false. Trailing tabs are trimmed from the date part, so the record
            // does not end in an empty separator.
            string dataString =
                $"{LEmployee.PINLabel}{LCommon.Equal}{employeeId}{LCommon.Tab}" +
                this.EvaluateOptional(LEmployee.NameLabel, Alias)
                    .IfNullAndQuoted((string) null, LCommon.Tab.ToString(), string.Empty, false) +
                this.EvaluateOptional(LEmployee.PrivilegesLabel, Privileges, TranslateToDevicePrivilege)
                    .IfNullAndQuoted((string) null, LCommon.Tab.ToString(), string.Empty, false) +
                this.EvaluateOptional(LEmployee.PasswdLabel, Passwd)
                    .IfNullAndQuoted((string) null, LCommon.Tab.ToString(), string.Empty, false) +
                this.EvaluateOptional(LEmployee.CardLabel, Card, StringExtensions.RemoveLeadingZeros)
                    .IfNullAndQuoted((string) null, LCommon.Tab.ToString(), string.Empty, false) +
                this.EvaluateOptional(LEmployee.GroupLabel, Grp, null, IsAccess.Value ? (string) null : DefaultGroup).IfNullAndQuoted(
                    (string) null, LCommon.Tab.ToString(), string.Empty, false) +
                this.EvaluateOptional(LEmployee.TimeZoneLabel, TZ, null, IsAccess.Value ? (string) null : DefaultTimezone).IfNullAndQuoted((string) null, LCommon.Tab.ToString(),
                    string.Empty, false) +
                this.EvaluateOptional(LEmployee.VerifyLabel, Verify, null, DefaultVerifyMode)
                    .IfNullAndQuoted((string) null, LCommon.Tab.ToString(), string.Empty, false) +
                this.EvaluateOptional(LEmployee.EnabledLabel, Enabled, BoolExtensions.ToStringExt, false)
                    .IfNullAndQuoted((string) null, LCommon.Tab.ToString(), string.Empty, false) +
                this.GetEffectiveDates().TrimEnd(LCommon.Tab);

                dataString += $"{LCommon.NewLine}";
            return dataString;
        }

        /// <summary>
        /// ManageEmployeeExpiration must run first, because it can clear empty dates and set
        /// ExpirationPolicy to Date, and the three fields below are built from the adjusted values.
        /// Expires is sent as the policy's integer value. The end-date field passes null where the
        /// other two pass a tab.
        /// </summary>
        string GetEffectiveDates()
        {
            ManageEmployeeExpiration();

            string expiresField = this.EvaluateOptional(LEmployee.ExpiresLabel, ExpirationPolicy,
                                                        o => ((int) o).ToString(), EmployeeExpirationPolicy.None)
                .IfNullAndQuoted((string) null, LCommon.Tab.ToString(), string.Empty, false);

            string startDatetimeField = this.EvaluateOptional(LEmployee.StartDatetimeLabel, HiringDate,
                                                              GetPushDateFromDBFormat)
                .IfNullAndQuoted((string) null, LCommon.Tab.ToString(), string.Empty, false);

            string endDatetimeField = this.EvaluateOptional(LEmployee.EndDatetimeLabel, DismissalDate, GetPushDateFromDBFormat)
                .IfNullAndQuoted((string) null, (string) null, string.Empty, false);

            return expiresField + startDatetimeField + endDatetimeField;
        }

        /// <summary>
        /// Acts only when ExpirationPolicy is absent or None. An empty HiringDate becomes absent.
        /// An empty DismissalDate becomes an empty string if HiringDate is still present, and
        /// absent otherwise. If either date holds text, the policy is set to Date. For example, a
        /// set hiring date with an empty dismissal date gives policy Date and keeps the dismissal
        /// date empty, while two empty dates leave both absent and the policy unchanged.
        /// </summary>
        void ManageEmployeeExpiration()
        {
            if (ExpirationPolicy.IsValuePresent && ExpirationPolicy.Value != EmployeeExpirationPolicy.None)
                return;

            bool dataIsValue = false;
            if (this.HiringDate.IsValuePresent)
            {
                if (string.IsNullOrEmpty(this.HiringDate.Value))
                    this.HiringDate = default(Optional<string>);
                else
                    dataIsValue = true;
            }

            if (this.DismissalDate.IsValuePresent)
            {
                if (string.IsNullOrEmpty(this.DismissalDate.Value))
                    DismissalDate = this.HiringDate.IsValuePresent ? string.Empty : default(Optional<string>);
                else
                    dataIsValue = true;
            }

            if (!dataIsValue)
                return;

            if (this.ExpirationPolicy.IsValuePresent && this.ExpirationPolicy.Value != EmployeeExpirationPolicy.None)
                return;

            ExpirationPolicy = EmployeeExpirationPolicy.Date;
        }

        /// <summary>
        /// Returns "label=value" or null. For a present value, a given adapter decides the text,
        /// and a null result becomes an empty value. Without an adapter, a value equal to
        /// default(TData) is replaced by transientValue, or by an empty value if that is null too.
        /// With no value present, the field appears only when transientValue differs from
        /// default(TData). For example, Grp absent with transient "1" gives "label=1", and Grp
        /// present but null with transient null gives "label=".
        /// </summary>
        string EvaluateOptional<TData>(string label, Optional<TData> data, Func<TData, string> adapter = null, TData transientValue = default(TData))
        {
            string result = null;
            if (data.IsValuePresent)
            {
                // When an adapter is given, transientValue is never consulted for a present value.
                // So a present privilege outside "0"–"3" is sent with an empty value.
                var value = adapter == null ? !Equals(data.Value, default(TData)) ? data.Value.ToString() : transientValue?.ToString() ?? string.Empty : adapter(data.Value) ?? string.Empty;
                result = $"{label}{LCommon.Equal}{value}";
            }
            else
            {
                if(!Equals(transientValue, default(TData)))
                    result = $"{label}{LCommon.Equal}{transientValue}";
            }
            return result;
        }

        #region Serialization helpers

        /// <summary>
        /// ShouldSerialize&lt;Name&gt; methods tell serializers that follow this naming convention
        /// whether to write a member. IsAccess is never written, and the other optional fields are
        /// written only when present.
        /// </summary>
        public bool ShouldSerializeIsAccess() => false;

        public bool ShouldSerializeAlias() => this.Alias.IsValuePresent;

        public bool ShouldSerializePrivileges() => this.Privileges.IsValuePresent;

        public bool ShouldSerializePasswd() => this.Passwd.IsValuePresent;

        public bool ShouldSerializeCard() => this.Card.IsValuePresent;

        public bool ShouldSerializeGrp() => this.Grp.IsValuePresent;

        public bool ShouldSerializeTZ() => this.TZ.IsValuePresent;

        public bool ShouldSerializeVerify() => this.Verify.IsValuePresent;

        public bool ShouldSerializeEnabled() => this.Enabled.IsValuePresent;

        /// <summary>
        /// ExpirationPolicy is written whenever either date is present, even if the policy itself
        /// is absent, and never when both dates are absent.
        /// </summary>
        public bool ShouldSerializeExpirationPolicy() => this.ShouldSerializeHiringDate() || this.ShouldSerializeDismissalDate();

        public bool ShouldSerializeDismissalDate() => this.DismissalDate.IsValuePresent;

        public bool ShouldSerializeHiringDate() => this.HiringDate.IsValuePresent;
        #endregion

        #region  Implementation of ISDKValidable

        /// <inheritdoc />
        public SDKValidationResult<Employee> Validate()
        {
            // Only EmployeeID is checked; every other field may be absent.
            SDKValidationResult<Employee> sdkValidationResult = new SDKValidationResult<Employee>(this);

            if (string.IsNullOrEmpty(EmployeeID))
                sdkValidationResult.AddError(ImportanceLevel.Mandatory, "EmployeeID is mandatory.");

            return sdkValidationResult;
        }

        #endregion

        #region Clonable

        /// <inheritdoc />
        public object Clone()
        {
            return new Employee(this);
        }

        public Employee AsCloned()
        {
            return CloneableExtensions.Clone<Employee>(this);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Null or empty input gives null, which EvaluateOptional renders as an empty value.
        /// Otherwise the string is parsed with ToDate and re-formatted with a fixed time part. In a
        /// custom format string ':' is the culture's time separator.
        /// </summary>
        string GetPushDateFromDBFormat(string date)
        {
            return string.IsNullOrEmpty(date)
                       ? null
                       : date.ToDate().ToString("yyyy-MM-dd 01:01:01");
        }
        /// <summary>
        /// Maps "0" to "0", "1" to "2", and "2" or "3" to "14". Any other code, and null or empty
        /// input, gives null.
        /// </summary>
        public string TranslateToDevicePrivilege(string enterprisePrivilege)
        {
            if (string.IsNullOrEmpty(enterprisePrivilege))
                return null;

            string privilege = null;
            switch (enterprisePrivilege)
            {
                case "0":
                    privilege = enterprisePrivilege;
                    break;

                case "1":
                    privilege = "2";
                    break;

                case "2":
                case "3":
                    privilege = "14";
                    break;
            }
            return privilege;
        }
        #endregion

        #region Equality members

        /// <summary>
        /// IDs are compared by numeric value, so "007" equals "7", and long.Parse throws if either
        /// ID is null or not a number. Alias, privileges, password and card compare
        /// case-insensitively. Timezone and group treat an absent value as empty. Verify, Enabled,
        /// ExpirationPolicy, the dates and IsAccess are not compared.
        /// </summary>
        public bool Equals(Employee other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            bool employeeIdEquals = long.Parse(this.EmployeeID).Equals(long.Parse(other.EmployeeID));
            bool aliasEquals = string.Equals(this.Alias.Value, other.Alias.Value, StringComparison.InvariantCultureIgnoreCase);
            bool privilegesEquals =
                string.Equals(this.Privileges.Value, other.Privileges.Value, StringComparison.InvariantCultureIgnoreCase);
            bool passwdEquals = string.Equals(this.Passwd.Value, other.Passwd.Value, StringComparison.InvariantCultureIgnoreCase);
            bool cardEquals = string.Equals(this.Card.Value, other.Card.Value, StringComparison.InvariantCultureIgnoreCase);

            bool tzEquals = string.Equals(this.TZ.IsValuePresent ? this.TZ.Value : string.Empty, other.TZ.IsValuePresent ? other.TZ.Value:string.Empty, StringComparison.InvariantCultureIgnoreCase);
            bool grpEquals = string.Equals(this.Grp.IsValuePresent ? this.Grp.Value : string.Empty, other.Grp.IsValuePresent ? other.Grp.Value : string.Empty, StringComparison.InvariantCultureIgnoreCase);

            return employeeIdEquals && aliasEquals && privilegesEquals && passwdEquals && cardEquals && tzEquals && grpEquals;
        }

        /// <summary>
        /// Requires the exact runtime type, so an instance of a subclass never equals a plain
        /// Employee.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals((Employee)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes only id, alias, privileges, password and card, a subset of what Equals
                // compares. A numeric id is hashed by its number, as Equals compares it.
                return ((((this.EmployeeID != null
                                      ? HashEmployeeId(this.EmployeeID)
                                      : 0) * 397 ^
                              (Alias.Value != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Alias.Value) : 0)) * 397 ^
                     (Privileges.Value != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Privileges.Value) : 0)) * 397 ^
                     (Passwd.Value != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Passwd.Value) : 0)) * 397 ^
                     (Card.Value != null ? StringComparer.InvariantCultureIgnoreCase.GetHashCode(Card.Value) : 0);
            }
        }

        /// <summary>
        /// Matches the numeric comparison in Equals: a parseable ID hashes as a long, so "007" and
        /// "7" hash alike. Any other ID falls back to a case-insensitive string hash.
        /// </summary>
        private static int HashEmployeeId(string employeeId)
        {
            long id;
            return long.TryParse(employeeId, out id)
                       ? id.GetHashCode()
                       : StringComparer.InvariantCultureIgnoreCase.GetHashCode(employeeId);
        }

        /// <summary>
        /// Orders by the ID string ordinally, not numerically, so "10" sorts before "9". A null
        /// other sorts first.
        /// </summary>
        public int CompareTo(Employee other)
        {
            if (ReferenceEquals(this, other))
                return 0;

            if (ReferenceEquals(null, other))
                return 1;

            return string.Compare(this.EmployeeID, other.EmployeeID, StringComparison.Ordinal);
        }

        /// <summary>
        /// Throws ArgumentException for any argument that is not an Employee.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (ReferenceEquals(null, obj))
                return 1;

            if (ReferenceEquals(this, obj))
                return 0;

            var other = obj as Employee;
            if (other == null)
                throw new ArgumentException("Object must be of type Employee");

            return CompareTo(other);
        }

        #endregion

        #region Overrides of Object

        /// <inheritdoc />
        public override string ToString()
        {
            // Each part is labelled through IfNullAndQuoted. The password is masked as one
            // asterisk per character and its text is never shown.
            string employeeId = EmployeeID.IfNullAndQuoted("EmployeeId: ",empty:true) ?? "";
            string alias = Alias.Value.IfNullAndQuoted("Alias: ", empty: true) ?? "";
            string privileges = Privileges.Value.IfNullAndQuoted("Privileges: ", empty: true) ?? "";
            string passwd = (!string.IsNullOrEmpty(Passwd.Value) ? new string('*', Passwd.Value.Length) : null).IfNullAndQuoted("Password: ", empty: true) ?? "";
            string card = Card.Value.IfNullAndQuoted("Card: ", empty: true) ?? "";
            string grp = Grp.Value.IfNullAndQuoted("Group: ", empty: true) ?? "";
            string timezone = TZ.Value.IfNullAndQuoted("TimeZone: ", empty: true) ?? "";

            // Uses the Optional's own ToString rather than its Value.
            string expirationPolicy = ExpirationPolicy.ToString().IfNullAndQuoted("ExpirationPolicy: ", empty: true) ?? "";
            string hiringDate = HiringDate.Value.IfNullAndQuoted("HiringDate: ", empty: true) ?? "";
            string dismissalDate = DismissalDate.Value.IfNullAndQuoted("DismissalDate: ", empty: true) ?? "";
            return $"{Subject.ToString().ToDatabaseField(15)}: {employeeId}{alias}{privileges}{passwd}{card}{grp}{timezone}{expirationPolicy}{hiringDate}{dismissalDate}";
        }
        #endregion
    }
}
