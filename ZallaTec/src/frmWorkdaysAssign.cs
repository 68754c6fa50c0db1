/*
 * Lets a user filter employees, check some of them in a grid, and set one code on each checked
 * employee: a calendar, a workday schedule or a profile. The Open overloads store the code, its
 * description, the action and the item kind on one shared form instance. Loading fills the filter
 * combos and then the grid. Accept writes the code into the matching EMPLEADOS column and logs
 * each real change. For Apply it also deletes private calendar days or copies the profile's public
 * settings into private rows. Applying a calendar first checks for private days on the modified
 * dates; if there are any, a separate dialog takes over and calls back into the same save loop.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using BD;
using LiteControls.Forms;
using DrasaNix;
using ZallaTec.Idioma;
using ZallaTec.Properties;
using Utils;
using BrabeTro;

namespace ZallaTec
{
	public class frmWorkdaysAssign : TelneBex.EnterpriseTemplate
	{
		/// <summary>
		/// Text shown after the code in the caption and in the confirmation prompt.
		/// </summary>
		private string description;
		/// <summary>
		/// Apply does extra work beyond Assign: calendars lose their private days and profiles get
		/// their public settings copied.
		/// </summary>
		private ApplyAssign action;
		internal CheckBox chkSelectAll;
		private DrasaNix.LiteComboBox cmbCenter;
		/// <summary>
		/// Static, so every instance shares it. Each Open overload that takes an item kind resets
		/// it to the localized name of that kind.
		/// </summary>
		private static string item;
		/// <summary>
		/// Chooses the lookup table and column in LoadEmployees, the EMPLEADOS field in
		/// cmdAccept_Click, and the log type in DoApplyAssignAction.
		/// </summary>
		private AssignItem assignItem;
		private DrasaNix.LiteComboBox cmbDepartment;
		private Label lblToEmployee;
		private Label lblFromEployee;
		private DrasaNix.LiteButton cmdRefresh;
		/// <summary>
		/// Stays null unless the five-argument Open supplies days.
		/// </summary>
		private DayState[] m_modCalDays;
		/// <summary>
		/// InitializeComponent sets m_lvItems.TableModel to m_tmItems. The code reads cells through
		/// both names, and both refer to the same rows.
		/// </summary>
		private DrasaNix.LiteTable m_lvItems;
		private XPTable.Models.TableModel m_tmItems;
		/// <summary>
		/// Created only in frmWorkdaysAssign_LoadComplete and used only by GetPrivateConf.
		/// </summary>
		private Utils.CalendarManager calendar;
		private static frmWorkdaysAssign m_instance;
		private DrasaNix.LiteGroup gbSelection;
		private DrasaNix.LiteButton cmdCancel;
		private DrasaNix.LiteButton cmdAccept;
		private System.ComponentModel.IContainer components;
		private XPTable.Models.CheckBoxColumn chCode;
		private XPTable.Models.TextColumn chNombre;
		private XPTable.Models.TextColumn chHorario;
		private XPTable.Models.ColumnModel cmItems;
		private Label lblWorkday;
		private DrasaNix.LiteComboBox cmbCalendar;
		private DrasaNix.LiteComboBox cmbWorkday;
		private TelneBex.Forms.ComboPlusSearchButton cmbToEmployee;
		private TelneBex.Forms.ComboPlusSearchButton cmbFromEmployee;
		private Label lblDepartment;
		private Label lblCalendar;
		private Label lblCenter;

		/// <summary>
		/// Opening entry point used when modified calendar days are passed in. It does not call
		/// LoadData itself: the data loads in the LoadComplete handler, which also creates the
		/// CalendarManager that GetPrivateConf needs. The days kept here decide whether accepting
		/// checks employees' private calendar days.
		/// </summary>
		public static void Open(string code, string description, ApplyAssign action, AssignItem assignItem, DayState[] modifiedDays)
		{
			CreateInstance();
			m_instance.code = code;
			m_instance.description = description;
			m_instance.action = action;
			m_instance.assignItem = assignItem;
			// item is static and is written before Text is formatted, because the caption uses
			// item.ToLower().
			item = SetItemDescription(assignItem);
			m_instance.m_modCalDays = modifiedDays;

			if (action == ApplyAssign.Apply)
			{
				// The caption text is a format string with four placeholders: the verb, the
				// lowercased item name, the code and the description. Formatting replaces Text, so
				// the placeholders are used up. This only works once per form instance.
				m_instance.Text = string.Format(m_instance.Text, Miscelanea.Apply, item.ToLower(), code, description);
			}
			else
			{
				m_instance.Text = string.Format(m_instance.Text, Miscelanea.Assign, item.ToLower(), code, description);
			}

			// The third grid column header shows the item name, for example the calendar name when
			// calendars are assigned.
			m_instance.chHorario.Text = item;
			// ShowDialog blocks until the form closes, so the caller resumes only after the user
			// finishes.
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Same setup as the overload above, but with no modified days. m_modCalDays stays null, so
		/// GetUsersPrivateConf finds nothing and Accept goes straight to the yes/no confirmation.
		/// </summary>
		public static void Open(string code, string description, ApplyAssign action, AssignItem assignItem)
		{
			CreateInstance();
			m_instance.code = code;
			m_instance.description = description;
			m_instance.action = action;
			m_instance.assignItem = assignItem;
			item = SetItemDescription(assignItem);
			if (action == ApplyAssign.Apply)
			{
				m_instance.Text = string.Format(m_instance.Text, Miscelanea.Apply, item.ToLower(), code, description);
			}
			else
			{
				m_instance.Text = string.Format(m_instance.Text, Miscelanea.Assign, item.ToLower(), code, description);
			}
			m_instance.chHorario.Text = item;
			m_instance.LoadData();
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Shows the form as a non-modal MDI child. It sets no code, action or item kind, so the
		/// shared instance keeps whatever an earlier Open stored there.
		/// </summary>
		public static void Open(Form parent)
		{
			CreateInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		/// <summary>
		/// The form is a single instance. It is reused until ClearInstance resets it, so every Open
		/// overload writes into the same object.
		/// </summary>
		private static void CreateInstance()
		{
			if (m_instance == null)
				m_instance = new frmWorkdaysAssign();
		}

		/// <summary>
		/// Returns the shared form and creates it on first use, the same way the Open overloads do.
		/// </summary>
		public static frmWorkdaysAssign GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		/// <summary>
		/// Dropping the reference makes the next CreateInstance build a new form, whose caption
		/// still holds its unformatted placeholders.
		/// </summary>
		protected override void ClearInstance()
		{
			m_instance = null;
		}

		public frmWorkdaysAssign()
		{
			InitializeComponent();
			// Label captions come from Template and get a trailing colon.
			this.lblCenter.Text = Template.centerLabel + ":";
			this.lblDepartment.Text = Template.departmentLabel + ":";
		}

		/// <summary>
		/// An unknown kind returns an empty string, so both the caption and the column header show
		/// no item name.
		/// </summary>
		private static string SetItemDescription(AssignItem item)
		{
			switch (item)
			{
				case AssignItem.Workday:
					return Miscelanea.Workday;
				case AssignItem.Calendar:
					return Miscelanea.Calendar;
				case AssignItem.Profile:
					return Miscelanea.Profile;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Doubles single quotes so values can sit inside the quoted SQL literals built below. For
		/// example, O'Neil becomes O''Neil. Null stays null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// The steps run in order and stop at the first failure, which is then reported with
		/// IDB.Err.Description. The grid is loaded last because SetConditions reads the filter
		/// combos, and each of them must already have its All entry at index 0.
		/// </summary>
		private void LoadData()
		{
			bool bResult = LoadEmployeeCombos();

			if (bResult)
				bResult = LoadCenters();

			if (bResult)
				bResult = LoadDepartments();

			if (bResult)
				LoadCalendars();

			if (bResult)
				LoadWorkdays();

			if (bResult)
				LoadEmployees();

			if (!bResult)
				MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Both combos receive the same employee items after their first entry: All in From and
		/// None in To. Index 0 therefore means "no start" in From and "no end" in To. When the user
		/// can only see themselves, both combos are disabled.
		/// </summary>
		private bool LoadEmployeeCombos()
		{
			Privileges.GetPrivilegeConditions();

			cmbFromEmployee.Clear();
			cmbToEmployee.Clear();
			cmbFromEmployee.AddItem(Miscelanea.All, string.Empty);
			cmbToEmployee.AddItem(Miscelanea.None, string.Empty);
            ImageComboItem[] items;
			bool bResult = ComboManager.GetEmployeeComboItems(out items);
			cmbToEmployee.AddRange(items);
			cmbFromEmployee.AddRange(items);

			if (ComboManager.CanOnlySeeMyself)
			{
				cmbFromEmployee.SelectItem(Privileges.ActivePrivileges.EmployeeCode);
				cmbToEmployee.SelectedIndex = 0;
				cmbFromEmployee.Enabled = false;
				cmbToEmployee.Enabled = false;
			}
			else
			{
				cmbFromEmployee.SelectedIndex = 0;
				cmbToEmployee.SelectedIndex = 0;
			}

			cmbFromEmployee.SelectedIndex = 0;
			cmbToEmployee.SelectedIndex = 0;
			return bResult;
		}

		/// <summary>
		/// Same pattern as the center, workday and calendar loaders. An All entry with an empty key
		/// sits at index 0, and SetConditions reads that index as "no filter".
		/// </summary>
		private bool LoadDepartments()
		{
			cmbDepartment.Clear();
	        cmbDepartment.AddItem(Miscelanea.All, string.Empty);
			return ComboManager.FillCombo(cmbDepartment, false, NorreTra.Databases.ComboItems.Department);
		}

		private bool LoadCenters()
		{
			cmbCenter.Clear();
			cmbCenter.AddItem(Miscelanea.All, string.Empty);
			return ComboManager.FillCombo(cmbCenter, false, NorreTra.Databases.ComboItems.Center);
		}

		private bool LoadWorkdays()
		{
			cmbWorkday.Clear();
			cmbWorkday.AddItem(Miscelanea.All, string.Empty);
			return ComboManager.FillCombo(cmbWorkday, false, NorreTra.Databases.ComboItems.Workday);
		}

		private bool LoadCalendars()
		{
			cmbCalendar.Clear();
			cmbCalendar.AddItem(Miscelanea.All, string.Empty);
			return ComboManager.FillCombo(cmbCalendar, false, NorreTra.Databases.ComboItems.Calendar);
		}

		/// <summary>
		/// Builds the WHERE clause from the filter combos. Index 0 in every combo is the All/None
		/// entry added before the real items, so only index &gt; 0 adds a condition. The first
		/// condition starts with WHERE and later ones are joined with AND. Example: From=E10,
		/// To=None gives WHERE e.Codigo='E10'. From=E10, To=E20 gives an inclusive range on the
		/// code as a string. All filters at index 0 give an empty string, which lists every
		/// employee.
		/// </summary>
		private string SetConditions()
		{
			string szConditions = string.Empty;

			if (cmbFromEmployee.SelectedIndex > 0)
			{
				if (cmbToEmployee.SelectedIndex == 0)
				{
					szConditions += "WHERE e.Codigo='" + EscapeSql(cmbFromEmployee.SelectedKey) + "'";
				}
				else
				{
					// The range compares codes as text, character by character. Example: From=E10,
					// To=E20 over E9, E10, E15 keeps E10 and E15, and drops E9 because '9' sorts
					// after '2'. If To sorts before From, no rows match.
					szConditions += "WHERE e.Codigo>='" + EscapeSql(cmbFromEmployee.SelectedKey) + "' AND e.Codigo<='" +
					                EscapeSql(cmbToEmployee.SelectedKey) + "'";
				}
			}

			// Each later filter repeats this shape. The emptiness test decides between opening the
			// clause with WHERE and joining with AND, so a new filter must keep that test.
			if (cmbDepartment.SelectedIndex > 0)
			{
				if (szConditions != string.Empty)
				{
					szConditions += " AND";
				}
				else
				{
					szConditions += "WHERE";
				}

				// Every key goes through EscapeSql because it is placed inside single quotes.
				szConditions += " e.IdUbicacion='" + EscapeSql(cmbDepartment.SelectedKey) + "'";
			}

			if (cmbCenter.SelectedIndex > 0)
			{
				if (szConditions != string.Empty)
				{
					szConditions += " AND";
				}
				else
				{
					szConditions += "WHERE";
				}

				szConditions += " e.IdCentro='" + EscapeSql(cmbCenter.SelectedKey) + "'";
			}

			if (cmbWorkday.SelectedIndex > 0)
			{
				if (szConditions != string.Empty)
				{
					szConditions += " AND";
				}
				else
				{
					szConditions += "WHERE";
				}

				szConditions += " e.IdHorario='" + EscapeSql(cmbWorkday.SelectedKey) + "'";
			}

			if (cmbCalendar.SelectedIndex > 0)
			{
				if (szConditions != string.Empty)
				{
					szConditions += " AND";
				}
				else
				{
					szConditions += "WHERE";
				}

				szConditions += " e.IdCalendario='" + EscapeSql(cmbCalendar.SelectedKey) + "'";
			}

			return szConditions;
		}

		/// <summary>
		/// Fills the grid. Column 0 holds the employee code and is checked when the employee
		/// already has this code. Column 2 keeps the employee's current id as its key, and
		/// DoApplyAssignAction compares that key to decide whether to write a log entry. The inner
		/// join leaves out employees whose current id has no row in the joined table. The privilege
		/// check filters rows after the query runs.
		/// </summary>
		private void LoadEmployees()
		{
			IDB db = IDB.Create();
			XPTable.Models.Row oRow;
			string szConditions = SetConditions();
			string szTable = string.Empty;
			string szCode = string.Empty;

			// szCode names both the EMPLEADOS column holding the employee's current id and the
			// reader column read back below. szTable is the lookup whose Descripcion appears in
			// column 2.
			switch (assignItem)
			{
				case AssignItem.Calendar:
					szTable = "CALENDARIO_PERFIL[c]";
					szCode = "IdCalendario";
					break;
				case AssignItem.Workday:
					szTable = "HORARIOS[c]";
					szCode = "IdHorario";
					break;
				case AssignItem.Profile:
					szTable = "PERFILES[c]";
					szCode = "IdPerfil";
					break;
			}

			// Rows are cleared first, so a refresh replaces the grid rather than appending to it.
			m_lvItems.TableModel.Rows.Clear();
			// Placeholders: {0} is the id column, {1} is the company id appended to EMPLEADOS, {2}
			// is the lookup table and {3} is the WHERE clause from SetConditions. Rows come back
			// in employee code order.
			db.Query(string.Format("SELECT e.Codigo, e.Nombre, e.Apellidos, e.{0}, t.Descripcion, e.IdUbicacion, e.IdCentro FROM EMPLEADOS{1} e INNER JOIN {2} t ON t.Codigo = e.{0} {3} ORDER BY e.Codigo ASC", szCode, Template.companyId, szTable, szConditions));

			while (db.Read())
			{
				if (Privileges.CanSeeEmployee(db.GetString("Codigo"), db.GetString("IdUbicacion"), db.GetString("IdCentro")))
				{
					oRow = new XPTable.Models.Row();
					// The cell text and key are both the employee code. DoApplyAssignAction reads
					// Text in most places and SelectedKey in the Workday branch, and both give the
					// same code.
					XPTable.Models.Cell c1 = new XPTable.Models.Cell(db.GetString("Codigo"), db.GetString("Codigo"));
					// Pre-checked rows are saved again on Accept unless the user unchecks them. No
					// log entry is written for them, because the old and new ids match.
					c1.Checked = db.GetString(szCode) == code;
					oRow.Cells.Add(c1);
					
					oRow.Cells.Add(new XPTable.Models.Cell(NorreTra.IEmployeeManager.ParseEmployeeName(db.GetString("Nombre"), db.GetString("Apellidos"))));
					// The text is shown as "id - description". The key holds only the id, for
					// example H01, and that key is what the log comparison uses.
					oRow.Cells.Add(new XPTable.Models.Cell(db.GetString(szCode) + " - " + db.GetString("Descripcion"), db.GetString(szCode)));

					m_lvItems.TableModel.Rows.Add(oRow);
				}
			}
			// The reader is closed before the error check, so the error branch does not leave it
			// open.
			db.CloseReader();

			if (db.HasErrors)
			{
				MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Replaces the employee's private profile settings with a copy of the public settings of
		/// this profile. Private rows are the ones with Publico=0 and IdPerfil equal to the
		/// employee code. All deletes run before the inserts so the copy never lands next to old
		/// private rows. After the first failure no later step runs and the transaction is rolled
		/// back. Otherwise it is committed.
		/// </summary>
		private bool ApplyProfile(string szEmployeeId)
		{
			// Both ids are escaped once here and then used only inside quoted literals in the
			// statements below.
			szEmployeeId = EscapeSql(szEmployeeId);
			string szProfileId = EscapeSql(code);
			IDB db = IDB.Create();
			bool bResult = true;
			bResult = db.TransactionDelete("PERFILES_ACCESOS[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_COSTES[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_COMPENSACION[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_COMP_H_NORM[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_COMP_EQ[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_E_S[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_FORZAR_ACCESO[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_INCIDENCIAS[c]", "Publico=0 AND IdPerfil= '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_INTERRUPCIONES[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_SIN_ACCESO[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_SALDOS[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");

			if (bResult)
				bResult = db.TransactionDelete("PERFILES_VARIOS[c]", "Publico=0 AND IdPerfil = '" + szEmployeeId + "'");
			// Si el último paso se ejecutó de manera correcta, se copian ahora los datos

			if (bResult)
				bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_ACCESOS{0} (IdPerfil, Publico, IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3) SELECT '{1}', 0, IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3 FROM PERFILES_ACCESOS{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));

			// Each INSERT ... SELECT copies the profile's public rows (Publico=1, IdPerfil=code)
			// as private rows keyed by the employee. Example: profile P1 with three cost rows
			// gives employee E10 three cost rows with IdPerfil='E10' and Publico=0. The nested
			// block uses the same bResult chain as the flat steps, so the order and
			// stop-on-failure behaviour are the same.
			if (bResult)
			{
				bResult =db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_COSTES{0} (IdPerfil, Publico, IdCoste, IdTipoDia) SELECT '{1}', 0, IdCoste, IdTipoDia FROM PERFILES_COSTES{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));

				if (bResult)
				{
					bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_COMPENSACION{0} (IdPerfil, Publico, Periodo, TipoCompensacion, MinimoHoras) SELECT '{1}', 0, Periodo, TipoCompensacion, MinimoHoras FROM PERFILES_COMPENSACION{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
				}

				if (bResult)
				{
					bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_COMP_H_NORM{0} (IdPerfil, Publico, IdCosteConcepto) SELECT '{1}', 0, IdCosteConcepto FROM PERFILES_COMP_H_NORM{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
				}

				if (bResult)
				{
					bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_COMP_EQ{0} (IdPerfil, Publico, IdCosteConceptoOrigen, IdCosteConceptoDestino, TiempoMinimo) SELECT '{1}', 0, IdCosteConceptoOrigen, IdCosteConceptoDestino, TiempoMinimo FROM PERFILES_COMP_EQ{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
				}
			}

			if (bResult)
			{
				bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_E_S{0} (IdPerfil, Publico, Tipo, Desde, Hasta, Redondeada, IdTipoDia) SELECT '{1}', 0, Tipo, Desde, Hasta, Redondeada, IdTipoDia FROM PERFILES_E_S{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
			}

			if (bResult)
			{
				bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_FORZAR_ACCESO{0} (IdPerfil, Publico, Desde, Hasta, IdTipoDia) SELECT '{1}', 0, Desde, Hasta, IdTipoDia FROM PERFILES_FORZAR_ACCESO{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
			}

			if (bResult)
			{
				bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_INCIDENCIAS{0} (IdPerfil, Publico, IdIncidencia, Desde, Hasta, IdTipoDia, Tipo) SELECT '{1}', 0, IdIncidencia, Desde, Hasta, IdTipoDia, Tipo FROM PERFILES_INCIDENCIAS{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
			}

			if (bResult)
			{
				bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_INTERRUPCIONES{0} (IdPerfil, Publico, IdInterrupcion, IdTipoDia) SELECT '{1}', 0, IdInterrupcion, IdTipoDia FROM PERFILES_INTERRUPCIONES{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
			}

			if (bResult)
			{
				bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_SIN_ACCESO{0} (IdPerfil, Publico, Desde, Hasta) SELECT '{1}', 0, Desde, Hasta FROM PERFILES_SIN_ACCESO{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
			}

			if (bResult)
			{
				bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_SALDOS{0} (IdPerfil, Publico, IdAcumulador, VecesPermitidas, TiempoPermitido, Periodo, Anho) SELECT '{1}', 0, IdAcumulador, VecesPermitidas, TiempoPermitido, Periodo, Anho FROM PERFILES_SALDOS{0} WHERE IdPerfil='{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
			}

			if (bResult)
			{
				bResult = db.TransactionalNonQuery(string.Format("INSERT INTO PERFILES_VARIOS{0} (IdPerfil, Publico, AsignacionCostes, AusenciaIncidencia) SELECT '{1}', 0, AsignacionCostes, AusenciaIncidencia FROM PERFILES_VARIOS{0} WHERE IdPerfil = '{2}' AND Publico = 1", Template.companyId, szEmployeeId, szProfileId));
			}

			if (bResult)
				bResult = db.CommitTransaction();
			else
				db.RollbackTransaction();

			return bResult;
		}

		/// <summary>
		/// Saves the new code on every checked employee. The loop stops at the first failure, and
		/// rows already saved before it remain saved. A log entry is written only when the
		/// employee's previous id differs from the new code. szMsg is left holding the text for the
		/// last item handled.
		/// </summary>
		private bool DoApplyAssignAction(string szField, ref string szMsg)
		{
			bool bResult = true;
			for (int i = 0; ((bResult) && (i < m_lvItems.RowCount)); i++)
			{
				if (m_lvItems.TableModel[i, 0].Checked)
				{
					// The field and value arrays are parallel, so only szField is set to code. The
					// row is matched by the employee code in column 0.
					bResult = IDB.Save("EMPLEADOS[c]", new string[] { szField }, new string[] { code }, "Codigo = '" + EscapeSql(m_tmItems[i, 0].Text) + "'", false);

					// A continue inside this switch jumps to the next grid row, so each case ends
					// the work for that employee.
					switch (assignItem)
					{
						case AssignItem.Calendar:
							// The log stores the old and new ids as small XML fragments. Example:
							// moving from C1 to C2 logs <CalendarId>C1</CalendarId> and then
							// <CalendarId>C2</CalendarId>.
							if ((bResult) && (m_tmItems[i, 2].SelectedKey != code))
								bResult = LogManager.Save(m_tmItems[i, 0].Text, Template.companyId, DateTime.Now, LogMsg.CalendarChange, "<CalendarId>" + m_tmItems[i, 2].SelectedKey + "</CalendarId>", "<CalendarId>" + code + "</CalendarId>", string.Empty);

							// Assign stops after the save and the log. Only Apply goes on to
							// delete the private days.
							if (action == ApplyAssign.Assign)
							{
								szMsg = MessageBoxText.CalendarAssigned;
								continue;
							}

							// Ha interesado asignar un calendario distinto al del empleado, y
							// con ello se han perdido los privados que pudiera tener
							szMsg = MessageBoxText.CalendarApplied;
							// Applying a calendar discards the employee's private days. Those are
							// the rows with Publico=0 whose IdCalendario is the employee code.
							if (bResult)
								bResult = IDB.Delete("CALENDARIO[c]", "IdCalendario = '" + EscapeSql(m_tmItems[i, 0].Text) + "' AND Publico = 0");
							continue;
						case AssignItem.Workday:
							szMsg = MessageBoxText.WorkdayAssigned;

							// szMsg is set before the comparison, so it holds the workday text
							// even when no log entry is written.
							if ((bResult) && (m_lvItems.TableModel[i, 2].SelectedKey != code))
							{
								// The old and new log documents come from the same schedule state.
								// Only Id is changed to the new code between the two
								// GenerateScheduleDoc calls.
								ScheduleState oOldWorkday = new ScheduleState(m_lvItems.TableModel[i, 2].SelectedKey);
								string szOldValues = oOldWorkday.GenerateScheduleDoc();
								oOldWorkday.Id = code;

								bResult = LogManager.Save(m_lvItems.TableModel[i, 0].SelectedKey, Template.companyId, DateTime.Now, LogMsg.EmployeeWorkdayUpdate, szOldValues, oOldWorkday.GenerateScheduleDoc(), string.Empty);
							}
							continue;
						case AssignItem.Profile:
							// Written like the calendar log, with <ProfileId> fragments holding
							// the old and new profile ids.
							if ((bResult) && (m_tmItems[i, 2].SelectedKey != code))
								bResult = LogManager.Save(m_tmItems[i, 0].Text, Template.companyId, DateTime.Now, LogMsg.EmployeeProfileChange, string.Format("<ProfileId>{0}</ProfileId>", m_tmItems[i, 2].SelectedKey), string.Format("<ProfileId>{0}</ProfileId>", code), string.Empty);

							if (action == ApplyAssign.Assign)
							{
								szMsg = MessageBoxText.ProfileAssigned;
							}
							else
							{
                                // The profile copy runs only when the save and the log both
                                // succeeded.
                                if (bResult)
                                    bResult = ApplyProfile(m_tmItems[i, 0].Text);

								// Se aplican la configuracion del perfil al empleado
								szMsg = MessageBoxText.ProfileApplied;
							}
							continue;
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// For each checked employee, collects the private day settings that fall on the modified
		/// calendar days, grouped by employee code. Days with no valid private info are skipped. If
		/// m_modCalDays is null or nothing matches, the dictionary stays empty and the caller skips
		/// the override dialog.
		/// </summary>
		private bool GetUsersPrivateConf(out Dictionary<string, List<DayState>> privConfs)
		{
			privConfs = new Dictionary<string, List<DayState>>();
			string szUser = string.Empty;
			List<DayState> userPrivConfs = null;
			DayState privConf = new DayState();
			bool bResult = true;

			if (m_modCalDays != null)
			{
				// One calendar lookup runs per checked employee per modified day. Example: 3
				// checked employees and 4 modified days make 12 GetPrivateConf calls. The first
				// failed lookup ends both loops.
				for (int r = 0; ((bResult) && (r < m_lvItems.RowCount)); r++)
				{
					if (m_lvItems.TableModel[r, 0].Checked)
					{
						for (int d = 0; ((bResult) && (d < m_modCalDays.Length)); d++)
						{
							szUser = m_lvItems.TableModel[r, 0].Text;

							bResult = GetPrivateConf(szUser, m_modCalDays[d].Date, out privConf);

							if (!privConf.IsEmpty)
							{
								// The first private day for an employee creates that employee's
								// list, and later days are added to it. Example: E10 with private
								// settings on days 2 and 5 gives {"E10": [day 2, day 5]}.
								if (privConfs.TryGetValue(szUser, out userPrivConfs))
								{
									userPrivConfs.Add(privConf);
								}
								else
								{
									userPrivConfs = new List<DayState>();
									userPrivConfs.Add(privConf);
									privConfs.Add(szUser, userPrivConfs);
								}
							}
						}
					}
				}
			}

			return bResult;
		}

		/// <summary>
		/// privConf is always a new DayState. It is only filled when the lookup succeeds and the
		/// day info is valid, so callers test IsEmpty rather than the return value.
		/// </summary>
		private bool GetPrivateConf(string szEmpId, DateTime day, out DayState privConf)
		{
			DayInfo dayInfo = new DayInfo();
			// Needs calendar, which exists only after frmWorkdaysAssign_LoadComplete has run. The
			// call goes through the ICalendarManager interface.
			bool bResult = ((ICalendarManager)calendar).GetPrivateDayInfo(day, szEmpId, out dayInfo);
			privConf = new DayState();

			if (bResult && dayInfo.IsValid)
			{
				// Copies the day type, incident, variant and workday ids from DayInfo into the
				// DayState, leaving the comments empty.
				privConf.Comments = string.Empty;
				privConf.Date = day;
				privConf.DayType = dayInfo.DayTypeId;
				privConf.Incident = dayInfo.EventId;
				privConf.VariantType = dayInfo.VariantType;
				privConf.Variant = dayInfo.VariantId;
				privConf.Workday = dayInfo.WorkdayId;
			}

			return bResult;
		}

		private void frmWorkdaysAssign_LoadComplete(object sender, EventArgs e)
		{
			// The CalendarManager is created before LoadData so it exists before any Accept can
			// call GetPrivateConf.
			this.calendar = new CalendarManager(Template.companyId);
			this.LoadData();
		}

		/// <summary>
		/// Called back by the override dialog. The employees listed in szIds are unchecked before
		/// applying, so their calendars and private days are left unchanged. Everyone still checked
		/// gets the calendar.
		/// </summary>
		private void frmWorkdaysAssign_OnAcceptBtnClick(StringCollection szIds, string szField, string szMsg)
		{
			for (int i = 0; i < this.m_lvItems.RowCount; i++)
			{
				// Rows are matched by the employee code in column 0, which is the same key used
				// for the dictionary passed to the override dialog.
				if (szIds.Contains(m_lvItems.TableModel[i, 0].Text))
				{
					m_lvItems.TableModel[i, 0].Checked = false;
				}
			}

			// Only failures are reported here. This callback shows no success message of its own.
			if (!DoApplyAssignAction(szField, ref szMsg))
			{
				MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// szField is the EMPLEADOS column to write. szMsg starts as the confirmation prompt,
		/// formatted with code and description, and DoApplyAssignAction may replace it.
		/// </summary>
		private void cmdAccept_Click(object sender, EventArgs e)
		{
			string szField = string.Empty;
			string szMsg = string.Empty;

			// Each kind pairs the EMPLEADOS column to write with the prompt that names it. The
			// column must match the one LoadEmployees reads for the same kind.
			switch (assignItem)
			{
				case AssignItem.Calendar:
					szField = "IdCalendario";
					szMsg = MessageBoxText.AssignCalendar;
					break;
				case AssignItem.Workday:
					szField = "IdHorario";
					szMsg = MessageBoxText.AssignWorkday;
					break;
				case AssignItem.Profile:
					szField = "IdPerfil";
					szMsg = MessageBoxText.AssignProfile;
					break;
			}

			Dictionary<string, List<DayState>> privConfs;
			bool bResult = true;

			// Si no se esta aplicando calendario no es necesario el dialogo
			if (action == ApplyAssign.Apply && assignItem == AssignItem.Calendar)
			{
				// Only applying a calendar deletes private days, so only this path looks for them.
				// If there are none, it falls back to the normal confirmation.
				bResult = GetUsersPrivateConf(out privConfs);

				if (bResult && privConfs.Count > 0)
				{
					// The handler is attached to the dialog's single instance. The actual apply
					// then happens in frmWorkdaysAssign_OnAcceptBtnClick, not here.
					frmCalendarOverridePrivate.GetInstance().OnAcceptBtnClick += this.frmWorkdaysAssign_OnAcceptBtnClick;
					frmCalendarOverridePrivate.Open(privConfs, m_modCalDays, szField, szMsg);
				}
				else
				{
					// The prompt is formatted with {0} as the code and {1} as the description.
					if (MessageBox.Show(string.Format(szMsg, code, description), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						bResult = DoApplyAssignAction(szField, ref szMsg);
				}
			}
			else
			{
				if (MessageBox.Show(string.Format(szMsg, code, description), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					bResult = DoApplyAssignAction(szField, ref szMsg);
			}

			// The outcome is reported with IDB.Err.Description on failure and ProcessOK otherwise.
			if (bResult)
			{
				MessageBox.Show(Idioma.MessageBoxText.ProcessOK, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// A To bound only makes sense when a From employee is chosen. Going back to All disables
		/// To and resets it to None, so SetConditions never builds a range without a start.
		/// </summary>
		private void cmbFromEmployee_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbFromEmployee.SelectedIndex != 0)
			{
				// Si no es Todos
				cmbToEmployee.Enabled = true;
			}
			else
			{
				cmbToEmployee.Enabled = false;
				// Resetting To to index 0 as well as disabling it means a hidden earlier choice
				// cannot turn into a range end.
				cmbToEmployee.SelectedIndex = 0;
			}
		}

		private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < m_lvItems.RowCount; i++)
			{
				// Sets every listed row to the checkbox state, so a row unchecked by hand is
				// overwritten.
				this.m_tmItems[i, 0].Checked = (sender as CheckBox).Checked;
			}
		}

		/// <summary>
		/// Runs the query again with the current filters. Check marks return to "already has this
		/// code", and manual checks are lost.
		/// </summary>
		private void cmdRefresh_Click(object sender, EventArgs e)
		{
			LoadEmployees();
		}

		/// <summary>
		/// Closes without saving. Every write happens only from the Accept paths.
		/// </summary>
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Disposes the designer's component container before the base class disposes the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the events: LoadComplete, the three button clicks, and the
		/// select-all CheckedChanged. The columns are added in the order Code, Nombre, Horario,
		/// which gives the cell indexes 0, 1 and 2 that the rest of the form reads.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkdaysAssign));
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.cmdRefresh = new DrasaNix.LiteButton();
            this.cmbCenter = new DrasaNix.LiteComboBox();
            this.cmbDepartment = new DrasaNix.LiteComboBox();
            this.lblToEmployee = new System.Windows.Forms.Label();
            this.lblFromEployee = new System.Windows.Forms.Label();
            this.m_lvItems = new DrasaNix.LiteTable();
            this.cmItems = new XPTable.Models.ColumnModel();
            this.chCode = new XPTable.Models.CheckBoxColumn();
            this.chNombre = new XPTable.Models.TextColumn();
            this.chHorario = new XPTable.Models.TextColumn();
            this.m_tmItems = new XPTable.Models.TableModel();
            this.gbSelection = new DrasaNix.LiteGroup();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblCalendar = new System.Windows.Forms.Label();
            this.lblWorkday = new System.Windows.Forms.Label();
            this.lblCenter = new System.Windows.Forms.Label();
            this.cmbCalendar = new DrasaNix.LiteComboBox();
            this.cmbWorkday = new DrasaNix.LiteComboBox();
            this.cmbToEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.cmbFromEmployee = new TelneBex.Forms.ComboPlusSearchButton();
            this.cmdCancel = new DrasaNix.LiteButton();
            this.cmdAccept = new DrasaNix.LiteButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.gbSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = false;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // cmdRefresh
            // 
            resources.ApplyResources(this.cmdRefresh, "cmdRefresh");
            this.cmdRefresh.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.BackgroundTexture")));
            this.cmdRefresh.Corners.BottomLeft = 3;
            this.cmdRefresh.Corners.BottomRight = 3;
            this.cmdRefresh.Corners.TopLeft = 3;
            this.cmdRefresh.Corners.TopRight = 3;
            this.cmdRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdRefresh.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdRefresh.DropDownVisible = false;
            this.cmdRefresh.Icon = global::ZallaTec.Properties.Resources.Find16;
            this.cmdRefresh.InvalidateStyles = false;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmbCenter
            // 
            resources.ApplyResources(this.cmbCenter, "cmbCenter");
            this.cmbCenter.DbField = null;
            this.cmbCenter.DroppedDown = false;
            this.cmbCenter.InvalidateStyles = false;
            this.cmbCenter.IsDbNullable = false;
            this.cmbCenter.MaxDropDownItems = 8;
            this.cmbCenter.Name = "cmbCenter";
            this.cmbCenter.SelectedIndex = -1;
            this.cmbCenter.SelectedItem = null;
            this.cmbCenter.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.cmbCenter.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbCenter.StyleDisabled.BorderWidth = 2;
            this.cmbCenter.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCenter.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.cmbCenter.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbCenter.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbCenter.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbCenter.StyleError.BorderWidth = 2;
            this.cmbCenter.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCenter.StyleError.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.cmbCenter.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbCenter.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbCenter.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.cmbCenter.StyleFocused.BorderWidth = 2;
            this.cmbCenter.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCenter.StyleFocused.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.cmbCenter.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.cmbCenter.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbCenter.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.cmbCenter.StyleNormal.BorderWidth = 2;
            this.cmbCenter.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCenter.StyleNormal.GradientStyle = DrasaNix.GradientStyle.TopBottom;
            this.cmbCenter.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // cmbDepartment
            // 
            resources.ApplyResources(this.cmbDepartment, "cmbDepartment");
            this.cmbDepartment.DbField = null;
            this.cmbDepartment.DroppedDown = false;
            this.cmbDepartment.InvalidateStyles = false;
            this.cmbDepartment.IsDbNullable = false;
            this.cmbDepartment.MaxDropDownItems = 8;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.SelectedIndex = -1;
            this.cmbDepartment.SelectedItem = null;
            // 
            // lblToEmployee
            // 
            resources.ApplyResources(this.lblToEmployee, "lblToEmployee");
            this.lblToEmployee.Name = "lblToEmployee";
            // 
            // lblFromEployee
            // 
            resources.ApplyResources(this.lblFromEployee, "lblFromEployee");
            this.lblFromEployee.Name = "lblFromEployee";
            // 
            // m_lvItems
            // 
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            this.m_lvItems.AlternatingRowColor = System.Drawing.Color.LightGray;
            this.m_lvItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvItems.ColumnModel = this.cmItems;
            this.m_lvItems.FullRowSelect = true;
            this.m_lvItems.HScroll = false;
            this.m_lvItems.Name = "m_lvItems";
            this.m_lvItems.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_lvItems.TableModel = this.m_tmItems;
            this.m_lvItems.UnfocusedSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            // 
            // cmItems
            // 
            this.cmItems.Columns.AddRange(new XPTable.Models.Column[] {
            this.chCode,
            this.chNombre,
            this.chHorario});
            this.cmItems.HeaderHeight = 28;
            // 
            // chCode
            // 
            this.chCode.CanChangeVisibility = false;
            this.chCode.MaximumWidth = 1024;
            this.chCode.MinimumWidth = 75;
            resources.ApplyResources(this.chCode, "chCode");
            // 
            // chNombre
            // 
            this.chNombre.CanChangeVisibility = false;
            this.chNombre.DataType = XPTable.Editors.Input.Integer;
            this.chNombre.Editable = false;
            this.chNombre.IsNullable = false;
            this.chNombre.MaximumWidth = 1024;
            this.chNombre.MaxLength = 255;
            this.chNombre.MinimumWidth = 160;
            this.chNombre.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chNombre, "chNombre");
            // 
            // chHorario
            // 
            this.chHorario.CanChangeVisibility = false;
            this.chHorario.DataType = XPTable.Editors.Input.Integer;
            this.chHorario.Editable = false;
            this.chHorario.IsNullable = false;
            this.chHorario.MaximumWidth = 1024;
            this.chHorario.MaxLength = 255;
            this.chHorario.MinimumWidth = 160;
            this.chHorario.Separator = XPTable.Editors.Character.Dot;
            resources.ApplyResources(this.chHorario, "chHorario");
            // 
            // m_tmItems
            // 
            this.m_tmItems.RowHeight = 25;
            // 
            // gbSelection
            // 
            resources.ApplyResources(this.gbSelection, "gbSelection");
            this.gbSelection.BackColor = System.Drawing.Color.Transparent;
            this.gbSelection.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.gbSelection.Controls.Add(this.lblDepartment);
            this.gbSelection.Controls.Add(this.cmdRefresh);
            this.gbSelection.Controls.Add(this.lblFromEployee);
            this.gbSelection.Controls.Add(this.cmbCenter);
            this.gbSelection.Controls.Add(this.lblCalendar);
            this.gbSelection.Controls.Add(this.lblWorkday);
            this.gbSelection.Controls.Add(this.lblToEmployee);
            this.gbSelection.Controls.Add(this.cmbDepartment);
            this.gbSelection.Controls.Add(this.lblCenter);
            this.gbSelection.Controls.Add(this.cmbCalendar);
            this.gbSelection.Controls.Add(this.cmbWorkday);
            this.gbSelection.Controls.Add(this.cmbToEmployee);
            this.gbSelection.Controls.Add(this.cmbFromEmployee);
            this.gbSelection.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.gbSelection.HeaderSize = 20;
            this.gbSelection.Icon = null;
            this.gbSelection.InvalidateStyles = false;
            this.gbSelection.Name = "gbSelection";
            this.gbSelection.StyleDisabled.Body.Angle = 90;
            this.gbSelection.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gbSelection.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleDisabled.Body.Style = DrasaNix.GradientStyle.TopBottom;
            this.gbSelection.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.gbSelection.StyleDisabled.BorderWidth = 0;
            this.gbSelection.StyleDisabled.Header.Angle = 90;
            this.gbSelection.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.gbSelection.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleDisabled.Header.Style = DrasaNix.GradientStyle.TopBottom;
            this.gbSelection.StyleDisabled.ShowSeparator = false;
            this.gbSelection.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.gbSelection.StyleNormal.Body.Angle = 90;
            this.gbSelection.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Body.Style = DrasaNix.GradientStyle.TopBottom;
            this.gbSelection.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.gbSelection.StyleNormal.BorderWidth = 0;
            this.gbSelection.StyleNormal.Header.Angle = 90;
            this.gbSelection.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.gbSelection.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbSelection.StyleNormal.Header.Style = DrasaNix.GradientStyle.TopBottom;
            this.gbSelection.StyleNormal.ShowSeparator = false;
            this.gbSelection.StyleNormal.TextColor = System.Drawing.Color.White;
            this.gbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // lblCalendar
            // 
            resources.ApplyResources(this.lblCalendar, "lblCalendar");
            this.lblCalendar.Name = "lblCalendar";
            // 
            // lblWorkday
            // 
            resources.ApplyResources(this.lblWorkday, "lblWorkday");
            this.lblWorkday.Name = "lblWorkday";
            // 
            // lblCenter
            // 
            resources.ApplyResources(this.lblCenter, "lblCenter");
            this.lblCenter.Name = "lblCenter";
            // 
            // cmbCalendar
            // 
            resources.ApplyResources(this.cmbCalendar, "cmbCalendar");
            this.cmbCalendar.DbField = null;
            this.cmbCalendar.DroppedDown = false;
            this.cmbCalendar.InvalidateStyles = false;
            this.cmbCalendar.IsDbNullable = false;
            this.cmbCalendar.MaxDropDownItems = 8;
            this.cmbCalendar.Name = "cmbCalendar";
            this.cmbCalendar.SelectedIndex = -1;
            this.cmbCalendar.SelectedItem = null;
            // 
            // cmbWorkday
            // 
            resources.ApplyResources(this.cmbWorkday, "cmbWorkday");
            this.cmbWorkday.DbField = null;
            this.cmbWorkday.DroppedDown = false;
            this.cmbWorkday.InvalidateStyles = false;
            this.cmbWorkday.IsDbNullable = false;
            this.cmbWorkday.MaxDropDownItems = 8;
            this.cmbWorkday.Name = "cmbWorkday";
            this.cmbWorkday.SelectedIndex = -1;
            this.cmbWorkday.SelectedItem = null;
            // 
            // cmbToEmployee
            // 
            resources.ApplyResources(this.cmbToEmployee, "cmbToEmployee");
            this.cmbToEmployee.DbField = null;
            this.cmbToEmployee.IsDbNullable = false;
            this.cmbToEmployee.Name = "cmbToEmployee";
            // 
            // cmbFromEmployee
            // 
            resources.ApplyResources(this.cmbFromEmployee, "cmbFromEmployee");
            this.cmbFromEmployee.DbField = null;
            this.cmbFromEmployee.IsDbNullable = false;
            this.cmbFromEmployee.Name = "cmbFromEmployee";
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundTexture")));
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdCancel.DropDownVisible = false;
            this.cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
            this.cmdCancel.InvalidateStyles = false;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // frmWorkdaysAssign
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.gbSelection);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.m_lvItems);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmWorkdaysAssign";
            this.ShowInTaskbar = false;
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmWorkdaysAssign_LoadComplete);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.gbSelection.ResumeLayout(false);
            this.gbSelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
