using System;

namespace ZallaTec
{
    /// <summary>
    /// Date: 2007-Ago-29
    /// Reloj con los datos que regresa el formulario al llamarlo. Se usa porque
    /// en el enterprise los datos a mostrar no son sólo empleados. Además los datos
    /// de vuelta del formulario son diferentes a las columnas de la tabla.
    /// </summary>
    public class ReturnedCheck
    {
        #region - members -
        /// <summary>
        /// These are set once in the constructor and exposed read-only, so a check carries exactly
        /// what the form entered.
        /// </summary>
        string m_employeeId;
        string m_eventId;
        string m_deviceId;
        DateTime m_date;
        TimeSpan m_time;
        bool m_bModified;
        #endregion

        #region - properties -
        /// <summary>
        /// Obtiene o asigna el estado del objeto
        /// </summary>
        public bool Modified 
        { 
            // Modified is the only value that can change after construction; the other five are
            // fixed by the constructor.
            get { return m_bModified; }
            set { m_bModified = value; }
        }
        /// <summary>
        /// obtiene el id del empleado
        /// </summary>
        public string EmployeeId 
        { 
            get { return m_employeeId; }
        }
        /// <summary>
        /// Obtiene el id del Evento (manual, punche ok, etc)
        /// </summary>
        public string EventId 
        { 
            get { return m_eventId; }
        }
        /// <summary>
        /// Obtiene el id del reloj
        /// </summary>
        public string DeviceId 
        { 
            get { return m_deviceId; }
        }
        /// <summary>
        /// Obtiene la fecha de registro
        /// </summary>
        public DateTime Date 
        { 
            get { return m_date; }
        }
        /// <summary>
        /// Obtiene la hora del checada
        /// </summary>
        public TimeSpan Time 
        { 
            get { return m_time; }
        }
        #endregion

        #region - constructors -
        /// <summary>
        /// Método constructor
        /// </summary>
        /// <param name="employeeId">Id del empleado</param>
        /// <param name="incidentId">Id del evento</param>
        /// <param name="deviceId">Id del reloj</param>
        /// <param name="date">Fecha de registro</param>
        /// <param name="time">Hora de la checada</param>
        public ReturnedCheck(string employeeId, string incidentId, string deviceId, DateTime date, TimeSpan time)
        {
            m_employeeId = employeeId;
            // The incidentId parameter is stored as the event id and is read back through EventId.
            m_eventId = incidentId;
            m_deviceId = deviceId;
            m_date = date;
            m_time = time;
        }
        #endregion

        #region - methods -
        /// <summary>
        /// Compara esta checada con otra
        /// </summary>
        /// <param name="obj">Checada a comparar</param>
        /// <returns>Verdadero si todos los datos son iguales</returns>
        public bool Equals(ReturnedCheck obj)
        {
            // Two checks are equal only when all five values match; Modified is not part of the
            // comparison.
            return m_employeeId.Equals(obj.EmployeeId) &&
                m_eventId.Equals(obj.EventId) &&
                m_deviceId.Equals(obj.DeviceId) &&
                m_date.Equals(obj.Date) &&
                m_time.Equals(obj.Time);
        }
        #endregion
    }
}
