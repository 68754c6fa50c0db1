/*
 * Edits a payroll compensation setup through a period choice, a compensation type with an optional
 * minimum time, a grid of duty time payroll items and a grid of compensated and compensating item
 * pairs. LoadPayrollCompensation fills the controls from a stored
 * TelneBex.Payroll.PayrollCompensation. It first reads the payroll item catalogue into
 * m_payrollDefinitions so that each stored code can be shown with its description.
 * SavePayrollCompensation reads the controls back into a new object. Both XPTable grids edit the
 * same way: combos are refilled from the database when a cell starts editing, duplicates are
 * rejected when editing stops, an add button that only the last row can enable appends blank rows,
 * and the Delete key never leaves a grid empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;
using XPTable.Editors;
using BD;
using XPTable.Events;
using DrasaNix;
using Utils;

namespace ZallaTec.Clases.Profiles
{
    public class PayrollCompensationControl: UserControl
    {
        #region definitions

        /// <summary>
        /// Column indexes in the duty time grid; they must match the order of the columns added to
        /// m_cmDutyTime in InitializeComponent, which is the item combo and then the add button.
        /// </summary>
        private const int StandarHoursPayrollColumn = 0;
        private const int StandarHoursAddColumn = 1;

        /// <summary>
        /// Column indexes in the compensation grid, matching m_cmCompensationTable. Source is the
        /// item being compensated and destination is the item that compensates it, as
        /// GetCompensationMatches maps them.
        /// </summary>
        private const int CompensationSourcePayrollColumn = 0;
        private const int CompensationDestinationPayrollColumn = 1;
        private const int CompensationMinimumTimeColumn = 2;
        private const int CompensationAddColumn = 3;

        #endregion
        #region private members

        /// <summary>
        /// Last setup built by SavePayrollCompensation; LoadPayrollCompensation does not write it,
        /// so it only reflects the latest save.
        /// </summary>
        private TelneBex.Payroll.PayrollCompensation m_payrollCompensation;
        /// <summary>
        /// Maps a payroll item code to its display text "code - description". It is null until
        /// LoadPayrollDefinitions runs, and SetDutyTime and SetCompensationMatch read it, so that
        /// load must come first.
        /// </summary>
        private Dictionary<String, String> m_payrollDefinitions;

        #endregion

        #region Constructores

        public PayrollCompensationControl()
        {
            // No blank rows and no catalogue are set up here; those come from
            // LoadPayrollCompensation or NewRecord.
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// If no period radio button is checked, the result falls back to Period.No, the same as an
        /// explicit None.
        /// </summary>
        private Period GetPeriod()
        {
            // The checks go in the order None, Daily, Weekly, Monthly, Yearly, and the first
            // checked button decides the result.
            if(this.m_rbNone.Checked)
            {
                return Period.No;
            }
            else if(this.m_rbDaily.Checked)
            {
                return Period.Day;
            }
            else if(this.m_rbWeekly.Checked)
            {
                return Period.Week;
            }
            else if(this.m_rbMonthly.Checked)
            {
                return Period.Month;
            }
            else if(this.m_rbYearly.Checked)
            {
                return Period.Year;
            }

            return Period.No;
        }

        /// <summary>
        /// Rows whose key is empty are the blank None rows and are skipped, so the saved list can
        /// be empty.
        /// </summary>
        private List<String> GetDutyTimeItems()
        {
            List<String> items = new List<String>();

            // Rows are walked in display order, so the saved list keeps the on-screen order; for
            // example, rows A, None, B give [A, B].
            for(int i = 0; i < this.m_tmDutyTime.Rows.Count; i++)
            {
                if(this.m_tmDutyTime[i, StandarHoursPayrollColumn].SelectedKey != String.Empty)
                {
                    items.Add(this.m_tmDutyTime[i, StandarHoursPayrollColumn].SelectedKey);
                }
            }

            return items;
        }

        /// <summary>
        /// Only rows with both an item to compensate and a compensating item are saved. A row with
        /// one side still on None is dropped silently, along with its minimum time.
        /// </summary>
        private List<TelneBex.Payroll.PayrollCompensationMatch> GetCompensationMatches()
        {
            List<TelneBex.Payroll.PayrollCompensationMatch> compensationMatches = new List<TelneBex.Payroll.PayrollCompensationMatch>();

            for(int i = 0; i < this.m_tmCompensationTable.Rows.Count; i++)
            {
                // Both keys come from the combo cells' SelectedKey, and a blank row made by
                // NewCompensationRow has String.Empty in both.
                if(this.m_tmCompensationTable[i, CompensationSourcePayrollColumn].SelectedKey != String.Empty
                    && this.m_tmCompensationTable[i, CompensationDestinationPayrollColumn].SelectedKey != String.Empty)
                {
                    compensationMatches.Add(new TelneBex.Payroll.PayrollCompensationMatch
                    {
                        CompensatingItem = this.m_tmCompensationTable[i, CompensationDestinationPayrollColumn].SelectedKey,
                        CompensatedItem = this.m_tmCompensationTable[i, CompensationSourcePayrollColumn].SelectedKey,
                        MinimumTime = Conversor.TimeToMinutes((TimeSpan)this.m_tmCompensationTable[i, CompensationMinimumTimeColumn].Data)
                    });
                }
            }

            return compensationMatches;
        }

        /// <summary>
        /// Builds a new setup from the current screen state and also keeps it in
        /// m_payrollCompensation. The time box value is stored whatever compensation type is
        /// selected.
        /// </summary>
        public TelneBex.Payroll.PayrollCompensation SavePayrollCompensation()
        {
            // A new object replaces the field on each call rather than editing the previous one,
            // so a caller holding an earlier result keeps it unchanged.
            this.m_payrollCompensation = new TelneBex.Payroll.PayrollCompensation
            {
                Period = this.GetPeriod(),
                DutyTimeItems = this.GetDutyTimeItems(),
                MinimumTime = this.m_udTotalTime.Value,
                CompensationType = this.m_rbEmployeeDutyTime.Checked ? TelneBex.Payroll.CompensationType.EmployeeDutyTime : TelneBex.Payroll.CompensationType.MinimumTime,
                PayrollCompensationMatch = this.GetCompensationMatches()
            };

            return this.m_payrollCompensation;
        }

        /// <summary>
        /// Rebuilds the panel from a stored setup and returns false only when the payroll item
        /// catalogue could not be read. A setup whose period is Period.No resets the panel to a
        /// blank record and never queries the catalogue. Rows already in the tables are replaced.
        /// </summary>
        public Boolean LoadPayrollCompensation(TelneBex.Payroll.PayrollCompensation payrollCompensation)
        {
            Boolean result = true;

            // A Period.No setup keeps none of its other fields: type, time, items and matches all
            // give way to the blank record.
            if(payrollCompensation.Period == Period.No)
            {
                this.NewRecord();
            }
            else
            {
                // The catalogue must be loaded before SetCompensationMatch and SetDutyTime, which
                // look up every stored code in m_payrollDefinitions to show its description.
                // Setting the rows are still filled even when the query reports errors.
                result = this.LoadPayrollDefinitions();

                this.SetPeriod(payrollCompensation.Period);
                // Under EmployeeDutyTime the time box is forced to zero, so the stored MinimumTime
                // only comes back under the MinimumTime type.
                this.SetCompensationType(payrollCompensation.CompensationType, payrollCompensation.MinimumTime);
                // Clearing happens after the catalogue load and before the rows are rebuilt;
                // without it the stored rows would be added below the rows already shown.
                this.m_tmCompensationTable.Rows.Clear();
                this.m_tmDutyTime.Rows.Clear();
                this.SetCompensationMatch(payrollCompensation.PayrollCompensationMatch);
                this.SetDutyTime(payrollCompensation.DutyTimeItems);
            }

            return result;
        }

        /// <summary>
        /// Each stored code becomes one row. Before appending, the add button of the current last
        /// row is disabled, so only the last row ever offers it. Codes missing from the catalogue
        /// are shown with the unknown item text and keep their code as the key, so saving writes
        /// them back unchanged.
        /// </summary>
        private void SetDutyTime(List<String> dutyTimeItems)
        {
            foreach(String standardHours in dutyTimeItems)
            {
                // This guard skips the first iteration on an empty table, where there is no last
                // row to index.
                if(this.m_tmDutyTime.Rows.Count > 0)
                {
                    this.m_tmDutyTime[this.m_tmDutyTime.Rows.Count - 1, StandarHoursAddColumn].Enabled = false;
                }

                String payrollId = standardHours;
                String payrollDescription;

                if(this.m_payrollDefinitions.ContainsKey(payrollId))
                {
                    payrollDescription = this.m_payrollDefinitions[payrollId];
                }
                else
                {
                    payrollDescription = NorreTra.Idioma.PayrollTexts.UnknownItem;
                }

                Row row = new Row();

                // The cell text is the description and the key is the code. GetDutyTimeItems reads
                // only the key back, so the text never reaches the saved setup.
                row.Cells.Add(new Cell(payrollDescription, payrollId));
                // Every loaded row gets an enabled add button. The guard above disables it again
                // once a further row follows, so only the final row keeps it.
                row.Cells.Add(new Cell(String.Empty, NorreTra.Properties.Resources.add_button));

                this.m_tmDutyTime.Rows.Add(row);
            }

            // An empty list still leaves one blank row, because adding rows depends on the last
            // row's button.
            if(this.m_tmDutyTime.Rows.Count == 0)
            {
                this.m_tmDutyTime.Rows.Add(this.NewStandardHoursRow());
            }
        }

        /// <summary>
        /// Same pattern as SetDutyTime, with two lookups per row. Stored minutes are turned back
        /// into a time value for the minimum time cell.
        /// </summary>
        private void SetCompensationMatch(List<TelneBex.Payroll.PayrollCompensationMatch> payrollCompensationMatches)
        {
            foreach(TelneBex.Payroll.PayrollCompensationMatch payrollCompensationMatch in payrollCompensationMatches)
            {
                if(this.m_tmCompensationTable.Rows.Count > 0)
                {
                    this.m_tmCompensationTable[this.m_tmCompensationTable.Rows.Count - 1, CompensationAddColumn].Enabled = false;
                }

                // This mirrors GetCompensationMatches: CompensatedItem goes to the source column
                // and CompensatingItem to the destination column, so loading and then saving keeps
                // each pair the same way round.
                String sourcePayrollId = payrollCompensationMatch.CompensatedItem;
                String destinationPayrollId = payrollCompensationMatch.CompensatingItem;
                String destinationPayrollDescription;
                String sourcePayrollDescription;

                if(this.m_payrollDefinitions.ContainsKey(destinationPayrollId))
                {
                    destinationPayrollDescription = this.m_payrollDefinitions[destinationPayrollId];
                }
                else
                {
                    destinationPayrollDescription = NorreTra.Idioma.PayrollTexts.UnknownItem;
                }

                if(this.m_payrollDefinitions.ContainsKey(sourcePayrollId))
                {
                    sourcePayrollDescription = this.m_payrollDefinitions[sourcePayrollId];
                }
                else
                {
                    sourcePayrollDescription = NorreTra.Idioma.PayrollTexts.UnknownItem;
                }

                Row row = new Row();

                row.Cells.Add(new Cell(sourcePayrollDescription, sourcePayrollId));
                row.Cells.Add(new Cell(destinationPayrollDescription, destinationPayrollId));
                // This single-argument cell holds the TimeSpan as its data, the value that
                // GetCompensationMatches casts back.
                row.Cells.Add(new Cell(Conversor.MinutesToTime(payrollCompensationMatch.MinimumTime)));
                row.Cells.Add(new Cell(String.Empty, NorreTra.Properties.Resources.add_button));

                this.m_tmCompensationTable.Rows.Add(row);
            }

            // As in SetDutyTime, an empty match list still leaves one blank row.
            if(this.m_tmCompensationTable.Rows.Count == 0)
            {
                this.m_tmCompensationTable.Rows.Add(this.NewCompensationRow());
            }
        }

        /// <summary>
        /// Fills m_payrollDefinitions with code to display text, for example code "07" with
        /// description "Overtime" gives "07 - Overtime". The table name gets the company id
        /// appended. Dictionary.Add throws if the query returns the same code twice.
        /// </summary>
        private Boolean LoadPayrollDefinitions()
        {
            IDB idb = IDB.Create();

            // Each call starts a fresh dictionary, so codes from an earlier load do not remain.
            this.m_payrollDefinitions = new Dictionary<String, String>();
            // The company id is appended to the table name, so the catalogue read depends on
            // Template.companyId. LoadPayrollCombo runs the same query, and the two must stay in
            // step for keys and descriptions to match.
            idb.Query("SELECT Codigo, Descripcion FROM COSTES_CONCEPTOS" + Template.companyId);

            while(idb.Read())
            {
                this.m_payrollDefinitions.Add(idb.GetString("Codigo"), idb.GetString("Codigo") + " - " + idb.GetString("Descripcion"));
            }

            // The reader is closed before HasErrors is read. Rows read before a failure stay in
            // the dictionary.
            idb.CloseReader();

            // Read failures surface only through HasErrors, not exceptions, so callers must check
            // the return value.
            return !idb.HasErrors;
        }

        private void SetCompensationType(TelneBex.Payroll.CompensationType compensationType, TimeSpan minimumTime)
        {
            // A value outside the two cases leaves both buttons and the time box as they were.
            switch(compensationType)
            {
                case TelneBex.Payroll.CompensationType.EmployeeDutyTime:
                    this.m_rbEmployeeDutyTime.Checked = true;
                    // m_rbTotalTime_CheckedChanged ties the time box's Enabled state to
                    // m_rbTotalTime, so the box follows whichever button ends up checked here.
                    this.m_udTotalTime.Value = new TimeSpan(0, 0, 0);
                    break;

                case TelneBex.Payroll.CompensationType.MinimumTime:
                    this.m_rbTotalTime.Checked = true;
                    this.m_udTotalTime.Value = minimumTime;
                    break;
            }
        }

        private void SetPeriod(Period period)
        {
            switch(period)
            {
                // LoadPayrollCompensation never reaches this case, since it sends Period.No to
                // NewRecord instead.
                case Period.No:
                    this.m_rbNone.Checked = true;
                    break;
                case Period.Day:
                    this.m_rbDaily.Checked = true;
                    break;
                case Period.Week:
                    this.m_rbWeekly.Checked = true;
                    break;
                case Period.Month:
                    this.m_rbMonthly.Checked = true;
                    break;
                case Period.Year:
                    this.m_rbYearly.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Scans every row except the one being edited. The loop stops at the first match.
        /// </summary>
        private Boolean IsDuplicatedStandarHoursRow(Int32 row, String payrollId)
        {
            Boolean result = false;

            // The !result condition ends the loop at the first match. The edited row is skipped so
            // that choosing a row's own current item again is not flagged. For example, with keys
            // [A, B, None], setting row 2 to A returns true, while choosing B again on row 1
            // returns false. An empty key is compared too, so a row cannot go back to None while
            // another row is still on None.
            for(int i = 0; !result && i < this.m_tmDutyTime.Rows.Count; i++)
            {
                if(i != row)
                {
                    result = this.m_tmDutyTime[i, StandarHoursPayrollColumn].SelectedKey == payrollId;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks against the current last row.
        /// </summary>
        public Boolean CanAddStandarHoursNewRow(String payrollId)
        {
            // This tests the given key as though it sat in the current last row.
            return this.CanAddStandarHoursNewRow(this.m_tmDutyTime.Rows.Count - 1, payrollId);
        }

        /// <summary>
        /// A row may offer the add button only when it is the last row and has a non-empty key,
        /// which keeps new rows appearing strictly at the end.
        /// </summary>
        public Boolean CanAddStandarHoursNewRow(Int32 row, String payrollId)
        {
            // With 3 rows, row 2 holding key A gives true, row 1 gives false however it is filled,
            // and row 2 on None gives false.
            return row == this.m_tmDutyTime.Rows.Count - 1 && payrollId != String.Empty;
        }

        /// <summary>
        /// A row counts as duplicated when another row has the same compensated item.
        /// </summary>
        private Boolean IsDuplicatedCompensationRow(Int32 row, String sourcePayrollId, String destinationPayrollId)
        {
            Boolean result = false;

            for(int i = 0; !result && i < this.m_tmCompensationTable.Rows.Count; i++)
            {
                if(i != row)
                {
                    // Only the source column is compared, so the same compensating item may appear
                    // on many rows. A blank source on another row also matches an empty key.
                    result = this.m_tmCompensationTable[i, CompensationSourcePayrollColumn].SelectedKey == sourcePayrollId;
                }
            }

            return result;
        }

        public Boolean CanAddCompensationNewRow(String sourcePayrollId, String destinationPayrollId)
        {
            return this.CanAddCompensationNewRow(this.m_tmCompensationTable.Rows.Count - 1, sourcePayrollId, destinationPayrollId);
        }

        /// <summary>
        /// Both keys must be non-empty, so a half-filled pair never enables adding another row.
        /// </summary>
        public Boolean CanAddCompensationNewRow(Int32 row, String sourcePayrollId, String destinationPayrollId)
        {
            // With 4 rows, row 3 holding A and B returns true, while row 3 holding A and None
            // returns false.
            return row == this.m_tmCompensationTable.Rows.Count - 1 && sourcePayrollId != String.Empty && destinationPayrollId != String.Empty;
        }

        /// <summary>
        /// Resets to a blank setup. Checking None also disables the three dependent groups through
        /// m_rbNone_CheckedChanged.
        /// </summary>
        private void NewRecord()
        {
            this.m_rbNone.Checked = true;
            
            // Selecting EmployeeDutyTime leaves the time box disabled through
            // m_rbTotalTime_CheckedChanged. Unlike SetCompensationType, this does not zero the
            // box's value, so a save straight after keeps whatever value it held.
            this.m_rbEmployeeDutyTime.Checked = true;

            // Each grid is cleared and given one blank row, the same minimum that the Delete
            // handlers keep.
            this.m_tmCompensationTable.Rows.Clear();
            this.m_tmCompensationTable.Rows.Add(this.NewCompensationRow());

            this.m_tmDutyTime.Rows.Clear();
            this.m_tmDutyTime.Rows.Add(this.NewStandardHoursRow());
        }

        /// <summary>
        /// A fresh row starts on None with an empty key, and its add button is disabled until a
        /// valid item is chosen.
        /// </summary>
        private Row NewStandardHoursRow()
        {
            Row row = new Row
            {
                Cells =
                {
                    new Cell(ZallaTec.Idioma.Miscelanea.None, String.Empty),
                    new Cell(String.Empty, NorreTra.Properties.Resources.add_button)
                }
            };

            // The cell is found by StandarHoursAddColumn, so that constant must match the order of
            // the cells added above.
            row.Cells[StandarHoursAddColumn].Enabled = false;

            return row;
        }

        private Row NewCompensationRow()
        {
            Row row = new Row
            {
                Cells =
                {
                    new Cell(ZallaTec.Idioma.Miscelanea.None, String.Empty),
                    new Cell(ZallaTec.Idioma.Miscelanea.None, String.Empty),
                    new Cell(new TimeSpan(0, 0, 0)),
                    new Cell(String.Empty, NorreTra.Properties.Resources.add_button)
                }
            };

            // The third cell's zero TimeSpan means a row saved without touching its time gets a
            // minimum time of zero.
            row.Cells[CompensationAddColumn].Enabled = false;

            return row;
        }

        /// <summary>
        /// The combo is cleared and reloaded from the database on every edit, so it always reflects
        /// the current catalogue. The editor is assumed to be a ComboBoxCellEditor.
        /// </summary>
        private static Boolean LoadPayrollCombo(CellEditEventArgs e)
        {
            ComboBoxCellEditor combo = e.Editor as ComboBoxCellEditor;
            IDB idb = IDB.Create();

            // Clearing first means each edit shows only the rows this query returns.
            combo.ClearItems();

            idb.Query("SELECT Codigo, Descripcion FROM COSTES_CONCEPTOS" + Template.companyId);
            while(idb.Read())
            {
                combo.AddItem(idb.GetString("Codigo"), idb.GetString("Codigo") + " - " + idb.GetString("Descripcion"));
            }
            idb.CloseReader();

            return !idb.HasErrors;
        }

        #endregion Methods

        #region Events

        private void m_gbStandarHours_BeginEditing(object sender, CellEditEventArgs e)
        {
            Boolean loadSuccessful = true;

            // Only the item column has a combo. Clicking into the add button column loads nothing
            // and keeps loadSuccessful true, so no message appears.
            if(e.Column == StandarHoursPayrollColumn)
            {
                loadSuccessful = LoadPayrollCombo(e);
            }

            if(!loadSuccessful)
            {
                // The text comes from IDB.Err rather than the local instance, and the caption from
                // the hosting form. Editing is not cancelled, so the combo opens with whatever
                // items were read.
                MessageBox.Show(IDB.Err.Description, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With no period, the other settings have no effect, so their groups are disabled.
        /// </summary>
        private void m_rbNone_CheckedChanged(object sender, EventArgs e)
        {
            // Only the three dependent groups change. m_gbCompensation, which holds the period
            // buttons, stays enabled so the user can move off None again.
            this.m_gbCompensationTable.Enabled = !this.m_rbNone.Checked;
            this.m_gbMinimumDutyTime.Enabled = !this.m_rbNone.Checked;
            this.m_gbDutyTime.Enabled = !this.m_rbNone.Checked;
        }

        private void m_rbTotalTime_CheckedChanged(object sender, EventArgs e)
        {
            this.m_udTotalTime.Enabled = this.m_rbTotalTime.Checked;
        }

        /// <summary>
        /// Moves the add button to the new last row by disabling it on the current one first.
        /// </summary>
        private void m_lvStandarHours_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            this.m_tmDutyTime[this.m_tmDutyTime.Rows.Count - 1, StandarHoursAddColumn].Enabled = false;

            this.m_tmDutyTime.Rows.Add(this.NewStandardHoursRow());
        }

        /// <summary>
        /// Only the item column is checked. Setting Cancel rejects a choice that already appears in
        /// another row.
        /// </summary>
        private void m_lvStandarHours_EditingStopped(object sender, CellEditEventArgs e)
        {
            String payrollId = String.Empty;

            if(e.Column == StandarHoursPayrollColumn)
            {
                // The new choice is read from the editor, because the cell still holds its
                // previous key at this point.
                payrollId = (e.Editor as ComboBoxCellEditor).SelectedKey;
            }
            else
            {
                return;
            }

            e.Cancel = this.IsDuplicatedStandarHoursRow(e.Row, payrollId);

            if(!e.Cancel)
            {
                // Runs only for an accepted value, so a rejected duplicate leaves the button state
                // unchanged.
                this.m_tmDutyTime[e.Row, StandarHoursAddColumn].Enabled = this.CanAddStandarHoursNewRow(e.Row, payrollId);
            }
        }

        /// <summary>
        /// Deleting every row would leave no add button, so a blank row is put back.
        /// </summary>
        private void m_lvStandarHours_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode != Keys.Delete)
            {
                return;
            }

            // All selected rows are removed at once and a different row may become last, so the
            // add button is worked out again for that row.
            this.m_tmDutyTime.Rows.RemoveRange(this.m_tmDutyTime.Selections.SelectedItems);

            if(this.m_tmDutyTime.Rows.Count == 0)
            {
                this.m_tmDutyTime.Rows.Add(this.NewStandardHoursRow());
            }
            else
            {
                Int32 lastRow = this.m_tmDutyTime.Rows.Count - 1;

                // For example, deleting the None row from [A, B, None] leaves B last with a
                // non-empty key, so its button is enabled again and the user can add rows.
                this.m_tmDutyTime[lastRow, StandarHoursAddColumn].Enabled = this.CanAddStandarHoursNewRow(lastRow,
                    this.m_tmDutyTime[lastRow, StandarHoursPayrollColumn].SelectedKey);
            }
        }

        private void m_lvCompensationTable_BeginEditing(object sender, CellEditEventArgs e)
        {
            Boolean loadSuccessful = true;

            switch(e.Column)
            {
                case CompensationSourcePayrollColumn:
                case CompensationDestinationPayrollColumn:
                    // Both item columns share the same catalogue combo; the time and add columns
                    // load nothing.
                    loadSuccessful = LoadPayrollCombo(e);
                    break;
            }

            if(!loadSuccessful)
            {
                MessageBox.Show(IDB.Err.Description, this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void m_lvCompensationTable_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            this.m_tmCompensationTable[this.m_tmCompensationTable.Rows.Count - 1, CompensationAddColumn].Enabled = false;

            this.m_tmCompensationTable.Rows.Add(this.NewCompensationRow());
        }

        /// <summary>
        /// Takes the edited side from the editor and the other side from the row, because the cell
        /// does not yet hold the new value when editing stops.
        /// </summary>
        private void m_lvCompensationTable_EditingStopped(object sender, CellEditEventArgs e)
        {
            String sourcePayrollId = String.Empty;
            String destinationPayrollId = String.Empty;

            switch(e.Column)
            {
                case CompensationSourcePayrollColumn:
                    sourcePayrollId = (e.Editor as ComboBoxCellEditor).SelectedKey;
                    destinationPayrollId = this.m_tmCompensationTable[e.Row, CompensationDestinationPayrollColumn].SelectedKey;

                    break;
                case CompensationDestinationPayrollColumn:
                    sourcePayrollId = this.m_tmCompensationTable[e.Row, CompensationSourcePayrollColumn].SelectedKey;
                    destinationPayrollId = (e.Editor as ComboBoxCellEditor).SelectedKey;

                    break;
                default:
                    return;
            }

            // The check uses sourcePayrollId, so a clash on the compensated item cancels the edit
            // whichever side was edited.
            e.Cancel = this.IsDuplicatedCompensationRow(e.Row, sourcePayrollId, destinationPayrollId);

            if(!e.Cancel)
            {
                // A new row is offered only once both sides of the last row are filled. Editing a
                // middle row always disables its button.
                m_tmCompensationTable[e.Row, CompensationAddColumn].Enabled = this.CanAddCompensationNewRow(e.Row, sourcePayrollId, destinationPayrollId);
            }
        }

        /// <summary>
        /// Same rule as the duty time table: at least one row always remains.
        /// </summary>
        private void m_lvCompensationTable_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode != Keys.Delete)
            {
                return;
            }

            this.m_tmCompensationTable.Rows.RemoveRange(this.m_tmCompensationTable.Selections.SelectedItems);

            if(this.m_tmCompensationTable.Rows.Count == 0)
            {
                this.m_tmCompensationTable.Rows.Add(this.NewCompensationRow());
            }
            else
            {
                Int32 lastRow = this.m_tmCompensationTable.Rows.Count - 1;

                // Unlike the duty time grid, both keys of the new last row must be filled for its
                // button to return. A half-filled last row leaves the button disabled.
                this.m_tmCompensationTable[lastRow, CompensationAddColumn].Enabled = this.CanAddCompensationNewRow(lastRow,
                    this.m_tmCompensationTable[lastRow, CompensationSourcePayrollColumn].SelectedKey,
                    this.m_tmCompensationTable[lastRow, CompensationDestinationPayrollColumn].SelectedKey);
            }
        }

        /// <summary>
        /// Re-applies the time box state when the group is re-enabled, because enabling the group
        /// can override it.
        /// </summary>
        private void m_gbMinimumDutyTime_EnabledChanged(object sender, EventArgs e)
        {
            // This mirrors m_rbTotalTime_CheckedChanged from the other button's side: the box is
            // enabled when EmployeeDutyTime is not chosen.
            this.m_udTotalTime.Enabled = !this.m_rbEmployeeDutyTime.Checked;
        }

        #endregion Events

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Outer group holding the period, duty time, minimum time and compensation table groups.
        /// </summary>
        private LiteGroup m_gbPayrollCompensation;
        /// <summary>
        /// Holds the five period radio buttons that GetPeriod and SetPeriod read and set.
        /// </summary>
        private RadioButtonGroup m_gbCompensation;
        private LiteRadioButton m_rbYearly;
        private LiteRadioButton m_rbMonthly;
        private LiteRadioButton m_rbWeekly;
        private LiteRadioButton m_rbDaily;
        /// <summary>
        /// Group around the duty time grid; m_rbNone_CheckedChanged disables it while the period is
        /// None.
        /// </summary>
        private RadioButtonGroup m_gbDutyTime;
        private LiteTable m_lvStandarHours;
        /// <summary>
        /// Row data for m_lvStandarHours. Every read and write of duty time rows goes through this
        /// model, indexed [row, column] with the StandarHours*Column constants.
        /// </summary>
        private TableModel m_tmDutyTime;
        private LiteGroup m_gbMinimumDutyTime;
        /// <summary>
        /// Minimum time box. Its Value is saved whatever compensation type is chosen, and the
        /// designer sets HideWhenDisabled on it.
        /// </summary>
        private LiteTimeSpanUpDown m_udTotalTime;
        private ComboBoxColumn chPayrollItem;
        private ButtonColumn m_chPayrollAdd;
        private ColumnModel m_cmDutyTime;
        private LiteRadioButton m_rbTotalTime;
        private LiteRadioButton m_rbEmployeeDutyTime;
        private RadioButtonGroup m_gbCompensationTable;
        private LiteTable m_lvCompensationTable;
        /// <summary>
        /// Row data for m_lvCompensationTable, indexed [row, column] with the Compensation*Column
        /// constants.
        /// </summary>
        private TableModel m_tmCompensationTable;
        private ColumnModel m_cmCompensationTable;
        private ComboBoxColumn chCompensateItem;
        private ComboBoxColumn chCompensateWith;
        private XPTable.Models.TimeColumn chMinimumTime;
        private ButtonColumn chCompensationAdd;
        /// <summary>
        /// Checking this button disables the dependent groups through m_rbNone_CheckedChanged, and
        /// GetPeriod also returns Period.No when no button is checked.
        /// </summary>
        private LiteRadioButton m_rbNone;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the child controls are disposed by
            // base.Dispose as part of standard WinForms control disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayrollCompensationControl));
            this.m_gbPayrollCompensation = new DrasaNix.LiteGroup();
            this.m_gbMinimumDutyTime = new DrasaNix.LiteGroup();
            this.m_rbEmployeeDutyTime = new DrasaNix.LiteRadioButton();
            this.m_rbTotalTime = new DrasaNix.LiteRadioButton();
            this.m_udTotalTime = new DrasaNix.LiteTimeSpanUpDown();
            this.m_gbCompensationTable = new DrasaNix.RadioButtonGroup();
            this.m_lvCompensationTable = new DrasaNix.LiteTable();
            this.m_cmCompensationTable = new XPTable.Models.ColumnModel();
            this.chCompensateItem = new XPTable.Models.ComboBoxColumn();
            this.chCompensateWith = new XPTable.Models.ComboBoxColumn();
            this.chMinimumTime = new XPTable.Models.TimeColumn();
            this.chCompensationAdd = new XPTable.Models.ButtonColumn();
            this.m_tmCompensationTable = new XPTable.Models.TableModel();
            this.m_gbDutyTime = new DrasaNix.RadioButtonGroup();
            this.m_lvStandarHours = new DrasaNix.LiteTable();
            this.m_cmDutyTime = new XPTable.Models.ColumnModel();
            this.chPayrollItem = new XPTable.Models.ComboBoxColumn();
            this.m_chPayrollAdd = new XPTable.Models.ButtonColumn();
            this.m_tmDutyTime = new XPTable.Models.TableModel();
            this.m_gbCompensation = new DrasaNix.RadioButtonGroup();
            this.m_rbYearly = new DrasaNix.LiteRadioButton();
            this.m_rbMonthly = new DrasaNix.LiteRadioButton();
            this.m_rbWeekly = new DrasaNix.LiteRadioButton();
            this.m_rbNone = new DrasaNix.LiteRadioButton();
            this.m_rbDaily = new DrasaNix.LiteRadioButton();
            this.m_gbPayrollCompensation.SuspendLayout();
            this.m_gbMinimumDutyTime.SuspendLayout();
            this.m_gbCompensationTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvCompensationTable)).BeginInit();
            this.m_gbDutyTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvStandarHours)).BeginInit();
            this.m_gbCompensation.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbPayrollCompensation
            // 
            resources.ApplyResources(this.m_gbPayrollCompensation, "m_gbPayrollCompensation");
            this.m_gbPayrollCompensation.BackColor = System.Drawing.Color.Transparent;
            this.m_gbPayrollCompensation.BackgroundTexture = global::ZallaTec.Properties.Resources.noise;
            this.m_gbPayrollCompensation.Controls.Add(this.m_gbMinimumDutyTime);
            this.m_gbPayrollCompensation.Controls.Add(this.m_gbCompensationTable);
            this.m_gbPayrollCompensation.Controls.Add(this.m_gbDutyTime);
            this.m_gbPayrollCompensation.Controls.Add(this.m_gbCompensation);
            this.m_gbPayrollCompensation.Corners.BottomLeft = 3;
            this.m_gbPayrollCompensation.Corners.BottomRight = 3;
            this.m_gbPayrollCompensation.Corners.TopLeft = 3;
            this.m_gbPayrollCompensation.Corners.TopRight = 3;
            this.m_gbPayrollCompensation.HeaderPosition = DrasaNix.Enums.HeaderPosition.INSIDE;
            this.m_gbPayrollCompensation.HeaderSize = 20;
            this.m_gbPayrollCompensation.Icon = null;
            this.m_gbPayrollCompensation.InvalidateStyles = false;
            this.m_gbPayrollCompensation.Name = "m_gbPayrollCompensation";
            this.m_gbPayrollCompensation.StyleDisabled.Body.Angle = 90;
            this.m_gbPayrollCompensation.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbPayrollCompensation.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbPayrollCompensation.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbPayrollCompensation.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbPayrollCompensation.StyleDisabled.BorderWidth = 1;
            this.m_gbPayrollCompensation.StyleDisabled.Header.Angle = 90;
            this.m_gbPayrollCompensation.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbPayrollCompensation.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbPayrollCompensation.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbPayrollCompensation.StyleDisabled.ShowSeparator = true;
            this.m_gbPayrollCompensation.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbPayrollCompensation.StyleNormal.Body.Angle = 90;
            this.m_gbPayrollCompensation.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_gbPayrollCompensation.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_gbPayrollCompensation.StyleNormal.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbPayrollCompensation.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_gbPayrollCompensation.StyleNormal.BorderWidth = 1;
            this.m_gbPayrollCompensation.StyleNormal.Header.Angle = 90;
            this.m_gbPayrollCompensation.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_gbPayrollCompensation.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbPayrollCompensation.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbPayrollCompensation.StyleNormal.ShowSeparator = true;
            this.m_gbPayrollCompensation.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_gbPayrollCompensation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_gbMinimumDutyTime
            // 
            resources.ApplyResources(this.m_gbMinimumDutyTime, "m_gbMinimumDutyTime");
            this.m_gbMinimumDutyTime.BackColor = System.Drawing.Color.Transparent;
            this.m_gbMinimumDutyTime.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbMinimumDutyTime.BackgroundTexture")));
            this.m_gbMinimumDutyTime.Controls.Add(this.m_rbEmployeeDutyTime);
            this.m_gbMinimumDutyTime.Controls.Add(this.m_rbTotalTime);
            this.m_gbMinimumDutyTime.Controls.Add(this.m_udTotalTime);
            this.m_gbMinimumDutyTime.HeaderPosition = DrasaNix.Enums.HeaderPosition.INSIDE;
            this.m_gbMinimumDutyTime.HeaderSize = 16;
            this.m_gbMinimumDutyTime.Icon = null;
            this.m_gbMinimumDutyTime.InvalidateStyles = false;
            this.m_gbMinimumDutyTime.Name = "m_gbMinimumDutyTime";
            this.m_gbMinimumDutyTime.StyleDisabled.Body.Angle = 90;
            this.m_gbMinimumDutyTime.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbMinimumDutyTime.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbMinimumDutyTime.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbMinimumDutyTime.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbMinimumDutyTime.StyleDisabled.BorderWidth = 1;
            this.m_gbMinimumDutyTime.StyleDisabled.Header.Angle = 90;
            this.m_gbMinimumDutyTime.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbMinimumDutyTime.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMinimumDutyTime.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbMinimumDutyTime.StyleDisabled.ShowSeparator = true;
            this.m_gbMinimumDutyTime.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbMinimumDutyTime.StyleNormal.Body.Angle = 90;
            this.m_gbMinimumDutyTime.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_gbMinimumDutyTime.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_gbMinimumDutyTime.StyleNormal.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbMinimumDutyTime.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_gbMinimumDutyTime.StyleNormal.BorderWidth = 1;
            this.m_gbMinimumDutyTime.StyleNormal.Header.Angle = 90;
            this.m_gbMinimumDutyTime.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_gbMinimumDutyTime.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMinimumDutyTime.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbMinimumDutyTime.StyleNormal.ShowSeparator = true;
            this.m_gbMinimumDutyTime.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_gbMinimumDutyTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_gbMinimumDutyTime.EnabledChanged += new System.EventHandler(this.m_gbMinimumDutyTime_EnabledChanged);
            // 
            // m_rbEmployeeDutyTime
            // 
            resources.ApplyResources(this.m_rbEmployeeDutyTime, "m_rbEmployeeDutyTime");
            this.m_rbEmployeeDutyTime.Name = "m_rbEmployeeDutyTime";
            this.m_rbEmployeeDutyTime.TabStop = true;
            this.m_rbEmployeeDutyTime.ToolTipText = null;
            this.m_rbEmployeeDutyTime.UseVisualStyleBackColor = true;
            // 
            // m_rbTotalTime
            // 
            resources.ApplyResources(this.m_rbTotalTime, "m_rbTotalTime");
            this.m_rbTotalTime.Name = "m_rbTotalTime";
            this.m_rbTotalTime.TabStop = true;
            this.m_rbTotalTime.ToolTipText = null;
            this.m_rbTotalTime.UseVisualStyleBackColor = true;
            this.m_rbTotalTime.CheckedChanged += new System.EventHandler(this.m_rbTotalTime_CheckedChanged);
            // 
            // m_udTotalTime
            // 
            resources.ApplyResources(this.m_udTotalTime, "m_udTotalTime");
            this.m_udTotalTime.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTotalTime.Corners.BottomLeft = 3;
            this.m_udTotalTime.Corners.BottomRight = 3;
            this.m_udTotalTime.Corners.TopLeft = 3;
            this.m_udTotalTime.Corners.TopRight = 3;
            this.m_udTotalTime.DbField = null;
            this.m_udTotalTime.DefaultDataType = DrasaNix.DataType.TimeSpan;
            this.m_udTotalTime.HideWhenDisabled = true;
            this.m_udTotalTime.InvalidateStyles = false;
            this.m_udTotalTime.IsDbNullable = false;
            this.m_udTotalTime.IsNull = false;
            this.m_udTotalTime.IsNullable = false;
            this.m_udTotalTime.Name = "m_udTotalTime";
            this.m_udTotalTime.StyleButtonsClick.BorderColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleButtonsClick.BorderWidth = 0;
            this.m_udTotalTime.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udTotalTime.StyleButtonsClick.GradientInfo.Angle = 90;
            this.m_udTotalTime.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(255)))));
            this.m_udTotalTime.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_udTotalTime.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.Glass;
            this.m_udTotalTime.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleButtonsDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleButtonsDisabled.BorderWidth = 1;
            this.m_udTotalTime.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udTotalTime.StyleButtonsDisabled.GradientInfo.Angle = 90;
            this.m_udTotalTime.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.White;
            this.m_udTotalTime.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_udTotalTime.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.External;
            this.m_udTotalTime.StyleButtonsDisabled.TextColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleButtonsNormal.BorderColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleButtonsNormal.BorderWidth = 0;
            this.m_udTotalTime.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udTotalTime.StyleButtonsNormal.GradientInfo.Angle = 90;
            this.m_udTotalTime.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(212)))), ((int)(((byte)(247)))));
            this.m_udTotalTime.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_udTotalTime.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.Glass;
            this.m_udTotalTime.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleButtonsOver.BorderColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleButtonsOver.BorderWidth = 0;
            this.m_udTotalTime.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udTotalTime.StyleButtonsOver.GradientInfo.Angle = 90;
            this.m_udTotalTime.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(212)))), ((int)(((byte)(247)))));
            this.m_udTotalTime.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_udTotalTime.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.Glass;
            this.m_udTotalTime.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleDisabled.BorderWidth = 1;
            this.m_udTotalTime.StyleDisabled.DrawInnerButtons = true;
            this.m_udTotalTime.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udTotalTime.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            this.m_udTotalTime.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleError.BorderWidth = 1;
            this.m_udTotalTime.StyleError.DrawInnerButtons = true;
            this.m_udTotalTime.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udTotalTime.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            this.m_udTotalTime.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleFocused.BorderWidth = 1;
            this.m_udTotalTime.StyleFocused.DrawInnerButtons = true;
            this.m_udTotalTime.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udTotalTime.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            this.m_udTotalTime.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_udTotalTime.StyleNormal.BorderWidth = 1;
            this.m_udTotalTime.StyleNormal.DrawInnerButtons = true;
            this.m_udTotalTime.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udTotalTime.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            this.m_udTotalTime.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_udTotalTime.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.TotalHours;
            this.m_udTotalTime.Value = System.TimeSpan.Parse("13:02:04.6351000");
            // 
            // m_gbCompensationTable
            // 
            resources.ApplyResources(this.m_gbCompensationTable, "m_gbCompensationTable");
            this.m_gbCompensationTable.BackColor = System.Drawing.Color.Transparent;
            this.m_gbCompensationTable.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbCompensationTable.BackgroundTexture")));
            this.m_gbCompensationTable.Controls.Add(this.m_lvCompensationTable);
            this.m_gbCompensationTable.DbField = null;
            this.m_gbCompensationTable.Error = false;
            this.m_gbCompensationTable.HeaderPosition = DrasaNix.Enums.HeaderPosition.INSIDE;
            this.m_gbCompensationTable.HeaderSize = 16;
            this.m_gbCompensationTable.Icon = null;
            this.m_gbCompensationTable.InvalidateStyles = false;
            this.m_gbCompensationTable.IsNullable = false;
            this.m_gbCompensationTable.Name = "m_gbCompensationTable";
            this.m_gbCompensationTable.StyleDisabled.Body.Angle = 90;
            this.m_gbCompensationTable.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbCompensationTable.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbCompensationTable.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbCompensationTable.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbCompensationTable.StyleDisabled.BorderWidth = 1;
            this.m_gbCompensationTable.StyleDisabled.Header.Angle = 90;
            this.m_gbCompensationTable.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbCompensationTable.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbCompensationTable.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbCompensationTable.StyleDisabled.ShowSeparator = true;
            this.m_gbCompensationTable.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbCompensationTable.StyleNormal.Body.Angle = 90;
            this.m_gbCompensationTable.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_gbCompensationTable.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_gbCompensationTable.StyleNormal.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbCompensationTable.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_gbCompensationTable.StyleNormal.BorderWidth = 1;
            this.m_gbCompensationTable.StyleNormal.Header.Angle = 90;
            this.m_gbCompensationTable.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_gbCompensationTable.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbCompensationTable.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbCompensationTable.StyleNormal.ShowSeparator = true;
            this.m_gbCompensationTable.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_gbCompensationTable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvCompensationTable
            // 
            resources.ApplyResources(this.m_lvCompensationTable, "m_lvCompensationTable");
            this.m_lvCompensationTable.ColumnModel = this.m_cmCompensationTable;
            this.m_lvCompensationTable.GridLines = XPTable.Models.GridLines.Both;
            this.m_lvCompensationTable.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvCompensationTable.HScroll = false;
            this.m_lvCompensationTable.Name = "m_lvCompensationTable";
            this.m_lvCompensationTable.TableModel = this.m_tmCompensationTable;
            this.m_lvCompensationTable.VScroll = true;
            this.m_lvCompensationTable.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvCompensationTable_CellButtonClicked);
            this.m_lvCompensationTable.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_lvCompensationTable_BeginEditing);
            this.m_lvCompensationTable.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvCompensationTable_EditingStopped);
            this.m_lvCompensationTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvCompensationTable_KeyDown);
            // 
            // m_cmCompensationTable
            // 
            this.m_cmCompensationTable.Columns.AddRange(new XPTable.Models.Column[] {
            this.chCompensateItem,
            this.chCompensateWith,
            this.chMinimumTime,
            this.chCompensationAdd});
            this.m_cmCompensationTable.HeaderHeight = 28;
            this.chCompensateItem.ApplyEnterpriseStyle = true;
            this.chCompensateItem.CanChangeVisibility = false;
            this.chCompensateItem.MaximumWidth = 250;
            this.chCompensateItem.MinimumWidth = 180;
            this.chCompensateItem.Sortable = false;
            resources.ApplyResources(this.chCompensateItem, "chCompensateItem");
            this.chCompensateWith.ApplyEnterpriseStyle = true;
            this.chCompensateWith.CanChangeVisibility = false;
            this.chCompensateWith.MaximumWidth = 250;
            this.chCompensateWith.MinimumWidth = 180;
            this.chCompensateWith.Sortable = false;
            resources.ApplyResources(this.chCompensateWith, "chCompensateWith");
            this.chMinimumTime.CanChangeVisibility = false;
            this.chMinimumTime.Format = "hh:mm:ss";
            this.chMinimumTime.IsNullable = false;
            this.chMinimumTime.MaximumWidth = 95;
            this.chMinimumTime.MinimumWidth = 90;
            this.chMinimumTime.Sortable = false;
            resources.ApplyResources(this.chMinimumTime, "chMinimumTime");
            this.chCompensationAdd.CanChangeVisibility = false;
            this.chCompensationAdd.MaximumWidth = 25;
            this.chCompensationAdd.MinimumWidth = 25;
            this.chCompensationAdd.Sortable = false;
            resources.ApplyResources(this.chCompensationAdd, "chCompensationAdd");
            this.m_tmCompensationTable.RowHeight = 25;
            // 
            // m_gbDutyTime
            // 
            resources.ApplyResources(this.m_gbDutyTime, "m_gbDutyTime");
            this.m_gbDutyTime.BackColor = System.Drawing.Color.Transparent;
            this.m_gbDutyTime.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbDutyTime.BackgroundTexture")));
            this.m_gbDutyTime.Controls.Add(this.m_lvStandarHours);
            this.m_gbDutyTime.DbField = null;
            this.m_gbDutyTime.Error = false;
            this.m_gbDutyTime.HeaderPosition = DrasaNix.Enums.HeaderPosition.INSIDE;
            this.m_gbDutyTime.HeaderSize = 16;
            this.m_gbDutyTime.Icon = null;
            this.m_gbDutyTime.InvalidateStyles = false;
            this.m_gbDutyTime.IsNullable = false;
            this.m_gbDutyTime.Name = "m_gbDutyTime";
            this.m_gbDutyTime.StyleDisabled.Body.Angle = 90;
            this.m_gbDutyTime.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbDutyTime.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbDutyTime.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbDutyTime.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbDutyTime.StyleDisabled.BorderWidth = 1;
            this.m_gbDutyTime.StyleDisabled.Header.Angle = 90;
            this.m_gbDutyTime.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbDutyTime.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDutyTime.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbDutyTime.StyleDisabled.ShowSeparator = true;
            this.m_gbDutyTime.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbDutyTime.StyleNormal.Body.Angle = 90;
            this.m_gbDutyTime.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_gbDutyTime.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_gbDutyTime.StyleNormal.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbDutyTime.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_gbDutyTime.StyleNormal.BorderWidth = 1;
            this.m_gbDutyTime.StyleNormal.Header.Angle = 90;
            this.m_gbDutyTime.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_gbDutyTime.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDutyTime.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbDutyTime.StyleNormal.ShowSeparator = true;
            this.m_gbDutyTime.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_gbDutyTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lvStandarHours
            // 
            resources.ApplyResources(this.m_lvStandarHours, "m_lvStandarHours");
            this.m_lvStandarHours.ColumnModel = this.m_cmDutyTime;
            this.m_lvStandarHours.GridLines = XPTable.Models.GridLines.Both;
            this.m_lvStandarHours.HeaderFont = new System.Drawing.Font("Verdana", 8.25F);
            this.m_lvStandarHours.HScroll = false;
            this.m_lvStandarHours.Name = "m_lvStandarHours";
            this.m_lvStandarHours.TableModel = this.m_tmDutyTime;
            this.m_lvStandarHours.VScroll = true;
            this.m_lvStandarHours.CellButtonClicked += new XPTable.Events.CellButtonEventHandler(this.m_lvStandarHours_CellButtonClicked);
            this.m_lvStandarHours.BeginEditing += new XPTable.Events.CellEditEventHandler(this.m_gbStandarHours_BeginEditing);
            this.m_lvStandarHours.EditingStopped += new XPTable.Events.CellEditEventHandler(this.m_lvStandarHours_EditingStopped);
            this.m_lvStandarHours.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lvStandarHours_KeyDown);
            // 
            // m_cmDutyTime
            // 
            this.m_cmDutyTime.Columns.AddRange(new XPTable.Models.Column[] {
            this.chPayrollItem,
            this.m_chPayrollAdd});
            this.m_cmDutyTime.HeaderHeight = 28;
            this.chPayrollItem.ApplyEnterpriseStyle = true;
            this.chPayrollItem.CanChangeVisibility = false;
            this.chPayrollItem.MaximumWidth = 493;
            this.chPayrollItem.MinimumWidth = 210;
            resources.ApplyResources(this.chPayrollItem, "chPayrollItem");
            this.m_chPayrollAdd.CanChangeVisibility = false;
            this.m_chPayrollAdd.MaximumWidth = 25;
            this.m_chPayrollAdd.MinimumWidth = 25;
            resources.ApplyResources(this.m_chPayrollAdd, "m_chPayrollAdd");
            this.m_tmDutyTime.RowHeight = 25;
            // 
            // m_gbCompensation
            // 
            resources.ApplyResources(this.m_gbCompensation, "m_gbCompensation");
            this.m_gbCompensation.BackColor = System.Drawing.Color.Transparent;
            this.m_gbCompensation.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbCompensation.BackgroundTexture")));
            this.m_gbCompensation.Controls.Add(this.m_rbYearly);
            this.m_gbCompensation.Controls.Add(this.m_rbMonthly);
            this.m_gbCompensation.Controls.Add(this.m_rbWeekly);
            this.m_gbCompensation.Controls.Add(this.m_rbNone);
            this.m_gbCompensation.Controls.Add(this.m_rbDaily);
            this.m_gbCompensation.DbField = null;
            this.m_gbCompensation.Error = false;
            this.m_gbCompensation.HeaderPosition = DrasaNix.Enums.HeaderPosition.INSIDE;
            this.m_gbCompensation.HeaderSize = 20;
            this.m_gbCompensation.Icon = null;
            this.m_gbCompensation.InvalidateStyles = false;
            this.m_gbCompensation.IsNullable = false;
            this.m_gbCompensation.Name = "m_gbCompensation";
            this.m_gbCompensation.StyleDisabled.Body.Angle = 90;
            this.m_gbCompensation.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbCompensation.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbCompensation.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbCompensation.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbCompensation.StyleDisabled.BorderWidth = 1;
            this.m_gbCompensation.StyleDisabled.Header.Angle = 90;
            this.m_gbCompensation.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbCompensation.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbCompensation.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbCompensation.StyleDisabled.ShowSeparator = true;
            this.m_gbCompensation.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbCompensation.StyleNormal.Body.Angle = 90;
            this.m_gbCompensation.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_gbCompensation.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_gbCompensation.StyleNormal.Body.Style = DrasaNix.GradientStyle.Cylinder;
            this.m_gbCompensation.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_gbCompensation.StyleNormal.BorderWidth = 1;
            this.m_gbCompensation.StyleNormal.Header.Angle = 90;
            this.m_gbCompensation.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_gbCompensation.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbCompensation.StyleNormal.Header.Style = DrasaNix.GradientStyle.LeftRight;
            this.m_gbCompensation.StyleNormal.ShowSeparator = true;
            this.m_gbCompensation.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_gbCompensation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_rbYearly
            // 
            resources.ApplyResources(this.m_rbYearly, "m_rbYearly");
            this.m_rbYearly.Name = "m_rbYearly";
            this.m_rbYearly.TabStop = true;
            this.m_rbYearly.ToolTipText = null;
            this.m_rbYearly.UseVisualStyleBackColor = true;
            // 
            // m_rbMonthly
            // 
            resources.ApplyResources(this.m_rbMonthly, "m_rbMonthly");
            this.m_rbMonthly.Name = "m_rbMonthly";
            this.m_rbMonthly.TabStop = true;
            this.m_rbMonthly.ToolTipText = null;
            this.m_rbMonthly.UseVisualStyleBackColor = true;
            // 
            // m_rbWeekly
            // 
            resources.ApplyResources(this.m_rbWeekly, "m_rbWeekly");
            this.m_rbWeekly.Name = "m_rbWeekly";
            this.m_rbWeekly.TabStop = true;
            this.m_rbWeekly.ToolTipText = null;
            this.m_rbWeekly.UseVisualStyleBackColor = true;
            // 
            // m_rbNone
            // 
            resources.ApplyResources(this.m_rbNone, "m_rbNone");
            this.m_rbNone.Name = "m_rbNone";
            this.m_rbNone.TabStop = true;
            this.m_rbNone.ToolTipText = null;
            this.m_rbNone.UseVisualStyleBackColor = true;
            this.m_rbNone.CheckedChanged += new System.EventHandler(this.m_rbNone_CheckedChanged);
            // 
            // m_rbDaily
            // 
            resources.ApplyResources(this.m_rbDaily, "m_rbDaily");
            this.m_rbDaily.Name = "m_rbDaily";
            this.m_rbDaily.TabStop = true;
            this.m_rbDaily.ToolTipText = null;
            this.m_rbDaily.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbPayrollCompensation);
            this.MaximumSize = new System.Drawing.Size(570, 479);
            this.MinimumSize = new System.Drawing.Size(570, 479);
            this.Name = "PayrollCompensationControl";
            this.m_gbPayrollCompensation.ResumeLayout(false);
            this.m_gbMinimumDutyTime.ResumeLayout(false);
            this.m_gbMinimumDutyTime.PerformLayout();
            this.m_gbCompensationTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvCompensationTable)).EndInit();
            this.m_gbDutyTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvStandarHours)).EndInit();
            this.m_gbCompensation.ResumeLayout(false);
            this.m_gbCompensation.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion Designer
    }
}
