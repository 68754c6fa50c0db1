/*
 * Imports employees from a CSV file into the company's EMPLEADOS table through one shared dialog.
 * Open reads the code and description pairs of five company tables, builds the instance and shows
 * it modally. The combo boxes then supply fallback codes for records whose own codes are unknown.
 * On Accept, the chosen defaults, the discard, new or overwrite mode and the file name go as one
 * argument array to ImportData inside a wait window. ImportData validates the records with
 * CheckAndControlData and its helpers, then writes them in one transaction with InsertInDatabase.
 * Validation failures come back as exception objects stored in the result, and the click handler
 * chooses a report window or message box by the result's exact type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZallaTec.Clases;
using NorreTra.Formularios;

namespace ZallaTec.Formularios
{
    /// <summary>
    /// Custom form which allows CSV employee data import to database.
    /// </summary>
    public class frmImportEmployees : LiteControls.Forms.FormattedFormTemplate
	{
        #region Miembros
        /// <summary>
        /// The single dialog. CreateInstance builds it only while this is null and ClearInstance
        /// resets it, so a later Open after a reset starts with freshly read lists.
        /// </summary>
        private static frmImportEmployees m_instance;

        /// <summary>
        /// Valid codes read from the company tables at Open. CheckAndControlData uses them only for
        /// Contains checks and replaces any employee code not listed with the default selected in
        /// the form.
        /// </summary>
        List<string> m_departments;
        List<string> m_centres;
        List<string> m_workdays;
        List<string> m_calendars;
        /// <summary>
        /// After construction, this list and the calendar list each hold at least one entry,
        /// because an empty one receives a zero-filled placeholder code.
        /// </summary>
        List<string> m_profile;
        /// <summary>
        /// Suffix appended to table names such as EMPLEADOS and TERMINALES in InsertInDatabase; the
        /// lookup helpers use DrasaNix.Template.companyId instead.
        /// </summary>
        string m_companyId;
        /// <summary>
        /// Passed to the employee limit detector and to the eight-digit password setting lookup.
        /// </summary>
        BD.DbManagerBase m_dbmanager;
        #endregion

        #region Controles	
		private System.ComponentModel.IContainer components;
		private DrasaNix.LiteGroup m_lgDefaultGroups;
		private System.Windows.Forms.Label m_lblDepartment;
		private DrasaNix.LiteComboBox m_cmbDepartment;
		private DrasaNix.LiteComboBox m_cmbWorkday;
		private System.Windows.Forms.Label m_lblWorkday;
		private DrasaNix.LiteComboBox m_cmbCenter;
		private System.Windows.Forms.Label m_lblCenter;
        private DrasaNix.LiteButton m_cmdAccept;
        private DrasaNix.LiteButton m_cmdExit;
		private DrasaNix.LiteGroup liteGroup2;
		private DrasaNix.LiteRadioButton m_rbNew;
		private DrasaNix.LiteRadioButton m_rbDiscard;
		private DrasaNix.LiteRadioButton m_rbOverwrite;
		private DrasaNix.LiteComboBox m_cmbProfile;
		private System.Windows.Forms.Label m_lblProfile;
		private DrasaNix.LiteComboBox m_cmbCalendar;
		private System.Windows.Forms.Label m_lblCalendar;
        private OpenFileDialog m_ofdImportEmp;
        #endregion

        #region Constructor
        /// <summary>
        /// Sets entry variables (departments, centres, workdays) and initializes controls in GUI
        /// </summary>
        /// <param name="departments">List of departments (ID) in database</param>
        /// <param name="centres">List of work centres (ID) in database</param>
        /// <param name="workdays">List of workdays (ID) in database</param>
        /// <param name="calendars">List of calendars (ID) in database</param>
        /// <param name="profile">List of profiles (ID) in database</param>
        /// <param name="companyId">Company Id identifier</param>
        /// <param name="departmentDescriptions">Departments description</param>
        /// <param name="centreDescription">Centres description</param>
        /// <param name="workdayDescriptions">Workdays description</param>
        /// <param name="calendarDescription">Calendars description</param>
        /// <param name="profileDescription">Profiles description</param>
        /// <param name="dbManager">DbManager to apply changes</param>
        public frmImportEmployees(List<string> departments, List<string> centres, List<string> workdays, 
                                    List<string> calendars, List<string> profile, string companyId, 
            List<string> departmentDescriptions, List<string> centreDescription, List<string> workdayDescriptions,
            List<string> calendarDescription, List<string> profileDescription,
            BD.DbManagerBase dbManager)
        {
            // Inicializo los campos
            m_departments = departments;
            m_centres = centres;
            m_workdays = workdays;
            m_calendars = calendars;
            m_profile = profile;
            m_companyId = companyId;
            m_dbmanager = dbManager;
            // Inicializo la vista
            InitializeComponent();

            // Y actualizo los diferentes valores
            LoadDataInComboBox(m_cmbDepartment, m_departments, departmentDescriptions);
            // The combo boxes exist only after InitializeComponent, so filling them must come
            // after that call; each code list is paired index by index with its description list.
            LoadDataInComboBox(m_cmbCenter, m_centres, centreDescription);
            LoadDataInComboBox(m_cmbWorkday, m_workdays, workdayDescriptions);

            // Si no tengo calendarios, perfiles, etc, inicializo los 
            // calor a 0 le añado 0
            if (m_calendars == null) m_calendars = new List<string>();
            // An empty calendar list gets one zero-filled code so the combo has something to
            // select. PadLeft never shortens, so a code length of 6 gives "000000" and a length of
            // 3 keeps "00000". The code is added to the caller's own list object, and because it
            // is then in m_calendars it also counts as a valid code in CheckAndControlData.
            if (m_calendars.Count == 0)
            {
                m_calendars.Add("00000".PadLeft(CommonData.CodeLenghts.CodeLengths.CalendarId, '0'));
                // The placeholder has no description, so the two-argument overload is used.
                LoadDataInComboBox(m_cmbCalendar, m_calendars);
            }
            else LoadDataInComboBox(m_cmbCalendar, m_calendars, calendarDescription);

            if (m_profile == null) m_profile = new List<string>();
            // Same placeholder rule as for calendars, padded to the profile code length.
            if (m_profile.Count == 0)
            {
                m_profile.Add("00000".PadLeft(CommonData.CodeLenghts.CodeLengths.ProfileId, '0'));
                LoadDataInComboBox(m_cmbProfile, m_profile);
            }
            else LoadDataInComboBox(m_cmbProfile, m_profile, profileDescription);
        }
        #endregion

        #region Metodos

        #region Estáticos
        /// <summary>
        /// Appends each row's Codigo and Descripcion to the two lists in read order, so list[i] and
        /// description[i] always belong to the same row. Returns false when the query reports
        /// errors, and in that case nothing is appended. The reader is closed on both paths.
        /// </summary>
        private static bool GetCodesFromDb(string table, ref List<string> list, ref List<string> description)
        {
            bool noError = true;

            // Busco la información en la base de datos
            BD.IDB transaction = BD.IDB.Create(string.Format("SELECT * FROM {0}", table));

            // Si la busqueda se realiza correctamente
            if (!transaction.HasErrors)
            {
                // Pues inserto la información en las listas
                while (transaction.Read())
                {
                    list.Add(transaction.GetString("Codigo"));
                    description.Add(transaction.GetString("Descripcion"));
                }
            }
            else
            // Si no indico que hay un error
            noError = false;
            
            // Cierro el lector para evitar conflictos
            transaction.CloseReader();

            return noError;
        }

        /// <summary>
        /// Loads the company data and shows the import form
        /// </summary>
        /// <param name="companyId">Company Id identifier</param>
        /// <param name="dbManager">DbManager to apply changes</param>
        public static void Open(string companyId, BD.DbManagerBase dbManager)
        {
            // Creo una lista por cada elemento cultivable (departamento, centro de trabajo, ...)
            List<string> departments, centres, workdays, calendars, profile;
            // Each code list has a matching description list; all of them start empty and are
            // filled by GetCodesFromDb.
            List<string> deptDescription = new List<string>(), centDescription = new List<string>(),
                wDescription = new List<string>(), cDescription = new List<string>(), pDescription = new List<string>();
            departments = new List<string>();
            centres = new List<string>();
            workdays = new List<string>();
            calendars = new List<string>();
            profile = new List<string>();

            // La bandera que controla los errores
            bool noError;

            // Obtengo la lista de cada tabla
            noError = GetCodesFromDb("UBICACIONES" + companyId, ref departments, ref deptDescription);
            // Each read runs only if all earlier ones succeeded, so the first failing table skips
            // the rest and leads to the error box. Department codes come from UBICACIONES and
            // workday codes from HORARIOS, which match the IdUbicacion and IdHorario columns
            // written later.
            if (noError)
                noError = GetCodesFromDb("CENTROS" + companyId, ref centres, ref centDescription);
            if (noError)
                noError = GetCodesFromDb("HORARIOS" + companyId, ref workdays, ref wDescription);
            if (noError)
                noError = GetCodesFromDb("CALENDARIO_PERFIL" + companyId, ref calendars, ref cDescription);
            if (noError)
                noError = GetCodesFromDb("PERFILES" + companyId, ref profile, ref pDescription);

            // Si no hay error recupero la instancia y lo muestro por pantalla
            if (noError)
            {
                // If an instance already exists it is kept and the lists just read are not used;
                // ShowDialog blocks until the form closes.
                CreateInstance(departments, centres, workdays, calendars, profile, companyId, deptDescription, centDescription, 
                                    wDescription, cDescription, pDescription, dbManager);
                m_instance.ShowDialog();
            }
            else
            {
                // Si no muestro el error
                MessageBox.Show(NorreTra.Idioma.ImportEmployeeTexts.ErrorGettingDataFromDb,
                    NorreTra.Idioma.ImportEmployeeTexts.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates a unique frmImportEmployees instance
        /// </summary>
        /// <param name="departments">List of departments</param>
        /// <param name="centres">List of centres</param>
        /// <param name="workdays">List of workdays</param>
        /// <param name="calendars">List of calendars</param>
        /// <param name="profile">List of profiles</param>
        /// <param name="companyId">Company identifier</param>
        /// <param name="departmentDescriptions">Department descriptions</param>
        /// <param name="centreDescription">Centre descriptions</param>
        /// <param name="workdayDescriptions">Workday descriptions</param>
        /// <param name="calendarDescription">Calendar descriptions</param>
        /// <param name="profileDescription">Profile descriptions</param>
        /// <param name="dbManager">DBManager</param>
        public static void CreateInstance(List<string> departments, List<string> centres, List<string> workdays,
                                            List<string> calendars, List<string> profile, string companyId,
            List<string> departmentDescriptions, List<string> centreDescription, List<string> workdayDescriptions,
            List<string> calendarDescription, List<string> profileDescription,
            BD.DbManagerBase dbManager)
        {
            // Guard for the single instance; a second call while one exists changes nothing.
            if (m_instance == null)
            {
                m_instance = new frmImportEmployees(departments, centres, workdays, calendars, profile, companyId,
                    departmentDescriptions, centreDescription, workdayDescriptions, 
                    calendarDescription, profileDescription, dbManager);
            }
        }
        #endregion

        #region NoEstáticos
        /// <summary>
        /// Clears form static variable
        /// </summary>
        protected override void ClearInstance()
		{
			// Resetting the static field lets the next Open build a new form with current database
			// data.
			m_instance = null;
		}
        /// <summary>
        /// Adds the codes as plain items and selects the first one. The constructor uses it only
        /// for the placeholder lists, which always hold one entry at that point.
        /// </summary>
        private void LoadDataInComboBox(DrasaNix.LiteComboBox comboBox, List<string> list)
        {
            comboBox.AddRange(list.ToArray());
            comboBox.SelectedIndex = 0;
        }
        // Nuevo método para mostrar la descripción
        private void LoadDataInComboBox(DrasaNix.LiteComboBox comboBox, List<string> list, 
                                            List<string> description)
        {
            // Each item is shown as "code - description", for example "003 - Sales", and the code
            // itself is passed as the second argument. The description list must be at least as
            // long as the code list, or description[i] throws.
            for (int i = 0; i < list.Count; i++) comboBox.AddItem(string.Format("{0} - {1}", list[i], description[i]), 
                                            list[i]);
            // Preselecting the first entry lets IsValid pass without user action whenever the list
            // has items.
            comboBox.SelectedIndex = 0;
        }
        
        /// <summary>
        /// Normalizes and validates the parsed records in place and throws on the first problem
        /// found. The order of checks is: an empty name on the first record, then for each record a
        /// non-integer code, an alias over 30 characters or a bad card, then password lengths
        /// across the whole list, then duplicated cards. Unknown foreign codes are not errors; they
        /// are replaced by the form defaults.
        /// </summary>
        private void CheckAndControlData(DrasaNix.WaitWindowEventArgs e, 
            ref List<ZkDefinitions.EmployeeDataInfo> employees, bool overwrite, bool discard)
        {
            // Primero recupero los datos que voy a controlar
            string calendarId = e.Arguments[0].ToString();
            string centerId = e.Arguments[1].ToString();
            string departmentId = e.Arguments[2].ToString();
            string profileId = e.Arguments[3].ToString();
            string workdayId = e.Arguments[4].ToString();
            // Starts at 1 and is not reset for each record, so a record with an empty card keeps
            // the previous value and passes the positive check below.
            ulong cardId = 1;

            // Y controlo para cada empleado que todos sus datos existen

            #region Control de elementos de la empresa, añadiendo los que sean necesarios
            // Mantenimieno de empleados
            if (employees.Count != 0 && employees[0].Name == String.Empty) 
            {
                // Only the first record's Name is inspected.
                throw new NorreTra.Exceptions.BadEmployeeIdException(
                    new Exception(),
                    NorreTra.Idioma.ImportEmployeeTexts.ErrorImportingName);
            }

            // Para todos los empleados compruebo si existen los datos por defecto que he insertado
            // antes insertando los nuevos datos por empleado 
            for (int i = 0; i < employees.Count; i++)
            {

                // A manager code counts as valid if it appears among the imported codes or in the
                // database; otherwise the field becomes "None".
                if (string.IsNullOrEmpty(employees[i].EmployeeInCharge) ||
                    !ExistsEmployeeInCharge(employees[i].EmployeeInCharge, employees))
                {
                    employees[i].EmployeeInCharge = "None";
                }

                // Codes missing from the lists read at Open fall back to the form defaults. For
                // example, a CenterId "099" absent from m_centres becomes the selected centre key.
                if (!m_calendars.Contains(employees[i].CalendarId)) employees[i].CalendarId = calendarId;
                if (!m_centres.Contains(employees[i].CenterId)) employees[i].CenterId = centerId;
                if (!m_departments.Contains(employees[i].DepartmentId)) employees[i].DepartmentId = departmentId;
                if (!m_profile.Contains(employees[i].ProfileId)) employees[i].ProfileId = profileId;
                if (!m_workdays.Contains(employees[i].WorkdayId)) employees[i].WorkdayId = workdayId;
                #endregion

                #region Control sobre los datos numericos (que caben como enteros, long, ...)

                // Control del codigo del empleado
                try
                {
                    // The parsed value is discarded; the parse only proves that the code fits an
                    // Int32. "12" passes, while "A12" or "3000000000" raise
                    // BadEmployeeIdException.
                    int.Parse(employees[i].Code);
                }
                catch (Exception exe)
                {
                    throw new NorreTra.Exceptions.BadEmployeeIdException(
                            exe,
                        NorreTra.Idioma.ImportEmployeeTexts.ErrorImportingCode);
                }

                // Control de la longitud del alias (mayor de 30)
                if (employees[i].Alias.Length > 30)
                {
                    // The message includes the alias and its length, for example a 34-character
                    // alias is reported with 34.
                    throw new NorreTra.Exceptions.BadAliasLengthException(
                        string.Format(NorreTra.Idioma.ImportEmployeeTexts.AliasLenghtLimitExceeded,
                                        employees[i].Alias, employees[i].Alias.Length));
                }

                // Control de la TARJETA, que existe y que sea un valor entero positivo
                try
                {
                    // Only FormatException is translated here. A value such as "-5" makes
                    // Convert.ToUInt64 throw OverflowException, which reaches the general handler
                    // in ImportData.
                    if (!string.IsNullOrEmpty(employees[i].Card))
                        cardId = Convert.ToUInt64(employees[i].Card);
                }
                catch (FormatException exe)
                {
                    throw new NorreTra.Exceptions.BadCardIdException(exe,
                        NorreTra.Idioma.ImportEmployeeTexts.ErrorImportingBadFormatCard);
                }

                // Control de valor de tarjeta positivo 
                if (cardId <= 0)
                {
                    // cardId is unsigned, so this branch is reached only for a card such as "0" or
                    // "000".
                    throw new NorreTra.Exceptions.BadCardIdException(
                        new Exception(),
                        NorreTra.Idioma.ImportEmployeeTexts.ErrorImportingBadFormatCard);
                }
            }
            #endregion
            // Para acabar comprobamos la longitud de las claves
            CheckPasswordDigits(employees, m_dbmanager);

            // Y por ultimo controlamos que la tarjeta no esté duplicada
            CheckForDuplicatedCards(employees, overwrite, discard);
        }

        /// <summary>
        /// Checks if the given employee exists in the temporal file.
        /// And if it doesn't exist it will look for it in the database
        /// </summary>
        /// <param name="employeeInCharge">Employee to check</param>
        /// <param name="employees">Employees list</param>
        /// <returns>True if the employee exists</returns>
        private bool ExistsEmployeeInCharge(string employeeInCharge, List<ZkDefinitions.EmployeeDataInfo> employees)
        {
            // The imported list is searched first, so the database query runs only for codes that
            // are not in the file.
            bool found = employees.Exists(x => x.Code == employeeInCharge);
            if (!found)
                found = this.FindEmployeeCodeInDatabase(employeeInCharge);

            return found;
        }

        /// <summary>
        /// Rejects the whole import if any password is longer than the company's limit: 8 when
        /// eight-digit codes are activated, otherwise 5. With a limit of 5, "12345" passes and
        /// "123456" is listed. All offending records go into one exception so they can be shown
        /// together.
        /// </summary>
        private void CheckPasswordDigits(List<ZkDefinitions.EmployeeDataInfo> employees, BD.DbManagerBase dbManager)
        {
            int digits;

            // Obtengo la longitud de la clave del sistema
            if (Communication.DeviceClasses.DeviceUtils.IsEightDigitsActivated(DrasaNix.Template.companyId, dbManager))
                digits = 8;
            else digits = 5; // Por defecto 5 dígitos       
            
            // Compruebo que la clave tenga una maximo de 5 o 8 dígitos, dependiendo de la configuración de la empresa
            ZkDefinitions.EmployeeDataInfo[] result = employees.Where(emp => emp.Password.Length > digits).ToArray();

            if (result.Length != 0)
            {
                throw new NorreTra.Exceptions.BadPasswordLengthException(
                    new Exception(),
                    new List<BrabeTro.EmployeeData>(result),
                    string.Format(NorreTra.Idioma.ImportEmployeeTexts.BadPasswordLengthList, digits));
            }
        }

        /// <summary>
        /// Collects two sets of card numbers and throws once if either set is non-empty: cards
        /// repeated inside the file, and cards already held by another employee in the database.
        /// Records with an empty card are skipped. In discard mode, records whose code already
        /// exists are also skipped, since they will not be written.
        /// </summary>
        private void CheckForDuplicatedCards(List<ZkDefinitions.EmployeeDataInfo> employees,
            bool overwrite, bool discard)
        {
            if (employees != null)
            {
                string result;
                List<string> cardDuplicated = new List<string>();
                List<string> cardDuplicatedIntoFile = new List<string>();

                for (int i = 0; i < employees.Count; i++)
                {
                    if (employees[i].Card != string.Empty)
                    {
                        if (!FindEmployeeCodeInDatabase(employees[i].Code) || !discard)
                        {
                            // Searches forward only, so a repeated card is found from its first
                            // occurrence. The Contains check keeps each card once; three records
                            // with card 55 add "55" a single time.
                            int j = i + 1;
                            while (j < employees.Count && employees[i].Card != employees[j].Card) j++;

                            if ((j < employees.Count) && (employees[i].Card == employees[j].Card) && 
                                !cardDuplicatedIntoFile.Contains(employees[i].Card))
                                    cardDuplicatedIntoFile.Add(employees[i].Card);

                            // Asigno el resultado y solo en caso de tener errores continuo
                            result = this.FindCardInDatabase(employees[i].Card, employees[i].Code);
                            // A non-empty result is the code of another stored employee with this
                            // card. If that holder is not in the file, the clash is recorded. If
                            // it is in the file, its stored row will be replaced only in overwrite
                            // mode, so the clash is recorded only without overwrite. Example: file
                            // row A with card 77 and database row B with card 77 is flagged unless
                            // B is also in the file and overwrite is on.
                            if (result != string.Empty)
                            {
                                // Inserto en la lista
                                if (!this.FindInEmployeeListFile(result, employees))
                                {
                                    if (!cardDuplicated.Contains(employees[i].Card))
                                        cardDuplicated.Add(employees[i].Card);
                                }
                                else if (!overwrite)
                                    if (!cardDuplicated.Contains(employees[i].Card))
                                        cardDuplicated.Add(employees[i].Card);
                            }
                        }
                    }
                }
                // En caso de tarjetas duplicadas lanzo la excepción
                if ((cardDuplicatedIntoFile.Count != 0) || (cardDuplicated.Count != 0))
                {
                    // Both lists travel in the exception, and the click handler passes its two
                    // card lists to frmCardReport.
                    throw new NorreTra.Exceptions.BadCardIdException(
                    new Exception(), cardDuplicatedIntoFile, cardDuplicated);
                }
            }
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. A null value stays null, which string.Format renders as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Returns the Codigo of the first row with this card whose code differs from employeeId,
        /// or an empty string when there is none. Excluding employeeId keeps a record's own stored
        /// row from counting as a clash.
        /// </summary>
        private string FindCardInDatabase(string cardId, string employeeId)
        {
            string result = string.Empty;
            BD.IDB transaction =
                BD.IDB.Create(string.Format("SELECT Codigo FROM EMPLEADOS{0} WHERE Tarjeta = '{1}' AND Codigo <> '{2}'", 
                DrasaNix.Template.companyId, EscapeSql(cardId), EscapeSql(employeeId)));

            if (transaction.Read()) result = transaction.GetString("Codigo");

            transaction.CloseReader();
            
            return result;
        }
        /// <summary>
        /// True when at least one row with this exact code exists.
        /// </summary>
        private bool FindEmployeeCodeInDatabase(string employeeId)
        {
            bool found = false;
            string query;

            // Preparo la query y la lanzo a ver si me devuelve la clave
            query = string.Format("SELECT COUNT(Codigo) FROM EMPLEADOS{0} WHERE Codigo = '{1}'", 
                DrasaNix.Template.companyId, EscapeSql(employeeId));
            if (BD.IDB.Scalar(query) > 0)
                found = true;

            // Si hay al menos un empl tenemos que encontrarlo 
            return found;
        }
        /// <summary>
        /// Linear search that stops at the first record with the given code.
        /// </summary>
        private bool FindInEmployeeListFile(string code, List<ZkDefinitions.EmployeeDataInfo> employees)
        {
            bool notFound = true;
            int i = 0;

            while (notFound && i < employees.Count)
            {
                if (employees[i].Code == code)
                    notFound = false;
                i++;
            }
            return !notFound;
        }

        /// <summary>
        /// Runs as the wait window's work. Arguments 5 to 8 are the discard, new and overwrite
        /// flags and the file name, and e.Result carries the outcome back. Password and card
        /// exceptions are stored as they are so the caller can open their reports. Every other
        /// failure, including the code and alias exceptions, becomes a failed ImportEmployeeResult
        /// holding the exception message.
        /// </summary>
        private void ImportData(object sender, DrasaNix.WaitWindowEventArgs e)
        {
            // Recupero los datos de la ventana
            bool discard = bool.Parse(e.Arguments[5].ToString());
            bool newRecord = bool.Parse(e.Arguments[6].ToString());
            bool overwrite = bool.Parse(e.Arguments[7].ToString());
            string fileName = e.Arguments[8].ToString(); // Nombre del archivo del que leo datos

            try
            {
                // Recupero los empleados
                var importer = new ImportEmployee();
                // The parsed records are changed in place by the checks below, and those changed
                // values are what InsertInDatabase writes.
                List<ZkDefinitions.EmployeeDataInfo> employees = importer.GetAllEmployeeData(fileName);

                // Primero tengo que comprobar que empleados y que datos son correctos, sino añado los datos que sean nuevos.
                // Para ello controlo que estén todos los datos para cada empleado.
                CheckAndControlData(e, ref employees, overwrite, discard);

                // Ahora importo en base de datos 
                e.Window.Message = NorreTra.Idioma.ImportEmployeeTexts.LoadingFromFile;
                // Reached only when every check has passed; nothing is written to the database
                // before this call.
                e.Result = InsertInDatabase(discard, newRecord, overwrite, employees);
            }
            catch (NorreTra.Exceptions.BadPasswordLengthException exe)
            {
                e.Result = exe;
            }
            catch (NorreTra.Exceptions.BadCardIdException exe)
            {
                e.Result = exe;
            }
            catch (Exception exe)
            {
                e.Result = new ImportEmployeeResult(
                    string.Format(NorreTra.Idioma.ImportEmployeeTexts.ErrorImporting, exe.Message),
                                  false);
            }
        }
        #endregion

        #region Datos
        /// <summary>
        /// Writes all records through one transaction object. It commits only if every save
        /// succeeded and rolls back otherwise. Existing codes are read first and decide each
        /// record's path: discard mode skips an existing employee, new mode renames and inserts it,
        /// and overwrite mode updates its row. Each written employee also gets an
        /// EMPLEADOS_ALTABAJA row dated now and one state row per terminal.
        /// </summary>
        private ImportEmployeeResult InsertInDatabase(bool discard, bool newRecord, bool overwrite,
            List<ZkDefinitions.EmployeeDataInfo> employees)
        {
            // Esta variable indica que no se han producido errores
            bool noError;

            // Recupero las conexiones a la BD
            BD.IDB transaction;
            string query;
            string[] fields, fieldsStruct;

            // Clase para controlar el maximo de empleados permitidos
            Utils.EmployeeLimitDetector restrictionControler = 
                new Utils.EmployeeLimitDetector(m_dbmanager);

            ImportEmployeeResult result;
            List<string> registedEmployees = new List<string>();


            // This same object reads the existing codes and later carries the transactional saves,
            // the commit or the rollback.
            transaction = BD.IDB.Create(string.Format("SELECT * FROM EMPLEADOS{0}",
                    m_companyId));

            // Creo los campos de los empleados con el mismo orden que en la base de datos
            fieldsStruct = new string[] { EmployeeDataEnum.Activo.ToString(), 
                                        EmployeeDataEnum.Alias.ToString(), 
                                        EmployeeDataEnum.Apellidos.ToString(), 
                                        EmployeeDataEnum.Codigo.ToString(), 
                                        EmployeeDataEnum.Coste1.ToString(), 
                                        EmployeeDataEnum.Coste2.ToString(), 
                                        EmployeeDataEnum.Coste3.ToString(), 
                                        EmployeeDataEnum.Coste4.ToString(),
                                        EmployeeDataEnum.Coste5.ToString(), 
                                        EmployeeDataEnum.CP.ToString(), 
                                        EmployeeDataEnum.Direccion.ToString(), 
                                        EmployeeDataEnum.FechaNacimiento.ToString(),
                                        EmployeeDataEnum.Foto.ToString(), 
                                        EmployeeDataEnum.IdCalendario.ToString(), 
                                        EmployeeDataEnum.IdCentro.ToString(), 
                                        EmployeeDataEnum.IdHorario.ToString(),
                                        EmployeeDataEnum.IdPerfil.ToString(), 
                                        EmployeeDataEnum.IdResponsable.ToString(), 
                                        EmployeeDataEnum.IdUbicacion.ToString(), 
                                        EmployeeDataEnum.Mail.ToString(),
                                        EmployeeDataEnum.Movil.ToString(), 
                                        EmployeeDataEnum.NIF.ToString(), 
                                        EmployeeDataEnum.Nombre.ToString(), 
                                        EmployeeDataEnum.Observaciones.ToString(),
                                        EmployeeDataEnum.Password.ToString(), 
                                        EmployeeDataEnum.Poblacion.ToString(), 
                                        EmployeeDataEnum.Privilegios.ToString(), 
                                        EmployeeDataEnum.Provincia.ToString(),
                                        EmployeeDataEnum.Tarjeta.ToString(), 
                                        EmployeeDataEnum.Telefono.ToString(),
                                        EmployeeDataEnum.TurnoNoche.ToString()
                                  };
            
            // Recupero la lista de los usuarios ya registrados previamente
            while (transaction.Read())
            {
                // Holds the codes present before the import; inserts made by this loop are not
                // added to it.
                registedEmployees.Add(transaction.GetString("Codigo"));
            }
            transaction.CloseReader();
            // A read error skips every write and leads to the rollback branch. The loop below
            // stops at the first failed save, or when the license limit is reached, which is
            // checked before each record. In the limit case the remaining records are left out,
            // and if the commit succeeds the result is still FinishOK.
            noError = !transaction.HasErrors;

            // Y empiezo a insertar, uno a uno
            if (noError)
                for (int i = 0; i < employees.Count && noError && 
                    !restrictionControler.ReachedMaximumLimitForGivenLicense(transaction); i++)
                {
                    // New mode: an existing code is replaced by one the user enters in frmNewCode,
                    // asked again until the code is not among the codes that existed before. The
                    // record then takes the insert branch below.
                    if (registedEmployees.Contains(employees[i].Code) && newRecord)
                    {
                        // Si existe cojo todos los datos y lo saco por pantalla para que me lo cambie        
                        query = frmNewCode.Open(employees[i].Code);

                        // Y creo un bucle que me controle eso, (por si mete un codigo que ya exista)
                        while (registedEmployees.Contains(query))
                            query = frmNewCode.Open(query);

                        // From here on, the record carries the new code, so its ALTABAJA and state
                        // rows use that code too.
                        employees[i].Code = query;

                    }

                    // Must keep the same order as fieldsStruct, 31 entries each, because values
                    // pair with columns by index. WorkdayId goes to IdHorario, DepartmentId to
                    // IdUbicacion, DocName to NIF and State to Provincia. A new column has to be
                    // added at the same position in both arrays.
                    fields = new string [] {  
                                        employees[i].Active,
                                        employees[i].Alias, 
                                        employees[i].LastName, 
                                        employees[i].Code, 
                                        employees[i].Cost1, 
                                        employees[i].Cost2, 
                                        employees[i].Cost3,
                                        employees[i].Cost4, 
                                        employees[i].Cost5, 
                                        employees[i].ZipCode,
                                        employees[i].Address,
                                        employees[i].BirthDay, 
                                        employees[i].Photo, 
                                        employees[i].CalendarId, 
                                        employees[i].CenterId, 
                                        employees[i].WorkdayId,
                                        employees[i].ProfileId, 
                                        employees[i].EmployeeInCharge, 
                                        employees[i].DepartmentId, 
                                        employees[i].Mail,
                                        employees[i].CellPhone, 
                                        employees[i].DocName, 
                                        employees[i].Name, 
                                        employees[i].Notes,
                                        employees[i].Password, 
                                        employees[i].Town, 
                                        employees[i].Privileges, 
                                        employees[i].State,
                                        employees[i].Card, 
                                        employees[i].Phone,
                                        employees[i].NightShift
                                 };
                    // Only discard or overwrite mode reaches this branch for an existing code;
                    // without overwrite the record is skipped and nothing is written for it.
                    if (registedEmployees.Contains(employees[i].Code))
                    {
                        // Updates the row with the matching Codigo, then replaces that employee's
                        // EMPLEADOS_ALTABAJA entries with a single entry dated now.
                        if (overwrite)
                        {
                            // Si esta marcado sobreescribir información sobreescribo la info
                            noError = transaction.TransactionSave("EMPLEADOS" + m_companyId, fieldsStruct, fields,
                                   string.Format("Codigo = '{0}'", employees[i].Code), false);

                            // Si se ha producido correctamente registro de nuevo el alta del empleado
                            if (noError)
                            {
                                // Primero borro
                                transaction.TransactionDelete("EMPLEADOS_ALTABAJA" + m_companyId, 
                                    string.Format("IdEmpleado = '{0}'", employees[i].Code));

                                string[] tempFields = new string [] { 
                                                                "IdEmpleado", 
                                                                "Fecha"
                                                              };
                                string[] values = new string [] { 
                                                             employees[i].Code, 
                                                             Utils.Conversor.DateToString(DateTime.Now)
                                                };
                                // Creo un alta
                                noError = transaction.TransactionSave("EMPLEADOS_ALTABAJA" + m_companyId, tempFields, 
                                    values, false);
                            }

                            // Marco actualizado 
                            if (noError) SetEmployeeToUpdate(transaction, employees[i].Code);
                        }
                    }
                    // Si no lo inserto de nuevo
                    else
                    {
                        // Inserto el registro con transacciones
                        noError = transaction.TransactionSave("EMPLEADOS" + m_companyId, fieldsStruct, fields, false);

                        // Si se ha producido correctamente registro su alta
                        if (noError)
                        {
                            // Records the new employee's start in EMPLEADOS_ALTABAJA with the
                            // current date, formatted by Utils.Conversor.DateToString.
                            string[] tempFields = new string [] { 
                                                            "IdEmpleado", 
                                                            "Fecha"
                                                          };
                            string[] values = new string [] { 
                                                         employees[i].Code, 
                                                         Utils.Conversor.DateToString(DateTime.Now)
                                            };
                            // Creo un alta
                            noError = transaction.TransactionSave("EMPLEADOS_ALTABAJA" + m_companyId, tempFields, 
                                values, false);
                        }

                        // Marco actualizado 
                        if (noError) SetEmployeeToUpdate(transaction, employees[i].Code);

                    }
                }
            // A commit failure and an earlier failure both produce a failed result whose message
            // includes BD.IDB.Err.Description.
            if (noError)
            {
                noError = transaction.CommitTransaction();

                // Si no hay fallo muestro el mensaje de todo correcto y salgo
                if (noError)
                    result = new ImportEmployeeResult(NorreTra.Idioma.ImportEmployeeTexts.FinishOK, true);
                else
                    result =
                        new ImportEmployeeResult(string.Format(NorreTra.Idioma.ImportEmployeeTexts.ErrorGettingIdFromDb,
                                BD.IDB.Err.Description),
                            false);
            }
            else
            {
                // Deshago los cambios de la transacción
                transaction.RollbackTransaction();
                result = 
                    new ImportEmployeeResult(string.Format(NorreTra.Idioma.ImportEmployeeTexts.ErrorGettingIdFromDb,
                            BD.IDB.Err.Description), 
                        false);
            }
            return result;
        }
        /// <summary>
        /// Adds one EMPLEADOS_ESTADO row with Estado "1" for this employee per terminal, inside the
        /// caller's transaction; with no terminals, nothing is added. The terminal list is read
        /// through a separate query object, and the save results are not checked, so they do not
        /// change noError.
        /// </summary>
        private void SetEmployeeToUpdate(BD.IDB transaction, string employeeId)
        {
            BD.IDB terminals = BD.IDB.Create(string.Format("SELECT Codigo FROM TERMINALES{0}",m_companyId));
            string query = string.Format("EMPLEADOS_ESTADO{0}", m_companyId);
            string[] fields = new string [] { "IdTerminal", "Estado", "Codigo" };
            string[] values;
            while (terminals.Read())
            {
                values = new string[] { terminals.GetString("Codigo"), "1",
                                        employeeId 
                                      };
                transaction.TransactionSave(query, fields, values, false);
            }
            terminals.CloseReader();

        }
        #endregion

        #region Controles
        /// <summary>
        /// Asks for the CSV file and imports its employees into the database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmdAccept_Click(object sender, EventArgs e)
        {
            // Lo primero es comprobar que es correcto, si no lo es no hago nada
            if (!IsValid()) return;

            // Cancelling the file dialog leaves the form unchanged. The argument array is shared
            // with CheckAndControlData (indices 0 to 4: calendar, centre, department, profile and
            // workday keys) and ImportData (5 to 8: discard, new and overwrite flags, then the
            // file name), so its order must not change.
            if(m_ofdImportEmp.ShowDialog() == DialogResult.OK)
            {
                // Recojo todos los datos 
                object[] fields = new object[] { ((DrasaNix.ComboBox)m_cmbCalendar).SelectedKey, 
                    ((DrasaNix.ComboBox)m_cmbCenter).SelectedKey,((DrasaNix.ComboBox)m_cmbDepartment).SelectedKey, 
                    ((DrasaNix.ComboBox)m_cmbProfile).SelectedKey, ((DrasaNix.ComboBox)m_cmbWorkday).SelectedKey, 
                    m_rbDiscard.Checked, m_rbNew.Checked, m_rbOverwrite.Checked,
                    m_ofdImportEmp.FileName
                };

                // Muestro la ventana de espera y empiezo a leer datos
                object result = DrasaNix.WaitWindow.Show(ImportData, NorreTra.Idioma.ImportEmployeeTexts.LoadingFromFile, fields);

                // Types are compared exactly, so a subclass of these types would match no branch
                // and nothing would be shown.
                Type resultType = result.GetType();
                if (resultType == typeof(NorreTra.Exceptions.BadCardIdException))
                {
                    NorreTra.Exceptions.BadCardIdException exp =
                        (NorreTra.Exceptions.BadCardIdException)result;
                    // Shows the card numbers repeated in the file and those already assigned in
                    // the database, as stored in the exception.
                    NorreTra.Formularios.frmCardReport.Open(NorreTra.Idioma.ImportEmployeeTexts.ErrorImportingDuplicatedCard,
                        NorreTra.Idioma.ImportEmployeeTexts.CardIdExistsInDatabase, exp.DuplicatedCards, exp.ExistingCards);
                    return;
                }
                else if (resultType == typeof(NorreTra.Exceptions.BadPasswordLengthException))
                {
                    NorreTra.Exceptions.BadPasswordLengthException exp =
                        (NorreTra.Exceptions.BadPasswordLengthException)result;
                    // Message holds the digit limit formatted into the text, and Employees lists
                    // every record with a password that is too long.
                    NorreTra.Form.frmBadPassLength.Open(exp.Message, exp.Employees);
                    return;
                }
                else if (resultType == typeof(ImportEmployeeResult))
                {
                    // Success is shown as information; any other outcome, including the general
                    // import error, is shown as a warning.
                    if (((ImportEmployeeResult)result).HasFinishedCorrectly)
                    {
                        MessageBox.Show(((ImportEmployeeResult)result).Message, NorreTra.Idioma.ImportEmployeeTexts.OK,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        MessageBox.Show(((ImportEmployeeResult)result).Message, NorreTra.Idioma.ImportEmployeeTexts.Warning,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// Checks all five combos without stopping at the first empty one, so every unselected box
        /// is marked with an error at once. Because the constructor preselects the first item, this
        /// fails only for a combo that has nothing selected.
        /// </summary>
        private bool IsValid()
        {
            bool valid = true;
            // Compruebo que no esten todo vacios los campos
            if (((DrasaNix.ComboBox)m_cmbCalendar).SelectedIndex == -1)
            {
                valid = false;
                ((DrasaNix.ComboBox)m_cmbCalendar).SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
            }

            if (((DrasaNix.ComboBox)m_cmbCenter).SelectedIndex == -1)
            {
                valid = false;
                ((DrasaNix.ComboBox)m_cmbCenter).SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
            }

            if (((DrasaNix.ComboBox)m_cmbDepartment).SelectedIndex == -1)
            {
                valid = false;
                ((DrasaNix.ComboBox)m_cmbDepartment).SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
            }

            if (((DrasaNix.ComboBox)m_cmbProfile).SelectedIndex == -1)
            {
                valid = false;
                ((DrasaNix.ComboBox)m_cmbProfile).SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
            }

            if (((DrasaNix.ComboBox)m_cmbWorkday).SelectedIndex == -1)
            {
                valid = false;
                ((DrasaNix.ComboBox)m_cmbWorkday).SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
            }
            return valid;
        }

        /// <summary>
        /// Closes form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmdExit_Click(object sender, EventArgs e)
        {
            // Closes the shared instance, which is this form while it is shown.
            m_instance.Close();
        }
        #endregion

        #region Creacion
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose( bool disposing )
		{
			// Managed designer components are released only on an explicit dispose; the base class
			// handles the rest in both cases.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
        }

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Designer layout: builds the two groups and their controls, wires the Accept and Exit
		/// click handlers, checks Overwrite as the initial mode and gives the file dialog a csv
		/// default extension. It must run before the constructor fills the combo boxes.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmImportEmployees ) );
			this.m_lgDefaultGroups = new DrasaNix.LiteGroup();
			this.m_cmbProfile = new DrasaNix.LiteComboBox();
			this.m_lblProfile = new Label();
			this.m_cmbCalendar = new DrasaNix.LiteComboBox();
			this.m_lblCalendar = new Label();
			this.m_cmbWorkday = new DrasaNix.LiteComboBox();
			this.m_lblWorkday = new Label();
			this.m_cmbCenter = new DrasaNix.LiteComboBox();
			this.m_lblCenter = new Label();
			this.m_lblDepartment = new Label();
			this.m_cmbDepartment = new DrasaNix.LiteComboBox();
            this.m_cmdAccept = new DrasaNix.LiteButton();
			this.m_cmdExit = new DrasaNix.LiteButton();
			this.liteGroup2 = new DrasaNix.LiteGroup();
			this.m_rbNew = new DrasaNix.LiteRadioButton();
			this.m_rbDiscard = new DrasaNix.LiteRadioButton();
			this.m_rbOverwrite = new DrasaNix.LiteRadioButton();
			this.m_ofdImportEmp = new OpenFileDialog();
			this.m_lgDefaultGroups.SuspendLayout();
			this.liteGroup2.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lgDefaultGroups
			// 
			resources.ApplyResources( this.m_lgDefaultGroups, "m_lgDefaultGroups" );
			this.m_lgDefaultGroups.BackColor = System.Drawing.Color.Transparent;
			this.m_lgDefaultGroups.BackgroundTexture = ( ( System.Drawing.Image )( resources.GetObject( "m_lgDefaultGroups.BackgroundTexture" ) ) );
			this.m_lgDefaultGroups.Controls.Add( this.m_cmbProfile );
			this.m_lgDefaultGroups.Controls.Add( this.m_lblProfile );
			this.m_lgDefaultGroups.Controls.Add( this.m_cmbCalendar );
			this.m_lgDefaultGroups.Controls.Add( this.m_lblCalendar );
			this.m_lgDefaultGroups.Controls.Add( this.m_cmbWorkday );
			this.m_lgDefaultGroups.Controls.Add( this.m_lblWorkday );
			this.m_lgDefaultGroups.Controls.Add( this.m_cmbCenter );
			this.m_lgDefaultGroups.Controls.Add( this.m_lblCenter );
			this.m_lgDefaultGroups.Controls.Add( this.m_lblDepartment );
			this.m_lgDefaultGroups.Controls.Add( this.m_cmbDepartment );
			this.m_lgDefaultGroups.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
			this.m_lgDefaultGroups.HeaderSize = 20;
			this.m_lgDefaultGroups.Icon = null;
			this.m_lgDefaultGroups.InvalidateStyles = false;
			this.m_lgDefaultGroups.Name = "m_lgDefaultGroups";
			this.m_lgDefaultGroups.StyleDisabled.Body.Angle = 90;
			this.m_lgDefaultGroups.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb( ( ( System.Byte )( 245 ) ), ( ( System.Byte )( 245 ) ), ( ( System.Byte )( 245 ) ) );
			this.m_lgDefaultGroups.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
			this.m_lgDefaultGroups.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_lgDefaultGroups.StyleDisabled.BorderColor = System.Drawing.Color.Black;
			this.m_lgDefaultGroups.StyleDisabled.BorderWidth = 0;
			this.m_lgDefaultGroups.StyleDisabled.Header.Angle = 90;
			this.m_lgDefaultGroups.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb( ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 180 ) ) );
			this.m_lgDefaultGroups.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
			this.m_lgDefaultGroups.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_lgDefaultGroups.StyleDisabled.ShowSeparator = false;
			this.m_lgDefaultGroups.StyleDisabled.TextColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 120 ) ) );
			this.m_lgDefaultGroups.StyleNormal.Body.Angle = 90;
			this.m_lgDefaultGroups.StyleNormal.Body.Color1 = System.Drawing.Color.White;
			this.m_lgDefaultGroups.StyleNormal.Body.Color2 = System.Drawing.Color.White;
			this.m_lgDefaultGroups.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
			this.m_lgDefaultGroups.StyleNormal.BorderColor = System.Drawing.Color.Black;
			this.m_lgDefaultGroups.StyleNormal.BorderWidth = 0;
			this.m_lgDefaultGroups.StyleNormal.Header.Angle = 90;
			this.m_lgDefaultGroups.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb( ( ( System.Byte )( 100 ) ), ( ( System.Byte )( 100 ) ), ( ( System.Byte )( 100 ) ) );
			this.m_lgDefaultGroups.StyleNormal.Header.Color2 = System.Drawing.Color.White;
			this.m_lgDefaultGroups.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
			this.m_lgDefaultGroups.StyleNormal.ShowSeparator = false;
			this.m_lgDefaultGroups.StyleNormal.TextColor = System.Drawing.Color.White;
			this.m_lgDefaultGroups.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_cmbProfile
			// 
			resources.ApplyResources( this.m_cmbProfile, "m_cmbProfile" );
			this.m_cmbProfile.Corners.BottomLeft = 3;
			this.m_cmbProfile.Corners.BottomRight = 3;
			this.m_cmbProfile.Corners.TopLeft = 3;
			this.m_cmbProfile.Corners.TopRight = 3;
			this.m_cmbProfile.DbField = null;
			this.m_cmbProfile.DroppedDown = false;
			this.m_cmbProfile.InvalidateStyles = false;
			this.m_cmbProfile.IsDbNullable = false;
			this.m_cmbProfile.MaxDropDownItems = 8;
			this.m_cmbProfile.Name = "m_cmbProfile";
			this.m_cmbProfile.SelectedIndex = -1;
			this.m_cmbProfile.SelectedItem = null;
			this.m_cmbProfile.StyleDisabled.BackColor = System.Drawing.Color.White;
			this.m_cmbProfile.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 180 ) ) );
			this.m_cmbProfile.StyleDisabled.BorderWidth = 2;
			this.m_cmbProfile.StyleDisabled.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( System.Byte )( 0 ) ) );
			this.m_cmbProfile.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_cmbProfile.StyleDisabled.TextColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 180 ) ) );
			this.m_cmbProfile.StyleError.BackColor = System.Drawing.Color.White;
			this.m_cmbProfile.StyleError.BorderColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 170 ) ), ( ( System.Byte )( 0 ) ), ( ( System.Byte )( 0 ) ) );
			this.m_cmbProfile.StyleError.BorderWidth = 2;
			this.m_cmbProfile.StyleError.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( System.Byte )( 0 ) ) );
			this.m_cmbProfile.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_cmbProfile.StyleError.TextColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 0 ) ), ( ( System.Byte )( 0 ) ) );
			this.m_cmbProfile.StyleFocused.BackColor = System.Drawing.Color.White;
			this.m_cmbProfile.StyleFocused.BorderColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 121 ) ), ( ( System.Byte )( 188 ) ), ( ( System.Byte )( 40 ) ) );
			this.m_cmbProfile.StyleFocused.BorderWidth = 2;
			this.m_cmbProfile.StyleFocused.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( System.Byte )( 0 ) ) );
			this.m_cmbProfile.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_cmbProfile.StyleFocused.TextColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 69 ) ), ( ( System.Byte )( 106 ) ), ( ( System.Byte )( 21 ) ) );
			this.m_cmbProfile.StyleNormal.BackColor = System.Drawing.Color.White;
			this.m_cmbProfile.StyleNormal.BorderColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 120 ) ) );
			this.m_cmbProfile.StyleNormal.BorderWidth = 2;
			this.m_cmbProfile.StyleNormal.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( System.Byte )( 0 ) ) );
			this.m_cmbProfile.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
			this.m_cmbProfile.StyleNormal.TextColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 120 ) ) );
			// 
			// m_lblProfile
			// 
			resources.ApplyResources( this.m_lblProfile, "m_lblProfile" );
			this.m_lblProfile.Name = "m_lblProfile";
			// 
			// m_cmbCalendar
			// 
			resources.ApplyResources( this.m_cmbCalendar, "m_cmbCalendar" );
			this.m_cmbCalendar.DbField = null;
			this.m_cmbCalendar.DroppedDown = false;
			this.m_cmbCalendar.InvalidateStyles = false;
			this.m_cmbCalendar.IsDbNullable = false;
			this.m_cmbCalendar.MaxDropDownItems = 8;
			this.m_cmbCalendar.Name = "m_cmbCalendar";
			this.m_cmbCalendar.SelectedIndex = -1;
			this.m_cmbCalendar.SelectedItem = null;
			// 
			// m_lblCalendar
			// 
			resources.ApplyResources( this.m_lblCalendar, "m_lblCalendar" );
			this.m_lblCalendar.Name = "m_lblCalendar";
			// 
			// m_cmbWorkday
			// 
			resources.ApplyResources( this.m_cmbWorkday, "m_cmbWorkday" );
			this.m_cmbWorkday.DbField = null;
			this.m_cmbWorkday.DroppedDown = false;
			this.m_cmbWorkday.InvalidateStyles = false;
			this.m_cmbWorkday.IsDbNullable = false;
			this.m_cmbWorkday.MaxDropDownItems = 8;
			this.m_cmbWorkday.Name = "m_cmbWorkday";
			this.m_cmbWorkday.SelectedIndex = -1;
			this.m_cmbWorkday.SelectedItem = null;
			// 
			// m_lblWorkday
			// 
			resources.ApplyResources( this.m_lblWorkday, "m_lblWorkday" );
			this.m_lblWorkday.Name = "m_lblWorkday";
			// 
			// m_cmbCenter
			// 
			resources.ApplyResources( this.m_cmbCenter, "m_cmbCenter" );
			this.m_cmbCenter.DbField = null;
			this.m_cmbCenter.DroppedDown = false;
			this.m_cmbCenter.InvalidateStyles = false;
			this.m_cmbCenter.IsDbNullable = false;
			this.m_cmbCenter.MaxDropDownItems = 8;
			this.m_cmbCenter.Name = "m_cmbCenter";
			this.m_cmbCenter.SelectedIndex = -1;
			this.m_cmbCenter.SelectedItem = null;
			// 
			// m_lblCenter
			// 
			resources.ApplyResources( this.m_lblCenter, "m_lblCenter" );
			this.m_lblCenter.Name = "m_lblCenter";
			// 
			// m_lblDepartment
			// 
			resources.ApplyResources( this.m_lblDepartment, "m_lblDepartment" );
			this.m_lblDepartment.Name = "m_lblDepartment";
			// 
			// m_cmbDepartment
			// 
			resources.ApplyResources( this.m_cmbDepartment, "m_cmbDepartment" );
			this.m_cmbDepartment.DbField = null;
			this.m_cmbDepartment.DroppedDown = false;
			this.m_cmbDepartment.InvalidateStyles = false;
			this.m_cmbDepartment.IsDbNullable = false;
			this.m_cmbDepartment.MaxDropDownItems = 8;
			this.m_cmbDepartment.Name = "m_cmbDepartment";
			this.m_cmbDepartment.SelectedIndex = -1;
			this.m_cmbDepartment.SelectedItem = null;
			// 
			// m_cmdAccept
			// 
			resources.ApplyResources( this.m_cmdAccept, "m_cmdAccept" );
            this.m_cmdAccept.BackgroundTexture = ( ( System.Drawing.Image )( resources.GetObject( "m_cmdAccept.BackgroundTexture" ) ) );
            this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAccept.DropDownLocation = new System.Drawing.Point( 0, 0 );
            this.m_cmdAccept.DropDownVisible = false;
            this.m_cmdAccept.Icon = NorreTra.Properties.Resources.Accept16;
            this.m_cmdAccept.InvalidateStyles = false;
            this.m_cmdAccept.Name = "m_cmdAccept";
            this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAccept.Click += new EventHandler(this.m_cmdAccept_Click);
            // 
            // m_cmdExit
            // 
            resources.ApplyResources(this.m_cmdExit, "m_cmdExit");
            this.m_cmdExit.BackgroundTexture = ( ( System.Drawing.Image )( resources.GetObject( "m_cmdExit.BackgroundTexture" ) ) );
            this.m_cmdExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdExit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdExit.DropDownLocation = new System.Drawing.Point( 0, 0 );
            this.m_cmdExit.DropDownVisible = false;
            this.m_cmdExit.Icon = NorreTra.Properties.Resources.cancel16;
            this.m_cmdExit.InvalidateStyles = false;
            this.m_cmdExit.Name = "m_cmdExit";
            this.m_cmdExit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdExit.Click += new EventHandler(this.m_cmdExit_Click);
            // 
            // liteGroup2
            // 
            resources.ApplyResources( this.liteGroup2, "liteGroup2" );
            this.liteGroup2.BackColor = System.Drawing.Color.Transparent;
            this.liteGroup2.BackgroundTexture = ( ( System.Drawing.Image )( resources.GetObject( "liteGroup2.BackgroundTexture" ) ) );
            this.liteGroup2.Controls.Add( this.m_rbNew );
            this.liteGroup2.Controls.Add( this.m_rbDiscard );
            this.liteGroup2.Controls.Add( this.m_rbOverwrite );
            this.liteGroup2.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
            this.liteGroup2.HeaderSize = 20;
            this.liteGroup2.Icon = null;
            this.liteGroup2.InvalidateStyles = false;
            this.liteGroup2.Name = "liteGroup2";
            this.liteGroup2.StyleDisabled.Body.Angle = 90;
            this.liteGroup2.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb( ( ( System.Byte )( 245 ) ), ( ( System.Byte )( 245 ) ), ( ( System.Byte )( 245 ) ) );
            this.liteGroup2.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.liteGroup2.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.liteGroup2.StyleDisabled.BorderWidth = 0;
            this.liteGroup2.StyleDisabled.Header.Angle = 90;
            this.liteGroup2.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb( ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 180 ) ) );
            this.liteGroup2.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.liteGroup2.StyleDisabled.ShowSeparator = false;
            this.liteGroup2.StyleDisabled.TextColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 120 ) ), ( ( System.Byte )( 120 ) ) );
            this.liteGroup2.StyleNormal.Body.Angle = 90;
            this.liteGroup2.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
            this.liteGroup2.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.liteGroup2.StyleNormal.BorderWidth = 0;
            this.liteGroup2.StyleNormal.Header.Angle = 90;
            this.liteGroup2.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb( ( ( System.Byte )( 100 ) ), ( ( System.Byte )( 100 ) ), ( ( System.Byte )( 100 ) ) );
            this.liteGroup2.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.liteGroup2.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
            this.liteGroup2.StyleNormal.ShowSeparator = false;
            this.liteGroup2.StyleNormal.TextColor = System.Drawing.Color.White;
            this.liteGroup2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbNew
            // 
            resources.ApplyResources(this.m_rbNew, "m_rbNew");
            this.m_rbNew.BackColor = System.Drawing.Color.Transparent;
            this.m_rbNew.Name = "m_rbNew";
            this.m_rbNew.ToolTipText = null;
            this.m_rbNew.UseVisualStyleBackColor = false;
            // 
            // m_rbDiscard
            // 
            resources.ApplyResources(this.m_rbDiscard, "m_rbDiscard");
            this.m_rbDiscard.BackColor = System.Drawing.Color.Transparent;
            this.m_rbDiscard.Name = "m_rbDiscard";
            this.m_rbDiscard.ToolTipText = null;
            this.m_rbDiscard.UseVisualStyleBackColor = false;
            // 
            // m_rbOverwrite
            // 
            resources.ApplyResources(this.m_rbOverwrite, "m_rbOverwrite");
            this.m_rbOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.m_rbOverwrite.Checked = true;
            this.m_rbOverwrite.Name = "m_rbOverwrite";
            this.m_rbOverwrite.TabStop = true;
            this.m_rbOverwrite.ToolTipText = null;
            this.m_rbOverwrite.UseVisualStyleBackColor = false;
            // 
            // m_ofdImportEmp
            // 
            this.m_ofdImportEmp.DefaultExt = "csv";
            resources.ApplyResources(this.m_ofdImportEmp, "m_ofdImportEmp");
            // 
            // frmImportEmployees
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_cmdExit);
            this.Controls.Add(this.liteGroup2);
            this.Controls.Add(this.m_cmdAccept);
            this.Controls.Add(this.m_lgDefaultGroups);
            this.MaximizeBox = false;
            this.Name = "frmImportEmployees";
            this.m_lgDefaultGroups.ResumeLayout( false );
            this.m_lgDefaultGroups.PerformLayout();
            this.liteGroup2.ResumeLayout( false );
            this.liteGroup2.PerformLayout();
            this.ResumeLayout( false );
        }
        #endregion

        #endregion
        #endregion

    }
}
