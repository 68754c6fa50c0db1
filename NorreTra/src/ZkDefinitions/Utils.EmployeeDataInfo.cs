/*
 * Holds one employee's record as plain string properties, and collects categorized error, warning
 * and info messages about that employee for rendering as an HTML table. EmployeeDataInfo fields
 * stay null unless a constructor or Initialize fills every field with one value.
 * EmployeeDataInfoResult wraps one employee, creates each message dictionary on its first add and
 * prefixes each message with the employee code. ToHtmlTable picks dictionaries by trace level and
 * turns each category into a DataInfo row, with that category's messages joined by new lines. It
 * captions the table with the employee's full name, optionally adding the company and the center,
 * department, profile and workday ids.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using HtmlTableHelper;
using Shared.Common.Extensions;
using ExtensionMethods;
using CommonData.Devices;
using CommonData.EnterpriseRepository;
using BrabeTro;

namespace ZkDefinitions
{
    /// <summary>
    /// This class contains the basic employee information
    /// Name
    /// LastName
    /// Code
    /// CompanyId
    /// </summary>
    public class EmployeeDataInfo : BrabeTro.EmployeeData
    {
        #region Private Members

        private string m_companyId;
        private string m_code;
        private string m_card;
        private string m_name;
        private string m_lastName;
        private string m_address;
        private string m_town;
        private string m_state;
        private string m_zipCode;
        private string m_phone;
        private string m_cellPhone;
        private string m_docName;
        private string m_alias;
        private string m_mail;
        private string m_birthDay;
        private string m_privileges;
        private string m_password;
        private string m_active;
        private string m_activeDateTime;
        private string m_profileId;
        private string m_calendarId;
        private string m_workdayId;
        private string m_employeeInCharge;
        private string m_departmentId;
        private string m_centerId;
        private string m_notes;
        private string m_cost1;
        private string m_cost2;
        private string m_cost3;
        private string m_cost4;
        private string m_cost5;
        private string m_photo;
        private string m_nightShift;

        #endregion


        #region Constructors

        /// <summary>
        /// When initialize is false, no field is set and every property reads null. When it is
        /// true, Initialize sets every field to initializeValue.
        /// </summary>
        public EmployeeDataInfo(string initializeValue, bool initialize)
        {
            if (initialize)
            {
                Initialize(initializeValue);
            }
        }

        /// <summary>
        /// Calling with no argument or with null passes false, so new EmployeeDataInfo() has all
        /// fields null, while EmployeeDataInfo(true) has all of them empty.
        /// </summary>
        public EmployeeDataInfo(bool? initialize = default(bool?)) : this(string.Empty, initialize ?? default(bool))
        {
        }

        /// <summary>
        /// Always initializes: new EmployeeDataInfo("") gives empty strings everywhere, and passing
        /// null sets every field to null.
        /// </summary>
        public EmployeeDataInfo(string initializeValue) : this(initializeValue, true)
        {
        }

        #endregion

        #region Public Properties

        public string CompanyId
        {
            get { return m_companyId; }
            set { m_companyId = value; }
        }

        /// <summary>
        /// Code, Name and Password override members of BrabeTro.EmployeeData, so code that works
        /// through the base type reads these same fields.
        /// </summary>
        public override string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public override string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string LastName
        {
            get { return m_lastName; }
            set { m_lastName = value; }
        }

        /// <summary>
        /// A null part concatenates as empty, so Name "Ana" with a null LastName gives "Ana ", and
        /// two nulls give a single space.
        /// </summary>
        public string FullName
        {
            get { return Name + " " + LastName; }
        }

        public override string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public string Alias
        {
            get { return m_alias; }
            set { m_alias = value; }
        }

        public string Card
        {
            get { return m_card; }
            set { m_card = value; }
        }

        public string Address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        public string Town
        {
            get { return m_town; }
            set { m_town = value; }
        }

        public string State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        public string ZipCode
        {
            get { return m_zipCode; }
            set { m_zipCode = value; }
        }

        public string Phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }

        public string CellPhone
        {
            get { return m_cellPhone; }
            set { m_cellPhone = value; }
        }

        public string DocName
        {
            get { return m_docName; }
            set { m_docName = value; }
        }

        public string Mail
        {
            get { return m_mail; }
            set { m_mail = value; }
        }

        public string BirthDay
        {
            get { return m_birthDay; }
            set { m_birthDay = value; }
        }

        public string Privileges
        {
            get { return m_privileges; }
            set { m_privileges = value; }
        }

        public string Active
        {
            get { return m_active; }
            set { m_active = value; }
        }

        public string ActiveDateTime
        {
            get { return m_activeDateTime; }
            set { m_activeDateTime = value; }
        }

        public string ProfileId
        {
            get { return m_profileId; }
            set { m_profileId = value; }
        }

        public string CalendarId
        {
            get { return m_calendarId; }
            set { m_calendarId = value; }
        }

        public string WorkdayId
        {
            get { return m_workdayId; }
            set { m_workdayId = value; }
        }

        public string EmployeeInCharge
        {
            get { return m_employeeInCharge; }
            set { m_employeeInCharge = value; }
        }

        public string DepartmentId
        {
            get { return m_departmentId; }
            set { m_departmentId = value; }
        }

        public string CenterId
        {
            get { return m_centerId; }
            set { m_centerId = value; }
        }

        public string Notes
        {
            get { return m_notes; }
            set { m_notes = value; }
        }

        public string Cost1
        {
            get { return m_cost1; }
            set { m_cost1 = value; }
        }

        public string Cost2
        {
            get { return m_cost2; }
            set { m_cost2 = value; }
        }

        public string Cost3
        {
            get { return m_cost3; }
            set { m_cost3 = value; }
        }

        public string Cost4
        {
            get { return m_cost4; }
            set { m_cost4 = value; }
        }

        public string Cost5
        {
            get { return m_cost5; }
            set { m_cost5 = value; }
        }

        public string Photo
        {
            get { return m_photo; }
            set { m_photo = value; }
        }

        public string NightShift
        {
            get { return m_nightShift; }
            set { m_nightShift = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Overwrites every field with the same value, including fields already set. Called with no
        /// argument, it blanks the whole record to empty strings.
        /// </summary>
        public void Initialize(string initializeValue = "")
        {
            m_companyId = initializeValue;
            m_code = initializeValue;
            m_card = initializeValue;
            m_lastName = initializeValue;
            m_address = initializeValue;
            m_town = initializeValue;
            m_state = initializeValue;
            m_zipCode = initializeValue;
            m_phone = initializeValue;
            m_cellPhone = initializeValue;
            m_docName = initializeValue;
            m_alias = initializeValue;
            m_mail = initializeValue;
            m_birthDay = initializeValue;
            m_privileges = initializeValue;
            m_password = initializeValue;
            m_active = initializeValue;
            m_activeDateTime = initializeValue;
            m_profileId = initializeValue;
            m_calendarId = initializeValue;
            m_workdayId = initializeValue;
            m_employeeInCharge = initializeValue;
            m_departmentId = initializeValue;
            m_centerId = initializeValue;
            m_notes = initializeValue;
            m_cost1 = initializeValue;
            m_cost2 = initializeValue;
            m_cost3 = initializeValue;
            m_cost4 = initializeValue;
            m_cost5 = initializeValue;
            m_photo = initializeValue;
            m_nightShift = initializeValue;
            m_name = initializeValue;
        }

        #endregion
    }

    /// <summary>
    /// Messages about one employee, grouped by category under three severities.
    /// </summary>
    public class EmployeeDataInfoResult
    {
        /// <summary>
        /// Each of these stays null until the first matching Add call. The public dictionary
        /// properties return that null, so callers check HasErrors, HasWarnings or HasInfos first.
        /// </summary>
        private Dictionary<string, List<string>> m_errors;
        private Dictionary<string, List<string>> m_warnings;
        private Dictionary<string, List<string>> m_infos;

        /// <summary>
        /// Only isNew and employee are stored here; all three message dictionaries start null.
        /// </summary>
        public EmployeeDataInfoResult(bool isNew, EmployeeDataInfo employee)
        {
            IsNew = isNew;
            Employee = employee;
        }

        /// <summary>
        /// Reads through to the wrapped employee, so it reflects later changes to that object.
        /// </summary>
        public string CompanyId
        {
            get { return Employee.CompanyId; }
        }

        public bool IsNew { get; }

        public EmployeeDataInfo Employee { get; }

        public Dictionary<string, List<string>> Errors
        {
            get { return m_errors; }
        }

        public Dictionary<string, List<string>> Warnings
        {
            get { return m_warnings; }
        }

        public Dictionary<string, List<string>> Infos
        {
            get { return m_infos; }
        }

        public bool HasErrors
        {
            get { return Has(m_errors); }
        }

        public bool HasWarnings
        {
            get { return Has(m_warnings); }
        }

        public bool HasInfos
        {
            get { return Has(m_infos); }
        }

        /// <summary>
        /// Returns false for a dictionary that was never created as well as for an empty one.
        /// </summary>
        private bool Has(Dictionary<string, List<string>> dict)
        {
            return dict != null && dict.Any();
        }

        public void AddError(string failedCategory, string failedReason)
        {
            Add(ref m_errors, failedCategory, failedReason);
        }

        public void AddWarning(string warningCategory, string warningReason)
        {
            Add(ref m_warnings, warningCategory, warningReason);
        }

        public void AddInfo(string infoCategory, string infoReason)
        {
            Add(ref m_infos, infoCategory, infoReason);
        }

        /// <summary>
        /// dict is passed by ref, so a dictionary created here is stored back into the caller's
        /// field. A repeated category appends to its existing list. With Employee.Code "0042",
        /// calling AddError("Card", "duplicated") twice leaves Errors["Card"] holding two entries
        /// of "Employee 0042 : duplicated".
        /// </summary>
        private void Add(ref Dictionary<string, List<string>> dict, string category, string reason)
        {
            dict = dict ?? new Dictionary<string, List<string>>();
            if (!dict.ContainsKey(category))
            {
                dict.Add(category, new List<string>());
            }

            // The code is read when the message is added, so changing Employee.Code later does not
            // alter stored messages.
            dict[category].Add($"Employee {this.Employee.Code} : {reason}");
        }

        public string ToHtmlTable(bool extendedInfo, string @class, TraceLevel level = TraceLevel.Error)
        {
            var list = new List<DataInfo>();
            var result = string.Empty;
            switch (level)
            {
                case TraceLevel.Error:
                    // Each dictionary entry becomes one row through DataInfo(severity, pair). A
                    // null dictionary yields a null sequence, which is handed to AddSafe.
                    list.AddSafe(m_errors?.Select(e => new DataInfo(TraceLevel.Error.ToString(), e)));
                    break;
                case TraceLevel.Warning:
                    // Error rows are added before warning rows, which in turn come before info
                    // rows, so the table groups rows by severity.
                    list.AddSafe(m_errors?.Select(e => new DataInfo(TraceLevel.Error.ToString(), e)));
                    list.AddSafe(m_warnings?.Select(e => new DataInfo(TraceLevel.Warning.ToString(), e)));
                    break;
                case TraceLevel.Info:
                case TraceLevel.Verbose:
                    list.AddSafe(m_errors?.Select(e => new DataInfo(TraceLevel.Error.ToString(), e)));
                    list.AddSafe(m_warnings?.Select(e => new DataInfo(TraceLevel.Warning.ToString(), e)));
                    list.AddSafe(m_infos?.Select(e => new DataInfo(TraceLevel.Info.ToString(), e)));
                    break;
            }

            // With no rows, no table is built and the empty string is returned, even when
            // extendedInfo asks for a caption.
            if (list.Any())
            {
                result = list
                    .CreateBuilder()
                    .SetCaption(GetCaption(extendedInfo))
                    .ToHtmlTable(new { @class });
            }

            return result;
        }

        /// <summary>
        /// Without extendedInfo the caption is just FullName. With it, the first line is the
        /// company id with ';' turned into '-', then a space and FullName. A second line joins the
        /// center, department, profile and workday ids with '|', skipping null or empty ones and
        /// turning their ';' into '-'. For CompanyId "A;B", FullName "Ana Ruiz", no center,
        /// department "D1" and workday "W2", the builder holds "|D1|W2", which
        /// RemoveLeadingChars('|') trims before it goes on a new line. If all four ids are empty,
        /// the caption stays on one line.
        /// </summary>
        private string GetCaption(bool extendedInfo)
        {
            string caption;
            if (extendedInfo)
             {
                 string company = CompanyId.Replace(";", "-");
                 string employee = Employee.FullName;
                 caption = company + " " + employee;
                 StringBuilder sb = new StringBuilder();
                 string center = Employee.CenterId?.Replace(";", "-");
                 if (!string.IsNullOrEmpty(center))
                 {
                     sb.Append(center);
                 }
 
                 string department = Employee.DepartmentId?.Replace(";", "-");
                 if (!string.IsNullOrEmpty(department))
                 {
                     sb.Append("|" + department);
                 }
 
                 string profile = Employee.ProfileId?.Replace(";", "-");
                 if (!string.IsNullOrEmpty(profile))
                 {
                     sb.Append("|" + profile);
                 }
 
                 string workday = Employee.WorkdayId?.Replace(";", "-");
                 if (!string.IsNullOrEmpty(workday))
                 {
                     sb.Append("|" + workday);
                 }
 
                 if (sb.Length > 0)
                 {
                     caption = caption + Environment.NewLine + sb.ToString().RemoveLeadingChars('|');
                 }
             }
             else {
                caption = Employee.FullName;
             }
             return caption;
        }

    }

    /// <summary>
    /// One table row: a severity label, a category and that category's messages as a single string.
    /// </summary>
    class DataInfo
    {
        private DataInfo(string severity, string category, string reason)
        {
            Severity = severity;
            Category = category;
            Reason = reason;
        }

        /// <summary>
        /// Joins reasons with Environment.NewLine, so ["a", "b"] becomes "a", a newline and "b" in
        /// one Reason.
        /// </summary>
        public DataInfo(string severity, string category, List<string> reasons)
            : this(severity, category, string.Join(Environment.NewLine, reasons))
        {
        }

        /// <summary>
        /// Used by ToHtmlTable: the dictionary key becomes Category and its message list becomes
        /// Reason.
        /// </summary>
        public DataInfo(string severity, KeyValuePair<string, List<string>> pair)
            : this(severity, pair.Key, pair.Value)
        {
        }

        public string Severity { get; }
        public string Category { get; }
        public string Reason { get; }
    }
}
