using System.Collections.Generic;
using System.Linq;
using Database.Enterprise.Punches;
using CommonData.Class;
using BrabeTro;

namespace Communication.DeviceClasses {
    /// <summary>
    /// Clase con utilidades relacionadas con los dispositivos.
    /// </summary>
    public static class DeviceUtils {
        /// <summary>
        /// Indica si está activado el campo contraseña de 8 dígitos u 8 dijitos.
        /// </summary>
        /// <param name="companyId">Id de la empresa a analizar.</param>
        /// <param name="dbManager">DbManager para la conexión a la base de datos.</param>
        public static bool IsEightDigitsActivated(string companyId, BD.DbManagerBase dbManager) {
            // Reads only the "LongitudPasswords" setting of the company, not its whole
            // configuration.
            CompanyConfiguration filter = CompanyConfiguration.CreateFilter(companyId
                , CommonData.Class.BaseConfiguration.CreateSelectFilter("LongitudPasswords"));
            CommonData.Punches.PunchesSettingsInfo puntSettings = PunchesSettingsInfoProvider.Create(companyId, dbManager, filter);

            return puntSettings.PasswordLenght;
        }

        /// <summary>
        /// Separa los empleados con contraseñas de 8 dígitos del resto, si hacer falta.
        /// </summary>
        /// <param name="employees">Listado a analizar.</param>
        /// <param name="companyId">Id de la empresa a analizar.</param>
        /// <param name="dbManager">DbManager para la conexión a la base de datos.</param>
        public static List<EmployeeData> GetInvalidPasswords(ref List<EmployeeData> employees, string companyId, BD.DbManagerBase dbManager) {
            // Null, not an empty list, is returned when long passwords are enabled, so callers
            // must check for null before using the result.
            List<EmployeeData> invalidPasswordsEmployees = null;

            // A company setting that is off means the terminal accepts at most 5 characters. For
            // example, a password of "123456" (length 6) is separated out, while "12345" stays in
            // the list.
            if (!IsEightDigitsActivated(companyId, dbManager)) {
                // Recogemos todos los empleados con contraseñas de más de 5 dígitos
                invalidPasswordsEmployees = employees.Where(emp => emp.Password.Length > 5).ToList();

                // Separamos de la lista original los empleados con longitud de contraseña válidos.
                employees = employees.Where(emp => emp.Password.Length <= 5).ToList();
            }

            return invalidPasswordsEmployees;
        }

        /// <summary>
        /// Separa los empleados con contraseñas de 8 dígitos del resto, si hacer falta.
        /// </summary>
        /// <param name="employees">Listado a analizar.</param>
        /// <param name="companyId">Id de la empresa a analizar.</param>
        /// <param name="dbManager">DbManager para la conexión a la base de datos.</param>
        public static List<EmployeeData> GetInvalidPasswords(List<EmployeeData> employees, string companyId, BD.DbManagerBase dbManager) {
            List<EmployeeData> invalidPasswordsEmployees = null;

            if (!IsEightDigitsActivated(companyId, dbManager)) {
                // Recogemos todos los empleados con contraseñas de más de 5 dígitos
                invalidPasswordsEmployees = employees.Where(emp => emp.Password.Length > 5).ToList();
            }

            return invalidPasswordsEmployees;
        }
    }
}
