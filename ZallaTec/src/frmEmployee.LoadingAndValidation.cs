/*
 * Loads one employee record and its related data into the employee form, resets the form for a new
 * employee, and validates input before saving. LoadData reads the main row from a reader, then
 * chains the profile, calendar, expected-time, hiring/dismissal, fingerprint and biometry loaders,
 * stopping at the first that reports a failure. NewRecord clears the same controls and rebuilds
 * the per-tab tables through NewCalendar, NewExpectedTime and NewHiringDismisal. IsValidEmployee
 * gathers every failing check into errorMessage rather than stopping at the first. The queries
 * insert values quoted through EscapeSqlValue and use the company id as a table name suffix.
 */
using CommonData.Class;
using CommonData.EnterpriseRepository;
using Communication;
using Communications.DST;
using Database.Enterprise;
using ExtensionMethods;
using LiteControls;
using LiteControls.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;
using XPTable.Models;
using DrasaNix;
using Utils;
using TelneBex.Database;
using TelneBex.Database.SystemTables;
using ZallaTec.Idioma;
using ZallaTec.Properties;
using NorreTra;
using NorreTra.Databases;

namespace ZallaTec
{
  public partial class frmEmployee : TelneBex.EnterpriseTemplate
  {
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal: a'b becomes
    /// a''b, and null stays null.
    /// </summary>
    private static string EscapeSqlValue(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    private void LoadData(BD.IDB dr, bool clearScreen)
    {
      // The loading flag stays set until the end, and both hiring/dismissal dates restart at today
      // before any row is read.
      loading = true;
      bool loaded = !dr.HasErrors;
      UseWaitCursor = true;
      m_currentHiringDismissals = DateTime.Today;
      m_lastHiringDismissals = DateTime.Today;
      if (loaded)
      {
        tmEmployees.Selections.Clear();
        // When there is no row, clearScreen resets the form through NewRecord; otherwise only the
        // profile settings are reloaded for the code and profile shown.
        if (dr.Read())
        {
          // The privilege check runs first, so for an employee the user may not see, the method
          // returns before any field is filled.
          if (!Privileges.CanSeeEmployee(dr.GetString("Codigo"), dr.GetString("IdUbicacion"), dr.GetString("IdCentro")))
          {
            dr.CloseReader();
            MessageBox.Show(MessageBoxText.NotYourEmployee);
            UseWaitCursor = false;
            loading = false;
            return;
          }

          txtSurname.Text = dr.GetString("Apellidos");
          txtCode.Text = dr.GetString("Codigo");
          txtZipCode.Text = dr.GetString("CP");
          txtAddress.Text = dr.GetString("Direccion");
          txtIdNum.Text = dr.GetString("NIF");
          txtCellPhone.Text = dr.GetString("Movil");
          txtMail.Text = dr.GetString("Mail");
          txtName.Text = dr.GetString("Nombre");
          txtTown.Text = dr.GetString("Poblacion");
          txtProvince.Text = dr.GetString("Provincia");
          txtCard.Text = dr.GetString("Tarjeta");
          txtPhone.Text = dr.GetString("Telefono");
          txtCost1.Text = dr.GetString("Coste1");
          txtCost2.Text = dr.GetString("Coste2");
          txtCost3.Text = dr.GetString("Coste3");
          txtCost4.Text = dr.GetString("Coste4");
          txtCost5.Text = dr.GetString("Coste5");
          txtNotes.Text = dr.GetString("Observaciones");
          cmbDepartment.SelectItem(dr.GetString("IdUbicacion"));
          cmbCenter.SelectItem(dr.GetString("IdCentro"));
          cmbCalendar.SelectItem(dr.GetString("IdCalendario"));
          m_calendarState.Id = cmbCalendar.SelectedKey;
          cmbWorkday.SelectItem(dr.GetString("IdHorario"));
          cmbProfile.SelectItem(dr.GetString("IdPerfil"));
          m_profileState.Id = cmbProfile.SelectedKey;
          cmbEmployeeInCharge.SelectItem(dr.GetString("IdResponsable"));
          cmbEmployeeInCharge.Enabled = Privileges.IsInEmployees(cmbEmployeeInCharge.SelectedKey);
          m_chkNightShift.Checked = dr.GetBool("TurnoNoche");
          if (dr.GetString("FechaNacimiento") != string.Empty)
            cmbBirthDate.Value = Conversor.StringToDate(dr.GetString("FechaNacimiento"));
          else
            cmbBirthDate.IsNull = true;
          // The photo is read from the row only on servers other than SQL Server; when no image
          // results, the blank image is shown.
          if (BD.IDB.CurrentServer != BD.ServerType.SqlServer)
          {
            Photo.Image = dr.GetFoto("Foto");
            Photo.SizeMode = PictureBoxSizeMode.Zoom;
          }
          if (Photo.Image == null)
            Photo.Image = BlankImage;
          // code and newRecord mark the form as editing this existing employee; the loaders below
          // read code.
          code = txtCode.Text;
          newRecord = false;
          // Selects the employee's row in the list and scrolls to it when its code is found there.
          int rowIndex = tmEmployees.Rows.IndexOf(dr.GetString("Codigo"), 0);
          if (rowIndex != -1)
          {
            tmEmployees.Selections.SelectRow(rowIndex);
            tmEmployees.Table.EnsureVisible(rowIndex, 0);
          }
          m_terminalInfo.Alias = dr.GetString("Alias");
          m_terminalInfo.Password = dr.GetString("Password");
          m_terminalInfo.Privileges = dr.GetInt("Privilegios");
          // Copies of the values as loaded, held apart from m_terminalInfo and txtCard.
          curAlias = m_terminalInfo.Alias;
          curPassword = m_terminalInfo.Password;
          curPrivileges = m_terminalInfo.Privileges;
          curCard = txtCard.Text;
          m_cmdAnnualView.Enabled = true;
          // Each loader runs only if every one before it succeeded, so loaded turns false at the
          // first failure, and that failure is reported below.
          loaded = m_profileSettingsControl.LoadProfileData(code, cmbProfile.SelectedKey, false);
          if (loaded)
            loaded = LoadCalendarData(false);
          if (loaded)
            loaded = LoadExpectedTime();
          if (loaded)
            loaded = LoadHiringDismissal();
          if (loaded)
            loaded = m_fingerprintModel.LoadEmployeesFingerprints(code);
          if (loaded)
            loaded = m_fingerprintModel.SetFingerprintsToDelete(Template.companyId);
          if (loaded)
          {
            m_terminalInfo.LoadBiometriesInfo(code);
            loaded = m_fingerprintModel.LoadEmployeesBiometries(code);
          }
          if (loaded)
            loaded = m_fingerprintModel.SetBiometriesToDelete(Template.companyId);
          m_terminalInfo.PaintFingerprints();
          // Clears the other list's selection when it points at a different employee.
          if (lvItems.SelectedItems.Length > 0 && code != lvItems.SelectedItems[0].Cells[0].Text)
            lvItems.TableModel.Selections.Clear();
        }
        else if (clearScreen)
          NewRecord();
        else
          m_profileSettingsControl.LoadProfileData(txtCode.Text, cmbProfile.SelectedKey, clearScreen);
      }
      // For root users, looks up the group holding this employee. No group gives 0 and shows the
      // create-user button, any other group hides it, and -1 reports the database error and
      // returns at once.
      if (UserInfo.Root)
      {
        CompanyGroupConfiguration filter = CompanyGroupConfiguration.CreateFilter(Template.companyId, new GroupConfiguration[1]
        {
          GroupConfiguration.CreateQueryFilter(string.Empty, "employee", code)
        });
        CompanyGroupConfiguration groupConfiguration = frmMain.GetInstance().DbManager.GetGroupConfiguration<UserPrivilegesCompaniesTable>(Template.companyId, filter, dr);
        // A null configuration counts as 0; otherwise the first entry's Grupo is read as a number.
        long group = groupConfiguration == null ? 0L : groupConfiguration.First().Grupo.ToString().ToLong();
        switch (group)
        {
          case -1:
            MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
          case 0:
            m_cmdCreateUser.Visible = true;
            break;
          default:
            m_cmdCreateUser.Visible = false;
            break;
        }
      }
      if (!loaded)
        MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      dr.CloseReader();
      UseWaitCursor = false;
      loading = false;
    }

    /// <summary>
    /// Rebuilds the hiring/dismissal table from the stored dates in ascending order, alternating by
    /// position: even rows are hirings and odd rows are dismissals, so dates d1, d2, d3 show as
    /// hired, dismissed, hired. Only the last row's add and delete cells are enabled, and
    /// m_lastHiringDismissals ends as the latest date not after today.
    /// </summary>
    private bool LoadHiringDismissal()
    {
      int rowIndex = 0;
      BD.IDB idb = BD.IDB.Create();
      tmHiringsDismissals.Rows.Clear();
      idb.Query(string.Format("SELECT Fecha FROM EMPLEADOS_ALTABAJA{0} WHERE IdEmpleado = '{1}' ORDER BY Fecha ASC", Template.companyId, EscapeSqlValue(code)));
      while (idb.Read())
      {
        DateTime dateTime = Conversor.StringToDate(idb.GetString("Fecha"));
        Row row = new Row(new Cell[] { new Cell(dateTime), new Cell(string.Empty, Resources.add_button), new Cell(rowIndex % 2 == 0 ? Miscelanea.Hired : Miscelanea.Dismissed, rowIndex % 2 == 0 ? Resources.cliente_alta : Resources.cliente_baja), new Cell(string.Empty, Resources.del_button) });
        row.Cells[1].Enabled = false;
        row.Cells[3].Enabled = false;
        // Adds a fifth, empty cell after the four built above.
        row.Cells.Add(new Cell(string.Empty));
        tmHiringsDismissals.Rows.Add(row);
        ++rowIndex;
        if (dateTime <= DateTime.Today)
          m_lastHiringDismissals = Conversor.StringToDate(idb.GetString("Fecha"));
      }
      // With no stored dates, an employee with a code gets one default hired row and an empty code
      // gets none.
      if (idb.HasRows)
      {
        tmHiringsDismissals[tmHiringsDismissals.Rows.Count - 1, 1].Enabled = true;
        tmHiringsDismissals[tmHiringsDismissals.Rows.Count - 1, 3].Enabled = true;
      }
      else
        NewHiringDismisal(code == string.Empty);
      idb.CloseReader();
      return !idb.HasErrors;
    }

    /// <summary>
    /// Fills the calendar control and m_calendarState for the year in cmbYear. Fecha is read as a
    /// date string with the month at positions 4-5 and the day at 6-7, so 20240315 gives month 3
    /// and day 15, and LIKE 'year%' keeps that year's rows. isPublic is stored in newCalendar.
    /// </summary>
    private bool LoadCalendarData(bool isPublic)
    {
      string year = cmbYear.Text;
      BD.IDB idb = BD.IDB.Create();
      string dbQuery;
      // Takes the employee's own days (IdCalendario equal to the employee code, Publico 0) and
      // adds the selected public calendar's days only on dates with no own row, so an own row
      // always wins over the public one for the same date.
      if (!isPublic)
        dbQuery = string.Format("SELECT Fecha, IdTipoDia, IdVariante, IdIncidencia, IdHorario, TipoVariante, Observaciones FROM CALENDARIO{0} WHERE Fecha LIKE '{2}%' AND ((IdCalendario='{1}' AND Publico = 0) OR (IdCalendario = '{3}' AND Publico = 1 AND (Fecha NOT IN (SELECT Fecha FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Publico = 0)))) ORDER BY Fecha", Template.companyId, EscapeSqlValue(code), EscapeSqlValue(year), EscapeSqlValue(cmbCalendar.SelectedKey));
      else
        dbQuery = string.Format("SELECT Fecha, IdTipoDia, IdVariante, IdIncidencia, IdHorario, TipoVariante, Observaciones FROM CALENDARIO{0} WHERE IdCalendario='{1}' AND Fecha LIKE '{2}%' AND Publico = 1 ORDER BY Fecha", Template.companyId, EscapeSqlValue(cmbCalendar.SelectedKey), EscapeSqlValue(year));
      idb.Query(dbQuery);
      // Both day collections are emptied first so that days from a previous employee or year don't
      // remain.
      m_calendarState.m_days.Clear();
      Calendar.AllDaysInfo.Clear();
      while (idb.Read())
      {
        int day = Conversor.StringToInt(idb.GetString("Fecha").Substring(6, 2));
        int month = Conversor.StringToInt(idb.GetString("Fecha").Substring(4, 2));
        DayInfo dayInfo = new DayInfo();
        dayInfo.Comments = idb.GetString("Observaciones");
        dayInfo.Date = idb.GetString("Fecha");
        dayInfo.DayTypeId = idb.GetString("IdTipoDia");
        dayInfo.EventId = idb.GetString("IdIncidencia");
        dayInfo.VariantId = idb.GetString("IdVariante");
        dayInfo.VariantType = (CommonData.EnterpriseRepository.VariantType) idb.GetInt("TipoVariante");
        dayInfo.WorkdayId = idb.GetString("IdHorario");
        LogCalendar logCalendar = new LogCalendar()
        {
          OldValue = dayInfo,
          NewValue = dayInfo
        };
        Calendar.AllDaysInfo.Add(dayInfo.Date, logCalendar);
        m_calendarState.m_days.Add(new DayState(new DateTime(int.Parse(year), month, day), dayInfo.DayTypeId, dayInfo.VariantId, dayInfo.VariantType, dayInfo.EventId, "", ""));
      }
      // An empty result clears the control's days; otherwise they are painted from AllDaysInfo.
      if (!idb.HasRows)
        Calendar.ClearDays();
      else
        Calendar.FillDays();
      idb.CloseReader();
      newCalendar = isPublic;
      Calendar.Month = DateTime.Now.Month;
      return !idb.HasErrors;
    }

    /// <summary>
    /// NewExpectedTime first rebuilds twelve month rows. Each stored Mes from 1 to 12 then fills
    /// row Mes-1, with Total in minutes shown as a time, and months without a stored row stay
    /// blank.
    /// </summary>
    private bool LoadExpectedTime()
    {
      BD.IDB idb = BD.IDB.Create();
      idb.Query("SELECT Mes, Total FROM EMPLEADOS_HORAS_ESTANDAR" + Template.companyId + " WHERE IdEmpleado = '" + EscapeSqlValue(code) + "' AND Anho = '" + EscapeSqlValue(m_cmbPlannedHoursYear.Text) + "'");
      NewExpectedTime(false);
      while (idb.Read())
        tmExpectedTime[idb.GetInt("Mes") - 1, 1].Data = Conversor.MinutesToTime(idb.GetInt("Total"));
      idb.CloseReader();
      return !idb.HasErrors;
    }

    /// <summary>
    /// Resets the form for a new employee. With cleanAll false the tabs get defaults: the selected
    /// public calendar, the profile's default data, one hired row and twelve blank months. With
    /// cleanAll true they are emptied. generateCode fills txtCode with the first free code from the
    /// database.
    /// </summary>
    private void NewRecord(bool cleanAll = false, bool generateCode = false)
    {
      m_lastHiringDismissals = DateTime.Today;
      m_currentHiringDismissals = DateTime.Today;
      m_terminalInfo.Alias = string.Empty;
      txtSurname.Text = string.Empty;
      txtZipCode.Text = string.Empty;
      txtAddress.Text = string.Empty;
      txtIdNum.Text = string.Empty;
      txtCellPhone.Text = string.Empty;
      txtMail.Text = string.Empty;
      txtName.Text = string.Empty;
      txtTown.Text = string.Empty;
      txtProvince.Text = string.Empty;
      txtCard.Text = string.Empty;
      txtPhone.Text = string.Empty;
      m_terminalInfo.Password = string.Empty;
      txtCost1.Text = string.Empty;
      txtCost2.Text = string.Empty;
      txtCost3.Text = string.Empty;
      txtCost4.Text = string.Empty;
      txtCost5.Text = string.Empty;
      txtNotes.Text = string.Empty;
      cmbCenter.SelectedIndex = cmbCenter.ItemCount > 1 ? 0 : -1;
      cmbDepartment.SelectedIndex = cmbCenter.ItemCount > 1 ? 0 : -1;
      cmbBirthDate.Value = DateTime.Today;
      cmbBirthDate.IsNull = true;
      m_terminalInfo.Privileges = 0;
      cmbMonth.SelectedIndex = DateTime.Today.Month - 1;
      cmbYear.Text = DateTime.Now.Year.ToString();
      cmbCalendar.SelectedIndex = cmbCalendar.ItemCount > 0 ? 0 : -1;
      cmbProfile.SelectedIndex = cmbProfile.ItemCount > 0 ? 0 : -1;
      cmbWorkday.SelectedIndex = cmbWorkday.ItemCount > 1 ? 0 : -1;
      m_chkNightShift.Checked = false;
      Photo.Image = BlankImage;
      m_userInfo = new EmployeeUserInfo?();
      m_terminalInfo.ClearFingerprints();
      // newRecord must be true before NewHiringDismisal below, which then dates the default hired
      // row with the current time.
      newRecord = true;
      newFingerprints = false;
      newBiometries = false;
      // Set only when a default hired row is created, that is when cleanAll is false.
      newHiringDismissal=!cleanAll;
      m_cmdAnnualView.Enabled = false;
      if (generateCode)
      {
        txtCode.Text = TelneBex.Database.EmployeeSelector.GetFirstAvailableEmployeeCodeFromDatabase(Template.companyId);
        txtCard.Text = string.Empty;
        txtName.Focus();
      }
      // code takes the shown or generated code before the profile control loads data for it.
      code = txtCode.Text;
      NewCalendar(cleanAll);
      if (cleanAll)
        m_profileSettingsControl.NewProfile(true);
      else
        m_profileSettingsControl.LoadProfileData(txtCode.Text, cmbProfile.SelectedKey, true);
      NewHiringDismisal(cleanAll);
      NewExpectedTime(cleanAll);
      tcEmployee.SelectedIndex = 0;
      tmEmployees.Selections.Clear();
      m_profileState.Id = string.Empty;
      m_calendarState.Id = string.Empty;
      // The None key is the first item that LoadEmployeeInChargeCombo adds.
      cmbEmployeeInCharge.SelectItem("None");
    }

    /// <summary>
    /// cleanAll empties the calendar; otherwise the public days of the selected calendar are
    /// loaded, which sets newCalendar.
    /// </summary>
    private void NewCalendar(bool cleanAll)
    {
      if (cleanAll)
        Calendar.ClearDays();
      else
        LoadCalendarData(true);
    }

    private void NewExpectedTime(bool cleanAll)
    {
      tmExpectedTime.Rows.Clear();
      if (cleanAll)
        return;
      // Twelve rows, one per month from 1 to 12, each with an empty hours cell.
      for (int index = 1; index < 13; ++index)
      {
        Row row = new Row(new Cell[] { new Cell(CalendarFunctions.GetMonthName(index)), new Cell(string.Empty) });
        tmExpectedTime.Rows.Add(row);
      }
    }

    private void NewHiringDismisal(bool cleanAll)
    {
      tmHiringsDismissals.Rows.Clear();
      if (cleanAll)
        return;
      // One hired row whose date cell is empty unless newRecord is set, in which case it holds the
      // current date and time; only the add cell is enabled, not delete.
      Row row = new Row(new Cell[] { new Cell((string) null), new Cell(string.Empty, Resources.add_button), new Cell(Miscelanea.Hired, Resources.cliente_alta), new Cell(string.Empty, Resources.del_button) });
      if (newRecord)
        row.Cells[0].Data = DateTime.Now;
      row.Cells[1].Enabled = true;
      row.Cells[3].Enabled = false;
      tmHiringsDismissals.Rows.Add(row);
    }

    /// <summary>
    /// Reports whether m_userInfo's user name is already taken in another employee's group. The
    /// groups are those with Nombre employee whose Valor differs from code, and it counts users
    /// whose id is one of those groups and whose name hash and company match. No user info or no
    /// such group gives false. A count of 0 gives false, a positive count gives true, and -1 shows
    /// the database error and also returns true.
    /// </summary>
    private bool DuplicatedUserName()
    {
      if (!m_userInfo.HasValue)
        return false;
      bool duplicated = true;
      CompanyGroupConfiguration companyGroupConfiguration = CompanyGroupConfiguration.CreateFilter(Template.companyId, new GroupConfiguration[1]
      {
        GroupConfiguration.CreateQueryFilter(m_userInfo.Value.TemplateCode, null, null)
      });
      CompanyGroupConfiguration groupConfiguration = frmMain.GetInstance().DbManager.GetGroupConfiguration<UserPrivilegesCompaniesTable>(Template.companyId, companyGroupConfiguration, null);
      long[] groups = groupConfiguration.Where(g => g.Nombre == "employee" && (string) g.Valor != code).Select(g => g.Grupo.ToString().ToLong()).Distinct().ToArray();
      if (groups.Length == 0)
        return false;
      long userCount = BD.IDB.Scalar("SELECT COUNT(*) FROM users u WHERE u.namehash = '" + Encryption.Hash(m_userInfo.Value.UserName) + "' AND u.companyId = '" + Template.companyId + "' AND u.id IN(" + string.Join(",", groups) + ")");
      if (userCount == -1L)
        MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      else if (userCount == 0L)
        duplicated = false;
      return duplicated;
    }

    /// <summary>
    /// In demo mode a list of more than nine employees fails at once, without the other checks.
    /// Otherwise every check runs, appending its message to errorMessage and marking its control,
    /// so the user sees all problems together.
    /// </summary>
    private bool IsValidEmployee()
    {
      bool res = true;
      errorMessage = new StringBuilder();
      if (Licences.CurrentApp.IsDemo && tmEmployees.Rows.Count > 9)
      {
        errorMessage.AppendLine(Miscelanea.DemoLimitExceedded);
        return false;
      }
      if (DuplicatedUserName())
      {
        errorMessage.AppendLine(string.Format(MessageBoxText.RepeatedUserName, (object) m_userInfo.Value.UserName));
        res = false;
      }
      res = CheckRequiredFiles(res);
      if (!string.IsNullOrEmpty(txtCard.Text))
      {
        // Counts other employees, by code, that have the same card; -1 means the query failed.
        long num = BD.IDB.Scalar(string.Format("SELECT COUNT(Codigo) FROM EMPLEADOS{0} WHERE Tarjeta = '{1}' AND Codigo <> '{2}'", (object) Template.companyId, (object) EscapeSqlValue(txtCard.Text), (object) EscapeSqlValue(txtCode.Text)));
        if (num == -1L)
        {
          MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          res = false;
        }
        else if (num != 0L)
        {
          txtCard.SetError(MessageBoxText.UniqueEmployeeCard);
          errorMessage.AppendLine(MessageBoxText.UniqueEmployeeCard);
          res = false;
        }
      }
      // An employee cannot be their own person in charge.
      if (cmbEmployeeInCharge.SelectedKey == code)
      {
        cmbEmployeeInCharge.SetError(Miscelanea.InvalidInChargeEmployee);
        errorMessage.AppendLine(Miscelanea.InvalidInChargeEmployee);
        res = false;
      }
      // The non-short-circuit & makes ValidProfile run and add its messages even when res is
      // already false.
      return m_profileSettingsControl.ValidProfile(errorMessage) & res;
    }

    /// <summary>
    /// Lowers res for each empty required field and never raises it; department, center and workday
    /// also fail on the Create item. The mail is required only when a password must be generated,
    /// and one summary line is added if anything failed.
    /// </summary>
    private bool CheckRequiredFiles(bool res)
    {
      if (string.IsNullOrEmpty(txtCode.Text))
      {
        txtCode.SetError(Miscelanea.NoBlankField);
        res = false;
      }
      if (txtName.Text == string.Empty)
      {
        txtName.SetError(Miscelanea.NoBlankField);
        res = false;
      }
      if (cmbDepartment.SelectedIndex == -1 || cmbDepartment.SelectedKey == "Create")
      {
        cmbDepartment.SetError(Miscelanea.NoBlankField);
        res = false;
      }
      if (cmbCenter.SelectedIndex == -1 || cmbCenter.SelectedKey == "Create")
      {
        cmbCenter.SetError(Miscelanea.NoBlankField);
        res = false;
      }
      if (cmbWorkday.SelectedIndex == -1)
      {
        cmbWorkday.SetError(Miscelanea.NoBlankField);
        res = false;
      }
      else if (cmbWorkday.SelectedKey == "Create")
      {
        cmbWorkday.SetError(Miscelanea.NoBlankField);
        res = false;
      }
      if (m_userInfo.HasValue && m_userInfo.Value.MustGeneratePassword && txtMail.Text == string.Empty)
      {
        txtMail.SetError(Miscelanea.NoBlankField);
        res = false;
      }
      if (!res)
        errorMessage.AppendLine(MessageBoxText.RequiredFieldsMissing);
      return res;
    }

    /// <summary>
    /// Rebuilds the person-in-charge combo with None first, then one item per employee, shown as
    /// code - name and keyed by code.
    /// </summary>
    private bool LoadEmployeeInChargeCombo()
    {
      BD.IDB employeeReader = FormattedFormTemplate.ComboManager.GetEmployeeReader();
      cmbEmployeeInCharge.Clear();
      cmbEmployeeInCharge.AddItem(Miscelanea.None, "None");
      while (employeeReader.Read())
      {
        string employeeName = IEmployeeManager.ParseEmployeeName(employeeReader.GetString("Nombre"), employeeReader.GetString("Apellidos"));
        this.cmbEmployeeInCharge.AddItem(employeeReader.GetString("Codigo") + " - " + employeeName, employeeReader.GetString("Codigo"));
      }
      employeeReader.CloseReader();
      return !employeeReader.HasErrors;
    }

    /// <summary>
    /// Lists only the employees the privileges allow, in black when Activo is odd and gray
    /// otherwise. In demo mode ten or more rows disable Accept and Save, which matches the limit in
    /// IsValidEmployee. The person-in-charge combo is rebuilt only if the employee read succeeded.
    /// </summary>
    private bool LoadListview()
    {
      BD.IDB employeeReader = FormattedFormTemplate.ComboManager.GetEmployeeReader();
      tmEmployees.Rows.Clear();
      string employeeCode = null;
      while (employeeReader.Read())
      {
        employeeCode = employeeReader.GetString("Codigo");
        if (Privileges.IsInEmployees(employeeCode))
        {
          string str = IEmployeeManager.ParseEmployeeName(employeeReader.GetString("Nombre"), employeeReader.GetString("Apellidos"));
          Row row = new Row(new string[] { employeeCode, str })
          {
            ForeColor = employeeReader.GetInt("Activo") % 2 == 1 ? Color.Black : Color.Gray
          };
          tmEmployees.Rows.Add(row);
        }
      }
      employeeReader.CloseReader();
      if (Licences.CurrentApp.IsDemo && tmEmployees.Rows.Count >= 10)
      {
        cmdAccept.Enabled = false;
        cmdSave.Enabled = false;
      }
      cmbEmployeeInCharge.SelectedIndex = 0;
      bool flag = !employeeReader.HasErrors;
      if (flag)
        flag = LoadEmployeeInChargeCombo();
      return flag;
    }

    /// <summary>
    /// Appends a Create item, keyed Create, after the filled departments, and CheckRequiredFiles
    /// rejects that item. The returned value reflects only the fill.
    /// </summary>
    private bool LoadDepartments()
    {
      bool filled = FormattedFormTemplate.ComboManager.FillCombo(cmbDepartment, true, ComboItems.Departments);
      cmbDepartment.AddItem(string.Format("<" + Miscelanea.Create + ">", Template.departmentLabel.ToLower()), "Create");
      return filled;
    }

    /// <summary>
    /// Works as LoadDepartments does, for centers.
    /// </summary>
    private bool LoadCenters()
    {
      bool filled = FormattedFormTemplate.ComboManager.FillCombo(cmbCenter, true, ComboItems.Centers);
      cmbCenter.AddItem(string.Format("<" + Miscelanea.Create + ">", Template.centerLabel.ToLower()), "Create");
      return filled;
    }
  }
}
