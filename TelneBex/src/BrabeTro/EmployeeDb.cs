/*
 * Holds one employee record as a mutable set of fields, each exposed through a get/set property
 * that reads or writes its backing field with no checks, conversion or defaults. Besides personal
 * and contact data, it carries the ids that link the employee to a profile, calendar, schedule,
 * supervisor, department and center, plus a photo, an email address and a cost dictionary. Every
 * field starts at its type default: null for references and zero for ints.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Net.Mail;

namespace BrabeTro
{
    public class EmployeeDb
    {
        private string m_szId;
        private string m_szCard;
        private string m_szFName;
        private string m_szSurname;
        private string m_szAddress;
        private string m_szPoblacion;
        private string m_szProvince;
        private string m_szCP;
        private string m_szPhone;
        private string m_szMobile;
		private string m_szNIF;
		private string m_szAlias;
		/// <summary>
		/// A MailAddress object rather than a string, so callers must build it, which checks the
		/// address format, before assigning it.
		/// </summary>
		private MailAddress m_email;
        /// <summary>
        /// Birth, hire and dismissal dates stay as raw strings; nothing in this class parses or
        /// checks them.
        /// </summary>
        private string m_szBirthDate;
        private string m_szHireDate;
        private string m_szDismissDate;
        private int m_nPrivileges;
        private string m_szPassword;
        /// <summary>
        /// An int rather than a bool; this class gives its values no meaning.
        /// </summary>
        private int m_nActive;
        private string m_szProfileId;
        private string m_szCalendarId;
        private string m_szScheduleId;
        private string m_szSupervisorId;
        /// <summary>
        /// Exposed as the DepartmentId property, not under a branch name.
        /// </summary>
        private string m_szBranchId;
        private string m_szCenterId;
		/// <summary>
		/// Holds the Image reference it is given; the setter neither copies nor disposes it.
		/// </summary>
		private Image m_photo;
		private string m_szObservations;
        /// <summary>
        /// Never created here, so Costs is null until a caller assigns a dictionary.
        /// </summary>
        private Dictionary<int,string> m_szCosts;
		public string Id { get { return m_szId; }set { m_szId = value; } }
		public string Card { get { return m_szCard; }set { m_szCard = value; } }
		public string FirstName { get { return m_szFName; }set { m_szFName = value; } }
		public string Surname { get { return m_szSurname; }set { m_szSurname = value; } }
		public string Address { get { return m_szAddress; }set { m_szAddress = value; } }
		public string Poblacion { get { return m_szPoblacion;}set { m_szPoblacion = value;} }
		public string Province { get { return m_szProvince; }set { m_szProvince = value; } }
		public string CP { get { return m_szCP; }set { m_szCP = value; } }
		public string Phone { get { return m_szPhone;}set { m_szPhone = value;} }
		public string Mobile { get { return m_szMobile; }set { m_szMobile = value; } }
		public string NIF { get { return m_szNIF; }set { m_szNIF = value; } }
		public string Alias { get { return m_szAlias; }set { m_szAlias = value; } }
		public MailAddress Email { get { return m_email; }set { m_email = value; } }
		public string BirthDate { get { return m_szBirthDate; }set { m_szBirthDate = value; } }
		public string HireDate { get { return m_szHireDate; }set { m_szHireDate = value; } }
		public string DismissDate { get { return m_szDismissDate; }set { m_szDismissDate = value; } }
		public int Privileges { get { return m_nPrivileges; }set { m_nPrivileges = value; } }
		public string Password { get { return m_szPassword; }set { m_szPassword = value; } }
		public int Active { get { return m_nActive; }set { m_nActive = value; } }
		public string ProfileId { get { return m_szProfileId;}set { m_szProfileId = value; } }
		public string CalendarId { get { return m_szCalendarId; }set { m_szCalendarId = value; } }
		public string ScheduleId { get { return m_szScheduleId; }set { m_szScheduleId = value; } }
		public string SupervisorId { get { return m_szSupervisorId; }set { m_szSupervisorId = value; } }
		public string DepartmentId { get { return m_szBranchId; }set { m_szBranchId = value; } }
		public string CenterId { get { return m_szCenterId; }set { m_szCenterId = value;}}
		public Image Photo { get { return m_photo; } set { m_photo = value; } }
		public string Observations { get { return m_szObservations; } set { m_szObservations = value; } }
        public Dictionary<int,string> Costs { get { return m_szCosts; } set { m_szCosts = value; } }
    }
}
