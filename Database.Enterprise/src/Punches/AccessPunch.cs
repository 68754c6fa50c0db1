/*
 * Maps access-controller punches to rows of the FICHAJES_ACCESO table. Both classes supply only a
 * column list and a matching value list. For AccessPunch, ISimplePunch.SavePunch reads those lists
 * and either inserts every column for a new punch or updates an existing row. An update writes
 * only the changed columns plus the terminal, denial and UTC columns, which are written on every
 * save. Each list is built from the same chain of conditions, so the n-th field always pairs with
 * the n-th value. NSAccessPunch writes fewer identity columns on insert than AccessPunch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.CodeLenghts;
using Utils;
using InOutState = CommonData.Enterprise.InOutState;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;
using BD;
using ExtensionMethods;
using CommonData.Enterprise;
using Licences;
namespace Database.Enterprise.Punches
{
    using CommonData.Class;
    using CommonData.Constants;
    using CommonData.Devices;
    using CommonData;
    using Database.Enterprise.Language;
    using Shared.Common;

    /// <summary>
    /// Punch from Access controller
    /// </summary>
    public class AccessPunch : ISimplePunch
    {
        /// <summary>
        /// Written to the Denegado column on every save, whether the punch is new or already
        /// stored.
        /// </summary>
        protected bool m_accessDenied;
        /// <summary>
        /// Center, department and card are sent only when the punch is new, so changing them on a
        /// stored punch leaves its row unchanged.
        /// </summary>
        protected string m_centerId;
        protected string m_departmentId;
        protected string m_card;

        /// <summary>
        /// Leaves m_isNewPunch at its default of false, so SavePunch treats the object as an
        /// existing row and updates it through the GetKey condition.
        /// </summary>
        public AccessPunch ()
        {
            m_table = "FICHAJES_ACCESO";
        }
        /// <summary>
        /// The base constructor marks the punch as new and holding a value, so the first SavePunch
        /// inserts it.
        /// </summary>
        public AccessPunch (string employeeId, string deviceId) : base (employeeId, deviceId)
        {
            m_deviceId = deviceId;
            m_table = "FICHAJES_ACCESO";
        }

        /// <summary>
        /// Chains to the parameterless constructor rather than the id-taking base one, so the punch
        /// is not marked new. The fields are assigned directly, bypassing the DateTime setter, so
        /// no modified flags are raised.
        /// </summary>
        public AccessPunch (string employeeId, string deviceId, DateTime dateTime) : this()
        {
            m_employeeId = employeeId;
            m_dateTime = dateTime;
            m_deviceId = deviceId;
        }

        public bool AccessDenied
        {
            get { return m_accessDenied; }
            set { m_accessDenied = value; }
        }

        public virtual string CenterId
        {
            get { return m_centerId; }
            set { m_centerId = value; }
        }

        public virtual string DepartmentId
        {
            get { return m_departmentId; }
            set { m_departmentId = value; }
        }

        public virtual string Card
        {
            get { return m_card; }
            set { m_card = value; }
        }

        /// <summary>
        /// Every Add here has a twin in GetModifiedValues under the same condition, and their order
        /// must match. Example: a new punch yields ten columns: IdEmpleado, Tarjeta, IdCentro,
        /// IdUbicacion, IdTerminal, IdIncidencia, Fecha, Hora, Denegado and UTC. A stored punch
        /// whose time alone changed yields IdTerminal, Hora, Denegado and UTC.
        /// </summary>
        protected override string[] GetModifiedFields()
        {
            List<string> fields = new List<string>();
            if (m_isNewPunch)
            {
                fields.Add("IdEmpleado");
                fields.Add("Tarjeta");
                fields.Add("IdCentro");
                fields.Add("IdUbicacion");
            }

            // The terminal column is written on every save, new or update.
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
            fields.Add("UTC");

            return fields.ToArray();
        }

        /// <summary>
        /// Must yield values in exactly the field order of GetModifiedFields. Note that the
        /// department id is the value paired with the IdUbicacion column.
        /// </summary>
        protected override string[] GetModifiedValues()
        {
            List<string> values = new List<string>();

            if (m_isNewPunch)
            {
                values.Add(m_employeeId);
                values.Add(m_card);
                values.Add(m_centerId);
                values.Add(m_departmentId);
            }

            values.Add(m_deviceId);

            if (m_eventModified || m_isNewPunch)
            {
                values.Add(m_eventId);
            }

            if (m_dateModified || m_isNewPunch)
            {
                // Date and time both come from the single m_dateTime, so assigning DateTime raises
                // both flags and writes both Fecha and Hora.
                values.Add(Conversor.DateToString(m_dateTime));
            }

            if (m_timeModified || m_isNewPunch)
            {
                values.Add(Conversor.TimeToString(m_dateTime.TimeOfDay, true)); // TSQL friendly!
            }
            
            values.Add(Conversor.BoolToString(m_accessDenied));
            // A comma decimal separator becomes a dot, so an offset such as 1.5 is always stored
            // as "1.5" whatever the culture, as in the NS variant.
            values.Add(m_utc.ToString("#0.##").ReplaceOcurrences(",", "."));

            return values.ToArray();
        }
    }

    /// <summary>
    /// Same properties and table as AccessPunch, but on insert IdEmpleado is the only identity
    /// column written. Card, center and department are kept in memory and never sent.
    /// </summary>
    public class NSAccessPunch : QUAVEVIOSimplePunch
    {
        protected bool m_accessDenied;
        protected string m_centerId;
        protected string m_departmentId;
        protected string m_card;

        /// <summary>
        /// Sets m_isNewPunch false explicitly, so an object built this way is saved as an update of
        /// an existing row.
        /// </summary>
        public NSAccessPunch()
        {
            m_isNewPunch = false;
            m_table = "FICHAJES_ACCESO";
        }
        public NSAccessPunch (string employeeId, string deviceId) : base (employeeId, deviceId)
        {
            m_deviceId = deviceId;
            m_table = "FICHAJES_ACCESO";
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the punch is not new, and assigns fields
        /// directly without raising modified flags.
        /// </summary>
        public NSAccessPunch (string employeeId, string deviceId, DateTime dateTime) : this()
        {
            m_employeeId = employeeId;
            m_dateTime = dateTime;
            m_deviceId = deviceId;
        }

        public bool AccessDenied
        {
            get { return m_accessDenied; }
            set { m_accessDenied = value; }
        }

        public virtual string CenterId
        {
            get { return m_centerId; }
            set { m_centerId = value; }
        }

        public virtual string DepartmentId
        {
            get { return m_departmentId; }
            set { m_departmentId = value; }
        }

        public virtual string Card
        {
            get { return m_card; }
            set { m_card = value; }
        }

        /// <summary>
        /// Keeps the pairing with GetModifiedValues. A new punch yields seven columns: IdEmpleado,
        /// IdTerminal, IdIncidencia, Fecha, Hora, Denegado and UTC. A stored punch yields at least
        /// IdTerminal, Denegado and UTC.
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
            fields.Add("UTC");

            return fields.ToArray();
        }

        /// <summary>
        /// Values follow exactly the order of the fields above; only the employee id is added for a
        /// new punch ahead of the always-present terminal.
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
                values.Add(Conversor.TimeToString(m_dateTime.TimeOfDay, true)); // TSQL friendly!
            }

            values.Add(Conversor.BoolToString(m_accessDenied));
            values.Add(m_utc.ToString("#0.##").ReplaceOcurrences(",", "."));

            return values.ToArray();
        }
    }
}
