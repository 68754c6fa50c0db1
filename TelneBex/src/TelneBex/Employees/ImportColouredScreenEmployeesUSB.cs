/*
 * Writes imported employee data into the company's EMPLEADOS, EMPLEADOS_HUELLAS and
 * PERFILES_ACCESOS tables through three base-class overrides. Fingerprints are keyed by the code
 * returned from GetFingerCodeFromUser rather than by a padded number, and new users get nine-zero
 * profile and calendar ids. Rows are counted first, then inserted when none exist or updated when
 * one does; access rules are deleted and reinserted.
 */
using System;
using Utility.Clases.EmployeesUSB;
using BD;

namespace TelneBex.Employees
{
    /// <summary>
    /// Clase que implementa la importación de empleados para terminales TFT.
    /// </summary>
    public class ImportColouredScreenEmployeesUSB : ImportColouredScreenEmployeesUSBBase
    {
        /// <summary>
        /// Crea una nueva instancia de la clase ImportColouredScreenEmployeesUSB.
        /// </summary>
        /// <param name="companyId">Identificador de la empresa.</param>
        public ImportColouredScreenEmployeesUSB(string companyId)
            : base(companyId)
        { }

        #region Métodos que implementan la carga de los datos en la base de datos

        protected override bool InsertFingerprintInDB(int employeeId, int fingerId, string template)
        {
            bool result;
            string[] fields;
            string[] values;
            // The finger code keeps its raw form for saved values; only the quoted copy goes into
            // SQL text.
            string fingerCode = this.GetFingerCodeFromUser(employeeId);
            string quotedFingerCode = (fingerCode ?? String.Empty).Replace("'", "''");

            // The version is written without quotes, so it is read as a numeric literal.
            long rows = IDB.Scalar(String.Format("SELECT COUNT(*) FROM EMPLEADOS_HUELLAS{0} WHERE IdEmpleado = '{1}' AND Dedo = {2} AND Algoritmo = {3}", this.m_companyId, quotedFingerCode, fingerId, this.m_biokeyVersion));
            // A count outside -1 to 1, for example 3 duplicates, skips the write and still returns
            // true.
            if ((rows >= -1) && (rows <= 1))
            {
                // With the shift, -1 becomes 0 and takes the default false branch, 0 inserts a new
                // row and 1 updates the existing one.
                switch ((int)rows + 1)
                {
                    case 1:
                        fields = new string[] { "IdEmpleado", "Dedo", "Cadena", "Algoritmo" };
                        values = new string[] { fingerCode, fingerId.ToString(), template, this.m_biokeyVersion };
                        result = IDB.Save("EMPLEADOS_HUELLAS" + this.m_companyId, fields, values);
                        break;
                    case 2:
                        // The update rewrites template and version only, matching the same key as
                        // the count.
                        fields = new string[] { "Cadena", "Algoritmo" };
                        values = new string[] { template, this.m_biokeyVersion };
                        result = IDB.Save("EMPLEADOS_HUELLAS" + this.m_companyId, fields, values, String.Format("IdEmpleado = '{0}' AND Dedo = {1} AND Algoritmo = {2}", quotedFingerCode, fingerId, this.m_biokeyVersion));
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

            // Removes earlier private rules for this employee on this terminal; a failed delete
            // skips the insert and returns false.
            resultado = IDB.Delete("PERFILES_ACCESOS" + this.m_companyId, String.Format("IdPerfil = '{0}' AND Publico = 0 AND IdTerminal = '{1}'", (employeeId ?? String.Empty).Replace("'", "''"), (deviceId ?? String.Empty).Replace("'", "''")));
            if (resultado)
            {
                // For group-based access Opcion1 carries the group id instead of the first time
                // zone.
                if (accessType == AccessType.BYGRUPOS)
                {
                    timeZone1 = groupId;
                }

                // IdPerfil receives the employee code, Publico "0", Tipo "1" and Acceso the enum's
                // integer; options pad to two digits, so 7 gives "07".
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
            // Evaluates to "000000000", the id written to IdPerfil and IdCalendario of new users.
            string nullCode = "0".PadLeft(9, '0');
            string safeCode = (code ?? String.Empty).Replace("'", "''");

            // The quoted code builds the where clause; the raw code is what gets saved.
            long rows = IDB.Scalar("SELECT COUNT(Codigo) FROM EMPLEADOS" + this.m_companyId + " WHERE Codigo = '" + safeCode + "'");
            if ((rows >= -1) && (rows <= 1))
            {
                switch ((int)rows + 1)
                {
                    case 1:
                        fields = new string[] { "Codigo", "Tarjeta", "Nombre", "Alias", "Password", "Privilegios", "IdUbicacion", "IdCentro", "IdResponsable", "IdPerfil", "IdHorario", "IdCalendario" };
                        // Alias copies the name; location and centre default to "01", manager to
                        // "None" and schedule to "0000".
                        values = new string[] { code, card, name, name, password, privileges, "01", "01", "None", nullCode, "0000", nullCode };
                        result = IDB.Save("EMPLEADOS" + this.m_companyId, fields, values);
                        break;
                    case 2:
                        // Updating keeps Nombre and the assigned ids, changing card, alias,
                        // password and privileges.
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
