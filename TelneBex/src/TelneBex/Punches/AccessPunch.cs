/*
 * Represents one employee access record in the FICHAJES_ACCESO table. It gives the base punch
 * class the columns, values and row key it needs to save the record. The two-argument constructor
 * makes a new punch. The three-argument one describes a punch that is already stored and remembers
 * its saved date and time. The field and value lists are built by the same sequence of conditions,
 * so they stay aligned by position.
 */
using System;
using System.Collections.Generic;
using BD;
using Utils;
using NorreTra.Punches;
using NorreTra.Workday;

namespace TelneBex.Punches
{
    /// <summary>
    /// Guarda un acceso de un empleado
    /// </summary>
    public class AccessPunch : ISimplePunch
    {
        /// <summary>
        /// Written to the Denegado column on every save.
        /// </summary>
        private bool m_accessDenied;
        /// <summary>
        /// The date and time the row was stored with. Only the constructor for an existing punch
        /// sets it, so GetKey can still find the row after DateTime changes.
        /// </summary>
        private DateTime? m_storedDateTime;

        public AccessPunch(string employeeId, string deviceId) : base(employeeId, deviceId)
        {
            m_deviceId = deviceId;
            m_table = "FICHAJES_ACCESO";
        }

        /// <summary>
        /// Describes a punch that is already in the table. It is not new, so a save includes only
        /// the fields flagged as modified, plus terminal and denial.
        /// </summary>
        public AccessPunch(string employeeId, string deviceId, DateTime dateTime)
        {
            m_employeeId = employeeId;
            m_dateTime = dateTime;
            m_storedDateTime = dateTime;
            m_deviceId = deviceId;
            m_isNewPunch = false;
            m_table = "FICHAJES_ACCESO";
        }

        public bool AccessDenied
        {
            get
            {
                return m_accessDenied;
            }
            set
            {
                m_accessDenied = value;
            }
        }

        /// <summary>
        /// Each name added here has its value at the same index in GetModifiedValues, so changing
        /// one method without the other pairs columns with the wrong values. For an existing punch
        /// whose time alone changed, the fields are IdTerminal, Hora and Denegado.
        /// </summary>
        protected override string[] GetModifiedFields()
        {
            List<string> fields = new List<string>();
            if (m_isNewPunch)
            {
                fields.Add("IdEmpleado");
            }
            fields.Add("IdTerminal");
            if (m_eventModified || m_isNewPunch)
            {
                fields.Add("IdIncidencia");
            }
            if (m_dateModified || m_isNewPunch)
            {
                fields.Add("Fecha");
            }
            if (m_timeModified || m_isNewPunch)
            {
                fields.Add("Hora");
            }
            fields.Add("Denegado");

            return fields.ToArray();
        }

        /// <summary>
        /// Uses the same conditions and order as GetModifiedFields. For the time-only example the
        /// values are the device id, the time string and the denial flag string.
        /// </summary>
        protected override string[] GetModifiedValues()
        {
            List<string> values = new List<string>();
            if (m_isNewPunch)
            {
                values.Add(m_employeeId);
            }
            values.Add(m_deviceId);
            if (m_eventModified || m_isNewPunch)
            {
                values.Add(m_eventId);
            }
            if (m_dateModified || m_isNewPunch)
            {
                values.Add(Conversor.DateToString(m_dateTime));
            }
            if (m_timeModified || m_isNewPunch)
            {
                values.Add(Conversor.TimeToString(m_dateTime.TimeOfDay, true));
            }
            values.Add(Conversor.BoolToString(m_accessDenied));

            return values.ToArray();
        }

        /// <summary>
        /// Employee, date and time identify the row. After a date or time change, the key is built
        /// from the stored value, not the new one.
        /// </summary>
        protected override string GetKey()
        {
            DateTime keyDateTime = (m_isNewPunch || !m_storedDateTime.HasValue) ? m_dateTime : m_storedDateTime.Value;
            return string.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND Hora = '{2}'", EscapeSql(m_employeeId), Conversor.DateToString(keyDateTime), Conversor.TimeToString(keyDateTime.TimeOfDay, true));
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil. Null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The copy is built with the new-punch constructor and carries no stored date and time, so
        /// its key always uses its own DateTime.
        /// </summary>
        public AccessPunch Copy()
        {
            return new AccessPunch(m_employeeId, m_deviceId) 
            {
                DateTime = m_dateTime, EventId = m_eventId, Virtual = m_virtual, AccessDenied = m_accessDenied
            };
        }
    }
}
