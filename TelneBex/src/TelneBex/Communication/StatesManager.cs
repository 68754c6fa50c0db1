using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Communication;
using BD;
using NorreTra;
using NorreTra.Communication;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using Utils;
using BrabeTro;
using CommonData.AccessSettings;
using Communication.DeviceClasses;

namespace TelneBex.Communication
{
    /// <summary>
    /// Reads the per-company data each terminal needs (access rules, fingerprints, face, photo,
    /// blocked days, active status) into an EmployeeDeviceInfo. Every Set method returns false only
    /// when the query reported errors; it returns true when no rows are found, leaving the field at
    /// its earlier value.
    /// </summary>
    public class StatesManager
    {
        /// <summary>
        /// Suffix added to every table name, because each company has its own copy of its tables.
        /// </summary>
        string m_companyId;
        public StatesManager(string companyId)
        {
            m_companyId = companyId;
        }

        /// <summary>
        /// Builds a map from company code to the codes of its terminals to contact. A company with
        /// none is left out, so the map has no empty lists.
        /// </summary>
        public bool LoadTerminalToComunicate(string iniPath, out Dictionary<string, List<string>> terminals)
        {

            // Reads the company list first; each company's terminal table is named by appending
            // its code.
            IDB companies = IDB.Create("SELECT Codigo FROM EMPRESAS");
            bool success = true;
            terminals = new Dictionary<string, List<string>>(); 

            // Checking success in the condition stops the loop at the first company whose terminal
            // query fails. Companies read before that keep their entries.
            while (companies.Read() && success)
            {
                //Se obtiene el id
                string companyId = companies.GetString("Codigo");

                //Se recogen los terminales a comunicar
                IDB cTerminals = IDB.Create("SELECT Codigo FROM TERMINALES" + companyId);
                List<string> terminalsToCommunicate = new List<string>();
                while (cTerminals.Read())
                {
                    string terminalId = cTerminals.GetString("Codigo");
                    // The ini section is "Devices" plus the company code, keyed by terminal code.
                    // A terminal with no key uses the default "1", so it is contacted unless it is
                    // turned off.
                    bool communicate = Conversor.StringToBool(IniFiles.ReadKey(iniPath, "Devices" + companyId, terminalId, "1"));

                    if (communicate)
                    {
                        terminalsToCommunicate.Add(terminalId);
                    }
                }

                // The reader is closed before HasErrors is checked, so the error state covers the
                // whole read.
                cTerminals.CloseReader();
                
                if (cTerminals.HasErrors)
                {
                    success = false;
                }
                else if (terminalsToCommunicate.Count > 0)
                {
                    terminals.Add(companyId, terminalsToCommunicate);
                }
            } 
           
            companies.CloseReader();

            //Si no ha habido errores entonces se comprueba el mensaje sql
            if (success)
            {
                // The companies query's own error state is read only after its reader is closed.
                // If a terminal query already failed, that failure stands.
                success = !companies.HasErrors;
            }

            return success;
        }

        /// <summary>
        /// Carga los terminales a comunicar de la empresa especificada 
        /// </summary>
        /// <param name="companyId">La empresa a buscar los terminales</param>
        /// <param name="terminals">Los terminales encontrados</param>
        /// <returns>Verdadero si la búsqueda ha sido exitosa, de lo contrario falso</returns>
        public bool LoadTerminalToComunicate(string companyId, out List<string> terminals)
        {
            IDB cTerminals = IDB.Create("SELECT Codigo FROM TERMINALES" + companyId);
            terminals = new List<string>();
            while (cTerminals.Read())
            {
                // Unlike the overload above, this one decides per terminal through
                // DevicesToCommunicate for the current user, not through the ini file.
                if (DevicesToCommunicate.GetTerminalToCommunicate(companyId, ZallaTec.UserInfo.User, cTerminals.GetString("Codigo")) == DeviceSelection.Communicate)
                {
                    terminals.Add(cTerminals.GetString("Codigo"));
                }
            }

            cTerminals.CloseReader();

            return !cTerminals.HasErrors;
        }

        /// <summary>
        /// Establece las comandos y los terminales a los que hay que enviar los comandos al PullSdk.
        /// </summary>
        /// <param name="orders">El diccionario donde se incorporarán las ordenes al PullSdk</param>
        /// <param name="order">La orden que se va a añadir</param>
        /// <param name="data">Los datos correspondientes a la orden</param>
        /// <param name="idTerminal">El terminal al que se le ha de enviar el comando</param> 
        public void UpdateOrdersTerminals(List<DeviceCommands> orders, Orders order, object data, string idTerminal)
        {
            //Buscamos si ya existe la orden para el terminal en la lista
            DeviceCommands workOrder = orders.Find(x => x.Order == order && x.Terminals.Contains(idTerminal));

            // Find returns default(DeviceCommands) when nothing matches. Terminals is null only
            // then, so DeviceCommands is treated as a value type here.
            if (workOrder.Terminals == null)
            {
                List<string> terminals = new List<string>();
                terminals.Add(idTerminal);
                
                // The data list type must match the order type: employees for AddEmployee, events
                // for AddEvent and DeleteEvent, strings for every other order. The casts in the
                // else branch depend on this.
                if (order == Orders.AddEmployee)
                {
                    List<EmployeeDeviceInfo> employees = new List<EmployeeDeviceInfo>();
                    employees.Add((EmployeeDeviceInfo)data);

                    orders.Add(new DeviceCommands(order, employees, terminals));

                }
                else if(order == Orders.AddEvent || order ==  Orders.DeleteEvent)
                {
                    List<EventDeviceInfo> events = new List<EventDeviceInfo>();
                    events.Add((EventDeviceInfo)data);
                    orders.Add(new DeviceCommands(order, events, terminals));
                }
                else
                {
                    List<string> values = new List<string>();
                    values.Add((string)data);
                    orders.Add(new DeviceCommands(order, values, terminals));
                }
            }
            else
            {
                // An existing command for this order and terminal gets the new item added to its
                // data list, so one command carries many items. This works only because Data holds
                // a reference to the list.
                if (order == Orders.AddEmployee)
                {
                    ((List<EmployeeDeviceInfo>)workOrder.Data).Add((EmployeeDeviceInfo)data);
                }
                else if(order == Orders.AddEvent ||  order ==  Orders.DeleteEvent)
                {
                    ((List<EventDeviceInfo>)workOrder.Data).Add((EventDeviceInfo)data);
               }
                else
                {
                    ((List<string>)workOrder.Data).Add((string)data);
                }
            }
        }

        /// <summary>
        /// Obtiene el acceso
        /// </summary>
        /// <param name="employee">El empleado</param>
        /// <returns>Verdadero si la búsqueda ha sido satisfactoria, de lo contrario falso</returns>
        public bool SetAccessSettings(EmployeeDeviceInfo employee)
        {
            IDB database = IDB.Create();
            string query = GetQueryAccess(employee);

            database.Query(query);
            // The dictionary is replaced, not merged, so a second call drops the settings from the
            // first.
            employee.AccessConfiguration = new Dictionary<string, CommonData.AccessSettings.UserAccessSettings>();
     
            while (database.Read())
            {
                UserAccessSettings user = new UserAccessSettings();
                user.AccessMode = (AccessMode)database.GetInt("Tipo");
                user.DeviceId = database.GetString("IdTerminal");
                user.HasAccess = database.GetBool("Acceso");

                // Group mode stores a single group id in Opcion1. Every other mode reads the three
                // slot columns.
                if (user.AccessMode == AccessMode.GroupSlots)
                {
                    user.GroupId = database.GetString("Opcion1");
                }
                else
                {
                    user.SlotId1 = database.GetString("Opcion1");
                    user.SlotId2 = database.GetString("Opcion2");
                    user.SlotId3 = database.GetString("Opcion3");
                }

                // Only the first row per terminal is kept; later rows for the same IdTerminal are
                // ignored.
                if (!employee.AccessConfiguration.ContainsKey(database.GetString("IdTerminal")))
                {
                    employee.AccessConfiguration.Add(database.GetString("IdTerminal"), user);
                }
            }

            database.CloseReader();

            return !database.HasErrors;
        }

        /// <summary>
        /// Escapa las comillas simples de un valor que se incluye en una consulta
        /// </summary>
        /// <param name="value">El valor a escapar</param>
        /// <returns>El valor escapado</returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value cannot end the quoted SQL literal, e.g. O'Neil
            // becomes O''Neil. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Obtiene la query de acceso para el empleado indicado
        /// </summary>
        /// <param name="employee">El empleado del que se quiere obtener la query</param>
        /// <returns>Con las accesos </returns>
        private string GetQueryAccess(EmployeeDeviceInfo employee )
        {
            // An employee's own rules (Publico = 0, keyed by employee code) take precedence. The
            // public profile rules are used only when the employee has no rows of their own.
            long resultado = IDB.Scalar(string.Format("SELECT COUNT(*) FROM PERFILES_ACCESOS{0} WHERE (IdPerfil = '{1}' AND Publico = 0) ", m_companyId, EscapeSql(employee.Code)));

            if (resultado > 0)
            {
                return string.Format("SELECT IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3 FROM PERFILES_ACCESOS{0} WHERE (IdPerfil = '{1}' AND Publico = 0) ", m_companyId, EscapeSql(employee.Code));
            }
            else
            {
                // The fallback is keyed by ProfileId, not by the employee code.
                return string.Format("SELECT IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3 FROM PERFILES_ACCESOS{0} WHERE (IdPerfil='{1}' AND Publico=1)", m_companyId, EscapeSql(employee.ProfileId));
            }

        }

        /// <summary>
        /// Obtiene las huellas
        /// </summary>
        /// <param name="employee">El empleado</param>
        /// <returns>Verdadero si la obtención ha sido un éxito, de lo contrario falso</returns>
        public bool SetFingerprints(EmployeeDeviceInfo employee)
        {
            // From 1.81 the fingerprints are the employee's biometric templates of the fingerprint
            // type (EMPLEADOS_BIOMETRIAS, the finger in Numero, the algorithm as text).
            // Templates are appended to the existing Fingerprints collection, so calling this
            // twice gives duplicate entries.
            return ParameterizedCommand.Read("SELECT Numero, Cadena, Algoritmo FROM EMPLEADOS_BIOMETRIAS" + m_companyId + " WHERE IdEmpleado = @p0 AND Tipo = @p1", row =>
            {              
                FingerprintTemplate finger = new FingerprintTemplate();
                finger.EmployeeId = employee.Code;
                finger.FingerId = row.GetInt("Numero");
                finger.Template = row.GetString("Cadena");
                finger.BiokeyVersion = row.GetString("Algoritmo");
                employee.Fingerprints.Add(finger);
            }, employee.Code, (int)CommonData.PushSDK.BioData.BioDataType.Fingerprint);
        }


        public bool SetOverwriteFingerprint(EmployeeDeviceInfo employee)
        {
            // The punch settings are the key-value rows of the system table FICHAJES_CONFIGURACION
            // (1.804). With no row, OverwriteTemplates keeps its earlier value.
            return ParameterizedCommand.Read("SELECT Valor FROM FICHAJES_CONFIGURACION WHERE Codigo = @p0 AND Nombre = @p1",
                row => employee.OverwriteTemplates = row.GetString("Valor").ToBool(), m_companyId, "SobreescribirHuellas");
        }

        /// <summary>
        /// Obtiene los días sin acceso del empleado indicado
        /// </summary>
        /// <param name="employee">El empleado del que se quieren los días sin acceso</param>
        /// <returns>Verdadero si la obtención ha sido un éxito, de lo contrario falso</returns>
        public bool SetNoAccessDays(EmployeeDeviceInfo employee)
        {
            // Blocked ranges are looked up with the employee code as IdPerfil and Publico = 0.
            // Public profile ranges are not included.
            string query = string.Format("SELECT Desde, Hasta FROM PERFILES_SIN_ACCESO{0} WHERE IdPerfil = '{1}' AND Publico = 0", m_companyId, EscapeSql(employee.Code));
            IDB database = IDB.Create(query);

            // The list is replaced on each call, so it is empty, not null, when there are no rows.
            employee.NoAccessDays = new List<global::Communication.DeviceClasses.NoAccessDays>();

            while (database.Read())
            {
                employee.NoAccessDays.Add(new global::Communication.DeviceClasses.NoAccessDays(StringExtensions.ToDate(database.GetString("Desde")), StringExtensions.ToDate(database.GetString("Hasta"))));
            }

            database.CloseReader();

            return !database.HasErrors;
        }

        /// <summary>
        /// Obtiene la foto del empleado
        /// </summary>
        /// <param name="employee">El empleado del que se quiere la foto</param>
        /// <returns>Verdadero si la obtención ha sido un éxito, de lo contrario falso</returns>
        public bool SetPhoto(EmployeeDeviceInfo employee)
        {
            string query = string.Format(
                        "SELECT Foto " +
                        "FROM EMPLEADOS{0} " +
                        "WHERE Codigo = '{1}'", m_companyId, EscapeSql(employee.Code));
            IDB database = IDB.Create(query);
            if (database.Read())
            {
                employee.Photo = database.GetFoto("Foto");
            }

            database.CloseReader();

            return !database.HasErrors;
        }

        /// <summary>
        /// Obtiene la fotografía del empleado
        /// </summary>
        /// <param name="employee">El empleado del que se quiere obtener la fotografía</param>
        /// <returns>Verdadero si la obtención ha sido un éxito, de lo contrario falso</returns>
        public bool SetFace(EmployeeDeviceInfo employee)
        {
            IDB database = IDB.Create(string.Format("SELECT Cara FROM EMPLEADOS_CARAS{0} WHERE IdEmpleado = '{1}'", m_companyId, EscapeSql(employee.Code)));

            if (database.Read())
            {
                // A row whose Cara value is null leaves FaceTemplate unchanged.
                byte[] data = (byte[])database.GetData("Cara");
                if (data != null)
                {
                    // The stored bytes are read as ASCII text. Any byte above 127 becomes '?'.
                    employee.FaceTemplate = Encoding.ASCII.GetString(data);
                }
            }

            database.CloseReader();

            return !database.HasErrors;
        }

        /// <summary>
        /// Obtiene si el empleado está dado de alta o baja
        /// </summary>
        /// <param name="employee">El empleado que se quiere saber si está dado de alta o baja</param>
        /// <returns>Verdadero si la obtención se ha realizado de forma satisfactoria, de lo contrario falso</returns>
        public bool SetActive ( EmployeeDeviceInfo employee)
        {
            // Counts the hire and leave events dated up to now.
            IDB database = IDB.Create(string.Format("SELECT Count(*) Activo FROM EMPLEADOS_ALTABAJA{0} WHERE IdEmpleado = '{1}' and Fecha <= '{2}'",
                m_companyId, 
                EscapeSql(employee.Code),
                Conversor.DateToString(DateTime.Now)));

            if (database.Read())
            {
                // An odd count means the last event was a hire. For example, hire, leave, hire
                // gives 3, so the employee is enabled; with no events the count is 0, so disabled.
                // This assumes events alternate starting with a hire.
                employee.Enabled = (database.GetInt("Activo", 0) % 2) == 1;
            }

            database.CloseReader();

            return !database.HasErrors;
        }

        /// <summary>
        /// Reads the employee's face templates into Faces: from 1.81 the biometric templates of
        /// the face type (EMPLEADOS_BIOMETRIAS, one a slot Indice, the template text in Cadena).
        /// </summary>
        public bool SetFaces(EmployeeDeviceInfo employee)
        {
            return ParameterizedCommand.Read("SELECT Indice, Cadena FROM EMPLEADOS_BIOMETRIAS" + m_companyId + " WHERE IdEmpleado = @p0 AND Tipo = @p1 ORDER BY Indice", row =>
                employee.Faces.Add(new FaceTemplate { EmployeeId = employee.Code, FaceId = row.GetInt("Indice"), Template = row.GetString("Cadena"), Size = row.GetString("Cadena").Length }),
                employee.Code, (int)CommonData.PushSDK.BioData.BioDataType.Face);
        }

        /// <summary>
        /// Reads the employee's biometric templates (EMPLEADOS_BIOMETRIAS) into Biometries.
        /// </summary>
        public bool SetBiometries(EmployeeDeviceInfo employee)
        {
            return Read("SELECT Numero, Indice, BajoCoaccion, Tipo, Algoritmo, Formato, Cadena FROM EMPLEADOS_BIOMETRIAS" + m_companyId + " WHERE IdEmpleado = @p0", employee.Code, row =>
                employee.Biometries.Add(new BiometryTemplate(employee.Code, Convert.ToInt32(row["Tipo"]), Convert.ToInt32(row["Numero"]), Convert.ToInt32(row["Indice"]),
                    Convert.ToInt32(row["Formato"]), Convert.ToString(row["Algoritmo"]), Convert.ToString(row["Cadena"]), Convert.ToInt32(row["BajoCoaccion"]))));
        }

        /// <summary>
        /// Reads the employee's last hiring and the dismissal after it (EMPLEADOS_ALTABAJA, whose
        /// dates alternate hiring and dismissal, as SetActive counts them) into HiringDate and
        /// DismissalDate, and expires the employee on the terminals by date when either is known.
        /// </summary>
        public bool SetHiringDismissals(EmployeeDeviceInfo employee)
        {
            List<string> dates = new List<string>();
            bool ok = Read("SELECT Fecha FROM EMPLEADOS_ALTABAJA" + m_companyId + " WHERE IdEmpleado = @p0 ORDER BY Fecha", employee.Code, row => dates.Add(Convert.ToString(row["Fecha"])));
            int lastHiring = dates.Count == 0 ? -1 : (dates.Count - 1) / 2 * 2;
            employee.HiringDate = lastHiring < 0 ? null : dates[lastHiring];
            employee.DismissalDate = lastHiring + 1 < dates.Count && lastHiring >= 0 ? dates[lastHiring + 1] : null;
            employee.ExpirationPolicy = employee.HiringDate != null || employee.DismissalDate != null
                ? CommonData.Devices.EmployeeExpirationPolicy.ExpireOnDismissalDate
                : CommonData.Devices.EmployeeExpirationPolicy.Unlimited;
            return ok;
        }

        /// <summary>
        /// Runs <paramref name="query"/> for the employee <paramref name="employeeCode"/> (@p0) and
        /// hands each row on; on a database error IDB.Err holds it and the result is false.
        /// </summary>
        private static bool Read(string query, string employeeCode, Action<System.Data.Common.DbDataReader> row)
        {
            try
            {
                using (var connection = ParameterizedCommand.Open())
                using (var command = ParameterizedCommand.Create(connection, null, query, employeeCode))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        row(reader);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                IDB.Err.Description = ex.Message;
                return false;
            }
        }
    }
}
