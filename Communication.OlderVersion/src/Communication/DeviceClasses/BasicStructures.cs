/*
 * Data holders exchanged with devices: employee records, messages, accrual balances, no-access
 * date ranges, task results and terminal logs. TaskExecResult collects one TaskExecResultItem per
 * terminal for a company. CreateTaskResultItem picks the item subclass from the Orders value, and
 * each item can turn itself into a TerminalLog. Date ranges convert to and from database strings
 * through Utils.Conversor. Most members are plain wrappers over private fields, with no
 * validation.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using NorreTra.Communication;
using NorreTra.Interfaces.AccessSettings;
using BrabeTro;

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Employee record sent to or read from a device, extending BrabeTro.EmployeeData; its
    /// reference fields, collections included, stay null until assigned.
    /// </summary>
    public class EmployeeDeviceInfo : BrabeTro.EmployeeData
    {
        private string m_code;
        private string m_card;
        private string m_alias;
        private string m_name;
        private string m_lastName;
        /// <summary>
        /// Hire and dismissal dates are kept as strings, not DateTime values, so no parsing happens
        /// here.
        /// </summary>
        private string m_hireDate;
        private string m_dismissDate;
        private int m_privileges;
        private string m_password;
        private string m_profileId;

        /// <summary>
        /// Access settings keyed by string; like the lists below, it is not created here, so
        /// callers must assign it before use.
        /// </summary>
        private Dictionary<string, UserAccessSettings> m_accessConfiguration;
        private List<FingerprintTemplate> m_fingerprints;
        private List<NoAccessDays> m_noAccessDays;
        private bool m_enabled;
        private string m_faceTemplate;
        private Image m_photo;
        private bool m_overwriteFingerprint;

        public string ProfileId
        {
            get { return m_profileId; }
            set { m_profileId = value; }
        }
        public string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }
        public string Card
        {
            get { return m_card;  }
            set { m_card = value; }
        }
        public string Alias
        {
            get { return m_alias;  }
            set { m_alias = value; }
        }
        public string Name
        {
            get { return m_name;  }
            set { m_name = value; }
        }
        public string LastName
        {
            get { return m_lastName; }
            set { m_lastName = value;  }
        }
        public string HiringDate
        {
            get { return m_hireDate; }
            set { m_hireDate = value;  }
        }
        public string DismissalDate
        {
            get { return m_dismissDate; }
            set { m_dismissDate = value; }
        }
        public int Privileges
        {
            get { return m_privileges; }
            set { m_privileges = value; }
        }
        public string Password
        {
            get { return m_password;  }
            set { m_password = value;  }
        }
        public bool OverwriteFingerprint
        {
            get { return m_overwriteFingerprint; }
            set { m_overwriteFingerprint = value;  }
        }

        public Dictionary<string, UserAccessSettings> AccessConfiguration
        {
            get { return m_accessConfiguration; }
            set { m_accessConfiguration = value; }
        }

        public List<FingerprintTemplate> Fingerprints
        {
            get { return m_fingerprints; }
            set { m_fingerprints = value; }
        }

        public List<NoAccessDays> NoAccessDays
        {
            get { return m_noAccessDays; }
            set { m_noAccessDays = value; }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        /// <summary>
        /// Template of the data that describe a face in plain text, obtained from the device
        /// (used to upload faces to the device).
        /// </summary>
        public string FaceTemplate
        {
            get { return m_faceTemplate; }
            set { m_faceTemplate = value; }
        }

        public Image Photo
        {
            get { return m_photo; }
            set { m_photo = value; }
        }
    }

    /// <summary>
    /// A message for one employee, matched by EmployeeId; as a struct, both strings default to
    /// null.
    /// </summary>
    public struct MessageDeviceInfo
    {
        private string m_employeeId;
        private string m_messageBody;

        public string EmployeeId
        {
            get { return m_employeeId; }
            set { m_employeeId = value; }
        }
        public string MessageBody
        {
            get { return m_messageBody; }
            set { m_messageBody = value; }
        }
    }

    /// <summary>
    /// Total time of one accrual over a Utils.Period; as a struct it is copied on assignment, so
    /// edits to a copy don't reach the original.
    /// </summary>
    public struct AccrualBalance
    {
        private Utils.Period m_period;
        private string m_accrualId;
        private int m_totalTime;

        public Utils.Period Period
        {
            get { return m_period;  }
            set { m_period = value; }
        }
        public string AccrualId
        {
            get { return m_accrualId; }
            set { m_accrualId = value; }
        }
        public int TotalTime
        {
            get { return m_totalTime; }
            set { m_totalTime = value; }
        }
    }
}

namespace BrabeTro
{
    /// <summary>
    /// No-access range whose Db properties format each date through Utils.Conversor.DateToString on
    /// every read, not once.
    /// </summary>
    public struct TerminalNoAccesDay
    {
        public DateTime DayFrom;
        public DateTime DayTo;

        public string DayFromDb { get { return Utils.Conversor.DateToString(DayFrom); } }
        public string DayToDb { get { return Utils.Conversor.DateToString(DayTo); } }
    }
}

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Base result of running one order on one terminal; subclasses add the data that is specific
    /// to each order.
    /// </summary>
    public class TaskExecResultItem
    {
        protected bool m_bOk;
        protected DeviceClasses.LogMessage m_logMsg;
        /// <summary>
        /// Message and terminal id start as empty strings, so they are only null if null is
        /// assigned.
        /// </summary>
        protected string m_szMsg = string.Empty;
        protected string m_szTerminalId = string.Empty;

        public string Message
        {
            get { return m_szMsg; }
            set { m_szMsg = value; }
        }

        public bool Ok
        {
            get { return m_bOk; }
            set { m_bOk = value; }
        }

        public LogMessage LogMsg
        {
            get { return m_logMsg; }
            set { m_logMsg = value; }
        }

        public string TerminalId
        {
            get { return m_szTerminalId; }
            set { m_szTerminalId = value;  }
        }

        /// <summary>
        /// True while the log message equals LogMessage.Empty; the result depends only on LogMsg,
        /// not on Message or Ok.
        /// </summary>
        public bool IsEmpty
        {
            get { return m_logMsg == LogMessage.Empty; }
        }

        /// <summary>
        /// Builds a log stamped with the current local time that copies the terminal id and log
        /// message. Order, counters and CompanyId keep their defaults, and the Id the constructor
        /// generated is replaced with another new Guid. Subclasses can override it.
        /// </summary>
        public virtual TerminalLog ToTerminalLog()
        {
            TerminalLog log = new TerminalLog();

            log.DateAndTime = DateTime.Now;
            log.DeviceId = m_szTerminalId;
            log.Id = Guid.NewGuid();
            log.messageId = m_logMsg;

            return log;
        }
    }
}

namespace BrabeTro
{
    /// <summary>
    /// Result item created for DownloadPunches, adding the count of punches.
    /// </summary>
    public class DownloadCheckResultItem : Communication.DeviceClasses.TaskExecResultItem
    {
        private int m_nPunches;

        public int PunchesCount
        {
            get { return m_nPunches;  }
            set { m_nPunches = value; }
        }
    }

    /// <summary>
    /// Result item created for UpdateEmployees and DeleteAllEmployees; DeletedEmployees is null
    /// until it is assigned.
    /// </summary>
    public class UpdateEmployeeResultItem : Communication.DeviceClasses.TaskExecResultItem
    {
        private StringCollection m_szDeleted;

        /// <summary>
        /// Returns the collection of deleted employees.
        /// </summary>
        public StringCollection DeletedEmployees
        {
            get { return m_szDeleted; }
            set { m_szDeleted = value; }
        }
    }

    /// <summary>
    /// Result item created for UpdateHolidays and DeleteAllHolidays; DeletedIncidents is null until
    /// it is assigned.
    /// </summary>
    public class UpdateIncidentResultItem : Communication.DeviceClasses.TaskExecResultItem
    {
        private StringCollection m_szDeleted;

        /// <summary>
        /// Returns the collection of deleted incidents.
        /// </summary>
        public StringCollection DeletedIncidents
        {
            get { return m_szDeleted; }
            set { m_szDeleted = value; }
        }
    }
}

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Inclusive pair of dates during which access is denied; nothing checks that StartDate
    /// precedes EndDate.
    /// </summary>
    public struct NoAccessDays
    {
        public DateTime StartDate;
        public DateTime EndDate;

        public NoAccessDays(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <summary>
        /// Parses both database strings through Utils.Conversor.StringToDate with true as the
        /// second argument.
        /// </summary>
        public NoAccessDays(string szStartDateDb, string szEndDateDb)
        {
            StartDate = Utils.Conversor.StringToDate(szStartDateDb, true);
            EndDate = Utils.Conversor.StringToDate(szEndDateDb, true);
        }
    }

    /// <summary>
    /// Results of one task run for a company, one item per terminal, held in a list that is never
    /// null.
    /// </summary>
    public class TaskExecResult
    {
        protected List<
        Communication.DeviceClasses.TaskExecResultItem> m_items;
        protected string m_szCompanyId;

        public TaskExecResult(string szCompany)
        {
            m_szCompanyId = szCompany;
            m_items = new List<Communication.DeviceClasses.TaskExecResultItem>();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers add items to it directly.
        /// </summary>
        public
        List<Communication.DeviceClasses.TaskExecResultItem> Items
        {
            get { return m_items; }
        }

        public string Company
        {
            get { return m_szCompanyId; }
        }

        /// <summary>
        /// Maps an order to its result item type. DownloadPunches gives DownloadCheckResultItem,
        /// employee updates and deletes give UpdateEmployeeResultItem, and holiday updates and
        /// deletes give UpdateIncidentResultItem. Every other order, including values that reach
        /// default, gets a plain TaskExecResultItem, so the method never returns null. Callers must
        /// cast to reach the subtype properties.
        /// </summary>
        public static Communication.DeviceClasses.TaskExecResultItem CreateTaskResultItem(Orders ord)
        {
            Communication.DeviceClasses.TaskExecResultItem item = null;

            switch (ord)
            {
                case Orders.DownloadPunches:
                    item = new BrabeTro.DownloadCheckResultItem();
                    break;
                case Orders.DownloadConfiguration:
                    item = new Communication.DeviceClasses.TaskExecResultItem();
                    break;
                case Orders.DeleteAllEmployees:
                case Orders.UpdateEmployees:
                    item = new BrabeTro.UpdateEmployeeResultItem();
                    break;
                case Orders.DeleteManagerEmployees:
                    item = new Communication.DeviceClasses.TaskExecResultItem();
                    break;
                case Orders.DownloadEmployees:
                    item = new Communication.DeviceClasses.TaskExecResultItem();
                    break;
                case Orders.UpdateHolidays:
                case Orders.DeleteAllHolidays:
                    item = new BrabeTro.UpdateIncidentResultItem();
                    break;
                case Orders.DownloadHolidays:
                    item = new Communication.DeviceClasses.TaskExecResultItem();
                    break;
                case Orders.SynchronizeOnlyPunches:
                    item = new Communication.DeviceClasses.TaskExecResultItem();
                    break;
                case Orders.DeactivateKeyboard:
                    item = new Communication.DeviceClasses.TaskExecResultItem();
                    break;
                case Orders.ActivateKeyboard:
                    item = new Communication.DeviceClasses.TaskExecResultItem();
                    break;
                default:
                    item = new Communication.DeviceClasses.TaskExecResultItem();
                    break;
            }
            return item;
        }
    }
}

namespace Communication.DeviceClasses
{
    /// <summary>
    /// Log entry for one order on one device, holding outcome counters; all fields are public and
    /// mutable.
    /// </summary>
    public class TerminalLog
    {
        public string DeviceId;
        public Orders order;
        public LogMessage messageId;
        /// <summary>
        /// Counters set only through the constructors; the parameterless constructor leaves them at
        /// zero.
        /// </summary>
        public int newData;
        public int ignored;
        public int updated;
        public int invalid;
        public int misc;
        public DateTime DateAndTime;
        public string CompanyId;
        public Guid Id;

        /// <summary>
        /// Copies every argument; Id is always a new Guid and is never taken from the caller.
        /// </summary>
        public TerminalLog(string szDevId, Orders ord, LogMessage msg, int nNewData, int nIgnored, int nUpdated,
            int nInvalid, int nMisc, DateTime date, string szCompanyId)
        {
            DeviceId = szDevId;
            order = ord;
            messageId = msg;
            newData = nNewData;
            ignored = nIgnored;
            updated = nUpdated;
            invalid = nInvalid;
            misc = nMisc;
            DateAndTime = date;
            CompanyId = szCompanyId;
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Same as the full constructor, except that CompanyId is always null.
        /// </summary>
        public TerminalLog(string szDevId, Orders ord, LogMessage msg, int nNewData, int nIgnored, int nUpdated,
            int nInvalid, int nMisc, DateTime date)
        {
            DeviceId = szDevId;
            order = ord;
            messageId = msg;
            newData = nNewData;
            ignored = nIgnored;
            updated = nUpdated;
            invalid = nInvalid;
            misc = nMisc;
            DateAndTime = date;
            CompanyId = null;
            Id = Guid.NewGuid(); 
        }

        /// <summary>
        /// Only Id is set, so strings stay null, counters zero and DateAndTime DateTime.MinValue
        /// until assigned, as ToTerminalLog does.
        /// </summary>
        public TerminalLog()
        {
            Id = Guid.NewGuid();
        }
    }
}
