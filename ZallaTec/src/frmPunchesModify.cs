/*
 * Shifts punches by a chosen time span and then rebuilds the affected working days. The user picks
 * employees, a terminal and a date-time window. When the form finishes loading it sets default
 * values and fills the combos. Accept runs ApplyCorrection, which chains three steps, each running
 * only if the one before it succeeded. GetPunchesToModify reads the matching rows using the WHERE
 * clause from SetConditions. ModifyPunches saves and logs each shifted punch in its own
 * transaction. ProcessPunches deletes and reprocesses closures and applies payroll compensation
 * for each employee. The same list object passes through all three steps, so the later steps see
 * the Date and Time values that ModifyPunches wrote. The form is kept as a single static instance
 * that Open reuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BD;
using CommonData.Constants;
using CommonData.Enterprise;
using CommonData.Punches;
using Database.Enterprise.Punches;
using Database.Enterprise.Punches.Builder;
using Shared.Common;
using Utils;
using DrasaNix;
using BrabeTro;
using TelneBex;
using TelneBex.Employees;
using TelneBex.Forms;
using TelneBex.Payroll;
using TelneBex.Punches;
using NorreTra.Databases;
using NorreTra.Punches;
using MessageBoxText = ZallaTec.Idioma.MessageBoxText;
using Miscelanea = ZallaTec.Idioma.Miscelanea;
using SavePunchResult = CommonData.Enterprise.SavePunchResult;

namespace ZallaTec
{
  public class frmPunchesModify : EnterpriseTemplate
  {
    private const string AddTime = "0";
    private const string DeductTime = "1";
    /// <summary>
    /// Because this field is static, calling Open while the form still exists shows the same window
    /// again, with the filter values it already holds.
    /// </summary>
    private static frmPunchesModify m_instance;
    private IContainer components;
    private LiteGroup gbSeleccion;
    private LiteDateTimePicker m_cmbDateTo;
    private LiteDateTimePicker m_cmbDateFrom;
    private Label m_lblDateTo;
    private Label m_lblDateFrom;
    private Label m_lblEmployeeFrom;
    private LiteTimeSpanUpDown m_udTimeFrom;
    private LiteTimeSpanUpDown m_udTimeTo;
    private LiteTimeSpanUpDown m_udCorrection;
    private LiteComboBox m_cmbCorrection;
    private Label m_lblOperation;
    private ComboPlusSearchButton m_cmbEmployeeTo;
    private ComboPlusSearchButton m_cmbEmployeeFrom;
    private Label m_lblEmployeeTo;
    private LiteButton m_cmdCancel;
    private LiteButton m_cmdAccept;
    private Label m_lblTerminal;
    private LiteComboBox m_cmbTerminal;

    /// <summary>
    /// Devuelve la instancia actual de este formulario (Singleton).
    /// </summary>
    /// <returns>Instancia actual de este formulario.</returns>
    public static frmPunchesModify GetInstance()
    {
      // There is only one instance of the form. ClearInstance resets it so the next call builds a
      // new form.
      if (m_instance == null)
      {
        m_instance = new frmPunchesModify();
      }

      return m_instance;
    }

    /// <summary>
    /// Muestra este formulario.
    /// </summary>
    /// <param name="parent">Padre del Form.</param>
    public static void Open( Form parent )
    {
      // GetInstance runs first so that m_instance is not null before the next lines use the field
      // directly. Setting WindowState to Normal restores a minimized window before it is shown.
      GetInstance().WindowState = FormWindowState.Normal;
      m_instance.MdiParent = parent;
      m_instance.Show();
      m_instance.Activate();
    }

    /// <summary>
    /// Limpia la instancia actual.
    /// </summary>
    protected override void ClearInstance()
    {
      m_instance = null;
    }

    public frmPunchesModify()
    {
      InitializeComponent();
      // The terminal label text is set after InitializeComponent so it replaces the text from the
      // resources.
      m_lblTerminal.Text = TelneBex.Idioma.Reporte.Terminal + ":";
    }

    #region Combos y Controles

    /// <summary>
    ///   Cargar el navegador de los empleados.
    /// </summary>
    private bool LoadEmployees()
    {
      // Both combos are cleared before they are filled, so a reload does not duplicate entries.
      // Index 0 of each combo then holds the sentinel item that SetConditions tests by index.
      m_cmbEmployeeFrom.Clear();
      m_cmbEmployeeTo.Clear();
      m_cmbEmployeeFrom.AddItem( Miscelanea.All );
      m_cmbEmployeeTo.AddItem( Miscelanea.None );
      ImageComboItem[] comboItems;
      // The same items are added to both combos, so each employee sits at the same index in "from"
      // and "to". Items are added, and the combos are selected, even when result is false; the
      // caller sees the failure only through the return value.
      var result = ComboManager.GetEmployeeComboItems( out comboItems );
      m_cmbEmployeeFrom.AddRange( comboItems );
      m_cmbEmployeeTo.AddRange( comboItems );

      // A user restricted to their own record is locked to their own code as a single employee.
      // "To" stays at "None" and is disabled.
      if ( ComboManager.CanOnlySeeMyself )
      {
        // The combo entry is selected by the employee code taken from the active privileges.
        m_cmbEmployeeFrom.SelectItem( Privileges.ActivePrivileges.EmployeeCode );
        m_cmbEmployeeFrom.Enabled = false;

        m_cmbEmployeeTo.SelectedIndex = 0;
        m_cmbEmployeeTo.Enabled = false;

        return result;
      }

      m_cmbEmployeeFrom.SelectedIndex = 0;
      m_cmbEmployeeTo.SelectedIndex = 0;

      return result;
    }

    /// <summary>
    ///   Cargar el combo de operaciones con la fecha del pase (sumar, restar).
    /// </summary>
    private void LoadOperationCombo()
    {
      // The combo keys are the AddTime and DeductTime constants that ModifyPunches switches on.
      m_cmbCorrection.AddItem(NorreTra.Idioma.PunchManagementTexts.AddTimeToPunch, AddTime);
      m_cmbCorrection.AddItem(NorreTra.Idioma.PunchManagementTexts.DeductTimeFromPunch, DeductTime);
      // The default operation is adding time. The combo gains two more items on every call, so
      // this method is meant to be called once.
      m_cmbCorrection.SelectedIndex = 0;
    }

    /// <summary>
    ///   Cargar los terminales.
    /// </summary>
    private bool LoadTerminals()
    {
      // The first terminal item means "no terminal filter". SetConditions relies on it staying at
      // index 0.
      m_cmbTerminal.AddItem(NorreTra.Idioma.NoneTexts.EventNone);
      // The items from FillCombo come after the "none" item, so every real terminal key is at
      // index 1 or higher. The return value of FillCombo becomes this method's result.
      return ComboManager.FillCombo(m_cmbTerminal, false, ComboItems.UsedTerminalsPunchModify);
    }

    #endregion

    #region Lógica Punch Modify (Validar, Actualizar y Procesar)

    /// <summary>
    ///   Obtiene una lista de los pases que coinciden con los parámetros seleccionados en la ventana.
    /// </summary>
    /// <param name="punches">Lista de los pases resultantes.</param>
    public bool GetPunchesToModify(out List<SimplePunch> punches)
    {
      var db = IDB.Create();

      punches = new List<SimplePunch>();
      var conditions = SetConditions();

      // The table name is FICHAJES with the company id appended to it. ModifyPunches depends on
      // the ORDER BY to decide which direction it walks the list.
      db.Query("SELECT IdEmpleado, FechaOriginal, HoraOriginal, Fecha, Hora, FechaValor, IdIncidencia, IdTerminal, Cerrado, UTC FROM FICHAJES" + DrasaNix.Template.companyId + " " + conditions + " ORDER BY IdEmpleado, Fecha, Hora");
      // Rows for employees outside the active privileges are dropped while the punches are built.
      // Each built punch is given the manual-check terminal.
      punches.AddRange(PunchBuilderManager
        .CreateSimplePunches(db, idr => Privileges.IsInEmployees(idr.GetString("IdEmpleado")))
        .WithTerminal(Constants.DefaultValues.ManualCheck)
        .Build());

      // The reader is closed only after Build, because the builder reads its rows from this
      // reader.
      db.CloseReader();

      // A false result means the database reported an error. The list still holds any punches that
      // were built before the error.
      return !db.HasErrors;
    }

    /// <summary>
    ///   Modifica los pases seleccionados con la información recogida en la ventana.
    /// </summary>
    /// <param name="punches">Lista de pases a modificar.</param>
    private bool ModifyPunches(List<SimplePunch> punches)
    {
      TimeSpan correction;

      bool result = true;
      var db = IDB.Create();
      string oldValue;

      // Any key other than the two known ones falls back to adding the correction unchanged.
      switch (m_cmbCorrection.SelectedKey)
      {
        case AddTime:
          correction = m_udCorrection.Value;
          break;

        case DeductTime:
          // Negate turns a correction of 01:00 into -01:00, so the Add further down moves each
          // punch one hour earlier.
          correction = m_udCorrection.Value.Negate();
          break;

        default:
          correction = m_udCorrection.Value;
          break;
      }

      // Punches come back ordered by employee, date and time. When adding time, the loop walks
      // from the last punch to the first; when deducting, from the first to the last. Either way,
      // a moved punch never lands on a time still held by a punch that has not moved yet. The loop
      // stops at the first failure, and punches already committed stay shifted.
      for (var i = 0; result && i < punches.Count; i++)
      {
        int index;
        switch (m_cmbCorrection.SelectedKey)
        {
          case AddTime:
            // For example, with Count = 3, i = 0, 1, 2 gives index = 2, 1, 0, so the latest punch
            // moves first.
            index = punches.Count - (i + 1);
            break;

          case DeductTime:
            index = i;
            break;

          default:
            index = punches.Count - (i + 1);
            break;
        }

        // The XML snapshot is taken before any change so the audit entry holds the old and new
        // states of the same punch.
        oldValue = punches[index].ToXml(false);

        // The shift works on the full date and time. For example, 23:30 on one day plus 01:00
        // gives 00:30 on the next day, so Date changes as well as Time.
        var newDateTime = punches[index].DateTime.Add(correction);

        punches[index].Date = newDateTime.Date;
        punches[index].Time = newDateTime.TimeOfDay;
        // Processed is cleared on every shifted punch before it is saved.
        punches[index].Processed = false;
        // The UTC offset is recomputed after Date and Time are replaced, so it reflects the
        // shifted moment. For example, a punch moved across a daylight-saving change gets the new
        // offset, not the original one.
        punches[index].Utc = (float)punches[index].DateTime.GetUtcOffSet().TotalHours;

        // A punch counts as failed only when SavePunch reports NoProcess. Any other result goes on
        // to the log entry and commit.
        result = punches[index].SavePunch(frmMain.GetInstance().DbManager, db, companyId, true, false)
                 != SavePunchResult.NoProcess;

        if (result)
        {
          result = LogManager.Save(this.code, companyId, DateTime.Now, LogMsg.EditarPase, oldValue, punches[index].ToXml(false), string.Empty, db);
        }

        if (result)
        {
          // Each punch is committed on its own, together with its log entry, so a failure rolls
          // back only the current punch.
          result = db.CommitTransaction();
        }

        if (!result)
        {
          // The rollback undoes the save and the log entry of the current punch only. Because
          // result is false, the loop stops here.
          db.RollbackTransaction();
        }
      }

      return result;
    }

    private bool ProcessPunches(List<SimplePunch> punches)
    {
      // One closure object serves every employee. StartManagers must succeed before any delete or
      // processing runs.
      var punchClosure = new PunchClosure(companyId, frmMain.GetInstance().DbManager);
      // Each employee id appears once. For example, punches for E1, E1, E2 give [E1, E2].
      string[] involvedEmployees = punches.Select(punch => punch.EmployeeId).Distinct().ToArray();
      // Punches whose ValueDate is DateTime.MinValue are left out of the days to reprocess. If
      // every punch has that value, no closure is deleted or reprocessed, and payroll compensation
      // still runs.
      DateTime[] involvedDates = punches.Where(punch => punch.ValueDate != DateTime.MinValue).Select(punch => punch.ValueDate).Distinct().ToArray();

      bool result = punchClosure.StartManagers(true);

      // The loop stops at the first employee that fails. Employees already handled keep their
      // rebuilt days and compensation.
      for (int i = 0; i < involvedEmployees.Length && result; i++)
      {
        string employeeId = involvedEmployees[i];

        if (involvedDates.Length > 0)
        {
          // Each involved day is deleted for the employee before the per-day processing, so
          // those days are rebuilt from scratch.
          for (int k = 0; k < involvedDates.Length && result; k++)
          {
            result = punchClosure.DeleteClosure(ClosureOverwrite.DoNotUpdate, employeeId, DateTimeRange.FromDay(involvedDates[k]), VirtualPunches.Delete);
          }
        }

        for (int j = 0; j < involvedDates.Length && result; j++)
        {
          var involvedDate = involvedDates[j];
          punches
            .Where(punch => punch.ValueDate == involvedDate && punch.EmployeeId == employeeId)
            .ToList();

          // Each day is reprocessed with the full list of shifted punches, not only the employee's
          // punches for that day.
          result = punchClosure.ProcessPunches(
            ClosureOverwrite.DoNotUpdate,
            involvedEmployees[i],
            DateTimeRange.FromDay(involvedDate),
            null,
            false,
            punches);
        }

        if (result)
        {
          // Compensation runs once for each employee, after all of that employee's days have been
          // processed.
          result = this.ApplyPayrollCompensation(employeeId, punchClosure);
        }
      }

      return result;
    }

    private bool ApplyPayrollCompensation(string employeeId, PunchClosure punchClosure)
    {
      var result = false;

      var payrollManager = new PayrollManager(companyId);

      // SetEmployee and ApplyPayrollCompensation run only when StartManager succeeds. Otherwise
      // the method returns false.
      result = payrollManager.StartManager();
      if(result)
      {
        // The cast throws InvalidCastException if GetEmployee returns an object that is not an
        // ExtendedEmployee.
        var employee = (ExtendedEmployee)punchClosure.GetEmployee(employeeId);
        payrollManager.SetEmployee(employee);

        // Compensation uses the date range chosen in the filter, not the dates the punches were
        // shifted to. A shift that crosses midnight past the "to" date falls outside this range.
        result = payrollManager.ApplyPayrollCompensation(employeeId, m_cmbDateFrom.Value, m_cmbDateTo.Value);
      }

      return result;
    }

    /// <summary>
    ///   Establece las condiciones para seleccionar los pases a modificar.
    /// </summary>
    private string SetConditions()
    {
      // The date condition is always added, so the WHERE clause is never empty, even when
      // employees and terminal are left unfiltered.
      var conditions = new List<string>();

      // Index 0 is "All" in the "from" combo and "None" in the "to" combo. Both set gives an
      // inclusive string range on IdEmpleado. Only "from" set gives a single employee. "From" at
      // "All" leaves employees unfiltered.
      if (m_cmbEmployeeFrom.SelectedIndex != 0 && m_cmbEmployeeTo.SelectedIndex != 0)
      {
        conditions.Add("(IdEmpleado >= '" + EscapeSqlValue(m_cmbEmployeeFrom.SelectedKey) + "' AND IdEmpleado <= '" + EscapeSqlValue(m_cmbEmployeeTo.SelectedKey) + "')");
      }
      else if (m_cmbEmployeeFrom.SelectedIndex != 0)
      {
        conditions.Add("IdEmpleado = '" + EscapeSqlValue(m_cmbEmployeeFrom.SelectedKey) + "'");
      }

      if (m_cmbTerminal.SelectedIndex != 0)
      {
        conditions.Add("IdTerminal= '" + EscapeSqlValue(m_cmbTerminal.SelectedKey) + "'");
      }

      var database = IDB.Create();
      // Concat returns the concatenation expression for the database that IDB.Create connects to.
      var timeColumn = database.Concat("Fecha", "Hora");

      // The date and time columns are concatenated and compared with the concatenated filter text.
      // For example, from 2024-03-01 08:00:00 to 2024-03-02 17:30:00 keeps every punch between
      // those two moments, not only the hours 08:00 to 17:30 on each day.
      var dateCondition = timeColumn + " >= " + Conversor.DateToString(m_cmbDateFrom.Value) + Conversor.TimeToString(m_udTimeFrom.Value, true) + " AND " +
                          timeColumn + " <= " + Conversor.DateToString(m_cmbDateTo.Value) + Conversor.TimeToString(m_udTimeTo.Value, true);
      conditions.Add(dateCondition);

      // For example, a single employee E1 with no terminal gives "WHERE IdEmpleado = 'E1' AND "
      // followed by the date condition.
      return "WHERE " + string.Join(" AND ", conditions.ToArray());
    }

    /// <summary>
    ///   Duplica las comillas simples de un valor para incluirlo en un literal SQL.
    /// </summary>
    private static string EscapeSqlValue(object value)
    {
      // Single quotes are doubled so the value stays inside its SQL literal. For example, O'Brien
      // becomes O''Brien.
      return Convert.ToString(value).Replace("'", "''");
    }

    #endregion

    public void ApplyCorrection()
    {
      // If the read fails, the modify and process steps are skipped and the error message is
      // shown.
      var getIsSuccess = GetPunchesToModify(out var punchesToModify);
      if (getIsSuccess)
      {
        // The && short-circuits, so days are reprocessed only when every punch was saved, logged
        // and committed.
        getIsSuccess = this.ModifyPunches(punchesToModify) && ProcessPunches(punchesToModify);
      }

      if (getIsSuccess)
      {
        // The count shown is the number of punches selected, read after the modify and process
        // steps.
        if (punchesToModify.Count > 0)
        {
          MessageBox.Show(MessageBoxText.ProcessOK + Environment.NewLine + Environment.NewLine +
            LiteControls.Idioma.GeneralTexts.NumberPunchesSaved + " " + punchesToModify.Count + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          MessageBox.Show(MessageBoxText.ProcessOK, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      else
      {
        // The message text comes from IDB.Err, whichever of the three steps failed.
        MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    #region Events

    /// <summary>
    ///   Evento clic para Aplicar modificaciones.
    /// </summary>
    private void m_cmdAccept_Click(object sender, EventArgs e)
    {
      ApplyCorrection();
    }

    /// <summary>
    ///   Evento clic para cancelar la modificación de pases.
    /// </summary>
    private void m_cmdCancel_Click(object sender, EventArgs e)
    {
      Close();
    }


    #endregion

    #region Estados

    /// <summary>
    /// This handler runs on the LoadComplete event wired in InitializeComponent. The values it sets
    /// replace the ones the designer assigned.
    /// </summary>
    private void frmPunchesModify_LoadComplete( object sender, EventArgs e )
    {
      m_cmbDateFrom.Value = DateTime.Now;
      m_cmbDateTo.Value = DateTime.Now;
      m_udTimeFrom.Value = new TimeSpan( 0, 0, 0 );
      // By default the window spans the whole current day, and the correction is one hour.
      m_udTimeTo.Value = new TimeSpan( 23, 59, 59 );
      m_udCorrection.Value = new TimeSpan( 1, 0, 0 );
      // The operation combo does not use the database, so it is filled even when loading employees
      // or terminals fails.
      LoadOperationCombo();
      bool result = LoadEmployees();
      if(result)
      {
        // Terminals are loaded only after employees load successfully. The first failure is the
        // one reported.
        result = LoadTerminals();
      }

      if(!result)
      {
        MessageBox.Show( IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
      }
    }

    private void m_cmbEmployeeFrom_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The upper bound only means something when a lower bound is chosen, so "to" is disabled
        // while "from" is "All".
        m_cmbEmployeeTo.Enabled = !(m_cmbEmployeeFrom.SelectedIndex == 0);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The components container is disposed only on an explicit Dispose, not during finalization,
      // and only when it was created.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    ///   Required method for Designer support - do not modify
    ///   the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmPunchesModify));
      this.gbSeleccion = new DrasaNix.LiteGroup();
      this.m_cmbEmployeeFrom = new TelneBex.Forms.ComboPlusSearchButton();
      this.m_udTimeTo = new DrasaNix.LiteTimeSpanUpDown();
      this.m_udCorrection = new DrasaNix.LiteTimeSpanUpDown();
      this.m_udTimeFrom = new DrasaNix.LiteTimeSpanUpDown();
      this.m_cmbDateTo = new DrasaNix.LiteDateTimePicker();
      this.m_cmbDateFrom = new DrasaNix.LiteDateTimePicker();
      this.m_lblTerminal = new System.Windows.Forms.Label();
      this.m_lblOperation = new System.Windows.Forms.Label();
      this.m_lblDateTo = new System.Windows.Forms.Label();
      this.m_lblDateFrom = new System.Windows.Forms.Label();
      this.m_cmbTerminal = new DrasaNix.LiteComboBox();
      this.m_cmbCorrection = new DrasaNix.LiteComboBox();
      this.m_lblEmployeeTo = new System.Windows.Forms.Label();
      this.m_lblEmployeeFrom = new System.Windows.Forms.Label();
      this.m_cmbEmployeeTo = new TelneBex.Forms.ComboPlusSearchButton();
      this.m_cmdCancel = new DrasaNix.LiteButton();
      this.m_cmdAccept = new DrasaNix.LiteButton();
      this.gbSeleccion.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbSeleccion
      // 
      componentResourceManager.ApplyResources(this.gbSeleccion, "gbSeleccion");
      this.gbSeleccion.BackColor = System.Drawing.Color.Transparent;
      this.gbSeleccion.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
      this.gbSeleccion.Controls.Add(this.m_cmbEmployeeFrom);
      this.gbSeleccion.Controls.Add(this.m_udTimeTo);
      this.gbSeleccion.Controls.Add(this.m_udCorrection);
      this.gbSeleccion.Controls.Add(this.m_udTimeFrom);
      this.gbSeleccion.Controls.Add(this.m_cmbDateTo);
      this.gbSeleccion.Controls.Add(this.m_cmbDateFrom);
      this.gbSeleccion.Controls.Add(this.m_lblTerminal);
      this.gbSeleccion.Controls.Add(this.m_lblOperation);
      this.gbSeleccion.Controls.Add(this.m_lblDateTo);
      this.gbSeleccion.Controls.Add(this.m_lblDateFrom);
      this.gbSeleccion.Controls.Add(this.m_cmbTerminal);
      this.gbSeleccion.Controls.Add(this.m_cmbCorrection);
      this.gbSeleccion.Controls.Add(this.m_lblEmployeeTo);
      this.gbSeleccion.Controls.Add(this.m_lblEmployeeFrom);
      this.gbSeleccion.Controls.Add(this.m_cmbEmployeeTo);
      this.gbSeleccion.Corners.BottomLeft = 3;
      this.gbSeleccion.Corners.BottomRight = 3;
      this.gbSeleccion.Corners.TopLeft = 3;
      this.gbSeleccion.Corners.TopRight = 3;
      this.gbSeleccion.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gbSeleccion.HeaderPosition = DrasaNix.Enums.HeaderPosition.Top;
      this.gbSeleccion.HeaderSize = 20;
      this.gbSeleccion.Icon = null;
      this.gbSeleccion.InvalidateStyles = false;
      this.gbSeleccion.Name = "gbSeleccion";
      this.gbSeleccion.StyleDisabled.Body.Angle = 90;
      this.gbSeleccion.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
      this.gbSeleccion.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
      this.gbSeleccion.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Vertical;
      this.gbSeleccion.StyleDisabled.BorderColor = System.Drawing.Color.Black;
      this.gbSeleccion.StyleDisabled.BorderWidth = 0;
      this.gbSeleccion.StyleDisabled.Header.Angle = 90;
      this.gbSeleccion.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
      this.gbSeleccion.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
      this.gbSeleccion.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Vertical;
      this.gbSeleccion.StyleDisabled.ShowSeparator = false;
      this.gbSeleccion.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
      this.gbSeleccion.StyleNormal.Body.Angle = 90;
      this.gbSeleccion.StyleNormal.Body.Color1 = System.Drawing.Color.White;
      this.gbSeleccion.StyleNormal.Body.Color2 = System.Drawing.Color.White;
      this.gbSeleccion.StyleNormal.Body.Style = DrasaNix.GradientStyle.Vertical;
      this.gbSeleccion.StyleNormal.BorderColor = System.Drawing.Color.Black;
      this.gbSeleccion.StyleNormal.BorderWidth = 0;
      this.gbSeleccion.StyleNormal.Header.Angle = 90;
      this.gbSeleccion.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
      this.gbSeleccion.StyleNormal.Header.Color2 = System.Drawing.Color.White;
      this.gbSeleccion.StyleNormal.Header.Style = DrasaNix.GradientStyle.Vertical;
      this.gbSeleccion.StyleNormal.ShowSeparator = false;
      this.gbSeleccion.StyleNormal.TextColor = System.Drawing.Color.White;
      this.gbSeleccion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_cmbEmployeeFrom
      // 
      componentResourceManager.ApplyResources(this.m_cmbEmployeeFrom, "m_cmbEmployeeFrom");
      this.m_cmbEmployeeFrom.DbField = null;
      this.m_cmbEmployeeFrom.IsDbNullable = false;
      this.m_cmbEmployeeFrom.Name = "m_cmbEmployeeFrom";
      this.m_cmbEmployeeFrom.SelectedIndexChanged += new System.EventHandler(this.m_cmbEmployeeFrom_SelectedIndexChanged);
      // 
      // m_udTimeTo
      // 
      componentResourceManager.ApplyResources(this.m_udTimeTo, "m_udTimeTo");
      this.m_udTimeTo.Border = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_udTimeTo.Corners.BottomLeft = 3;
      this.m_udTimeTo.Corners.BottomRight = 3;
      this.m_udTimeTo.Corners.TopLeft = 3;
      this.m_udTimeTo.Corners.TopRight = 3;
      this.m_udTimeTo.DbField = null;
      this.m_udTimeTo.DefaultDataType = DrasaNix.DataType.TimeSpan;
      this.m_udTimeTo.HideWhenDisabled = false;
      this.m_udTimeTo.InvalidateStyles = false;
      this.m_udTimeTo.IsDbNullable = false;
      this.m_udTimeTo.IsNull = false;
      this.m_udTimeTo.IsNullable = false;
      this.m_udTimeTo.Name = "m_udTimeTo";
      this.m_udTimeTo.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(69, 106, 21);
      this.m_udTimeTo.StyleButtonsClick.BorderWidth = 0;
      this.m_udTimeTo.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.m_udTimeTo.StyleButtonsClick.GradientInfo.Angle = 90;
      this.m_udTimeTo.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
      this.m_udTimeTo.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
      this.m_udTimeTo.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
      this.m_udTimeTo.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
      this.m_udTimeTo.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
      this.m_udTimeTo.StyleButtonsDisabled.BorderWidth = 0;
      this.m_udTimeTo.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.m_udTimeTo.StyleButtonsDisabled.GradientInfo.Angle = 90;
      this.m_udTimeTo.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
      this.m_udTimeTo.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
      this.m_udTimeTo.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
      this.m_udTimeTo.StyleButtonsDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
      this.m_udTimeTo.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
      this.m_udTimeTo.StyleButtonsNormal.BorderWidth = 0;
      this.m_udTimeTo.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.m_udTimeTo.StyleButtonsNormal.GradientInfo.Angle = 90;
      this.m_udTimeTo.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
      this.m_udTimeTo.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
      this.m_udTimeTo.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
      this.m_udTimeTo.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
      this.m_udTimeTo.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(97, 149, 29);
      this.m_udTimeTo.StyleButtonsOver.BorderWidth = 0;
      this.m_udTimeTo.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.m_udTimeTo.StyleButtonsOver.GradientInfo.Angle = 90;
      this.m_udTimeTo.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
      this.m_udTimeTo.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
      this.m_udTimeTo.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Vertical;
      this.m_udTimeTo.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
      this.m_udTimeTo.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
      this.m_udTimeTo.StyleDisabled.BorderWidth = 2;
      this.m_udTimeTo.StyleDisabled.DrawInnerButtons = true;
      this.m_udTimeTo.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_udTimeTo.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(componentResourceManager.GetObject("resource.GradientInfo")));
      this.m_udTimeTo.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
      this.m_udTimeTo.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
      this.m_udTimeTo.StyleError.BorderWidth = 2;
      this.m_udTimeTo.StyleError.DrawInnerButtons = true;
      this.m_udTimeTo.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_udTimeTo.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(componentResourceManager.GetObject("resource.GradientInfo1")));
      this.m_udTimeTo.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
      this.m_udTimeTo.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
      this.m_udTimeTo.StyleFocused.BorderWidth = 2;
      this.m_udTimeTo.StyleFocused.DrawInnerButtons = true;
      this.m_udTimeTo.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_udTimeTo.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(componentResourceManager.GetObject("resource.GradientInfo2")));
      this.m_udTimeTo.StyleFocused.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
      this.m_udTimeTo.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
      this.m_udTimeTo.StyleNormal.BorderWidth = 2;
      this.m_udTimeTo.StyleNormal.DrawInnerButtons = true;
      this.m_udTimeTo.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_udTimeTo.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(componentResourceManager.GetObject("resource.GradientInfo3")));
      this.m_udTimeTo.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
      this.m_udTimeTo.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.SaveAsTicks;
      this.m_udTimeTo.Value = System.TimeSpan.Parse("10:17:34.6321500");
      // 
      // m_udCorrection
      // 
      componentResourceManager.ApplyResources(this.m_udCorrection, "m_udCorrection");
      this.m_udCorrection.Border = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_udCorrection.DbField = null;
      this.m_udCorrection.DefaultDataType = DrasaNix.DataType.TimeSpan;
      this.m_udCorrection.HideWhenDisabled = false;
      this.m_udCorrection.InvalidateStyles = false;
      this.m_udCorrection.IsDbNullable = false;
      this.m_udCorrection.IsNull = false;
      this.m_udCorrection.IsNullable = false;
      this.m_udCorrection.Name = "m_udCorrection";
      this.m_udCorrection.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.SaveAsTicks;
      this.m_udCorrection.Value = System.TimeSpan.Parse("10:17:34.6321500");
      // 
      // m_udTimeFrom
      // 
      componentResourceManager.ApplyResources(this.m_udTimeFrom, "m_udTimeFrom");
      this.m_udTimeFrom.Border = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_udTimeFrom.DbField = null;
      this.m_udTimeFrom.DefaultDataType = DrasaNix.DataType.TimeSpan;
      this.m_udTimeFrom.HideWhenDisabled = false;
      this.m_udTimeFrom.InvalidateStyles = false;
      this.m_udTimeFrom.IsDbNullable = false;
      this.m_udTimeFrom.IsNull = false;
      this.m_udTimeFrom.IsNullable = false;
      this.m_udTimeFrom.Name = "m_udTimeFrom";
      this.m_udTimeFrom.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.SaveAsTicks;
      this.m_udTimeFrom.Value = System.TimeSpan.Parse("10:17:34.6321500");
      // 
      // m_cmbDateTo
      // 
      componentResourceManager.ApplyResources(this.m_cmbDateTo, "m_cmbDateTo");
      this.m_cmbDateTo.ApplyEnterpriseStyle = true;
      this.m_cmbDateTo.DbField = null;
      this.m_cmbDateTo.DroppedDown = false;
      this.m_cmbDateTo.InvalidateStyles = false;
      this.m_cmbDateTo.IsDbNullable = false;
      this.m_cmbDateTo.IsNull = false;
      this.m_cmbDateTo.IsNullable = false;
      this.m_cmbDateTo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
      this.m_cmbDateTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.m_cmbDateTo.Name = "m_cmbDateTo";
      this.m_cmbDateTo.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(componentResourceManager.GetObject("m_cmbDateTo.StyleDisabled")));
      this.m_cmbDateTo.StyleFocused = ((DrasaNix.StyleDateTimePicker)(componentResourceManager.GetObject("m_cmbDateTo.StyleFocused")));
      this.m_cmbDateTo.StyleNormal = ((DrasaNix.StyleDateTimePicker)(componentResourceManager.GetObject("m_cmbDateTo.StyleNormal")));
      this.m_cmbDateTo.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
      this.m_cmbDateTo.YearDisplayMethod = DrasaNix.YearDisplayMode.FourDigit;
      // 
      // m_cmbDateFrom
      // 
      componentResourceManager.ApplyResources(this.m_cmbDateFrom, "m_cmbDateFrom");
      this.m_cmbDateFrom.ApplyEnterpriseStyle = true;
      this.m_cmbDateFrom.DbField = null;
      this.m_cmbDateFrom.DroppedDown = false;
      this.m_cmbDateFrom.InvalidateStyles = false;
      this.m_cmbDateFrom.IsDbNullable = false;
      this.m_cmbDateFrom.IsNull = false;
      this.m_cmbDateFrom.IsNullable = false;
      this.m_cmbDateFrom.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
      this.m_cmbDateFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.m_cmbDateFrom.Name = "m_cmbDateFrom";
      this.m_cmbDateFrom.StyleDisabled = ((DrasaNix.StyleDateTimePicker)(componentResourceManager.GetObject("m_cmbDateFrom.StyleDisabled")));
      this.m_cmbDateFrom.StyleFocused = ((DrasaNix.StyleDateTimePicker)(componentResourceManager.GetObject("m_cmbDateFrom.StyleFocused")));
      this.m_cmbDateFrom.StyleNormal = ((DrasaNix.StyleDateTimePicker)(componentResourceManager.GetObject("m_cmbDateFrom.StyleNormal")));
      this.m_cmbDateFrom.Value = new System.DateTime(2007, 10, 29, 0, 0, 0, 0);
      this.m_cmbDateFrom.YearDisplayMethod = DrasaNix.YearDisplayMode.FourDigit;
      // 
      // m_lblTerminal
      // 
      componentResourceManager.ApplyResources(this.m_lblTerminal, "m_lblTerminal");
      this.m_lblTerminal.Name = "m_lblTerminal";
      // 
      // m_lblOperation
      // 
      componentResourceManager.ApplyResources(this.m_lblOperation, "m_lblOperation");
      this.m_lblOperation.Name = "m_lblOperation";
      // 
      // m_lblDateTo
      // 
      componentResourceManager.ApplyResources(this.m_lblDateTo, "m_lblDateTo");
      this.m_lblDateTo.Name = "m_lblDateTo";
      // 
      // m_lblDateFrom
      // 
      componentResourceManager.ApplyResources(this.m_lblDateFrom, "m_lblDateFrom");
      this.m_lblDateFrom.Name = "m_lblDateFrom";
      // 
      // m_cmbTerminal
      // 
      componentResourceManager.ApplyResources(this.m_cmbTerminal, "m_cmbTerminal");
      this.m_cmbTerminal.DbField = null;
      this.m_cmbTerminal.DroppedDown = false;
      this.m_cmbTerminal.InvalidateStyles = false;
      this.m_cmbTerminal.IsDbNullable = false;
      this.m_cmbTerminal.MaxDropDownItems = 8;
      this.m_cmbTerminal.Name = "m_cmbTerminal";
      this.m_cmbTerminal.SelectedIndex = -1;
      this.m_cmbTerminal.SelectedItem = null;
      this.m_cmbTerminal.StyleDisabled.BackColor = System.Drawing.Color.White;
      this.m_cmbTerminal.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(180, 180, 180);
      this.m_cmbTerminal.StyleDisabled.BorderWidth = 2;
      this.m_cmbTerminal.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_cmbTerminal.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Vertical;
      this.m_cmbTerminal.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(180, 180, 180);
      this.m_cmbTerminal.StyleError.BackColor = System.Drawing.Color.White;
      this.m_cmbTerminal.StyleError.BorderColor = System.Drawing.Color.FromArgb(170, 0, 0);
      this.m_cmbTerminal.StyleError.BorderWidth = 2;
      this.m_cmbTerminal.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_cmbTerminal.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
      this.m_cmbTerminal.StyleError.TextColor = System.Drawing.Color.FromArgb(120, 0, 0);
      this.m_cmbTerminal.StyleFocused.BackColor = System.Drawing.Color.White;
      this.m_cmbTerminal.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
      this.m_cmbTerminal.StyleFocused.BorderWidth = 2;
      this.m_cmbTerminal.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_cmbTerminal.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Vertical;
      this.m_cmbTerminal.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
      this.m_cmbTerminal.StyleNormal.BackColor = System.Drawing.Color.White;
      this.m_cmbTerminal.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
      this.m_cmbTerminal.StyleNormal.BorderWidth = 2;
      this.m_cmbTerminal.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_cmbTerminal.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Vertical;
      this.m_cmbTerminal.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
      // 
      // m_cmbCorrection
      // 
      componentResourceManager.ApplyResources(this.m_cmbCorrection, "m_cmbCorrection");
      this.m_cmbCorrection.DbField = null;
      this.m_cmbCorrection.DroppedDown = false;
      this.m_cmbCorrection.InvalidateStyles = false;
      this.m_cmbCorrection.IsDbNullable = false;
      this.m_cmbCorrection.MaxDropDownItems = 8;
      this.m_cmbCorrection.Name = "m_cmbCorrection";
      this.m_cmbCorrection.SelectedIndex = -1;
      this.m_cmbCorrection.SelectedItem = null;
      // 
      // m_lblEmployeeTo
      // 
      componentResourceManager.ApplyResources(this.m_lblEmployeeTo, "m_lblEmployeeTo");
      this.m_lblEmployeeTo.Name = "m_lblEmployeeTo";
      // 
      // m_lblEmployeeFrom
      // 
      componentResourceManager.ApplyResources(this.m_lblEmployeeFrom, "m_lblEmployeeFrom");
      this.m_lblEmployeeFrom.Name = "m_lblEmployeeFrom";
      // 
      // m_cmbEmployeeTo
      // 
      componentResourceManager.ApplyResources(this.m_cmbEmployeeTo, "m_cmbEmployeeTo");
      this.m_cmbEmployeeTo.DbField = null;
      this.m_cmbEmployeeTo.IsDbNullable = false;
      this.m_cmbEmployeeTo.Name = "m_cmbEmployeeTo";
      // 
      // m_cmdCancel
      // 
      componentResourceManager.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
      this.m_cmdCancel.BackgroundTexture = ((System.Drawing.Image)(componentResourceManager.GetObject("m_cmdCancel.BackgroundTexture")));
      this.m_cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.None;
      this.m_cmdCancel.DropDownLocation = new System.Drawing.Point(0, 0);
      this.m_cmdCancel.DropDownVisible = false;
      this.m_cmdCancel.Icon = global::ZallaTec.Properties.Resources.cancel16;
      this.m_cmdCancel.InvalidateStyles = false;
      this.m_cmdCancel.Name = "m_cmdCancel";
      this.m_cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_cmdCancel.Click += new System.EventHandler(this.m_cmdCancel_Click);
      // 
      // m_cmdAccept
      // 
      componentResourceManager.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
      this.m_cmdAccept.BackgroundTexture = ((System.Drawing.Image)(componentResourceManager.GetObject("m_cmdAccept.BackgroundTexture")));
      this.m_cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
      this.m_cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
      this.m_cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
      this.m_cmdAccept.DropDownVisible = false;
      this.m_cmdAccept.Icon = global::ZallaTec.Properties.Resources.acept16;
      this.m_cmdAccept.InvalidateStyles = false;
      this.m_cmdAccept.Name = "m_cmdAccept";
      this.m_cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_cmdAccept.Click += new System.EventHandler(this.m_cmdAccept_Click);
      // 
      // frmPunchesModify
      // 
      componentResourceManager.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.m_cmdCancel);
      this.Controls.Add(this.m_cmdAccept);
      this.Controls.Add(this.gbSeleccion);
      this.Name = "frmPunchesModify";
      this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmPunchesModify_LoadComplete);
      this.gbSeleccion.ResumeLayout(false);
      this.gbSeleccion.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
