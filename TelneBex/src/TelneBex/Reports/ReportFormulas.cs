/*
 * Builds per-employee report rows as value-type records: a ReportEmployee holds a list of
 * ReportEmployeeBreakDown periods, each keyed by date, week, month and year strings and holding
 * ReportEmployeeValue cells. The value-taking Add overloads find the period whose four keys all
 * match, or insert a new one in sorted position through AddBreakdown. They then merge the worked
 * and holiday flags and append the cell. ReportSettings keeps field/value pairs, either one per
 * field or several. The remaining classes are the exception types for report values and settings.
 */
using System.Collections.Generic;
using TelneBex.Idioma;
using Utils;

namespace TelneBex.Reports
{
    /// <summary>
    /// Being a struct, a copy shares the breakdown list once that list exists. While it is still
    /// null, the first Add creates it only in the instance it is called on.
    /// </summary>
    public struct ReportEmployee
    {
        #region "Attributes"
        string m_employeeId;
        string m_name;
        string m_surname;
        string m_nif;
        string m_department;
        string m_center;		
        List<ReportEmployeeBreakDown> m_breakdown;
        #endregion

        #region "Properties"
        public string EmployeeId { get { return m_employeeId; } set { m_employeeId = value; } }
        public string Name { get { return m_name; } set { m_name = value; } }
        public string NIF { get { return m_nif; } set { m_nif = value; } }
        public string Surname { get { return m_surname; } set { m_surname = value; } }
        public string Department { get { return m_department; } set { m_department = value; } }
        public List<ReportEmployeeBreakDown> EmployeeBreakDown { get { return m_breakdown; } set { m_breakdown = value; } }
        #endregion

        #region "Methods"
        public void Add(string date, string week, string month, string year)
        {
            Add(date, week, month, year, false, false);
        }
        /// <summary>
        /// Only creates a missing period; when one with the same four keys already exists, nothing
        /// changes, including its flags.
        /// </summary>
        public void Add(string date, string week, string month, string year, bool didWork, bool isHoliday)
        {
            int lastIndex;

            // FindIndex on a null list throws, and the catch turns that into -1 so the first call
            // creates the list through AddBreakdown.
            try
            {
                lastIndex = m_breakdown.FindIndex(x => 
                    (x.Date == date) &&
                    (x.Week == week) &&
                    (x.Month == month) &&
                    (x.Year == year));
            }
            catch (System.Exception)
            {
                lastIndex = -1;
            }

            if (lastIndex == -1)  // No current breakdown, add new value
            {
                AddBreakdown(date, week, month, year, didWork, isHoliday, out lastIndex);
            }
        }
        public void Add(string date, string week, string month, string year, ReportColumnType type, string id, string value)
        {
            Add(date, week, month, year, type, id, value, false, false);
        }
        /// <summary>
        /// Finds or inserts the period, then writes the value into it; all four key strings must
        /// match for a period to be reused, so a Date of "0" and an empty Date count as different
        /// periods.
        /// </summary>
        public void Add(string date, string week, string month, string year, ReportColumnType type, string id, string value, bool didWork, bool isHoliday)
        {
            ReportEmployeeBreakDown rb;
            ReportEmployeeValue rv;
            int lastIndex;

            try
            {
                lastIndex = m_breakdown.FindIndex(x =>
                    (x.Date == date) &&
                    (x.Week == week) &&
                    (x.Month == month) &&
                    (x.Year == year));
            }
            catch (System.Exception)
            {
                lastIndex = -1;
            }

            rv = new ReportEmployeeValue(type, id, value);

            if (lastIndex == -1)  // No current breakdown, add new value
            {
                rb = AddBreakdown(date, week, month, year, didWork, isHoliday, out lastIndex);
            }

            // List elements of a struct type come out as copies, so the flags are merged into rb
            // and rb is stored back; the Values list is shared, so rb.Add reaches the stored
            // period directly.
            try
            {
                rb = m_breakdown[lastIndex];
                rb.DidWork |= didWork;
                rb.IsHoliday |= isHoliday;
                rb.Add(rv);
                m_breakdown[lastIndex] = rb;
            }
            catch (System.Exception)
            {
            } 
        }
        /// <summary>
        /// Inserts after the last period whose key is smaller and returns the new period with
        /// lastIndex set to its position; this keeps m_breakdown sorted only if it was already in
        /// that order.
        /// </summary>
        private ReportEmployeeBreakDown AddBreakdown(string date, string week, string month, string year, bool didWork, bool isHoliday, out int lastIndex)
        {
            ReportEmployeeBreakDown rb;

            rb = new ReportEmployeeBreakDown(date, week, month, year, didWork, isHoliday);

            // Create breakdown list if it does not exist
            if (m_breakdown == null)
            {
                m_breakdown = new List<ReportEmployeeBreakDown>();
            }

            // Add new breakdown in correct position
            if (string.IsNullOrEmpty(date))
            {
                // No date and no week: order by Year, then by Month padded to two digits, so "9"
                // becomes "09" and sorts before "10".
                if (string.IsNullOrEmpty(week))
                {
                    lastIndex = m_breakdown.FindLastIndex(x =>
                        (x.Year.CompareTo(year) < 0) ||
                        ((x.Year.CompareTo(year) == 0) &&
                        (x.Month.PadLeft(2, '0').CompareTo(month.PadLeft(2, '0')) < 0)));                
                }
                else
                {
                    // No date but a week: same Year and Month order, with Week padded the same way
                    // as the last tie-break.
                    lastIndex = m_breakdown.FindLastIndex(x =>
                        (x.Year.CompareTo(year) < 0) ||
                        ((x.Year.CompareTo(year) == 0) &&
                        ((x.Month.PadLeft(2, '0').CompareTo(month.PadLeft(2, '0')) < 0) ||
                        (x.Month.PadLeft(2, '0').CompareTo(month.PadLeft(2, '0')) == 0) &&
                        (x.Week.PadLeft(2, '0').CompareTo(week.PadLeft(2, '0')) < 0))));
                }
            }
            else
            {
                // Dates compare as strings, so this follows time order only when the Date text
                // sorts that way.
                lastIndex = m_breakdown.FindLastIndex(x =>
                    (x.Date.CompareTo(date) < 0));  
            }
            try
            {
                // Add breakdown
                if ((lastIndex + 1) == m_breakdown.Count)
                {
                    m_breakdown.Add(rb);
                    lastIndex = lastIndex + 1;
                }
                else
                {
                    m_breakdown.Insert(lastIndex + 1, rb);
                    lastIndex = lastIndex + 1;
                }
            }
            catch (System.Exception)
            {
            }

            return rb;
        }
        /// <summary>
        /// Date "0" is not empty, so AddBreakdown places these periods by the date branch, not by
        /// week.
        /// </summary>
        public void Add(string week, string month, string year, ReportColumnType type, string id, string value)
        {
            Add("0", week, month, year, type, id, value, false, false);
        }
        /// <summary>
        /// Empty date and week select the year-and-month ordering in AddBreakdown.
        /// </summary>
        public void Add(string month, string year, ReportColumnType type, string id, string value)
        {
            Add(string.Empty, string.Empty, month, year, type, id, value, false, false);
        }
        #endregion
    }
    /// <summary>
    /// One report period; a default-constructed instance has null Values, which Add rejects with
    /// EmptyValueListException.
    /// </summary>
    public struct ReportEmployeeBreakDown
    {
        public string Date;
        public string Week;
        public string Month;
        public string Year;
        public bool DidWork;
        public bool IsHoliday;
        public List<ReportEmployeeValue> Values;

        #region "Constructors"
        public ReportEmployeeBreakDown(string date, string week, string month, string year, bool didWork, bool isHoliday)
        {
            Date = date;
            Week = week;
            Month = month;
            Year = year;
            DidWork = didWork;
            IsHoliday = isHoliday;
            Values = new List<ReportEmployeeValue>();
        }
        public ReportEmployeeBreakDown(string date, string week, string month, string year, bool didWork, bool isHoliday, List<ReportEmployeeValue> values)
        {
            Date = date;
            Week = week;
            Month = month;
            Year = year;
            DidWork = didWork;
            IsHoliday = isHoliday;
            Values = values;
        }
        #endregion

        /// <summary>
        /// Checks run in order: Code or Value exactly empty (null passes), then a missing list,
        /// then a duplicate. Contains compares Type, Code and Value field by field, so the same
        /// code with a different value is accepted.
        /// </summary>
        public void Add(ReportEmployeeValue value)
        {

            if (value.Code == string.Empty || value.Value == string.Empty)
            {
                throw new EmptyValueException(Texts.EmptyValueExceptionMsg);
            }

            if (this.Values == null)
            {
                throw new EmptyValueListException(Texts.EmptyValueListExceptionMsg); 
            }
            if (this.Values.Contains(value))
            {
                throw new DuplicatedValueException(Texts.DuplicatedValueExceptionMsg);
            }

            this.Values.Add(value);           
        }
        /// <summary>
        /// Gives -1 for an empty list and throws if Values is null.
        /// </summary>
        public int LastIndex { get { return (this.Values.Count - 1); } }
    }
    public struct ReportEmployeeValue
    {
        public ReportColumnType Type;
        public string Code;
        public string Value;
        #region "Constructors"
        public ReportEmployeeValue(ReportColumnType type, string code, string value)
        {
            Type = type;
            Code = code;
            Value = value;
        }
        #endregion
    }
    public class ReportSettings
    {
        private List<SingleReportSetting> m_settings;
        public List<SingleReportSetting> Settings { get { return m_settings; } }

        #region "Constructors"
        /// <summary>
        /// Stores the caller's list itself, so later changes made through either side are shared.
        /// </summary>
        public ReportSettings(List<SingleReportSetting> settings)
        {
            if (settings == null)
            {
                throw new System.ArgumentNullException("settings", string.Format(TelneBex.Idioma.ReportTexts.NullParameter, "settings"));
            }

            m_settings = settings;
        }
        public ReportSettings()
        {
            m_settings = new List<SingleReportSetting>();
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Replaces the first setting with the same Field, or appends, so after only AddSetting
        /// calls each Field appears once.
        /// </summary>
        public void AddSetting(SingleReportSetting setting)
        {
            if (string.IsNullOrEmpty(setting.Field))
            {
                throw new System.ArgumentException(string.Format(TelneBex.Idioma.ReportTexts.NullParameter, setting.ToString()));
            }

            if (m_settings == null)
            {
                m_settings = new List<SingleReportSetting>();
            }


            int exist = m_settings.FindIndex(x => x.Field == setting.Field);
            if (exist != -1)
            {
                m_settings[exist] = setting;
                return;
            }

            m_settings.Add(setting);
        }

        /// <summary>
        /// Adds a setting value where multiple values can be stored
        /// </summary>
        public void AddSettingIgnoreDuplicates(SingleReportSetting setting)
        {
            if (string.IsNullOrEmpty(setting.Field))
            {
                throw new System.ArgumentException(string.Format(TelneBex.Idioma.ReportTexts.NullParameter, setting.ToString()));
            }
            if (m_settings == null)
            {
                m_settings = new List<SingleReportSetting>();
            }

            // Appends without a Field match, so GetSetting and AddSetting later see only the first
            // of the duplicates.
            m_settings.Add(setting);
        }

        public void ClearSettings()
        {
            if (m_settings != null)
            {
                m_settings.Clear();
            }
        }

        /// <summary>
        /// Returns the first match; when there is none, Find yields a default SingleReportSetting
        /// whose Field and Value are null, rather than throwing.
        /// </summary>
        public SingleReportSetting GetSetting(string setting)
        {
            if (m_settings == null)
            {
                m_settings = new List<SingleReportSetting>();
            }

            return m_settings.Find(x => x.Field == setting);
        }
        #endregion
    }
    /// <summary>
    /// Field is the key ReportSettings matches on; a default instance has both strings null, which
    /// AddSetting rejects.
    /// </summary>
    public struct SingleReportSetting
    {
        private string m_field;
        private string m_value;

        #region "Properties"
        public string Field { get { return m_field; } set { m_field = value; } }
        public string Value { get { return m_value; } set { m_value = value; } }
        #endregion

        #region "Constructors"
        public SingleReportSetting(string field, string value)
        {
            m_field = field;
            m_value = value;

        }
        #endregion
    }
    /// <summary>
    /// Thrown by ReportEmployeeBreakDown.Add when an equal value is already in the period.
    /// </summary>
    public class DuplicatedValueException : System.Exception
    {
        public DuplicatedValueException(string msg) : base(msg) { }
    }
    public class EmptyValueException : System.Exception
    {
        public EmptyValueException(string msg) : base(msg) { }
    }
    public class FormulaNotFoundException : System.Exception
    {
        public FormulaNotFoundException(string msg) : base(msg) { }
    }
    public class MaximumColumnNumberException : System.Exception
    {
        public MaximumColumnNumberException(string msg) : base(msg) { }
    }
    public class NameExistException : System.Exception
    {
        public NameExistException(string msg) : base(msg) { }
    }
    public class EmptyValueListException : System.Exception
    {
        public EmptyValueListException(string msg) : base(msg) { }
    }
    /// <summary>
    /// Derives from ApplicationException, unlike the exception types above; LoadSettingsException
    /// extends it, so catching SettingsException also catches load failures.
    /// </summary>
    public class SettingsException : System.ApplicationException
    {
        public SettingsException(string msg, System.Exception innerException)
            : base(msg, innerException) { }

        public SettingsException(string msg) : base(msg) { }
    }
    public class LoadSettingsException : SettingsException
    {
        public LoadSettingsException(string msg, System.Exception innerException)
            : base(msg, innerException) { }

        public LoadSettingsException(string msg) : base(msg) { }
    }
}
