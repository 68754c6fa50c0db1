using Utils;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Database.Enterprise.Punches
{
    /// <summary>
    /// Describe un registro de fichaje y sus operaciones
    /// </summary>
    public class NSSimplePunch : QUAVEVIOSimplePunch
    {
        /// <summary>
        /// La fecha y hora original del fichaje
        /// </summary>
        private DateTime m_originalDateTime;

        /// <summary>
        /// Id de terminal original
        /// </summary>
        private string m_originalDeviceId;

        /// <summary>
        /// Id de evento original
        /// </summary>
        private string m_originalEventId;

        /// <summary>
        /// El estado de entrada/salida del fichaje
        /// </summary>
        private CommonData.Enterprise.InOutState m_inOutState;

        /// <summary>
        /// Controla si se ha modificado el estado dentro/fuera
        /// </summary>
        private bool m_inOutStateChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public NSSimplePunch()
        {
            // A punch made with this constructor is treated as an existing record, so setters
            // change only the current date, time and event, never the originals.
            m_isNewPunch = false;
            m_inOutState = CommonData.Enterprise.InOutState.Unknown;

            // Every column name produced by GetModifiedFields belongs to this table.
            m_table = "FICHAJES";
        }

        /// <summary>
        /// Constructor 2
        /// </summary>
        /// <param name="employeeId">Id de empleado</param>
        /// <param name="deviceId">Id de terminal</param>
        public NSSimplePunch(string employeeId, string deviceId)
            : base(employeeId, deviceId)
        {
            // The original terminal starts equal to the current one so the device suffix in
            // GetDeviceString can show where the punch was first read.
            m_originalDeviceId = deviceId;
            m_inOutState = CommonData.Enterprise.InOutState.Unknown;

            m_table = "FICHAJES";
        }

        /// <summary>
        /// Constructor 3
        /// </summary>
        /// <param name="employeeId">Id de empleado</param>
        /// <param name="originalDeviceId">Id original de terminal</param>
        /// <param name="originalDateTime">Fecha y hora original</param>
        /// <remarks>Los nuevos fichajes no tienen fecha y hora actual, pero ya tienen original</remarks>
        public NSSimplePunch(string employeeId, string originalDeviceId,
            DateTime originalDateTime) : this()
        {
            m_employeeId = employeeId;
            m_originalDeviceId = originalDeviceId;
            m_originalDateTime = originalDateTime;
            // Current and original values start equal, so IsRounded is false until the current
            // date or time is moved.
            m_dateTime = originalDateTime;
            m_deviceId = originalDeviceId;
        }

        /// <summary>
        /// Establece la clave de fichaje
        /// </summary>
        public override string Key
        {
            get
            {
                // The key is built on the original moment whenever one is set, so a rounded punch
                // keeps the key it was stored under; DateTime.MinValue means no original was ever
                // set, and then the current moment is used.
                var refDateTime = m_dateTime == m_originalDateTime ? m_dateTime : m_originalDateTime != DateTime.MinValue ? m_originalDateTime : m_dateTime;
                string[] values = {
                    EmployeeId, Conversor.DateToString(refDateTime.Date),
                    Conversor.TimeToString(refDateTime.TimeOfDay, true), Utc.ToString("#0.##")
                };

                // Empty parts are dropped, so a punch without an employee gives a key with three
                // parts instead of four.
                return string.Join(";", values.Where(v => !string.IsNullOrEmpty(v)));
            }
        }

        /// <summary>
        /// Establece la fecha del fichaje
        /// </summary>
        public override DateTime Date
        {
            get { return m_dateTime.Date; }
            set
            {
                // Setting the same date leaves the modified flag off, so the Fecha column is not
                // rewritten.
                if (m_dateTime.Date == value.Date)
                    return;

                m_dateTime = Conversor.MergeDateTime(value, m_dateTime.TimeOfDay);
                m_dateModified = true;

                // A new punch has not been saved yet, so its original follows every edit; after
                // the first save only the current date moves.
                if (m_isNewPunch)
                    m_originalDateTime = m_dateTime;
            }
        }

        /// <summary>
        /// Establece la hora del fichaje
        /// </summary>
        public override TimeSpan Time
        {
            get { return m_dateTime.TimeOfDay; }
            set
            {
                // Only a real change of time sets the flag that adds the Hora column to the
                // update.
                if (m_dateTime.TimeOfDay == value)
                    return;

                m_dateTime = Conversor.MergeDateTime(m_dateTime.Date, value);
                m_timeModified = true;

                if (m_isNewPunch)
                    m_originalDateTime = m_dateTime;
            }
        }

        /// <summary>
        /// Establece el evento del fichaje
        /// </summary>
        public override string EventId
        {
            get { return m_eventId; }
            set
            {
                if (m_eventId == value)
                    return;

                m_eventId = value;
                m_eventModified = true;

                // The original event follows the current one only while the punch is new.
                if (m_isNewPunch)
                    m_originalEventId = m_eventId;
            }
        }

        /// <summary>
        /// Fecha original del fichaje real
        /// </summary>
        public DateTime OriginalDate
        {
            get { return m_originalDateTime.Date; }
            set
            {
                if (m_originalDateTime.Date == value.Date)
                    return;

                // This changes only the in-memory original; no flag is set, so it never adds a
                // column to the update by itself.
                m_originalDateTime = Conversor.MergeDateTime(value, m_originalDateTime.TimeOfDay);
            }
        }

        /// <summary>
        /// Hora original del fichaje real
        /// </summary>
        public TimeSpan OriginalTime
        {
            get { return m_originalDateTime.TimeOfDay; }
            set
            {
                if (m_originalDateTime.TimeOfDay == value)
                    return;

                m_originalDateTime = Conversor.MergeDateTime(m_originalDateTime.Date, value);
            }
        }

        /// <summary>
        /// Indica si este fichaje procede de haber sido redondeado
        /// </summary>
        public bool IsRounded => m_originalDateTime != m_dateTime;

        /// <summary>
        /// Dispositivo original que realizó el fichaje
        /// </summary>
        public string OriginalDeviceId => m_originalDeviceId;

        /// <summary>
        /// Estado de dentro/fuera del fichaje
        /// </summary>
        public CommonData.Enterprise.InOutState InOutState
        {
            get { return m_inOutState; }
            set
            {
                if (m_inOutState == value)
                    return;

                m_inOutState = value;
                // Estado is written only when this flag is set, and new punches do not write it
                // unless it was changed.
                m_inOutStateChanged = true;
            }
        }

        /// <summary>
        /// Realiza un redondeo sobre el fichaje
        /// </summary>
        /// <param name="dateTime">Fecha y hora redondeada</param>
        public void RoundOffPunch(DateTime dateTime)
        {
            // The flag must be set before the assignment so that, on save, a rounded manual punch
            // keeps its original date and time columns.
            m_isRounded = true;
            DateTime = dateTime;
        }

        /// <summary>
        /// Column names for the update; the order must match GetModifiedValues item by item, since
        /// the two arrays are paired by position.
        /// </summary>
        protected override string[] GetModifiedFields()
        {
            var fields = new List<string>();

            if (m_isNewPunch)
                fields.Add("IdEmpleado");

            // The terminal is always written, even when it did not change, so every update has at
            // least one column.
            fields.Add("IdTerminal");

            if (m_eventModified || m_isNewPunch)
            {
                fields.Add("IdIncidencia");

                // Manual punches, like new ones, also overwrite the original event with the
                // current event.
                if (IsManualCheck() || m_isNewPunch)
                    fields.Add("IdIncidenciaOriginal");
            }

            if (m_dateModified || m_isNewPunch)
            {
                fields.Add("Fecha");

                // A manual punch that was not rounded overwrites its original date too; a rounded
                // one keeps the unrounded original.
                if ((IsManualCheck() && !m_isRounded) || m_isNewPunch)
                    fields.Add("FechaOriginal");
            }

            if (m_timeModified || m_isNewPunch)
            {
                fields.Add("Hora");

                if ((IsManualCheck() && !m_isRounded) || m_isNewPunch)
                    fields.Add("HoraOriginal");
            }

            if (m_isNewPunch || m_virtualChanged)
                fields.Add("Virtual");

            if (m_processedModified || m_isNewPunch)
                fields.Add("Cerrado");

            if (m_inOutStateChanged)
                fields.Add("Estado");

            if (m_valueDateModified || m_isNewPunch)
                fields.Add("FechaValor");

            // UTC and coordinates are only written when the punch is inserted; later updates never
            // change them.
            if (m_isNewPunch)
            {
                fields.Add("UTC");

                if (!string.IsNullOrEmpty(m_longitude))
                    fields.Add("Longitud");

                if (!string.IsNullOrEmpty(m_latitude))
                    fields.Add("Latitud");
            }
            
            return fields.ToArray();
        }

        /// <summary>
        /// Values in the same order and under the same conditions as GetModifiedFields; any
        /// condition changed there must change here too.
        /// </summary>
        protected override string[] GetModifiedValues()
        {
            var values = new List<string>();

            if (m_isNewPunch)
                values.Add(m_employeeId);

            values.Add(m_deviceId);

            if (m_eventModified || m_isNewPunch)
            {
                values.Add(m_eventId);

                if (IsManualCheck() || m_isNewPunch)
                    values.Add(m_eventId);
            }

            if (m_dateModified || m_isNewPunch)
            {
                values.Add(Conversor.DateToString(m_dateTime));

                if ((IsManualCheck() && !m_isRounded) || m_isNewPunch)
                    values.Add(Conversor.DateToString(m_dateTime));
            }

            if (m_timeModified || m_isNewPunch)
            {
                values.Add(Conversor.TimeToString(m_dateTime.TimeOfDay,
                    true));

                if ((IsManualCheck() && !m_isRounded) || m_isNewPunch)
                    values.Add(Conversor.TimeToString(m_dateTime.TimeOfDay,
                        true));
            }

            if (m_isNewPunch || m_virtualChanged)
                values.Add(Conversor.BoolToString(m_virtual));

            if (m_processedModified || m_isNewPunch)
                values.Add(Conversor.BoolToString(m_processed));

            if (m_inOutStateChanged)
                values.Add(((int)m_inOutState).ToString());

            if (m_valueDateModified || m_isNewPunch)
                values.Add(m_processed ? Conversor.DateToString(m_valueDate) : string.Empty);

            if (m_isNewPunch)
            {
                // Decimal commas become dots so the number does not depend on the current culture;
                // for example 1,5 is written as 1.5.
                values.Add(m_utc.ToString("#0.##").ReplaceOcurrences(",", "."));

                if (!string.IsNullOrEmpty(m_longitude))
                    values.Add(m_longitude.ReplaceOcurrences(",", "."));

                if (!string.IsNullOrEmpty(m_latitude))
                    values.Add(m_latitude.ReplaceOcurrences(",", "."));
            }

            return values.ToArray();
        }

        protected override string GetPunchDateField()
        {
            // Punch lookups search by the original columns, which keep the unrounded moment.
            return "FechaOriginal";
        }

        protected override string GetPunchTimeField()
        {
            return "HoraOriginal";
        }

        /// <summary>
        /// Same rule as Key: the original moment is preferred when set, so rounding does not change
        /// which record is matched.
        /// </summary>
        protected override DateTime GetPunchDateTime()
        {
            if (m_dateTime == m_originalDateTime)
                return m_dateTime;

            return m_originalDateTime != DateTime.MinValue ? m_originalDateTime : m_dateTime;
        }

        /// <summary>
        /// Copia este objeto
        /// </summary>
        /// <returns>Nueva instancia</returns>
        public NSSimplePunch Copy()
        {
            // For a new punch the original is rebuilt from its date and time parts; for an
            // existing one the stored value is used directly.
            var originalDateTime = m_isNewPunch ? OriginalDate.Add(OriginalTime) : m_originalDateTime;

            var punch = Punches.Builder.NSPunchBuilderManager.CreateSimplePunch(m_employeeId,
                m_deviceId, m_utc, m_dateTime, originalDateTime, m_valueDate, m_eventId, m_virtual,
                m_processed, m_isNewPunch).Build();

            return punch;
        }

        /// <summary>
        /// Guarda los datos del fichaje en la base de datos
        /// </summary>
        /// <param name="dbManager">Gestor de DB</param>
        /// <param name="transaction">Transacción actual</param>
        /// <param name="dbId">Id de la DB</param>
        /// <param name="checkRepeated">Indica si deben filtrarse o no repetidos</param>
        /// <returns>Resultado de la operación</returns>
        public override CommonData.Enterprise.SavePunchResult SavePunch(BD.DbManagerBase dbManager, BD.TELVORIA transaction, string dbId, bool checkRepeated)
        {
            // After a successful save of a manual punch that was new or not rounded the original
            // is aligned with the current moment, as the database now holds both the same.
            var originalSaved = m_isNewPunch || !m_isRounded;
            var result = base.SavePunch(dbManager, transaction, dbId, checkRepeated);

            if (result == CommonData.Enterprise.SavePunchResult.OK &&
                IsManualCheck() && originalSaved)
                m_originalDateTime = m_dateTime;

            return result;
        }

        protected override string GetDatesString()
        {
            var datesSuffix = base.GetDatesString();

            // The suffix is padded to fixed width so log lines line up; it stays empty when the
            // original equals the base date and time.
            var originalDateSuffix = ((DateTime.Equals(OriginalDate.Add(OriginalTime))) ? string.Empty :
                string.Format("[Orig {0:G}]", OriginalDate.Add(OriginalTime))).PadRight(26);

            var newDateSuffix = ((DateTime.Equals(Date.Add(Time))) ? string.Empty :
                string.Format("[Pun {0:G}]", Date.Add(Time))).PadRight(25);

            return datesSuffix + originalDateSuffix + newDateSuffix;
        }

        protected override string GetDeviceString()
        {
            var deviceSuffix = base.GetDeviceString();

            var deviceOriginalSuffix = (string.IsNullOrEmpty(OriginalDeviceId) ? string.Empty :
                "[DevOrig " + OriginalDeviceId + "]").PadRight(13);

            return deviceSuffix + deviceOriginalSuffix;
        }

        protected override string GetStringsString()
        {
            // In/out state comes first, padded to nine characters, before the base text.
            var inOutSuffix = string.Format("[{0}]", InOutState).PadRight(9);

            var stringsSuffix = base.GetStringsString();
            
            return inOutSuffix + stringsSuffix;
        }
    }
}
