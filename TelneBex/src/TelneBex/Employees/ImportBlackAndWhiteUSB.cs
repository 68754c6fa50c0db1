/*
 * Stores imported employee data in the company's tables by overriding three base-class hooks:
 * users go to EMPLEADOS, fingerprint templates to EMPLEADOS_HUELLAS and terminal access rules to
 * PERFILES_ACCESOS, each name suffixed with m_companyId. Users and fingerprints are counted first,
 * then inserted when none exist or updated when one does. Access rules are replaced by a delete
 * followed by an insert.
 */
using System;
using Utility.Clases.EmployeesUSB;
using BD;
using NorreTra;
using CommonData.CodeLenghts;

namespace TelneBex.Employees
{
    /// <summary>
    /// Clase que implementa la importación de empleados para terminales de pantalla monocromo.
    /// </summary>
    public class ImportBlackAndWhiteUSB : ImportBlackAndWhiteUSBBase
    {
        /// <summary>
        /// Crea una nueva instancia de la clase ImportBlackAndWhiteUSB.
        /// </summary>
        /// <param name="companyId">Identificador de la empresa.</param>
        public ImportBlackAndWhiteUSB(string companyId)
            : base(companyId)
        { }

        #region Métodos que implementan la carga de los datos en la base de datos

        protected override bool InsertFingerprintInDB(int employeeId, int fingerId, string template)
        {
            bool result;
            string[] fields;
            string[] values;
            // With an EmployeeId length of 6, employee 42 is looked up and stored as "000042".
            string employeeIdFormated = employeeId.ToString().PadLeft(CodeLengths.EmployeeId, '0');

            // m_biokeyVersion is placed without quotes, so SQL reads it as a numeric literal.
            long rows = IDB.Scalar(String.Format("SELECT COUNT(*) FROM EMPLEADOS_HUELLAS{0} WHERE IdEmpleado = '{1}' AND Dedo = {2} AND Algoritmo = {3}", this.m_companyId, employeeIdFormated, fingerId, this.m_biokeyVersion));
            // Counts from -1 to 1 go to the switch; any other count, such as 2 for duplicate rows,
            // returns true with nothing written.
            if ((rows >= -1) && (rows <= 1))
            {
                // Shifting by one maps -1 to 0, which falls to default and returns false; 0
                // selects the insert and 1 the update.
                switch ((int)rows + 1)
                {
                    case 1:
                        fields = new string[] { "IdEmpleado", "Dedo", "Cadena", "Algoritmo" };
                        values = new string[] { employeeIdFormated, fingerId.ToString(), template, this.m_biokeyVersion };
                        result = IDB.Save("EMPLEADOS_HUELLAS" + this.m_companyId, fields, values);
                        break;
                    case 2:
                        // Only the template and version change; the where clause repeats the
                        // lookup key.
                        fields = new string[] { "Cadena", "Algoritmo" };
                        values = new string[] { template, this.m_biokeyVersion };
                        result = IDB.Save("EMPLEADOS_HUELLAS" + this.m_companyId, fields, values, String.Format("IdEmpleado = '{0}' AND Dedo = {1} AND Algoritmo = {2}", employeeIdFormated, fingerId, this.m_biokeyVersion));
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            else
            {
                return true;
            }
            return result;
        }

        protected override bool WriteAccessSettingsToDatabase(string employeeId, string deviceId, int timeZone1, int timeZone2, int timeZone3, int groupId, AccessType accessType)
        {
            bool resultado;
            string[] fields = new string[] { "IdPerfil", "Publico", "IdTerminal", "Acceso", "Tipo", "Opcion1", "Opcion2", "Opcion3" };
            string[] values;

            // Old private rules (Publico = 0) for this employee and terminal are removed first; if
            // the delete fails, nothing is inserted and false is returned.
            resultado = IDB.Delete("PERFILES_ACCESOS" + this.m_companyId, String.Format("IdPerfil = '{0}' AND Publico = 0 AND IdTerminal = '{1}'", (employeeId ?? String.Empty).Replace("'", "''"), (deviceId ?? String.Empty).Replace("'", "''")));
            if (resultado)
            {
                // Grouped access keeps its group id in Opcion1, in place of the first time zone.
                if (accessType == AccessType.BYGRUPOS)
                {
                    timeZone1 = groupId;
                }

                // The employee code is stored as IdPerfil, Tipo is always 1, the access type is
                // written as its integer, and each option is zero-padded to two digits, so 5
                // becomes "05" while 123 stays "123".
                values = new string[] { employeeId, "0", deviceId, ((int)accessType).ToString(), "1", timeZone1.ToString().PadLeft(2, '0'), timeZone2.ToString().PadLeft(2, '0'), timeZone3.ToString().PadLeft(2, '0') };
                resultado = IDB.Save("PERFILES_ACCESOS" + this.m_companyId, fields, values);
            }

            return resultado;
        }

        protected override bool InsertUserInfo(string code, string card, string name, string password, string privileges)
        {
            bool result;
            string[] fields;
            string[] values;
            string safeCode = (code ?? String.Empty).Replace("'", "''");

            long rows = IDB.Scalar("SELECT COUNT(Codigo) FROM EMPLEADOS" + this.m_companyId + " WHERE Codigo = '" + safeCode + "'");
            if ((rows >= -1) && (rows <= 1))
            {
                switch ((int)rows + 1)
                {
                    case 1:
                        fields = new string[] { "Codigo", "Tarjeta", "Nombre", "Alias", "Password", "Privilegios", "IdUbicacion", "IdCentro", "IdResponsable", "IdCalendario", "IdHorario", "IdPerfil" };
                        // A new employee gets its name also as alias, plus fixed defaults for
                        // location, centre, manager, calendar, schedule and profile.
                        values = new string[] { code, card, name, name, password, privileges, "01", "01", "None", "00000", "0000", "00000" };
                        result = IDB.Save("EMPLEADOS" + this.m_companyId, fields, values);
                        break;
                    case 2:
                        // An existing employee keeps its name and assignments; only card, alias,
                        // password and privileges are overwritten, with alias taken from name.
                        fields = new string[] { "Tarjeta", "Alias", "Password", "Privilegios" };
                        values = new string[] { card, name, password, privileges };
                        result = IDB.Save("EMPLEADOS" + this.m_companyId, fields, values, "Codigo = '" + safeCode + "'");
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            else
            {
                return true;
            }
            return result;

        }

        #endregion
    }
}
