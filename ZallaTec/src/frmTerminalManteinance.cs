/*
 * Lets the user pick a source terminal and load its employees, or load employees from a backup
 * file, tick the ones to use, and then run one of four actions chosen by radio button: write a
 * backup file, restore the list to the checked terminals, transmit it to the checked terminals, or
 * insert it into the company's database tables. Each employee row keeps its EmployeeDeviceInfo
 * object in the second cell's Data, and GetSelectedEmployees reads it back from there. m_updated
 * is set by a successful load and cleared when the source terminal changes, and PerformAction
 * refuses to run without it. m_isWorking stops the form from closing while an operation runs on
 * the UI thread, where Application.DoEvents keeps messages flowing. A single form instance is kept
 * in a static field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XPTable.Models;
using XPTable.Events;

using BD;
using Communication;
using Communication.DeviceClasses;
using Communication.Exceptions;
using Communication.DeviceHandlers;

using CommonData.Devices;
using CommonData.CodeLenghts;
using CommonData.PushSDK.BioData;

using TelneBex;
using TelneBex.FileBackup;
using NorreTra.Communication;

using DrasaNix;
using ExtensionMethods;

using BrabeTro;

using Languages = ZallaTec.Idioma;
using MessageBoxTexts = ZallaTec.Idioma.MessageBoxText;

using FaceTemplate = BrabeTro.FaceTemplate;

namespace ZallaTec
{
    public partial class frmTerminalManteinance : EnterpriseTemplate
    {
        /// <summary>
        /// Reader used by LoadTerminals for the terminal query; its HasErrors decides that method's
        /// result.
        /// </summary>
        private IDB dr;
		/// <summary>
		/// Read by the FormClosing handler, which cancels the close while this is true.
		/// </summary>
		private Boolean m_isWorking;    //Indica si esta haciendo una operación de lectura o escritura
		/// <summary>
		/// True once employees have been loaded from a terminal or a backup file; a change of
		/// source terminal clears it, and IsValid rejects every action while it is false.
		/// </summary>
		private Boolean m_updated;
        /// <summary>
        /// Key of the terminal whose employees were last loaded, set together with m_updated.
        /// </summary>
        private String m_terminalUpdated;
        /// <summary>
        /// Employees read from the source terminal by the load button.
        /// </summary>
        private List<EmployeeDeviceInfo> m_deviceEmployees;
        /// <summary>
        /// Created anew for the company on each InsertUserInfo call, so the face, fingerprint and
        /// biometry helpers only work after that call has set it.
        /// </summary>
        private BiometryDBManager m_biometryDbManager;

        #region Singleton members

        /// <summary>
        /// The one shared form; null until Open or GetInstance first creates it.
        /// </summary>
        private static frmTerminalManteinance m_instance;
        public static void Open()
        {
            // Reuses the existing form if there is one, then shows it modally.
            frmTerminalManteinance.CreateInstance();
            m_instance.ShowDialog();
        }
        private static void CreateInstance()
        {
            if (m_instance == null)
                m_instance = new frmTerminalManteinance();
        }
        public static frmTerminalManteinance GetInstance()
        {
            frmTerminalManteinance.CreateInstance();
            return m_instance;
        }
        protected override void ClearInstance()
        {
            // Dropping the static reference makes the next Open or GetInstance build a fresh form.
            m_instance = null;
        }

        #endregion

        public frmTerminalManteinance()
		{
			InitializeComponent();

			// The reader is needed before LoadComplete runs LoadTerminals.
			dr = IDB.Create();
        }

        #region Private members

        /// <summary>
        /// Row index in tmAvailable of the terminal currently locked as source, or -1 when none is
        /// locked; this is a row position, not a terminal code.
        /// </summary>
        private int terminalId = -1;

		/// <summary>
		/// Carga los empleados del terminal/londa seleccionado en le control de fechas
		/// </summary>
		private void LoadEmployees(List<EmployeeDeviceInfo> employees)
		{
			// A null list adds no rows but still enables and checks the select-all box. Rows are
			// appended, so callers clear the table first.
			if(employees != null)
				for (int i = 0; i < employees.Count; i++)
				{
					// Each new row starts checked, and adding it raises RowAdded, which enables
					// the start button.
					tmEmployees.Rows.Add(CreateEmployeeRow(employees[i]));
				}

            m_chkSelectAll.Enabled = true;
            // CheckedChanged only fires if the box was unchecked, and its handler then checks
            // every row.
            m_chkSelectAll.Checked = true;
		}

        /// <summary>
		/// Carga los terminales en los controles de origen y destino
		/// </summary>
		private bool LoadTerminals()
		{
			// Both the table and the combo box are emptied first, so calling this again does not
			// duplicate entries.
			tmAvailable.Rows.Clear();
			cmbSourceTerminal.Clear();

			// The terminal table name carries the company id as a suffix, so each company reads
			// its own table.
			dr.Query("SELECT Codigo, Descripcion, IP, Puerto, Ethernet, Modelo " +
                     "FROM TERMINALES" + Template.companyId);

			while (dr.Read())
			{
				tmAvailable.Rows.Add(CreateTerminalRow(dr.GetString("Codigo"),
                                                       dr.GetString("Descripcion"),
                                                       dr.GetString("IP"),
                                                       dr.GetInt("Puerto"),
                                                       dr.GetBool("Ethernet"),
                                                       dr.GetInt("Modelo")));

				// The combo box shows "code-description" and uses the bare code as its key, which
				// matches cell 0 of the table rows; the row-locking methods compare against that
				// code.
				cmbSourceTerminal.AddItem(dr.GetString("Codigo") + "-" + dr.GetString("Descripcion"), dr.GetString("Codigo"));
			}
			dr.CloseReader();

			// Reports failure through the reader's error flag rather than an exception;
			// LoadComplete then shows IDB.Err.Description.
			return !dr.HasErrors;
		}

		/// <summary>
		/// Crea el Row asociado a un empleado
		/// </summary>
		/// <param name="employee">Datos del empleado</param>
		/// <returns>Row asociado a un empleado</returns>
		private Row CreateEmployeeRow(EmployeeDeviceInfo employee)
		{
            // Cell 0 holds the code with its check box set; cell 1 shows the alias and carries the
            // whole employee object as Data.
            return new Row(new Cell[] { new Cell(employee.Code, true),
                                        new Cell(employee.Alias, employee)
                                        });
		}

        /// <summary>
        /// Crea el Row asociado a un terminal
        /// </summary>
        /// <param name="code">Código del terminal</param>
        /// <param name="description">Nombre del terminal</param>
        /// <returns>Row asociado a un terminal</returns>
        private Row CreateTerminalRow(String code, String description, String IP, int port, bool ethernet, int model)
        {
            // Cells follow the column order of cmAvailable: code with an unchecked box,
            // description, IP, port, and an empty-text cell whose check box holds the ethernet
            // flag; the IP, port and ethernet columns are hidden in the designer.
            return new Row(new Cell[] {new Cell(code, false), 
                                       new Cell(description), 
                                       new Cell(IP), 
                                       new Cell(port), 
                                       new Cell(String.Empty, ethernet), 
                                       new Cell(model)});
        }

        /// <summary>
        /// Habilita los terminales/londas disponible que no son origen o destino y deshabilita 
        /// el origen o el destino de la lista de disponibles
        /// </summary>
        private void CheckValidTerminals()
        {
            int index;

            // First release the row locked on the previous call, so only one row is locked at a
            // time.
            if (terminalId != -1)
            {
                tmAvailable[terminalId, 0].Checked = false;
                tmAvailable[terminalId, 0].Editable = true;
            }

            // Searches column 0 for the selected combo key; -1 means no matching row.
            index = tmAvailable.Rows.IndexOf(cmbSourceTerminal.SelectedKey, 0);

            // Locks the source row only while both the combo and the terminal table are enabled,
            // so a terminal cannot be source and destination at once.
            if ((index != -1) && (cmbSourceTerminal.Enabled && lvAvailable.Enabled))
            {
                tmAvailable[index, 0].Checked = false;
                tmAvailable[index, 0].Editable = false;

                terminalId = index;
            }
        }

        /// <summary>
        /// Crea una copia de seguridad para los empleados seleccionadas
        /// </summary>
        /// <param name="selected">Empleados seleccionadas</param>
        /// <returns></returns>
        private bool GenerateBackup(List<EmployeeDeviceInfo> selected)
        {
            // Writes to the file chosen in sfdBackup, which PerformAction shows just before
            // calling this method.
            FileBackup backup;
            bool ok = false;

            m_pgbProgress.Enabled = true;
            m_pgbProgress.Visible = true;

            backup = FileBackupManager.SaveBackup(sfdBackup.FileName);

            // If the backup file cannot be created, no data is written and the method returns
            // false.
            if (backup != null)
                ok = backup.GenerateBackup(selected);
 
            return ok;
        }

        /// <summary>
        /// Obtiene los empleados seleccionados
        /// </summary>
        /// <returns></returns>
        private List<EmployeeDeviceInfo> GetSelectedEmployees()
        {
            // Keeps the table's row order, and each item is the object stored by
            // CreateEmployeeRow.
            List<EmployeeDeviceInfo> selected = new List<EmployeeDeviceInfo>();

            for (int i = 0; i < tmEmployees.Rows.Count; i++)
            {
                if (tmEmployees[i, 0].Checked)
                    selected.Add((EmployeeDeviceInfo)tmEmployees[i, 1].Data);
            }

            return selected;
        }
		
		/// <summary>
		/// Indica si debe transmitirse un empleado concreto
		/// </summary>
		/// <param name="code">Código del empleado</param>
		/// <returns>Un valor bool que indica si el empleado debe ser transmitido</returns>
		private Boolean BackupEmployee(String code)
		{
            // Looks the code up in column 0 of the employee table.
            int index = tmEmployees.Rows.IndexOf(code, 0);

            // With database insertion selected every code passes; otherwise the code must be in
            // the table and its row checked, and an unknown code (index -1) fails.
            return ((rbInsertIntoDB.Checked) || (index != -1 && tmEmployees[index, 0].Checked));
		}

        /// <summary>
		/// Restaura los datos contenidos en las copias de seguridad a los terminales/londas seleccionados
		/// </summary>
		/// <returns>Un valor bool que indica si la restauración se realizó correctamente</returns>
		private bool RestoreBackup(List<DeviceHandler> devices, List<EmployeeDeviceInfo> backupDataList)
		{
            bool result = true;

			m_pgbProgress.Enabled = true;
			m_pgbProgress.Visible = true;
            
            for (int i = 0; i < devices.Count; i++)
            {
                // Lets the form repaint and handle messages between devices while the work runs on
                // the UI thread.
                Application.DoEvents();
                // Every device gets the same list object. A failure on any device makes this
                // method return false.
                devices[i].EmployeesToUpdate = backupDataList;
                if (!devices[i].LoadEmployees().Ok)
                    result = false;
            }

			return result;
		}

        /// <summary>
		/// Transmite los datos de los empleados seleccionados de un terminal/londa a otro
		/// </summary>
		/// <returns>Un valor bool que indica si la operación se realizó correctamente</returns>
        private bool TransferFromTerminal(List<DeviceHandler> devices, List<EmployeeDeviceInfo> employeeList)
        {
            // Creates a task-result item for the LoadEmployees order before any device is
            // contacted.
            TaskExecResult.CreateTaskResultItem(Orders.LoadEmployees);

            bool ok = false;

            m_pgbProgress.Enabled = true;
            m_pgbProgress.Visible = true;

            // Nothing is sent, and false is returned, if the source terminal key has no device or
            // the list is empty.
            if ((Program.commManager.GetDevice(cmbSourceTerminal.SelectedKey) != null) && (employeeList.Count != 0))
            {
                for (int i = 0; i < devices.Count; i++)
                {
                    devices[i].EmployeesToUpdate = employeeList;

                      // An error box is shown for each device that fails, and the loop goes on
                      // with the next device.
                      if (!devices[i].LoadEmployees().Ok)
                      {
                          ok = false;
                          MessageBox.Show(MessageBoxTexts.RestorationCommError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                      }
                      else
                      {
                          ok = true;
                      }
                }
            }

            return ok;
        }

		/// <summary>
		/// Inserta los datos de los empleados en la BD
		/// </summary>
		/// <returns>Un valor boolean que indica si la operación se realizó correctamente</returns>
        private bool InsertIntoDB(List<EmployeeDeviceInfo> employees)
        {
            m_pgbProgress.Enabled = true;
            m_pgbProgress.Visible = true;

            // Shows the progress bar before the per-employee loop in InsertUserInfo.
            return InsertUserInfo(employees);
        }

        /// <summary>
        /// Inserta los datos de un empleado.
        /// Esto informacion puede venir de una copia de seguridad o de la simple copia de 
        /// informacion de un terminal a otro.
        /// </summary>
        /// <param name="employees">Empleado a insertar</param>
        /// <returns></returns>
        private bool InsertUserInfo(List<EmployeeDeviceInfo> employees)
        {
            bool ok = true;
            string badgeNumber;
            string[] fields;
            string[] values;
            string where;
            EmployeeDeviceInfo curEmployee;
            // Checked before each employee; once the license limit is reached the loop stops and
            // the remaining employees are not inserted.
            Utils.EmployeeLimitDetector limitDetector = new Utils.EmployeeLimitDetector(frmMain.GetInstance().DbManager);
            
            m_biometryDbManager = new BiometryDBManager(Template.companyId);

            // The loop also stops at the first failed save, leaving ok false.
            for (int i = 0; ok && i < employees.Count && limitDetector.ReachedMaximumLimitForGivenLicense(null) == false; i++)
            {
                String employeeName;

                curEmployee = employees[i];

                // Codes are left-padded with zeros to the employee id length; with a length of 6,
                // "42" becomes "000042". The padded code is the key used in every table written
                // below.
                String code = curEmployee.Code.PadLeft(CodeLengths.EmployeeId, '0');
                // Single quotes are doubled because the code is placed inside a quoted SQL literal
                // in the WHERE clauses.
                String sqlCode = code.Replace("'", "''");
                
                badgeNumber = String.Empty;
                // An empty card or the card "0" is treated as no card and stored as an empty badge
                // number.
                if (!String.IsNullOrEmpty(curEmployee.Card) && curEmployee.Card != "0")
                    badgeNumber = curEmployee.Card.PadLeft(CodeLengths.BadgeNumber, '0');
                
                // Without an alias, the name becomes the localized word for employee followed by
                // the padded code, so the Nombre field is never empty on insert.
                if (curEmployee.Alias == String.Empty)
                    employeeName = Languages.Miscelanea.Employee + " " + code;
                else
                    employeeName = curEmployee.Alias;

                Application.DoEvents();
                // The count decides between inserting a new employee (0) and updating an existing
                // one (1). A -1 result is treated as a failure, and any other value matches no
                // case and leaves ok unchanged.
                var result = IDB.Scalar("SELECT COUNT(Codigo) FROM EMPLEADOS" + Template.companyId + " WHERE Codigo = '" + sqlCode + "'");
                switch (result)
                {
                    case (Int64)0:
                        fields = new string[] { "Codigo", "Tarjeta", "Nombre", "Alias", "Password", "Privilegios",
                                                "IdUbicacion", "IdCentro", "IdCalendario", "IdPerfil", "IdHorario", "Activo", "IdResponsable" };
                        
                        // New employees get department and center "1" and calendar and profile
                        // "0", each padded to its own code length, plus fixed schedule, active
                        // flag and manager values.
                        values = new string[] {  code, badgeNumber, employeeName, curEmployee.Alias,
                                                 curEmployee.Password, curEmployee.Privileges.ToString(), "1".PadLeft(CodeLengths.DepartmentId, '0'),
                                                 "1".PadLeft(CodeLengths.CenterId, '0'), "0".PadLeft(CodeLengths.CalendarId, '0'),
                                                 "0".PadLeft(CodeLengths.ProfileId, '0'), "0001", "1", "None" };

                        ok = IDB.Save("EMPLEADOS" + Template.companyId, fields, values, false);
					
                        if (ok)
                        {
                            //Guardar las fechas de alta/baja
                            fields = new string[] { "IdEmpleado", "Fecha" };

                            // With this policy, two date rows are written, the hiring date and
                            // then the dismissal date. Any other policy stores a single row with
                            // the fixed date 19800101.
                            if (curEmployee.ExpirationPolicy == EmployeeExpirationPolicy.ExpireOnDismissalDate)
                            {
                                values  = new string[] { code, curEmployee.HiringDate };
                                ok = IDB.Save("EMPLEADOS_ALTABAJA" + Template.companyId, fields, values, false);

                                if (ok)
                                    ok = IDB.Save("EMPLEADOS_ALTABAJA" + Template.companyId, fields, new string[] { code, curEmployee.DismissalDate }, false);
                            }
                            else
                            {
                                values = new string[] { code, "19800101" };
                                ok = IDB.Save("EMPLEADOS_ALTABAJA" + Template.companyId, fields, values, false);
                            }                            
                        }
                        break;
                    
                    case (Int64)1:
                        fields = new string[] 
                        { 
                            "Tarjeta",
                            "Alias",
                            "Password",
                            "Privilegios"
                        };
                        // An existing employee gets only card, alias, password and privileges
                        // overwritten; name and the other assignments stay as they are.
                        values = new string[] { badgeNumber, curEmployee.Alias, curEmployee.Password, curEmployee.Privileges.ToString() };

                        where = "Codigo = '" + sqlCode + "'";

                        ok = IDB.Save("EMPLEADOS" + Template.companyId, fields, values, where, false);

                        // Old date rows are deleted and written again only for this policy; for
                        // any other policy the stored dates are left untouched.
                        if (curEmployee.ExpirationPolicy == EmployeeExpirationPolicy.ExpireOnDismissalDate)
                        {
                            //Guardar las fechas de alta/baja
                            fields = new string[] { "IdEmpleado", "Fecha" };
                            values = new string[] { code, curEmployee.HiringDate };
                            where = "IdEmpleado = '" + sqlCode + "'";

                            ok = IDB.Delete("EMPLEADOS_ALTABAJA" + Template.companyId, where);
                            if (ok)
                                ok = IDB.Save("EMPLEADOS_ALTABAJA" + Template.companyId, fields, values, false);

                            if (ok)
                                ok = IDB.Save("EMPLEADOS_ALTABAJA" + Template.companyId, fields, new string[] { code, curEmployee.DismissalDate }, false);
                        }
                        break;

                    case (Int64)(-1):
                        ok = false;
                        break;
                    }

                // Each biometric kind is written only when everything before it succeeded, so the
                // first failure skips the rest for this employee and ends the loop.
                if (ok && curEmployee.Fingerprints.Count > 0)
                    ok = InsertFingerprints(code, curEmployee.Fingerprints);
                // The legacy face string is converted to ASCII bytes here, and InsertFace turns
                // those bytes back into a string.
                if (ok && !String.IsNullOrEmpty(curEmployee.FaceTemplate))
                    ok = InsertFace(code, curEmployee.FaceTemplate.ToByteArray(System.Text.Encoding.ASCII));
                // Passing ok, which is true at this point, lets InsertFaces stop at its first
                // failing face.
                if (ok)
                    ok = InsertFaces(ok, curEmployee);
                if (ok && curEmployee.Biometries.Count > 0)
                    ok = InsertBiometries(code, curEmployee.Biometries);
            }

            return ok;
        }

        private bool InsertFace(string employeeId, byte[] face)
        {
            string template = System.Text.Encoding.ASCII.GetString(face);

            // The template length given is the length of the decoded string.
            FaceTemplate faceTemplate = new FaceTemplate(employeeId, 127, template, template.Length);
            
            // DeleteInsert replaces any stored face for this employee with the new template.
            return m_biometryDbManager.DeleteInsert(employeeId, faceTemplate);
        }

        /// <summary>
        /// Inserta las caras del usuario actual
        /// </summary>
        /// <param name="res">Para actualizar los resultados que llegan en la inserción</param>
        /// <param name="curEmployee">Usuario actual</param>
        /// <returns></returns>
        private bool InsertFaces(bool res, EmployeeDeviceInfo curEmployee)
        {
            for (int j = 0; j < curEmployee.Faces.Count && res; j++)
            {
                FaceTemplate face = curEmployee.Faces[j];
                // Pads the code the same way InsertUserInfo does, so the faces are stored under
                // the same key as the employee row.
                res = m_biometryDbManager.DeleteInsert(curEmployee.Code.PadLeft(CodeLengths.EmployeeId, '0'), face);
            }
            return res;
        }

        private bool InsertFace(FaceTemplate face)
        {
            bool res = true;
            string[] fields;
            string[] values;
            string where;

            string employeeId = face.EmployeeId.ToDatabaseField(CodeLengths.EmployeeId);

            fields = new string[] { 
                "IdEmpleado", 
                "IdCara", 
                "Cadena"
            };
            values = new string[] {
                employeeId, 
                face.FaceId.ToString(), 
                face.Template 
            };
            where = String.Format("IdEmpleado={0} AND IdCara={1}", employeeId, face.FaceId);

            Application.DoEvents();

            var result = IDB.Scalar("SELECT COUNT(*) FROM EMPLEADOS_CARAS[c] WHERE " + where);
            
            switch (result)
            {
                case (Int64)0:
                    
                    res = IDB.Save("EMPLEADOS_CARAS[c]", fields, values, false);
                    break;

                case (Int64)1:
                    
                    res = IDB.Save("EMPLEADOS_CARAS[c]", fields, values, where, false);
                    break;

                case (Int64)(-1):
                    res = false;
                    break;
            }


            return res;
        }

        /// <summary>
        /// Inserta las fingeprints en la BD
        /// </summary>
        /// <param name="employeeId">Código del empleaod</param>
        /// <param name="fingerprints">Fingerprints</param>
        /// <returns></returns>
        private bool InsertFingerprints(string employeeId, List<FingerprintTemplate> fingerprints)
        {
            bool res = true;

            // Stops at the first fingerprint that fails and returns false.
            for (int i = 0; res && i < fingerprints.Count; i++)
            {
                FingerprintTemplate fingerprint = fingerprints[i];
                res = m_biometryDbManager.DeleteInsert(employeeId, fingerprint);
            }

            return res;
        }

        /// <summary>
        /// Inserta biométricos en la BD
        /// </summary>
        /// <param name="employeeId">Código del empleado</param>
        /// <param name="biometries">Lista de biométricos del empleado</param>
        /// <returns></returns>
        private bool InsertBiometries(string employeeId, List<BiometryTemplate> biometries)
        {
            bool res = true;

            // Stops at the first biometry that fails and returns false.
            for (int i = 0; res && i < biometries.Count; i++)
            {
                BiometryTemplate biometry = biometries[i];
                res = InsertBiometry(employeeId, biometry);
            }
            return res;
        }

        /// <summary>
        /// Inserta un biométrico en la BD
        /// </summary>
        /// <param name="employeeId">Código del empleado</param>
        /// <param name="biometry">Datos del biométrico</param>
        /// <returns></returns>
        private bool InsertBiometry(string employeeId, BiometryTemplate biometry)
        {
            Application.DoEvents();

         
            // Deletes any stored biometry with the same number, index, algorithm and type first,
            // so inserting the same data again replaces it rather than adding a copy. The Tipo
            // text must parse as a BioDataType.
            bool res = m_biometryDbManager.DeleteBiometries(null, employeeId, 
                                                            biometry.Numero, 
                                                            biometry.Indice,
                                                            biometry.Algoritmo,
                                                            new BioDataType[] { biometry.Tipo.ParseEnum<BioDataType>() });
            
            if (res)
                res = m_biometryDbManager.InsertBiometry(biometry, null);

            return res;
        }

		/// <summary>
		/// The parameter is a terminal code, unlike the field of the same name, which holds a row
		/// index.
		/// </summary>
		private void DisableTerminalInLvAvailable(String terminalId)
		{
			for (int i = 0; i < lvAvailable.RowCount; i++)
			{
				// Every row is re-enabled first, so the previous source row is released before the
				// new one is locked.
				lvAvailable.TableModel.Rows[i].Enabled = true;

				// An empty code, as passed when the source group is disabled, leaves every row
				// with a non-empty code enabled.
				if (lvAvailable.TableModel.Rows[i].Cells[0].Text == terminalId)
				{
					lvAvailable.TableModel.Rows[i].Enabled = false;
					// The source terminal is also unchecked, so it cannot be chosen as a
					// destination.
					lvAvailable.TableModel[i, 0].Checked = false;
				}
			}
		}

        /// <summary>
        /// Obtiene los terminales seleccionados
        /// </summary>
        /// <returns></returns>
        private List<DeviceHandler> GetSelectedDevices()
        {
            List<DeviceHandler> selected = new List<DeviceHandler>();

            for (int i = 0; i < lvAvailable.TableModel.Rows.Count; i++)
            {
                // Each checked terminal code is turned into its device handler through the
                // communication manager.
                if (tmAvailable[i,0].Checked)
                    selected.Add(Program.commManager.GetDevice(tmAvailable[i, 0].Text));
            }

            return selected;
        }

		/// <summary>
		/// Comprueba si los datos pueden ser transmitidos
		/// </summary>
		/// <param name="errorMessage">Mensaje de error a devolver</param>
		/// <returns>Un valor bool que indica si los datos son válidos</returns>
        private bool IsValid(List<EmployeeDeviceInfo> employees, out String errorMessage)
		{
			// m_updated is checked before the selection, so without a load the "not updated"
			// message is shown even when nothing is selected.
			errorMessage = String.Empty;
			//Comprobamos que el terminal/londa ha sido actualizado
			if (!m_updated)
			{
				errorMessage = MessageBoxTexts.TerminalNotUpdated;
				return false;
			}

			//Comprobamos que hay empleados seleccionados
			if (employees == null || employees.Count == 0)
			{
				errorMessage = MessageBoxTexts.NoEmployeesSelected;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Inicia la transmisión de empleados
		/// </summary>
		private void PerformAction()
		{
            bool ok = false;
            string message;
            List<EmployeeDeviceInfo> employees;

			// Set before any dialog or device work, so the form cannot be closed while DoEvents
			// runs inside the actions.
			m_isWorking = true;
			
			employees = GetSelectedEmployees();

            if (IsValid(employees, out message))
            {
                if (rbGenerateBackup.Checked)
                {
                    // Cancelling the save dialog clears the flag and returns without showing any
                    // message.
                    if (sfdBackup.ShowDialog() == DialogResult.OK)
                        ok = GenerateBackup(employees);
                    else
                    {
                        m_isWorking = false;
                        return;
                    }
                }
                else if (rbRestoreBackup.Checked)
                {
                    ok = RestoreBackup(employees, ref message);
                }
                else if (rbTransmit.Checked)
                {
                    ok = TransmitBetweenTerminal(employees, ref message);
                }
                else if (rbInsertIntoDB.Checked)
                {
                    ok = InsertIntoDB(employees);
                    // The database's last error text is used as the message; it is shown only if
                    // ok is false.
                    message = IDB.Err.Description;
                }
            }
			// Reached for every path except a cancelled save dialog: the flag is cleared, the
			// progress bar is hidden and a result box is shown.
			m_isWorking = false;

			m_pgbProgress.Enabled = false;
			m_pgbProgress.Visible = false;

			if (ok)
				MessageBox.Show(MessageBoxTexts.ProcessOK, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
				// When validation fails, the message is the one IsValid set.
				MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

		}
        #endregion
		#region Terminal/Londa to Terminal Londa

        private bool TransmitBetweenTerminal(List<EmployeeDeviceInfo> employees, ref string message)
        {
            bool ok = false;

            List<DeviceHandler> devices = GetSelectedDevices();

            // An empty destination list sets a message and returns false without contacting any
            // device.
            if (devices != null && devices.Count != 0)
            {
                ok = TransferFromTerminal(devices, employees);
            }
            else
                message = MessageBoxTexts.NoDevicesSelected;

            return ok;
        }
		
        /// <summary>
		/// Restaura los datos contenidos en las copias de seguridad a los terminales/londas seleccionados
		/// </summary>
		/// <returns>Un valor bool que indica si la restauración se realizó correctamente</returns>
        private bool RestoreBackup(List<EmployeeDeviceInfo> employees, ref string message)
        {
            bool ok = false;

            List<DeviceHandler> devices = GetSelectedDevices();

            if (devices != null && devices.Count != 0)
            {
                ok = RestoreBackup(devices, employees);
                // Only a failed restore sets this message; success leaves it as it was.
                if (!ok)
                    message = MessageBoxTexts.RestorationCommError;
            }
            else
                message = MessageBoxTexts.NoDevicesSelected;

            return ok;
        }

		#endregion

		#region Event handlers

		private void Options_CheckedChanged(object sender, EventArgs e)
		{
			// The terminal table is off for backup generation, and the source combo is off for
			// restore and database insertion; the locked row is then recomputed.
			lvAvailable.Enabled = !rbGenerateBackup.Checked;
            cmbSourceTerminal.Enabled = !rbRestoreBackup.Checked && !rbInsertIntoDB.Checked;
			CheckValidTerminals();
		}

		private void cmdStart_Click(object sender, EventArgs e)
		{
			PerformAction();
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Terminal selection

		private void cmbSourceTerminal_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Changing the source terminal makes loaded employees invalid: the new source row is
			// locked, m_updated is cleared and the employee table emptied, so the employees must
			// be loaded again.
			DisableTerminalInLvAvailable(cmbSourceTerminal.SelectedKey);
			m_updated = false;
			tmEmployees.Rows.Clear();
		}

		#endregion

		#endregion

        private void rbRestoreBackup_CheckedChanged(object sender, EventArgs e)
        {
            // Runs both when this option is checked and when it is unchecked. Destination
            // terminals apply only to restore and transmit.
            lvAvailable.Enabled = rbRestoreBackup.Checked || rbTransmit.Checked;

            this.m_cmdSelectBackup.Enabled = rbRestoreBackup.Checked;
            // Disabling the source group raises its EnabledChanged event, which unlocks every
            // terminal row, since a restore has no source terminal.
            this.gbSourceTerminal.Enabled = !rbRestoreBackup.Checked;

            tmEmployees.Rows.Clear();

            // The list is emptied before LoadEmployees is called with it, so leaving restore mode
            // adds no rows and the employees must be loaded again.
            if (m_deviceEmployees != null)
                m_deviceEmployees.Clear();

            if (!rbRestoreBackup.Checked)
            {
                m_pgbProgress.Enabled = true;
                m_pgbProgress.Visible = true;

                LoadEmployees(m_deviceEmployees);

                m_pgbProgress.Enabled = false;
                m_pgbProgress.Visible = false;
            }
        }

        private void frmTerminalManteinance_LoadComplete(object sender, EventArgs e)
        {
            // Terminals are loaded only after the form has finished loading; a database error is
            // shown but the form stays open.
            if (!LoadTerminals())
                MessageBox.Show(IDB.Err.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void lvEmployees_RowRemoved(object sender, TableModelEventArgs e)
        {
            // Start stays enabled while any row remains; the select-all box is disabled on every
            // removal until LoadEmployees enables it again.
            if (tmEmployees.Rows.Count == 0)
                cmdStart.Enabled = false;

            m_chkSelectAll.Enabled = false;
        }

        private void lvEmployees_RowAdded(object sender, TableModelEventArgs e)
        {
            // Any added row makes the form ready to start.
            cmdStart.Enabled = true;

        }

        private void m_cmdSelectBackup_Click(object sender, System.EventArgs e)
        {
            if (ofdBackup.ShowDialog() == DialogResult.OK)
            {
				m_pgbProgress.Enabled = true;
				m_pgbProgress.Visible = true;

                // The list is read from the chosen file and replaces the table's contents, and
                // m_updated is set so a restore can run without a source terminal.
                FileBackup backup = FileBackupManager.OpenBackup(ofdBackup.FileName);

                List<EmployeeDeviceInfo> backupDataList = backup.RestoreBackup();

				tmEmployees.Rows.Clear();
                LoadEmployees(backupDataList);

				m_updated = true;

				m_pgbProgress.Enabled = false;
				m_pgbProgress.Visible = false;
            }
        }

        private void rbTransmit_CheckedChanged(object sender, EventArgs e)
        {
            // Re-locks the source row in case it was released while another option was active.
            lvAvailable.Enabled = rbTransmit.Checked || rbRestoreBackup.Checked;
            DisableTerminalInLvAvailable(cmbSourceTerminal.SelectedKey);
        }

        private void m_cmdLoadEmployees_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected combo key is the terminal code; no device for that key means no
                // terminal has been chosen.
                DeviceHandler device = Program.commManager.GetDevice(cmbSourceTerminal.SelectedKey);

                if (device != null)
                {
                    m_pgbProgress.Enabled = true;
                    m_pgbProgress.Visible = true;

                    m_isWorking = true;
                    
                    // The inner catch handles only a bad terminal model, showing its message and
                    // then resetting the flag and the progress bar; any other exception is
                    // rethrown to the outer catch.
                    try
                    {
                        m_deviceEmployees = device.GetAllEmployeesInfo();

                        tmEmployees.Rows.Clear();
                        LoadEmployees(m_deviceEmployees);

                        m_updated = true;
                        // Records which terminal the loaded employees came from.
                        m_terminalUpdated = cmbSourceTerminal.SelectedKey;
                    }
                    catch (Exception ex)
                    {
                        if (ex is BadTerminalModelException)
                        {
                            MessageBox.Show((ex as BadTerminalModelException).Message, Languages.Miscelanea.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                            throw;
                    }
                        
                    m_isWorking = false;

                    m_pgbProgress.Enabled = false;
                    m_pgbProgress.Visible = false;
                }
                else
                {
                    MessageBox.Show(MessageBoxTexts.NoTerminalSelected, MessageBoxTexts.NoTerminalSelected, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }  
            }
            catch (Exception ex)
            {
                // The outer catch clears the working flag so the form can close again, and shows
                // the exception text in an information box.
                m_isWorking = false;

                MessageBox.Show(ex.Message, Languages.Miscelanea.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void frmTerminalManteinance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks closing while an operation is running; the close request can arrive while
            // Application.DoEvents runs inside that operation.
            e.Cancel = m_isWorking;
        }

        private void gbSourceTerminal_EnabledChanged(object sender, EventArgs e)
        {
            string terminalId = String.Empty;

            // When the group is disabled the code stays empty, so DisableTerminalInLvAvailable
            // locks no row.
            if (gbSourceTerminal.Enabled)
                terminalId = cmbSourceTerminal.SelectedKey;

            DisableTerminalInLvAvailable(terminalId);
        }

        private void m_chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the box state to the check cell of every employee row, changing which
            // employees GetSelectedEmployees returns.
            foreach (Row row in tmEmployees.Rows)
                row.Cells[0].Checked = m_chkSelectAll.Checked;
        }
    }
}
