/*
 * Shared base for change requests. It holds the petition and line ids, user, date and time, the
 * action and state, and an IDB transaction that subclasses create and use. Two static dictionaries
 * map employee codes to display names and event codes to descriptions. LoadDictionaries fills them
 * from company-specific tables, and subclasses read them when building display text. GetPetitionId
 * derives an id from the current user and time, and each subclass implements SavePetition to store
 * itself.
 */
using System.Collections.Generic;
using ZallaTec;
using BD;
using Utils;
using NorreTra;
using MySmtpClient;

namespace TelneBex.Petitions
{
    /// <summary>
    /// Clase base para las peticiones
    /// de cambios del sistema.
    /// </summary>
    public abstract class PetitionBase
    {
        #region Variables for petitions

        /// <summary>
        /// These start at the DateTime and TimeSpan defaults; nothing in this class assigns them
        /// afterwards.
        /// </summary>
        private System.DateTime m_petitionDate = new System.DateTime();
        private System.TimeSpan m_petitionTime = new System.TimeSpan();
        private string m_petitionId;
        private string m_userId;
        private string m_lineId;
        /// <summary>
        /// Static, so both dictionaries are shared by every petition and stay null until
        /// LoadDictionaries runs.
        /// </summary>
        private static Dictionary<string, string> m_events;	// (id -- name)
        private static Dictionary<string, string> m_employees;			// (id -- name)
        /// <summary>
        /// Null here; a subclass must create it before any transactional call, as
        /// ModifyEmployeePetition does in its constructor.
        /// </summary>
        protected IDB m_transaction = null;
        protected PetitionAction m_action;
        protected PetitionState m_state;

        #endregion Variables for petitions

        #region Properties
        
        /// <summary>
        /// Should be used to save or update a petition.
        /// </summary>
        /// <returns></returns>
        public abstract bool SavePetition();

        /// <summary>
        /// Petition date.
        /// </summary>
        public System.DateTime PetitionDate
        {
            get { return m_petitionDate; }
            set { m_petitionDate = value; }
        }

        /// <summary>
        /// Petition time.
        /// </summary>
        public System.TimeSpan PetitionTime
        {
            get { return m_petitionTime; }
            set { m_petitionTime = value; }
        }

        /// <summary>
        /// Petition id.
        /// </summary>
        public string PetitionId
        {
            get { return m_petitionId; }
            set { m_petitionId = value; }
        }

        /// <summary>
        /// Petition line id.
        /// In a petition there is one ore more lines.
        /// This is the specific line Id.
        /// </summary>
        public string LineId
        {
            get { return m_lineId; }
            set { m_lineId = value; }
        }

        /// <summary>
        /// User id.
        /// </summary>
        public string UserId
        {
            get { return m_userId; }
            set { m_userId = value; }
        }

        /// <summary>
        /// Dictionary with events associated to petitions.
        /// </summary>
        public static Dictionary<string, string> Events
        {
            get { return m_events; }
        }

        /// <summary>
        /// Dictionary with employees associated with this
        /// petitions.
        /// </summary>
        public static Dictionary<string, string> Employees
        {
            get { return m_employees; }
        }

        #endregion Properties

        #region Static methods

        /// <summary>
        /// Loads dictionaries with events and employees.
        /// </summary>
        public static bool LoadDictionaries(string companyId)
        {
            // Create the hasthables if not exists.
            if (m_employees == null)
            {
                // Created once and then reused; later calls clear and refill the same instances.
                m_employees = new Dictionary<string, string>();
            }

            if (m_events == null)
            {
                m_events = new Dictionary<string, string>();
            }

            // Load the dictionaries.
            bool result = LoadEmployees(companyId);
            // Events are loaded only when the employees loaded without errors; otherwise the
            // events dictionary keeps whatever it held before.
            if (result)
            {
                result = LoadEvents(companyId);
            }

            return result;
        }

        /// <summary>
        /// Loads the dictionary with all employees
        /// available in the system.
        /// </summary>
        private static bool LoadEmployees(string companyId)
        {
            IDB transaction = IDB.Create();

            // Cleared before reading so a reload does not keep codes from a previous company.
            m_employees.Clear();

            // The company id is appended directly to the table name to read that company's
            // employee table.
            transaction.Query("SELECT Codigo, Nombre, Apellidos FROM EMPLEADOS" + companyId);
            while (transaction.Read())
            {
                // Codigo is the key; Dictionary.Add throws on a repeated code, which ends the load
                // with an exception instead of a false result.
                m_employees.Add(transaction.GetString("Codigo"),
                                NorreTra.IEmployeeManager.ParseEmployeeName(
                                transaction.GetString("Nombre"),
                                transaction.GetString("Apellidos")));
            }
            transaction.CloseReader();

            // The result reflects only the IDB error flag after the read loop.
            return !transaction.HasErrors;
        }

        /// <summary>
        /// Loads the dictionary with all events
        /// available in the system.
        /// </summary>
        private static bool LoadEvents(string companyId)
        {
            IDB transaction = IDB.Create();

            m_events.Clear();

            // Same pattern for the incidencias table, mapping each code to its description.
            transaction.Query("SELECT Codigo, Descripcion FROM incidencias" + companyId);
            while (transaction.Read())
            {
                m_events.Add(transaction.GetString("Codigo"), transaction.GetString("Descripcion"));
            }
            transaction.CloseReader();

            return !transaction.HasErrors;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generate a Unique Identifier.
        /// </summary>
        /// <returns>Petition Id.</returns>
        protected string GetPetitionId()
        {
            // Hashes the current user id joined with the formatted current date and time;
            // SavePetition uses the result as IdPeticion for the header and all its lines.
            return Encryption.Hash((ZallaTec.UserInfo.Id + Conversor.DateToString(System.DateTime.Now) + Conversor.TimeToString(System.DateTime.Now.TimeOfDay, true)));
        }

        /// <summary>
        /// Send email to the inspector.
        /// </summary>
        /// <returns>True if the mail has been sent successfully. False otherwise.</returns>
        public bool SendMail()
        {
            // Sends a message with a fixed sender, subject, body and recipient; any exception
            // while building or sending it is caught and reported as false.
            try
            {
                MySmtpClient.Mail mailer = new MySmtpClient.Mail();
                mailer.Sender = "noreply@mail.example";
                mailer.Subject = "Tarea Error [" + string.Empty + "]";
                mailer.Body = "Cuerpo del mensaje que en su momento enviaremos";
                mailer.ReplyTo = "noreply@mail.example";
                mailer.Recipient = "Recipient";

                return mailer.SendMail();
            }
            catch
            {
                return false;
            }
        }

        #endregion Methods
    }
}
