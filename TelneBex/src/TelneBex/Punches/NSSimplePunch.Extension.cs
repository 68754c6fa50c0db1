/*
 * Keeps a punch's original instant, device and incident beside the current ones, so that edits and
 * roundings can change the current values while the stored row can still be found. The Date, Time
 * and EventId setters flag what changed; for a punch not yet stored, they also move the original
 * along with the current value. GetModifiedFields and GetModifiedValues turn those flags into two
 * parallel arrays, one of columns and one of values, and GetKey finds the row by employee plus
 * original date and time. SavePunch runs the base save and may then move the original to the saved
 * instant, so later keys keep matching. ToXml gives a log snapshot and Copy a separate duplicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using BD;
using Utils;
using NorreTra.Punches;
using TelneBex.ChangeLog;

namespace TelneBex.Punches
{
    // Extensi√≥n de SimplePunch para identificar el fichaje original como campo. 
    // El original tiene prececencia antes de la posible modificaci√≥n.
    public class NSSimplePunch : QUAVEVIOSimplePunch
    {
        #region Atributos Privados de la Clase

        /// <summary>
        /// The instant under which the row is stored. GetKey uses it, so it must match the database
        /// until SavePunch moves it.
        /// </summary>
        private DateTime m_originalDateTime;
        private String m_originalDeviceId;
        private String m_originalEventId;
        /// <summary>
        /// Starts at ClockInProg in both constructors. Only a real change raises
        /// m_inOutStateChanged, which is the one flag that puts Estado into the update.
        /// </summary>
        private InOutState m_inOutState;
        private Boolean m_inOutStateChanged;

        #endregion

        #region Constructores de la Clase

        /// <summary>
        /// m_originalDateTime keeps its default here. Once m_isNewPunch holds, the Date and Time
        /// setters copy each new current instant into it.
        /// </summary>
        public NSSimplePunch(String employeeId, String deviceId)
            : base(employeeId, deviceId)
        {
            m_originalDeviceId = deviceId;
            m_inOutState = InOutState.ClockInProg;
            m_table = "FICHAJES";
        }

        /// <summary>
        /// Builds a punch that already has a row. Current and original start equal, so IsRounded is
        /// false and GetKey points at the stored date and time until something changes.
        /// </summary>
        public NSSimplePunch(String employeeId, String originalDeviceId, DateTime originalDateTime)
        {
            m_employeeId = employeeId;
            m_originalDeviceId = originalDeviceId;
            m_originalDateTime = originalDateTime;
            m_dateTime = originalDateTime;
            m_deviceId = originalDeviceId;
            m_isNewPunch = false;
            m_inOutState = InOutState.ClockInProg;
            m_table = "FICHAJES";
        }

        #endregion

        #region Propiedades P√∫blicas de la Clase

        public override DateTime Date
        {
            get { return m_dateTime.Date; }
            // Only the day is replaced and the time of day is kept: 08:15 on day 3 set to day 4
            // gives 08:15 on day 4. Setting the same day changes nothing and raises no flag.
            set
            {
                if (m_dateTime.Date != value.Date)
                {
                    m_dateTime = Conversor.MergeDateTime(value, m_dateTime.TimeOfDay);
                    m_dateModified = true;
                    if (m_isNewPunch) m_originalDateTime = m_dateTime;
                }
            }
        }

        public override TimeSpan Time
        {
            get { return m_dateTime.TimeOfDay; }
            // Keeps the day and swaps the time. For a new punch the original follows, so the key
            // and the original columns get the same instant.
            set
            {
                if (m_dateTime.TimeOfDay != value)
                {
                    m_dateTime = Conversor.MergeDateTime(m_dateTime.Date, value);
                    m_timeModified = true;
                    if (m_isNewPunch) m_originalDateTime = m_dateTime;
                }
            }
        }

        public override String EventId
        {
            get { return m_eventId; }
            set
            {
                if (m_eventId != value)
                {
                    m_eventId = value;
                    m_eventModified = true;
                    if (m_isNewPunch) m_originalEventId = m_eventId;
                }
            }
        }

        /// <summary>
        /// Moves only the original instant and leaves the current one alone. Copy uses it to carry
        /// a new punch's original over.
        /// </summary>
        public DateTime OriginalDate
        {
            get { return m_originalDateTime.Date; }
            set
            {
                if (m_originalDateTime.Date != value.Date)
                {
                    m_originalDateTime = Conversor.MergeDateTime(value, m_originalDateTime.TimeOfDay);
                }
            }
        }

        public TimeSpan OriginalTime
        {
            get { return m_originalDateTime.TimeOfDay; }
            set
            {
                if (m_originalDateTime.TimeOfDay != value)
                {
                    m_originalDateTime = Conversor.MergeDateTime(m_originalDateTime.Date, value);
                }
            }
        }

        /// <summary>
        /// True whenever the current and original instants differ, whatever caused it. It is not
        /// the base m_isRounded flag that RoundOffPunch sets.
        /// </summary>
        public Boolean IsRounded
        {
            get { return m_originalDateTime != m_dateTime; }
        }

        public String OriginalDeviceId
        {
            get { return m_originalDeviceId; }
        }

        public InOutState InOutState
        {
            get { return m_inOutState; }
            set
            {
                if (m_inOutState != value)
                {
                    m_inOutState = value;
                    m_inOutStateChanged = true;
                }
            }
        }

        #endregion

        #region M√©todos P√∫blicos de la Clase

        /// <summary>
        /// m_isRounded is raised before the assignment. For a manual-check punch, GetModifiedFields
        /// and GetModifiedValues then leave FechaOriginal and HoraOriginal out, so the original
        /// stays as stored.
        /// </summary>
        public void RoundOffPunch(DateTime dateTime)
        {
            base.m_isRounded = true;
            DateTime = dateTime;
        }

        #endregion

        #region M√©todos Protegidos de la Clase

        /// <summary>
        /// Columns must be listed in exactly the order GetModifiedValues lists values, one for one.
        /// Example: for a stored manual-check punch, not rounded, whose time alone was edited, this
        /// gives IdTerminal, Hora, HoraOriginal. IdTerminal is always added, so the array is never
        /// empty.
        /// </summary>
        protected override String[] GetModifiedFields()
        {
            List<String> oList = new List<String>();
            
            if (m_isNewPunch) oList.Add("IdEmpleado");
            
            oList.Add("IdTerminal");

            if (m_eventModified || m_isNewPunch) oList.Add("IdIncidencia");
            if ((m_eventModified && m_deviceId == Constants.ManualCheck) || m_isNewPunch) oList.Add("IdIncidenciaOriginal");
            
            if (m_dateModified || m_isNewPunch)
            {
                oList.Add("Fecha");
                if ((m_deviceId == Constants.ManualCheck && !m_isRounded) || m_isNewPunch)
                {
                    oList.Add("FechaOriginal");
                }
            }
            if (m_timeModified || m_isNewPunch)
            {
                oList.Add("Hora");
                if ((m_deviceId == Constants.ManualCheck && !m_isRounded) || m_isNewPunch)
                {
                    oList.Add("HoraOriginal");
                }
            }

            if (m_isNewPunch || m_virtualChanged) oList.Add("Virtual");
            if (m_processedModified || m_isNewPunch) oList.Add("Cerrado");
            if (m_inOutStateChanged) oList.Add("Estado");
            
            if (m_valueDateModified || m_isNewPunch) oList.Add("FechaValor");

            return oList.ToArray();
        }

        /// <summary>
        /// For that example the values are the device id and then the new time twice. The original
        /// columns receive the current value, not m_originalDateTime.
        /// </summary>
        protected override String[] GetModifiedValues()
        {
            List<String> oList = new List<String>();

            if (m_isNewPunch) oList.Add(m_employeeId);

            oList.Add(m_deviceId);

            if (m_eventModified || m_isNewPunch)
            {
                oList.Add(m_eventId);
                // The original incident is written only along with the current one.
                if (m_deviceId == Constants.ManualCheck || m_isNewPunch)
                {
                    oList.Add(m_eventId);
                }
            }
            if (m_dateModified || m_isNewPunch)
            {
                oList.Add(Conversor.DateToString(m_dateTime));
                if ((m_deviceId == Constants.ManualCheck && !m_isRounded) || m_isNewPunch)
                {
                    oList.Add(Conversor.DateToString(m_dateTime));
                }
            }
            if (m_timeModified || m_isNewPunch)
            {
                oList.Add(Conversor.TimeToString(m_dateTime.TimeOfDay, true));
                if ((m_deviceId == Constants.ManualCheck && !m_isRounded) || m_isNewPunch)
                {
                    oList.Add(Conversor.TimeToString(m_dateTime.TimeOfDay, true));
                }
            }

            if (m_isNewPunch || m_virtualChanged) oList.Add(Conversor.BoolToString(m_virtual));
            if (m_processedModified || m_isNewPunch) oList.Add(Conversor.BoolToString(m_processed));
            if (m_inOutStateChanged) oList.Add(((Int32)m_inOutState).ToString());

            // FechaValor is written empty while the punch is unprocessed.
            if (m_valueDateModified || m_isNewPunch)
            {
                oList.Add(m_processed ? Conversor.DateToString(m_valueDate) : String.Empty);
            }

            return oList.ToArray();
        }

        /// <summary>
        /// The row is matched on the original instant, not the current one, so edited or rounded
        /// punches still find it. Quotes in the employee id are doubled.
        /// </summary>
        protected override String GetKey()
        {
            return String.Format("IdEmpleado = '{0}' AND FechaOriginal = '{1}' AND HoraOriginal = '{2}'",
                SqlLiteral.Escape(m_employeeId), Conversor.DateToString(m_originalDateTime), Conversor.TimeToString(m_originalDateTime.TimeOfDay, true));
        }

        /// <summary>
        /// With bEmpty true the result is only the empty Check element. Otherwise it holds
        /// employee, current date, current time, incident, processed flag and value date (empty
        /// when unprocessed), under element names from LogHeaderManager.
        /// </summary>
        public String ToXml(Boolean bEmpty)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml("<Check/>");


            if (!bEmpty)
            {
                XmlElement oElement = xmlDocument.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.EmployeeId));
                oElement.InnerText = m_employeeId;
                xmlDocument.DocumentElement.AppendChild(oElement);

                oElement = xmlDocument.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Date));
                oElement.InnerText = Conversor.DateToString(m_dateTime.Date);
                xmlDocument.DocumentElement.AppendChild(oElement);

                oElement = xmlDocument.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Time));
                oElement.InnerText = Conversor.TimeToString(m_dateTime.TimeOfDay, true, ":");
                xmlDocument.DocumentElement.AppendChild(oElement);

                oElement = xmlDocument.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.IncidentId));
                oElement.InnerText = m_eventId;
                xmlDocument.DocumentElement.AppendChild(oElement);

                oElement = xmlDocument.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Processed));
                oElement.InnerText = Conversor.BoolToString(m_processed);
                xmlDocument.DocumentElement.AppendChild(oElement);

                oElement = xmlDocument.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.ValueDate));
                if (m_processed) oElement.InnerText = Conversor.DateToString(m_valueDate);
                else oElement.InnerText = String.Empty;
                xmlDocument.DocumentElement.AppendChild(oElement);
                
            }

            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// A new punch is rebuilt through the first constructor and its original is copied across.
        /// A stored one goes through the second constructor, so the copy's key points at the same
        /// row. The current instant, incident and flags are then set on top.
        /// </summary>
        public NSSimplePunch Copy()
        {
            NSSimplePunch oPunch;

            if (m_isNewPunch)
            {
                oPunch = new NSSimplePunch(m_employeeId, m_deviceId);
                oPunch.OriginalDate = OriginalDate;
                oPunch.OriginalTime = OriginalTime;
            }
            else
            {
                oPunch = new NSSimplePunch(m_employeeId, m_deviceId, m_originalDateTime);
            }

            oPunch.DateTime = m_dateTime;
            oPunch.EventId = m_eventId;
            oPunch.Virtual = m_virtual;
            oPunch.Processed = m_processed;
            oPunch.ValueDate = m_valueDate;
            return oPunch;
        }

        public override SavePunchResult SavePunch(TELVORIA transaction, String dbId)
        {
            // Captured before the base save runs, so the decision uses the state as it was when
            // the save began.
            bool originalSaved = m_isNewPunch || !m_isRounded;
            SavePunchResult oResult = base.SavePunch(transaction, dbId);

            // After a successful save of a "###" punch that was new or not rounded, the original
            // becomes the saved time, so later keys match the stored row.
            if (oResult == SavePunchResult.Successfull && m_deviceId == "###" && originalSaved) m_originalDateTime = m_dateTime;

            return oResult;
        }

        #endregion
    }
}
