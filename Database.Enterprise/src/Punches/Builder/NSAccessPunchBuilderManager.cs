using System;

namespace Database.Enterprise.Punches.Builder
{
    /// <summary>
    /// Constructor de objetos de fichaje que representan fichajes de acceso
    /// </summary>
    public class NSAccessPunchBuilderManager : NSPunchDataBuilder<NSAccessPunchBuilderManager, NSAccessPunch>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NSAccessPunchBuilderManager() { }

        /// <summary>
        /// Devuelve un constructor de fichaje de acceso nuevo
        /// </summary>
        public static NSAccessPunchBuilderManager NewPunch
        {
            // Each read returns a separate builder, so chains never share an instance.
            get { return new NSAccessPunchBuilderManager(); }
        }

        /// <summary>
        /// Crea un constructor completo de fichaje de acceso a partir de una consulta de lector activo
        /// </summary>
        /// <param name="dr">El registro de datos</param>
        /// <returns>NSAccessPunchBuilder</returns>
        public static NSAccessPunchBuilderManager CreatePunch(BD.IDB dr, string employeeId = null, bool? dbFormat = null, bool? withSeconds = null)
        {
            return CreateWithDBPunch(dr, employeeId, dbFormat, withSeconds);
        }

        /// <summary>
        /// Crea un constructor completo de fichaje de acceso con los valores indicados
        /// </summary>
        /// <param name="employeeId">Id de empleado asociado al fichaje</param>
        /// <param name="deviceId">Id de terminal que generó el fichaje</param>
        /// <param name="utc">Diferencia de huso horario en horas</param>
        /// <param name="punchDateTime">Fecha y hora del fichaje</param>
        /// <param name="eventId">Id de la incidencia marcada</param>
        /// <param name="card">Valor de tarjeta leida</param>
        /// <param name="centerId">Centro del empleado</param>
        /// <param name="departmentId">Departamento del empleado</param>
        /// <param name="accessDenied">Si se ha denegado el acceso o no</param>
        /// <param name="newPunch">Indica si es un fichaje nuevo o no</param>
        /// <returns>NSAccessPunchBuilder</returns>
        public static NSAccessPunchBuilderManager CreatePunch(string employeeId, string deviceId, float utc,
                DateTime punchDateTime, string eventId, string card, string centerId, string departmentId,
                bool accessDenied, bool? newPunch)
        {
            return CreateWithValues(employeeId, deviceId, utc, punchDateTime, eventId, card, centerId, departmentId, accessDenied, newPunch);
        }

        /// <summary>
        /// Reads nothing from the record or the optional arguments and returns a blank builder.
        /// </summary>
        private static NSAccessPunchBuilderManager CreateWithDBPunch(BD.IDB dr, string employeeId = null, bool? dbFormat = null, bool? withSeconds = null)
        {
            return NewPunch;
        }

        private static NSAccessPunchBuilderManager CreateWithValues(string employeeId, string deviceId, float utc,
                DateTime punchDateTime, string eventId, string card, string centerId, string departmentId,
                bool accessDenied, bool? newPunch)
        {
            // The chain changes the builder in place; the result of the chain is not needed
            // because the same instance is returned.
            var punchManager = NewPunch;

            punchManager
                .WithEmployee(employeeId)
                .WithTerminal(deviceId)
                .WithUTC(utc)
                .WithDateTime(punchDateTime)
                .WithIncidence(eventId)
                .IsAccessDenied(accessDenied)
                .WithCard(card)
                .WithCenter(centerId)
                .WithDepartment(departmentId)
                .IsNewPunch(newPunch);

            return punchManager;
        }

        /// <summary>
        /// Modifica el estado de negación de acceso de la instancia
        /// </summary>
        /// <param name="accessDenied">Indica si se ha denegado el acceso o no</param>
        /// <returns>NSAccessPunchBuilder</returns>
        public NSAccessPunchBuilderManager IsAccessDenied(bool accessDenied)
        {
            if (!HasPunch)
                return this;

            // These access-only setters return the concrete builder directly because this class is
            // the final builder type.
            GetInstance().AccessDenied = accessDenied;
            return this;
        }

        /// <summary>
        /// Modifica el centro original del empleado en la instancia
        /// </summary>
        /// <param name="value">Centro original del empleado</param>
        /// <returns>NSAccessPunchBuilder</returns>
        public NSAccessPunchBuilderManager WithCenter(string value)
        {
            if (!HasPunch)
                return this;

            GetInstance().CenterId = value;
            return this;
        }

        /// <summary>
        /// Modifica el departamento original del empleado en la instancia
        /// </summary>
        /// <param name="value">Departamento original del empleado</param>
        /// <returns>NSAccessPunchBuilder</returns>
        public NSAccessPunchBuilderManager WithDepartment(string value)
        {
            if (!HasPunch)
                return this;

            GetInstance().DepartmentId = value;
            return this;
        }

        /// <summary>
        /// Modifica el valor de número de tarjeta del fichaje
        /// </summary>
        /// <param name="value">Valor de número de tarjeta</param>
        /// <returns>NSAccessPunchBuilder</returns>
        public NSAccessPunchBuilderManager WithCard(string value)
        {
            if (!HasPunch)
                return this;

            GetInstance().Card = value;
            return this;
        }

        /// <summary>
        /// Función de comparación de estado de denegación de acceso de fichajes
        /// </summary>
        public static Func<int, bool> IsAccessDeniedCondition = inOutState => inOutState == 7;
    }
}
