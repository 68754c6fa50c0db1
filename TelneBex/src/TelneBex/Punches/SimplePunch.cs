/*
 * Holds one punch of the FICHAJES table with its current date, time and event and the original
 * ones the row is found by. Setters change the current values and raise per-column modified flags,
 * moving the original along only while the punch is new; RoundOffPunch changes the time and marks
 * the punch as rounded. GetModifiedFields and GetModifiedValues turn those flags into two lists
 * paired by position, and GetKey builds the condition on employee and original date and time.
 * After a successful save, SavePunch can move the original onto the current time; ToXml gives a
 * log snapshot and Copy a duplicate.
 */
using System;
using System.Collections.Generic;
using BD;
using Utils;
using NorreTra.Punches;
using TelneBex.ChangeLog;

namespace TelneBex.Punches
{
    public class SimplePunch : ISimplePunch
    {
        /// <summary>
        /// GetKey matches this value as FechaOriginal and HoraOriginal, so it has to equal the
        /// stored original for the row to be found.
        /// </summary>
        private DateTime m_originalDateTime;
        private string m_originalDeviceId;
        private string m_originalEventId;
        private InOutState m_inOutState;
        /// <summary>
        /// Raised only by a real change of InOutState; it alone decides whether Estado is written.
        /// </summary>
        private bool m_inOutStateChanged;
        /// <summary>
        /// Lets a changed event on a manual punch also rewrite IdIncidenciaOriginal.
        /// </summary>
        private Boolean m_overwriteOriginalEvent;

        /// <summary>
        /// The current values come from the base constructor; m_originalDateTime stays at its
        /// default here until OriginalDate and OriginalTime are set, as Copy does, or until a Date
        /// or Time setter copies it for a new punch.
        /// </summary>
        public SimplePunch(string employeeId, string deviceId)
            : base(employeeId, deviceId)
        {
            this.m_originalDeviceId = deviceId;
            this.m_inOutState = InOutState.UNKNOWN;
            this.m_overwriteOriginalEvent = false;
            this.m_table = "FICHAJES";
        }

        /// <summary>
        /// For a row that is already stored: current and original start equal, so IsRounded is
        /// false, and with m_isNewPunch false the save lists hold only changed columns and
        /// IdTerminal.
        /// </summary>
        public SimplePunch(string employeeId, string originalDeviceId, DateTime originalDateTime)
        {
            this.m_employeeId = employeeId;
            this.m_originalDeviceId = originalDeviceId;
            this.m_originalDateTime = originalDateTime;
            this.m_dateTime = originalDateTime;
            this.m_deviceId = originalDeviceId;
            this.m_isNewPunch = false;
            this.m_inOutState = InOutState.UNKNOWN;
            this.m_overwriteOriginalEvent = false;
            this.m_table = "FICHAJES";
        }

        public override DateTime Date
        {
            get
            {
                return this.m_dateTime.Date;
            }
            set
            {
                // Only a change of day counts, and the time of day is kept; a new punch moves its
                // original too, since it is inserted with both values equal.
                if (this.m_dateTime.Date == value.Date)
                    return;
                this.m_dateTime = Conversor.MergeDateTime(value, this.m_dateTime.TimeOfDay);
                this.m_dateModified = true;

                if (this.m_isNewPunch)
                    m_originalDateTime = m_dateTime;
            }
        }
        public override TimeSpan Time
        {
            get
            {
                return this.m_dateTime.TimeOfDay;
            }
            set
            {
                // The same rule applies to the time: the date is kept, and an equal value raises
                // no flag.
                if (this.m_dateTime.TimeOfDay == value)
                    return;
                this.m_dateTime = Conversor.MergeDateTime(this.m_dateTime.Date, value);
                this.m_timeModified = true;

                if (this.m_isNewPunch)
                    m_originalDateTime = m_dateTime;
            }
        }
        public override string EventId
        {
            get
            {
                return this.m_eventId;
            }
            set
            {
                // A repeated value leaves m_eventModified untouched.
                if (this.m_eventId == value)
                    return;
                this.m_eventId = value;
                this.m_eventModified = true;

                if (this.m_isNewPunch)
                    this.m_originalEventId = this.m_eventId;
            }
        }
        public DateTime OriginalDate
        {
            get
            {
                return this.m_originalDateTime.Date;
            }
            set
            {
                // Moves only the original and raises no modified flag: no column is written, but
                // GetKey then looks for the new original.
                if (this.m_originalDateTime.Date == value.Date)
                    return;
                this.m_originalDateTime = Conversor.MergeDateTime(value, this.m_originalDateTime.TimeOfDay);
            }
        }
        public TimeSpan OriginalTime
        {
            get
            {
                return this.m_originalDateTime.TimeOfDay;
            }
            set
            {
                if (this.m_originalDateTime.TimeOfDay == value)
                    return;
                this.m_originalDateTime = Conversor.MergeDateTime(this.m_originalDateTime.Date, value);
            }
        }
        public Boolean IsRounded
        {
            get
            {
                // Compares values rather than reading m_isRounded, so a hand edit of a stored
                // punch also counts, and a time rounded onto its own original does not.
                return (this.m_originalDateTime != this.m_dateTime);
            }
        }
        public Boolean OverwriteOriginalEvent
        {
            get { return m_overwriteOriginalEvent; }
            set { m_overwriteOriginalEvent = value; }
        }
        public string OriginalDeviceId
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

        public void RoundOffPunch(DateTime dateTime)
        {
            // The flag keeps FechaOriginal and HoraOriginal out of the save lists for a rounded
            // manual punch, so its stored original survives the rounding.
            this.m_isRounded = true;
            base.DateTime = dateTime;
        }

        /// <summary>
        /// Must keep the same order and conditions as GetModifiedValues, which pairs columns with
        /// values by position; IdTerminal is in every save.
        /// </summary>
        protected override string[] GetModifiedFields()
        {
            List<string> fields = new List<string>();

            if (this.m_isNewPunch)
            {
                fields.Add("IdEmpleado");
            }

            fields.Add("IdTerminal");

            if (this.m_eventModified || this.m_isNewPunch)
            {
                fields.Add("IdIncidencia");
            }

            // Written for a new punch, or for a changed event on a manual punch with
            // OverwriteOriginalEvent set.
            if ((this.m_eventModified || this.m_isNewPunch) && ((this.m_overwriteOriginalEvent && this.m_deviceId == Constants.ManualCheck) || m_isNewPunch))
            {
                fields.Add("IdIncidenciaOriginal");
            }

            if (this.m_dateModified || this.m_isNewPunch)
            {
                fields.Add("Fecha");

                // A manual punch edited by hand rewrites its original date too; a rounded one does
                // not.
                if ((this.m_deviceId == Constants.ManualCheck && !this.m_isRounded) || m_isNewPunch)
                {
                    fields.Add("FechaOriginal");
                }
            }

            if (this.m_timeModified || this.m_isNewPunch)
            {
                fields.Add("Hora");

                if ((this.m_deviceId == Constants.ManualCheck && !this.m_isRounded) || m_isNewPunch)
                {
                    fields.Add("HoraOriginal");
                }
            }

            if (this.m_isNewPunch || this.m_virtualChanged)
            {
                fields.Add("Virtual");
            }

            if (this.m_processedModified || this.m_isNewPunch)
            {
                fields.Add("Cerrado");
            }

            // Not tied to m_isNewPunch: a new punch whose state was never set writes no Estado.
            if (this.m_inOutStateChanged)
            {
                fields.Add("Estado");
            }

            if (this.m_valueDateModified || this.m_isNewPunch)
            {
                fields.Add("FechaValor");
            }

            return fields.ToArray();
        }

        protected override string[] GetModifiedValues()
        {
            List<string> values = new List<string>();

            if (this.m_isNewPunch)
            {
                values.Add(this.m_employeeId);
            }

            values.Add(this.m_deviceId);

            if (this.m_eventModified || this.m_isNewPunch)
            {
                values.Add(this.m_eventId);

                // The same event id fills IdIncidenciaOriginal.
                if ((this.m_overwriteOriginalEvent && this.m_deviceId == Constants.ManualCheck) || m_isNewPunch)
                {
                    values.Add(this.m_eventId);
                }
            }

            if (this.m_dateModified || this.m_isNewPunch)
            {
                values.Add(Conversor.DateToString(this.m_dateTime));

                if ((this.m_deviceId == Constants.ManualCheck && !this.m_isRounded) || m_isNewPunch)
                {
                    // The original column gets the current date, not m_originalDateTime, so the
                    // stored original follows the edit.
                    values.Add(Conversor.DateToString(this.m_dateTime));
                }
            }

            if (this.m_timeModified || this.m_isNewPunch)
            {
                values.Add(Conversor.TimeToString(this.m_dateTime.TimeOfDay, true));

                if ((this.m_deviceId == Constants.ManualCheck && !this.m_isRounded) || m_isNewPunch)
                {
                    values.Add(Conversor.TimeToString(this.m_dateTime.TimeOfDay, true));
                }
            }

            if (this.m_isNewPunch || this.m_virtualChanged)
            {
                values.Add(Conversor.BoolToString(this.m_virtual));
            }

            if (this.m_processedModified || this.m_isNewPunch)
            {
                values.Add(Conversor.BoolToString(this.m_processed));
            }

            if (this.m_inOutStateChanged)
            {
                // Stored as the enum's integer value.
                values.Add(((Int32)this.m_inOutState).ToString());
            }

            if (this.m_valueDateModified || this.m_isNewPunch)
            {
                // Unprocessed punches store an empty value date.
                values.Add(this.m_processed ? Conversor.DateToString(this.m_valueDate) : String.Empty);
            }

            return values.ToArray();
        }

        protected override string GetKey()
        {
            // Quotes in the employee id are doubled; matching on the original date and time lets
            // Fecha and Hora change without losing the row.
            return "IdEmpleado = '" + (this.m_employeeId ?? String.Empty).Replace("'", "''") + "' AND " + "FechaOriginal = '" + Conversor.DateToString(this.m_originalDateTime) + "'" + " AND " + "HoraOriginal = '" + Conversor.TimeToString(this.m_originalDateTime.TimeOfDay, true) + "'";
        }

        public string ToXml(Boolean bEmpty)
        {
            // With bEmpty the result is just the empty Check element; otherwise child elements
            // named by LogHeaderManager carry the employee, current date, time, event, processed
            // flag and value date.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml("<Check/>");

            if (!bEmpty)
            {
                System.Xml.XmlElement el;

                el = doc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.EmployeeId));
                el.InnerText = this.m_employeeId;
                doc.DocumentElement.AppendChild(el);

                el = doc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Date));
                el.InnerText = Conversor.DateToString(this.m_dateTime.Date);
                doc.DocumentElement.AppendChild(el);

                el = doc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Time));
                el.InnerText = Conversor.TimeToString(this.m_dateTime.TimeOfDay, true, ":");
                doc.DocumentElement.AppendChild(el);

                el = doc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.IncidentId));
                el.InnerText = this.m_eventId;
                doc.DocumentElement.AppendChild(el);

                el = doc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Processed));
                el.InnerText = Conversor.BoolToString(this.m_processed);
                doc.DocumentElement.AppendChild(el);

                el = doc.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.ValueDate));
                // Empty when the punch is not processed, as GetModifiedValues writes it.
                if (this.m_processed)
                {
                    el.InnerText = Conversor.DateToString(this.m_valueDate);
                }
                else
                {
                    el.InnerText = String.Empty;
                }
                doc.DocumentElement.AppendChild(el);
            }

            return doc.OuterXml;
        }

        public SimplePunch Copy()
        {
            SimplePunch copyPunch;

            // A new punch is rebuilt with the two-argument constructor and its original set
            // through the properties; a stored one goes through the three-argument constructor, so
            // the copy is keyed to the same row.
            if (this.m_isNewPunch)
            {
                copyPunch = new SimplePunch(this.m_employeeId, this.m_deviceId);
                copyPunch.OriginalDate = this.OriginalDate;
                copyPunch.OriginalTime = this.OriginalTime;
            }
            else
            {
                copyPunch = new SimplePunch(this.m_employeeId, this.m_deviceId, this.m_originalDateTime);
            }

            // Current values go through the setters; InOutState and OverwriteOriginalEvent are not
            // copied and keep UNKNOWN and false from the constructor.
            copyPunch.DateTime = this.m_dateTime;
            copyPunch.EventId = this.m_eventId;
            copyPunch.Virtual = this.m_virtual;
            copyPunch.Processed = this.m_processed;
            copyPunch.ValueDate = this.m_valueDate;

            return copyPunch;
        }

        public override SavePunchResult SavePunch(IDB transaction, string companyId)
        {
            // Taken before the base save, so the condition below describes the punch as it was
            // written.
            bool originalSaved = m_isNewPunch || !this.m_isRounded;
            SavePunchResult result = base.SavePunch(transaction, companyId);

            // After saving a punch with device "###" that was new or not rounded, the original is
            // moved to the current time so later saves find the row by the key it now has.
            if (result == SavePunchResult.Ok && this.m_deviceId == "###" && originalSaved)//A los marcajes virtuales no se les hace el redondeo aquí
            {
                this.m_originalDateTime = this.m_dateTime;
            }

            return result;
        }

    }
}
