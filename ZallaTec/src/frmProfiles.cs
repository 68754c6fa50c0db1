/*
 * Maintains profile records in a form and, on save, copies the saved profile's settings onto each
 * row of EMPLEADOS that points to it. One shared instance is opened through Open or GetInstance
 * and dropped in ClearInstance. A save runs the base save first, then the settings control's save,
 * then ApplyProfile, all on the same transaction. ApplyProfile counts the matching employees, asks
 * the user, deletes their private rows and re-inserts fresh copies. Reads and list loading skip
 * profiles that Privileges.CanSeeProfile rejects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BD;
using CommonData;
using LiteControls.Forms;
using XPTable.Models;
using DrasaNix;
using ZallaTec.Controles.Profiles;
using ZallaTec.Idioma;
using TelneBex.Forms;
using NorreTra.Databases;

namespace ZallaTec
{
	public class frmProfiles : StandardFormTemplate
	{
		/// <summary>
		/// Shared form instance: it is null until CreateInstance builds it, and ClearInstance sets
		/// it back to null so the next call builds a new form.
		/// </summary>
		static frmProfiles m_instance;

		private IContainer components;
		private LiteButton cmdAssign;
		private LiteButton cmdApply;
		private ProfileSettingsControl m_profileSettingsControl;

		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}

		public static void Open()
		{
			CreateInstance();
			m_instance.ShowDialog();
		}

		/// <summary>
		/// Shows the form without blocking, as an MDI child of parent, restoring it from minimized
		/// or maximized and bringing it to the front.
		/// </summary>
		public static void Open(Form parent)
		{
			CreateInstance();
			m_instance.WindowState = FormWindowState.Normal;
			m_instance.MdiParent = parent;
			m_instance.Show();
			m_instance.Activate();
		}

		private static void CreateInstance()
		{
			if (m_instance == null)
				m_instance = new frmProfiles();
		}

		public static frmProfiles GetInstance()
		{
			CreateInstance();
			return m_instance;
		}

		protected override void ClearInstance()
		{
			m_instance = null;
		}

		StringBuilder errorMessage = new StringBuilder();

		private ProfileState m_profileState = new ProfileState("");

		public frmProfiles()
		{
			InitializeComponent();

			// Profile codes take the employee-id length; SaveProfile writes each employee's Codigo
			// into the same IdPerfil column the profile code uses.
			m_mainTable = "PERFILES[c]";
			CodeLength = CommonData.CodeLenghts.CodeLengths.EmployeeId;
			SetPrivileges();
		}

		/// <summary>
		/// Root users keep the base button state; other users get New, Save, Delete and Accept only
		/// with Maintenance access to employees.
		/// </summary>
		void SetPrivileges()
		{
			if (UserInfo.Root == false)
			{
				m_cmdNew.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Maintenance;
				m_cmdSave.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Maintenance;
				m_cmdDelete.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Maintenance;
				m_cmdAccept.Enabled = Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Maintenance;
			}
		}

		/// <summary>
		/// Delete is set after the base call so profile "00000" stays undeletable even when the
		/// base enables everything.
		/// </summary>
		protected override void EnableControlsAfterRead()
		{
			if (UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Maintenance)
				base.EnableControlsAfterRead();
			m_cmdDelete.Enabled = code != "00000" && (UserInfo.Root || Privileges.ActivePrivileges.EmployeesPrivilege == AccessPrivilege.Maintenance);
		}

		/// <summary>
		/// Each step runs only if the previous one succeeded, so the first failure's false is
		/// returned and later steps are skipped.
		/// </summary>
		protected override bool ExecuteSave(IDB transaction)
		{
			bool correct = base.ExecuteSave(transaction);
			if (correct)
				correct = m_profileSettingsControl.SaveProfileData(transaction);

			if (correct)
				correct = ApplyProfile(transaction);
			return correct;
		}

		/// <summary>
		/// If no employee uses the profile, or the user answers No, nothing is copied and the
		/// result is just the count query's success. With 3 employees and Yes, their private rows
		/// are deleted and then re-inserted. Delete must come first, or the inserts would add to
		/// the existing rows instead of replacing them.
		/// </summary>
		private bool ApplyProfile(IDB transaction)
		{
			bool correct = true;
			int affectedEmployees;

			correct = ObtainEmployeesAffected(out affectedEmployees);

			if (affectedEmployees != 0)
				if (MessageBox.Show(MessageBoxText.ApplyChanges, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (correct)
						correct = DeleteProfile(transaction);

					if (correct)
						correct = SaveProfile(transaction);
				}
			return correct;
		}

		/// <summary>
		/// Doubles single quotes for use inside a quoted SQL literal, e.g. O'Neil becomes O''Neil;
		/// null is returned unchanged.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// The count runs on a new IDB rather than the caller's transaction; when no row is read
		/// the count is 0. It returns false if the query reported errors, though affectedEmployees
		/// is always assigned.
		/// </summary>
		private bool ObtainEmployeesAffected(out int affectedEmployees)
		{
			IDB cmd = IDB.Create();

			cmd.Query("SELECT COUNT(Codigo) as Total FROM EMPLEADOS" + companyId +
				" WHERE IdPerfil = '" + EscapeSql(code) + "'");

			if (cmd.Read())
				affectedEmployees = cmd.GetInt("Total");
			else
				affectedEmployees = 0;

			cmd.CloseReader();

			return cmd.HasErrors == false;
		}

		private bool DeleteProfile(IDB transaction)
		{
			string[] tables = new string[]
			{
				"PERFILES_ACCESOS",
				"PERFILES_COSTES", "PERFILES_COMPENSACION", "PERFILES_COMP_H_NORM",
				"PERFILES_COMP_EQ", "PERFILES_E_S", "PERFILES_FORZAR_ACCESO",
				"PERFILES_INCIDENCIAS", "PERFILES_INTERRUPCIONES", "PERFILES_SIN_ACCESO",
				"PERFILES_SALDOS", "PERFILES_VARIOS"
			};

			// Targets private rows (Publico=0) whose IdPerfil equals the Codigo of an employee
			// whose IdPerfil is this profile.
			string cond = "Publico=0 AND IdPerfil IN (SELECT Codigo FROM EMPLEADOS" + companyId + " e WHERE e.IdPerfil = '" + EscapeSql(code) + "')";

			bool correct = true;
			// Stops at the first table whose delete fails, leaving any later tables untouched.
			for (int i = 0; correct && i < tables.Length; i++)
			{
				string table = tables[i];

				correct = transaction.TransactionDelete(table + companyId, cond);
			}
			return correct;
		}

		/// <summary>
		/// Each tuple holds a target table template, a column list and a SELECT template, with
		/// format arguments {0}=companyId and {1}=escaped code. Each SELECT joins the profile's
		/// rows to the employees using it and writes e.Codigo as IdPerfil with Publico 0. For
		/// profile P1, employees E1 and E2 and one public access row, two rows are inserted, under
		/// E1 and E2.
		/// </summary>
		private bool SaveProfile(IDB transaction)
		{
			List<Tuple<string, string, string, string[]>> queries = new List<Tuple<string, string, string, string[]>>();

			queries.Add(Tuple.Create(
				"PERFILES_ACCESOS{0}",
				"IdPerfil, Publico, IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3",
				"SELECT e.Codigo, 0, o.IdTerminal, Acceso, Tipo, Opcion1, Opcion2, Opcion3 FROM PERFILES_ACCESOS" +
					"{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil " +
					"WHERE o.IdPerfil = '{1}' AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_COSTES{0}",
				"IdPerfil, Publico, IdCoste, IdTipoDia",
				"SELECT e.Codigo, 0, o.IdCoste, o.IdTipoDia FROM PERFILES_COSTES" +
					"{0} o, EMPLEADOS{0} e WHERE o.IdPerfil = '{1}' AND e.IdPerfil = o.IdPerfil AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_COMPENSACION{0}",
				"IdPerfil, Publico, Periodo, TipoCompensacion, MinimoHoras",
				"SELECT e.Codigo, 0, Periodo, TipoCompensacion, MinimoHoras FROM PERFILES_COMPENSACION" +
					"{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil = '{1}' AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_COMP_H_NORM{0}",
				"IdPerfil, Publico, IdCosteConcepto",
				"SELECT e.Codigo, 0, IdCosteConcepto FROM PERFILES_COMP_H_NORM" +
					"{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil = '{1}' AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_COMP_EQ{0}",
				"IdPerfil, Publico, IdCosteConceptoOrigen, IdCosteConceptoDestino, TiempoMinimo",
				"SELECT e.Codigo, 0, IdCosteConceptoOrigen, IdCosteConceptoDestino, TiempoMinimo FROM PERFILES_COMP_EQ" +
					"{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil = '{1}' AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_E_S{0}",
				"IdPerfil, Publico, Tipo, Desde, Hasta, Redondeada, IdTipoDia",
				"SELECT e.Codigo, 0, o.Tipo, o.Desde, o.Hasta, o.Redondeada, IdTipoDia FROM PERFILES_E_S" +
					"{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil = '{1}' AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_FORZAR_ACCESO{0}",
				"IdPerfil, Publico, Desde, Hasta, IdTipoDia",
				"SELECT e.Codigo, 0, o.Desde, o.Hasta, o.IdTipoDia FROM PERFILES_FORZAR_ACCESO" +
					"{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil = '{1}' AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_INCIDENCIAS{0}",
				"IdPerfil, Publico, IdIncidencia, Desde, Hasta, IdTipoDia, Tipo",
				"SELECT e.Codigo, 0, o.IdIncidencia, o.Desde, Hasta, IdTipoDia, Tipo FROM PERFILES_INCIDENCIAS" +
					"{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil = '{1}' AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_INTERRUPCIONES{0}",
				"IdPerfil, Publico, IdInterrupcion, IdTipoDia",
				"SELECT e.Codigo, 0, IdInterrupcion, IdTipoDia FROM PERFILES_INTERRUPCIONES" +
					"{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil = '{1}' AND o.Publico = 1",
				new[] { companyId, EscapeSql(code) })
			);

			// This SELECT, and the two after it, have no o.Publico condition, so they copy every
			// row stored under the profile code.
			queries.Add(Tuple.Create(
				"PERFILES_SIN_ACCESO{0}",
				"IdPerfil, Publico, Desde, Hasta",
				"SELECT e.Codigo, 0, o.Desde, o.Hasta FROM PERFILES_SIN_ACCESO{0} o INNER JOIN EMPLEADOS" +
					"{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil = '{1}'",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_SALDOS{0}",
				"IdPerfil, Publico, IdAcumulador, VecesPermitidas, TiempoPermitido, Periodo, Anho",
				"SELECT e.Codigo, 0, o.IdAcumulador, VecesPermitidas, TiempoPermitido, Periodo, Anho FROM " +
					"PERFILES_SALDOS{0} o INNER JOIN EMPLEADOS{0} e ON e.IdPerfil = o.IdPerfil WHERE o.IdPerfil='{1}'",
				new[] { companyId, EscapeSql(code) })
			);

			queries.Add(Tuple.Create(
				"PERFILES_VARIOS{0}",
				"IdPerfil, Publico, AsignacionCostes, AusenciaIncidencia",
				"SELECT e.Codigo, 0, o.AsignacionCostes, AusenciaIncidencia FROM " +
					"PERFILES_VARIOS{0} o, EMPLEADOS{0} e WHERE o.IdPerfil = '{1}' AND e.IdPerfil = o.IdPerfil",
				new[] { companyId, EscapeSql(code) })
			);

			// Once one insert fails, the rest are skipped. With companyId "01", the first
			// statement becomes INSERT INTO PERFILES_ACCESOS01 (IdPerfil, ...) SELECT ... FROM
			// PERFILES_ACCESOS01 o INNER JOIN EMPLEADOS01 e ....
			bool correct = true;
			foreach (Tuple<string, string, string, string[]> t in queries)
				if (correct)
				{
					string table, fields, values;

					string[] parameters = t.Item4;

					table = string.Format(t.Item1, parameters);
					fields = t.Item2;
					values = string.Format(t.Item3, parameters);

					string sql = string.Format("INSERT INTO {0} ({1}) {2}", table, fields, values);
					correct = transaction.TransactionalNonQuery(sql);
				}

			return correct;
		}

		/// <summary>
		/// Profile "00000" can never be deleted, whatever the base check allows.
		/// </summary>
		protected override bool CanDelete()
		{
			return code != "00000" && base.CanDelete();
		}

		protected override bool ExecuteDelete(IDB transaction)
		{
			// The settings delete runs only if the base delete succeeded.
			bool correct = base.ExecuteDelete(transaction);

			if (correct)
				correct = m_profileSettingsControl.DeleteProfileData(transaction);
			return correct;
		}

		/// <summary>
		/// A profile the user may not see is not loaded: the reader is closed, a message is shown,
		/// and true is returned, so the caller sees success while the settings control keeps its
		/// previous data.
		/// </summary>
		protected override bool ReadData(IDB dr)
		{
			if (Privileges.CanSeeProfile(code) == false)
			{
				dr.CloseReader();
				MessageBox.Show(MessageBoxText.NotYourProfile);
                return true;
            }

			bool correct = base.ReadData(dr);
			if (correct)
				correct = m_profileSettingsControl.LoadProfileData(code);
			return correct;
		}

		protected override bool LoadListview()
		{
			// Only profiles that pass CanSeeProfile reach the list, which matches the check in
			// ReadData.
			IDB cmd = ComboManager.GetReader(ComboItems.Profiles);

			m_tmItems.Rows.Clear();
			while (cmd.Read())
				if (Privileges.CanSeeProfile(cmd.GetString("Codigo")))
				{
					Row row = new Row(new string[]
                                          {
                                              cmd.GetString("Codigo"),
                                              cmd.GetString("Descripcion"),
                                          });
					m_tmItems.Rows.Add(row);
				}

			cmd.CloseReader();
			// The result reflects only whether the reader hit errors, not how many rows were
			// shown.
			return cmd.HasErrors == false;
		}

		/// <summary>
		/// ProfileId is set after the base call so the settings control gets the code the base has
		/// just prepared.
		/// </summary>
		protected override void NewRecord(bool cleanAll)
		{
			base.NewRecord(cleanAll);
			m_profileSettingsControl.ProfileId = code;
			m_profileSettingsControl.NewProfile(cleanAll);
        }

		/// <summary>
		/// The non-short-circuit &amp; runs both checks, so profile errors are shown even when the
		/// base validation fails. errorMessage is recreated each time so earlier messages do not
		/// carry over.
		/// </summary>
		protected override bool IsValid()
		{
			errorMessage = new StringBuilder();
			return IsValidProfile() & base.IsValid();
		}

		private bool IsValidProfile()
		{
			bool correct = m_profileSettingsControl.ValidProfile(errorMessage);

			if (correct == false)
				MessageBox.Show(errorMessage.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);

			return correct;
		}

		/// <summary>
		/// The event combo is filled even when GetComboItems fails; that call's result is what the
		/// method returns.
		/// </summary>
		protected override bool LoadFormStuff()
		{
			ImageComboItem[] items;

			bool correct = ComboManager.GetComboItems(out items, ComboItems.Events);
			m_profileSettingsControl.LoadEventCombo(items);

			return correct;
		}

		/// <summary>
		/// Apply and Assign open the workday dialog in different modes, and only for a record that
		/// already exists.
		/// </summary>
		private void cmdApply_Click(object sender, EventArgs e)
		{
			if (!newRecord)
				frmWorkdaysAssign.Open(code, m_txtDescription.Text, ApplyAssign.Apply, AssignItem.Profile);
		}

		private void cmdAssign_Click(object sender, EventArgs e)
		{
			if (!newRecord)
				frmWorkdaysAssign.Open(code, m_txtDescription.Text, ApplyAssign.Assign, AssignItem.Profile);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The layout comes from resources. IsPublicProfile=true marks the settings control as
		/// editing the public profile rows that SaveProfile copies.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProfiles));
			cmdAssign = new LiteButton();
			cmdApply = new LiteButton();
			m_profileSettingsControl = new ProfileSettingsControl();
			((ISupportInitialize)(m_lvItems)).BeginInit();
			m_gbMain.SuspendLayout();
			m_tbMain.SuspendLayout();
			SuspendLayout();
			// 
			// m_chCode
			// 
			resources.ApplyResources(m_chCode, "m_chCode");
			// 
			// m_chDescription
			// 
			m_chDescription.MaximumWidth = 246;
			resources.ApplyResources(m_chDescription, "m_chDescription");
			m_chDescription.Width = 246;
			// 
			// m_lvItems
			// 
			resources.ApplyResources(m_lvItems, "m_lvItems");
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(m_txtDescription, "m_txtDescription");
			m_txtDescription.Corners.BottomLeft = 3;
			m_txtDescription.Corners.BottomRight = 3;
			m_txtDescription.Corners.TopLeft = 3;
			m_txtDescription.Corners.TopRight = 3;
			m_txtDescription.StyleDisabled.BackColor = Color.White;
			m_txtDescription.StyleDisabled.BorderColor = Color.FromArgb(180, 180, 180);
			m_txtDescription.StyleDisabled.BorderWidth = 2;
			m_txtDescription.StyleDisabled.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			m_txtDescription.StyleDisabled.GradientStyle = GradientStyle.Vertical;
			m_txtDescription.StyleDisabled.TextColor = Color.FromArgb(180, 180, 180);
			m_txtDescription.StyleError.BackColor = Color.White;
			m_txtDescription.StyleError.BorderColor = Color.FromArgb(120, 0, 0);
			m_txtDescription.StyleError.BorderWidth = 2;
			m_txtDescription.StyleError.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			m_txtDescription.StyleError.GradientStyle = GradientStyle.Vertical;
			m_txtDescription.StyleError.TextColor = Color.FromArgb(120, 0, 0);
			m_txtDescription.StyleFocused.BackColor = Color.White;
			m_txtDescription.StyleFocused.BorderColor = Color.FromArgb(121, 188, 40);
			m_txtDescription.StyleFocused.BorderWidth = 2;
			m_txtDescription.StyleFocused.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			m_txtDescription.StyleFocused.GradientStyle = GradientStyle.Vertical;
			m_txtDescription.StyleFocused.TextColor = Color.FromArgb(69, 106, 21);
			m_txtDescription.StyleNormal.BackColor = Color.White;
			m_txtDescription.StyleNormal.BorderColor = Color.FromArgb(120, 120, 120);
			m_txtDescription.StyleNormal.BorderWidth = 2;
			m_txtDescription.StyleNormal.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			m_txtDescription.StyleNormal.GradientStyle = GradientStyle.Vertical;
			m_txtDescription.StyleNormal.TextColor = Color.FromArgb(120, 120, 120);
			// 
			// m_txtCode
			// 
			resources.ApplyResources(m_txtCode, "m_txtCode");
			// 
			// m_gbMain
			// 
			resources.ApplyResources(m_gbMain, "m_gbMain");
			m_gbMain.StyleDisabled.Body.Angle = 90;
			m_gbMain.StyleDisabled.Body.Color1 = Color.FromArgb(245, 245, 245);
			m_gbMain.StyleDisabled.Body.Color2 = Color.White;
			m_gbMain.StyleDisabled.Body.Style = GradientStyle.Vertical;
			m_gbMain.StyleDisabled.BorderColor = Color.Black;
			m_gbMain.StyleDisabled.BorderWidth = 0;
			m_gbMain.StyleDisabled.Header.Angle = 90;
			m_gbMain.StyleDisabled.Header.Color1 = Color.FromArgb(180, 180, 180);
			m_gbMain.StyleDisabled.Header.Color2 = Color.White;
			m_gbMain.StyleDisabled.Header.Style = GradientStyle.Vertical;
			m_gbMain.StyleDisabled.ShowSeparator = false;
			m_gbMain.StyleDisabled.TextColor = Color.FromArgb(120, 120, 120);
			m_gbMain.StyleNormal.Body.Angle = 90;
			m_gbMain.StyleNormal.Body.Color1 = Color.White;
			m_gbMain.StyleNormal.Body.Color2 = Color.White;
			m_gbMain.StyleNormal.Body.Style = GradientStyle.Vertical;
			m_gbMain.StyleNormal.BorderColor = Color.Black;
			m_gbMain.StyleNormal.BorderWidth = 0;
			m_gbMain.StyleNormal.Header.Angle = 90;
			m_gbMain.StyleNormal.Header.Color1 = Color.FromArgb(100, 100, 100);
			m_gbMain.StyleNormal.Header.Color2 = Color.White;
			m_gbMain.StyleNormal.Header.Style = GradientStyle.Vertical;
			m_gbMain.StyleNormal.ShowSeparator = false;
			m_gbMain.StyleNormal.TextColor = Color.White;
			// 
			// separator4
			// 
			resources.ApplyResources(separator4, "separator4");
			// 
			// m_cmdClose
			// 
			resources.ApplyResources(m_cmdClose, "m_cmdClose");
			// 
			// separator3
			// 
			resources.ApplyResources(separator3, "separator3");
			// 
			// m_cmdDelete
			// 
			resources.ApplyResources(m_cmdDelete, "m_cmdDelete");
			// 
			// m_cmdNew
			// 
			resources.ApplyResources(m_cmdNew, "m_cmdNew");
			// 
			// m_cmdSave
			// 
			resources.ApplyResources(m_cmdSave, "m_cmdSave");
			// 
			// separator2
			// 
			resources.ApplyResources(separator2, "separator2");
			// 
			// m_cmdNext
			// 
			resources.ApplyResources(m_cmdNext, "m_cmdNext");
			// 
			// m_cmdPrevious
			// 
			resources.ApplyResources(m_cmdPrevious, "m_cmdPrevious");
			// 
			// m_tbMain
			// 
			resources.ApplyResources(m_tbMain, "m_tbMain");
			m_tbMain.Corners.BottomLeft = 1;
			m_tbMain.Corners.BottomRight = 1;
			m_tbMain.Corners.TopLeft = 1;
			m_tbMain.Corners.TopRight = 1;
			m_tbMain.StyleButtonFocused.BorderColor = Color.Black;
			m_tbMain.StyleButtonFocused.BorderWidth = 0;
			m_tbMain.StyleButtonFocused.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
			m_tbMain.StyleButtonFocused.GradientInfo.Color1 = Color.FromArgb(97, 149, 29);
			m_tbMain.StyleButtonFocused.GradientInfo.Color2 = Color.White;
			m_tbMain.StyleButtonFocused.GradientInfo.Style = GradientStyle.Vertical;
			m_tbMain.StyleButtonFocused.TextColor = Color.Black;
			// 
			// m_lblDescription
			// 
			resources.ApplyResources(m_lblDescription, "m_lblDescription");
			// 
			// m_lblCode
			// 
			resources.ApplyResources(m_lblCode, "m_lblCode");
			// 
			// m_cmdCancel
			// 
			resources.ApplyResources(m_cmdCancel, "m_cmdCancel");
			// 
			// m_cmdAccept
			// 
			resources.ApplyResources(m_cmdAccept, "m_cmdAccept");
			// 
			// cmdAssign
			// 
			resources.ApplyResources(cmdAssign, "cmdAssign");
			cmdAssign.BackgroundTexture = ((Image)(resources.GetObject("cmdAssign.BackgroundTexture")));
			cmdAssign.Cursor = Cursors.Hand;
			cmdAssign.DialogResult = DialogResult.None;
			cmdAssign.DropDownLocation = new Point(0, 0);
			cmdAssign.DropDownVisible = false;
			cmdAssign.Icon = Properties.Resources.Profile16;
			cmdAssign.InvalidateStyles = false;
			cmdAssign.Name = "cmdAssign";
			cmdAssign.TextAlign = ContentAlignment.MiddleCenter;
			cmdAssign.Click += new EventHandler(cmdAssign_Click);
			// 
			// cmdApply
			// 
			resources.ApplyResources(cmdApply, "cmdApply");
			cmdApply.BackgroundTexture = ((Image)(resources.GetObject("cmdApply.BackgroundTexture")));
			cmdApply.Cursor = Cursors.Hand;
			cmdApply.DialogResult = DialogResult.None;
			cmdApply.DropDownLocation = new Point(0, 0);
			cmdApply.DropDownVisible = false;
			cmdApply.Icon = ((Image)(resources.GetObject("cmdApply.Icon")));
			cmdApply.InvalidateStyles = false;
			cmdApply.Name = "cmdApply";
			cmdApply.TextAlign = ContentAlignment.MiddleCenter;
			cmdApply.Click += new EventHandler(cmdApply_Click);
			// 
			// m_profileSettingsControl
			// 
			resources.ApplyResources(m_profileSettingsControl, "m_profileSettingsControl");
			m_profileSettingsControl.BackColor = Color.Transparent;
			m_profileSettingsControl.IsPublicProfile = true;
			m_profileSettingsControl.Name = "m_profileSettingsControl";
			// 
			// frmProfiles
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(cmdApply);
			Controls.Add(cmdAssign);
			Controls.Add(m_profileSettingsControl);
			Name = "frmProfiles";
			Controls.SetChildIndex(m_profileSettingsControl, 0);
			Controls.SetChildIndex(m_gbMain, 0);
			Controls.SetChildIndex(m_lvItems, 0);
			Controls.SetChildIndex(cmdAssign, 0);
			Controls.SetChildIndex(cmdApply, 0);
			Controls.SetChildIndex(m_tbMain, 0);
			Controls.SetChildIndex(m_cmdAccept, 0);
			Controls.SetChildIndex(m_cmdCancel, 0);
			((ISupportInitialize)(m_lvItems)).EndInit();
			m_gbMain.ResumeLayout(false);
			m_gbMain.PerformLayout();
			m_tbMain.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
