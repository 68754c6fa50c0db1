using TelneBex.ChangeLog;
using Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Database.Enterprise.Punches
{
    /// <summary>
    /// Wrapper de fichaje integral
    /// </summary>
    public class SimplePunch : ISimplePunch
    {
        /// <summary>
        /// La fecha y hora original del fichaje
        /// </summary>
        private DateTime m_originalDateTime;

        /// <summary>
        /// Id de UTC original
        /// </summary>
        private float m_originalUTC;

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
        /// Indica si debe sobreescribirse el evento original si el evento actual es manual
        /// </summary>
        private bool m_overwriteOriginalEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public SimplePunch()
        {
            // A punch made with this constructor is treated as an existing record, so setters
            // change only the current values.
            m_isNewPunch = false;
            m_inOutState = CommonData.Enterprise.InOutState.Unknown;
            // By default the original event is not overwritten, even for manual punches.
            m_overwriteOriginalEvent = false;

            m_table = "FICHAJES";
        }

        /// <summary>
        /// Constructor 2
        /// </summary>
        /// <param name="employeeId">Id de empleado</param>
        /// <param name="deviceId">Id de terminal</param>
        public SimplePunch(string employeeId, string deviceId)
            : base(employeeId, deviceId)
        {
            m_originalDeviceId = deviceId;
            m_inOutState = CommonData.Enterprise.InOutState.Unknown;
            m_overwriteOriginalEvent = false;

            m_table = "FICHAJES";
        }

        /// <summary>
        /// Constructor 3
        /// </summary>
        /// <param name="employeeId">Id de empleado</param>
        /// <param name="originalDeviceId">Id original de terminal</param>
        /// <param name="originalDateTime">Fecha y hora original</param>
        /// <remarks>Los nuevos fichajes no tienen fecha y hora actual, pero ya tienen original</remarks>
        public SimplePunch(string employeeId, string originalDeviceId,
            DateTime originalDateTime) : this()
        {
            m_employeeId = employeeId;
            m_originalDeviceId = originalDeviceId;
            m_originalDateTime = originalDateTime;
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
                // The key uses the original moment when one is set, so a rounded punch keeps the
                // key it was stored under; DateTime.MinValue means no original.
                var refDateTime = m_dateTime == m_originalDateTime ? m_dateTime : m_originalDateTime != DateTime.MinValue ? m_originalDateTime : m_dateTime;
                string[] values = {
                    EmployeeId, Conversor.DateToString(refDateTime.Date),
                    Conversor.TimeToString(refDateTime.TimeOfDay, true), Utc.ToString("#0.##")
                };

                // Empty parts are dropped from the joined key.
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
                if (m_dateTime.Date == value.Date)
                    return;

                m_dateTime = Conversor.MergeDateTime(value, m_dateTime.TimeOfDay);
                m_dateModified = true;

                // While the punch is new its original follows every date change; after that only
                // the current date moves.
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

                // The original event follows the current one only until the punch is stored.
                if (m_isNewPunch)
                    m_originalEventId = m_eventId;
            }
        }

        /// <summary>
        /// Fecha y hora originales del fichaje real
        /// </summary>
        public DateTime OriginalDateTime => m_originalDateTime;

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

                // This changes only the in-memory original and sets no flag, so it adds no column
                // to the update.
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
        /// UTC real del fichaje real
        /// </summary>
        public float OriginalUTC
        {
            get { return m_originalUTC; }
            // Kept apart from the current UTC; GetUtc returns this value once the UTC has changed.
            set { m_originalUTC = value; }
        }

        /// <summary>
        /// Indica si este fichaje procede de haber sido redondeado
        /// </summary>
        public bool IsRounded => m_originalDateTime != m_dateTime;

        /// <summary>
        /// Indica si debe sobreescribirse el evento original si el evento actual es manual
        /// </summary>
        public bool OverwriteOriginalEvent
        {
            get { return m_overwriteOriginalEvent; }
            set { m_overwriteOriginalEvent = value; }
        }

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
                m_inOutStateChanged = true;
            }
        }

        /// <summary>
        /// Realiza un redondeo sobre el fichaje
        /// </summary>
        /// <param name="dateTime">Fecha y hora redondeada</param>
        public void RoundOffPunch(DateTime dateTime)
        {
            // The flag is set first so that on save a rounded manual punch keeps its original date
            // and time columns.
            m_isRounded = true;
            DateTime = dateTime;
        }

        /// <summary>
        /// Devuelve todos los campos que componen el fichaje
        /// </summary>
        /// <returns>Array de campos en el orden correcto</returns>
        protected override string[] GetModifiedFields()
        {
            var fields = new List<string>();

            if (m_isNewPunch)
                fields.Add("IdEmpleado");

            fields.Add("IdTerminal");

            if (m_eventModified || m_isNewPunch)
            {
                fields.Add("IdIncidencia");

                // Unlike NSSimplePunch, a manual punch overwrites its original event only when
                // OverwriteOriginalEvent is set.
                if ((m_overwriteOriginalEvent && IsManualCheck()) || m_isNewPunch)
                    fields.Add("IdIncidenciaOriginal");
            }

            if (m_dateModified || m_isNewPunch)
            {
                fields.Add("Fecha");

                // A rounded manual punch keeps its unrounded original date.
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

            // UTC depends on its own change flag, not on the punch being new, so a new punch with
            // an unchanged UTC omits it.
            if (m_utcChanged)
            {
                fields.Add("UTC");
            }

            return fields.ToArray();
        }

        /// <summary>
        /// Devuelve los valores de campo guardados
        /// </summary>
        /// <returns>Array con los valores de campo que van a ser actualizados</returns>
        protected override string[] GetModifiedValues()
        {
            var values = new List<string>();

            if (m_isNewPunch)
                values.Add(m_employeeId);

            values.Add(m_deviceId);

            if (m_eventModified || m_isNewPunch)
            {
                values.Add(m_eventId);

                if ((m_overwriteOriginalEvent && IsManualCheck()) || m_isNewPunch)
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
                values.Add((m_processed || ViolatesRule()) ? Conversor.DateToString(m_valueDate) : string.Empty);

            if (m_utcChanged)
                values.Add(m_utc.ToString("#0.##", System.Globalization.CultureInfo.InvariantCulture));

            return values.ToArray();
        }

        /// <summary>
        /// Devuelve el campo de fecha de fichaje para la operación de compensación
        /// </summary>
        /// <returns>String con el nombre de campo</returns>
        protected override string GetPunchDateField()
        {
            return "FechaOriginal";
        }

        /// <summary>
        /// Devuelve el campo de hora de fichaje para la operación de compensación
        /// </summary>
        /// <returns>String con el nombre de campo</returns>
        protected override string GetPunchTimeField()
        {
            return "HoraOriginal";
        }

        /// <summary>
        /// Devuelve la fecha y hora del fichaje/punto
        /// </summary>
        /// <returns>DateTime con la fecha y hora del fichaje</returns>
        protected override DateTime GetPunchDateTime()
        {
            if (m_dateTime == m_originalDateTime)
                return m_dateTime;

            return m_originalDateTime != DateTime.MinValue ? m_originalDateTime : m_dateTime;
        }

        /// <summary>
        /// Devuelve el UTC que debe guardarse
        /// </summary>
        /// <returns>Cadena con el valor UTC</returns>
        protected override string GetUtc()
        {
            // Once the UTC has changed, the original UTC is returned instead of the current one.
            return (m_utcChanged ? m_originalUTC : m_utc).ToString("#0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Anula los cambios sobre el fichaje
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            // The current moment and event return to their originals and the flags are cleared, so
            // a save after Reset writes only the always-written columns plus any still-set flags
            // from the base class.
            m_dateTime = m_originalDateTime;
            m_eventId = m_originalEventId;
            // In/out state goes back to Unknown, not to a stored earlier value.
            m_inOutState = CommonData.Enterprise.InOutState.Unknown;

            m_dateModified = false;
            m_timeModified = false;
            m_eventModified = false;

            m_inOutStateChanged = false;
        }

        /// <summary>
        /// Devuelve el fichaje en formato xml
        /// </summary>
        /// <param name="bEmpty">Indica si el xml se devuelve vacio o no</param>
        /// <returns>Cadena xml con los datos del fichaje</returns>
        public string ToXml(bool bEmpty)
        {
            XmlDocument document = new XmlDocument();
            // With bEmpty the result is just an empty Check element.
            document.LoadXml("<Check/>");
            if (!bEmpty)
            {
                XmlElement element = document.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.EmployeeId));
                element.InnerText = m_employeeId;
                document.DocumentElement.AppendChild(element);

                element = document.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Date));
                element.InnerText = Conversor.DateToString(m_dateTime.Date);
                document.DocumentElement.AppendChild(element);

                element = document.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Time));
                element.InnerText = Conversor.TimeToString(m_dateTime.TimeOfDay, true, ":");
                document.DocumentElement.AppendChild(element);

                element = document.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.OriginalDate));
                element.InnerText = Conversor.DateToString(m_originalDateTime.Date);
                document.DocumentElement.AppendChild(element);

                element = document.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.OriginalTime));
                element.InnerText = Conversor.TimeToString(m_originalDateTime.TimeOfDay, true, ":");
                document.DocumentElement.AppendChild(element);

                element = document.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.IncidentId));
                element.InnerText = m_eventId;
                document.DocumentElement.AppendChild(element);

                element = document.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.Processed));
                element.InnerText = Conversor.BoolToString(m_processed);
                document.DocumentElement.AppendChild(element);

                element = document.CreateElement(LogHeaderManager.GetDatabaseHeader(LogHeaders.ValueDate));
                // The value date is exported only for processed punches, the same rule as in
                // NSSimplePunch storage.
                if (m_processed)
                    element.InnerText = Conversor.DateToString(m_valueDate);
                else
                    element.InnerText = string.Empty;
                document.DocumentElement.AppendChild(element);
            }

            return document.OuterXml;
        }

        /// <summary>
        /// Copia este objeto
        /// </summary>
        /// <returns>Nueva instancia</returns>
        public SimplePunch Copy()
        {
            // For a new punch the original is rebuilt from its date and time parts; for an
            // existing one the stored value is used.
            var originalDateTime = m_isNewPunch ? OriginalDate.Add(OriginalTime) : m_originalDateTime;

            var punch = Punches.Builder.PunchBuilderManager.CreateSimplePunch(m_employeeId,
                m_deviceId, m_utc, m_dateTime, originalDateTime, m_valueDate, m_eventId, m_virtual,
                m_processed, m_isNewPunch, null).WithVerifyMode(m_verifyMode).WithTemperature(m_temperature)
                .IsMasked(m_masked).Build();

            return punch;
        }

        /// <summary>
        /// Guarda los datos del fichaje en la base de datos
        /// </summary>
        /// <param name="dbManager">Gestor de DB</param>
        /// <param name="transaction">Transacción actual</param>
        /// <param name="companyId">Id de la DB</param>
        /// <param name="checkRepeated">Indica si deben filtrarse o no repetidos</param>
        /// <param name="savePunchesExport">Indica si debe comprobarse si debe grabarse el fichaje para exportacíon a terceros</param>
        /// <returns>Resultado de la operación</returns>
        public override CommonData.Enterprise.SavePunchResult SavePunch(BD.DbManagerBase dbManager, BD.IDB transaction, string companyId, bool checkRepeated, bool savePunchesExport = false)
        {
            var originalSaved = m_isNewPunch || !m_isRounded;
            var result = base.SavePunch(dbManager, transaction, companyId, checkRepeated, savePunchesExport);

            // After a successful save of a manual punch that was new or not rounded the original
            // is aligned with the current moment, as the database now holds both the same.
            if (result == CommonData.Enterprise.SavePunchResult.OK &&
                IsManualCheck() && originalSaved)
                m_originalDateTime = m_dateTime;

            return result;
        }

        protected override string GetDatesString()
        {
            var datesSuffix = base.GetDatesString();

            // The suffix is padded to a fixed width so log lines line up; it stays empty when the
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
            var inOutSuffix = string.Format("[{0}]", InOutState).PadRight(9);

            var stringsSuffix = base.GetStringsString();
            
            return inOutSuffix + stringsSuffix;
        }
    }
}
