/*
 * Event handlers for the employee form. Closing is refused while the shared m_bIsBusy flag is set;
 * otherwise the form may offer to push pending employee changes to terminals as device commands.
 * Calendar handlers edit Calendar.AllDaysInfo, keyed by year, two-digit month and two-digit day,
 * and set newCalendar so the pending change is known. Calendar_DaySelected fills the day editors
 * that cmdApplyChanges_Click later reads back. Expected time is computed through a PunchClosure
 * that is started and disposed around the loop. The hirings and dismissals table keeps its dates
 * strictly ascending and alternates hired and dismissed rows.
 */
using CommonData.EnterpriseRepository;
using Communication;
using Shared.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Events;
using XPTable.Models;
using DrasaNix;
using ZallaTec.Idioma;
using TelneBex;
using TelneBex.Punches;

namespace ZallaTec
{
    public partial class frmEmployee : EnterpriseTemplate
    {
        private void frmEmployee_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_bIsBusy is both the lock object and a boxed bool, so reading and cancelling happen
            // under the same lock that the background work can hold.
            lock (m_bIsBusy)
            {
                if ((bool)m_bIsBusy)
                {
                    MessageBox.Show(ZallaTec.Idioma.MessageBoxText.ProcessingInBackground, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                e.Cancel = (bool)m_bIsBusy;
            }


            if (!e.Cancel)
            {
                bool success;
                List<string> terminalsToCommunicate;

                // Fills terminalsToCommunicate with the terminals of companyId, and its result
                // decides whether an upload is offered at all.
                success = stateManager.LoadTerminalToComunicate(companyId, out terminalsToCommunicate);

                // Runs whether or not the terminal list loaded, so the fingerprint preview is
                // cleared on every accepted close.
                m_terminalInfo.DeleteFingerprintPreview();

                // When UpdateEmployeeTaskOn is set, nothing is asked here and only an earlier load
                // failure can still raise the error box.
                if (success && !Program.ExtractorServiceConfig.UpdateEmployeeTaskOn)
                {
                    // Los datos han sido modificados, preguntar al usuario si desea subirlos a los terminales
                    BD.IDB db = BD.IDB.Create();
                    // Each id has its quotes doubled and the ids are joined by "' ,'" so the outer
                    // quotes complete the list; for example T1 and O'K give IN ('T1' ,'O''K').
                    string terminalIds = string.Join("' ,'",
                        terminalsToCommunicate.Select(t => t?.Replace("'", "''")).ToArray());
                    // The table name carries the company id as a suffix, so companyId 3 reads
                    // EMPLEADOS_ESTADO3.
                    string stateQuery = "SELECT COUNT(*), Estado FROM EMPLEADOS_ESTADO" + companyId + " WHERE IdTerminal IN ('" + terminalIds + "') GROUP BY Estado";

                    db.Query(stateQuery);
                    // The short-circuit means the Yes/No question is shown only when the state
                    // query returned rows.
                    if (db.HasRows && MessageBox.Show(MessageBoxText.UploadChanges, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        List<DeviceCommands> commandsToDownload = new List<DeviceCommands>();

                        // Both collectors run even when the first fails, and a failure of either
                        // stops the launch below.
                        if (!GetEmployeesToDelete(commandsToDownload, terminalsToCommunicate))
                        {
                            success = false;
                        }

                        if (!GetEmployeesToLoad(commandsToDownload, terminalsToCommunicate))
                        {
                            success = false;
                        }

                        if (success && commandsToDownload.Count > 0)
                        {
                            ((frmMain)MdiParent).LaunchCommunications(commandsToDownload);
                        }

                    }

                    // The reader is closed before HasErrors is read, whichever branch ran.
                    db.CloseReader();

                    if (success)
                    {
                        success = !db.HasErrors;
                    }

                }

                if (!success)
                {
                    // The text comes from the shared BD.IDB.Err, which is also shown when the
                    // terminal list could not be loaded.
                    MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        }

 
        /// <summary>
        /// Copies the editor values into each selected day's entry; month 3 and day text 7 produce
        /// the key of the year followed by 0307.
        /// </summary>
        private void cmdApplyChanges_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Calendar.SelectedDays.Count; i++)
            {
                ZBDay ZBDayTmp = Calendar.SelectedDays[i];

                Utils.LogCalendar data;
                // The entry is read, its NewValue changed, and then stored back under the same key
                // so the dictionary holds the updated record.
                Calendar.AllDaysInfo.TryGetValue(Calendar.Year.ToString() + Calendar.Month.ToString().PadLeft(2, '0') + Calendar.SelectedDays[i].Text.PadLeft(2, '0'), out data);
                data.NewValue.Date = Calendar.Year.ToString() + Calendar.Month.ToString().PadLeft(2, '0') + Calendar.SelectedDays[i].Text.PadLeft(2, '0');
                // An empty day-type selection keeps each day's own type, which is what happens
                // after a multiple selection clears cmbDayType.
                data.NewValue.DayTypeId = string.IsNullOrEmpty(cmbDayType.SelectedKey)
                    ? ZBDayTmp.DayTypeId
                    : cmbDayType.SelectedKey;
                // The NoneF entry is stored as an empty variant id.
                data.NewValue.VariantId = cmbVariant.SelectedKey == Miscelanea.NoneF ? string.Empty : cmbVariant.SelectedKey;
                data.NewValue.VariantType = chkVariantForcesWorkday.Checked ? VariantType.WorkDayForcer : VariantType.AditionalIncident;
                data.NewValue.EventId = cmbCalendarIncident.SelectedKey.Trim();
                data.NewValue.WorkdayId = cmbCalendarWorkday.SelectedKey.Trim();
                data.NewValue.Comments = txtCalendarNotes.Text;

                Calendar.AllDaysInfo[Calendar.Year.ToString() + Calendar.Month.ToString().PadLeft(2, '0') + Calendar.SelectedDays[i].Text.PadLeft(2, '0')] = data;

            }

            // FillDays redraws the days from AllDaysInfo; newCalendar marks the calendar as
            // changed.
            Calendar.FillDays();

            newCalendar = true;
        }

        private void cmdClearDays_Click(object sender, EventArgs e)
        {
            // Restores each selected day from the public row of the selected calendar in the
            // company's CALENDARIO table; days without such a row keep their current values.
            BD.IDB db = BD.IDB.Create();
            String id;
            for (int i = 0; i < Calendar.SelectedDays.Count; i++)
            {
                id = Calendar.Year.ToString() + Calendar.Month.ToString().PadLeft(2, '0') + Calendar.SelectedDays[i].Text.PadLeft(2, '0');
                // The calendar key has its quotes doubled, while the date key is built only from
                // numbers and the day text.
                db.Query(string.Format("SELECT IdTipoDia, IdIncidencia, IdVariante, IdHorario, Observaciones FROM CALENDARIO{0} WHERE IdCalendario = '{1}' AND Fecha = '{2}' AND Publico = 1", companyId, cmbCalendar.SelectedKey?.Replace("'", "''"), id));

                if (db.Read())
                {
                    Utils.LogCalendar data;
                    data = new Utils.LogCalendar();
                    Calendar.AllDaysInfo.TryGetValue(id, out data);
                    data.NewValue.DayTypeId = db.GetString("IdTipoDia");
                    data.NewValue.VariantId = db.GetString("IdVariante");
                    data.NewValue.EventId = db.GetString("IdIncidencia");
                    data.NewValue.WorkdayId = db.GetString("IdHorario");
                    data.NewValue.Comments = db.GetString("Observaciones");
                    Calendar.AllDaysInfo[id] = data;

                }

                // The reader is closed on every pass so the next day's query can run on the same
                // connection object.
                db.CloseReader();

            }

            Calendar.FillDays();

            newCalendar = true;
        }

        private void m_cmbEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The workday choice is enabled only when an incident other than the first list entry
            // is selected.
            cmbCalendarWorkday.Enabled = cmbCalendarIncident.SelectedIndex > 0;
        }

        private void Calendar_DaySelected(object sender, EventArgs e)
        {
            // The clicked day supplies the variant, incident, workday and notes, even when several
            // days are selected.
            ZBDay oneZbDay = (ZBDay)sender;
            var selectedDays = Calendar.SelectedDays;
            var dayTypes  = selectedDays.Select(d => d.DayTypeId).Distinct().ToList();
            var  multiple = selectedDays.Count > 1;
            var  single = Calendar.SelectedDays.Count == 1;

            // With several days selected, the day type is cleared so applying keeps each day's own
            // type, and the forcing checkbox is reset.
            if (multiple)
            {
                chkVariantForcesWorkday.Checked = false;
                cmbDayType.SelectItem(string.Empty);
            }
            else if (single)
            {
                // With exactly one day, Single returns that day's type.
                cmbDayType.SelectItem(dayTypes.Single());
            }


            if (string.IsNullOrEmpty(oneZbDay?.VariantId))
            {
                cmbVariant.SelectedIndex = 0;
            }
            else
            {
                cmbVariant.SelectItem(oneZbDay.VariantId);
            }

            if (!multiple)
            {
                // Not reached for multiple selections, which were already unchecked above; a null
                // sender leaves it unchecked.
                chkVariantForcesWorkday.Checked = oneZbDay != null && (oneZbDay.VariantType == (int)VariantType.WorkDayForcer);
            }

            if (string.IsNullOrEmpty(oneZbDay?.EventId))
            {
                cmbCalendarIncident.SelectedIndex = 0;
            }
            else
            {
                cmbCalendarIncident.SelectItem(oneZbDay.EventId);
            }

            if (string.IsNullOrEmpty(oneZbDay?.WorkdayId))
            {
                cmbCalendarWorkday.SelectedIndex = 0;
            }
            else
            {
                cmbCalendarWorkday.SelectItem(oneZbDay.WorkdayId);
            }

            // A null sender empties the notes box.
            txtCalendarNotes.Text = oneZbDay?.Comments;

        }

        private void cmbMonth_Click(object sender, EventArgs e)
        {
            // The combo is zero-based and Calendar.Month is one-based, so index 0 selects month 1.
            Calendar.Month = cmbMonth.SelectedIndex + 1;
        }

        private void cmbYear_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Necesaria para sincronizar el combobox de año y mes con el calendario
        /// </summary>
        private void Calendar_MonthChange()
        {
            // Skips syncing before the month list is populated, since Month - 1 would be out of
            // range for an empty list.
            if (cmbMonth.ItemCount > 0)
            {
                cmbMonth.SelectedIndex = Calendar.Month - 1;
                cmbYear.Text = Calendar.Year.ToString();
            }
        }
        /// <summary>
        /// Manejo del evento click del botón cmdClearTime que permite vaciar un trabajo planificado de un empleado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClearTime_Click(object sender, EventArgs e)
        {
            // Clears the time value in column 1 of every selected expected-time row.
            for (int i = 0; i < lvExpectedTime.SelectedItems.Length; i++)
                lvExpectedTime.SelectedItems[i].Cells[1].Data = null;
        }
        /// <summary>
        /// evento que permite que el checkbox de esta en el formulario se habilite o deshabilite segun el ComboBox de cmbVariant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbVariant_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Index 1 enables the checkbox but leaves it unchecked, while index 2 or higher also
            // checks it.
            chkVariantForcesWorkday.Enabled = cmbVariant.SelectedIndex > 0;
            chkVariantForcesWorkday.Checked = cmbVariant.SelectedIndex > 1;
        }

        private void m_cmdAnnualView_Click(object sender, EventArgs e)
        {
            // Only a saved employee can open the annual view, which receives its code, calendar
            // and workday.
            if (!newRecord)
            {
                frmCalendarAnual.Open(MdiParent, true, txtCode.Text, cmbCalendar.SelectedKey, cmbWorkday.SelectedKey);
            }
        }
        /// <summary>
        /// Evento que genera las incidencias manuales para las incidencias naturales presentes en el calendario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdGenerateIncident_Click(object sender, EventArgs e)
        {
            GenerateCalendarIncidents();
        }

        private void m_cmbPlannedHoursYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saved records reload their stored times; new ones build a blank table, told whether
            // the code is still empty.
            if (!newRecord)
                LoadExpectedTime();
            else
                NewExpectedTime(code == string.Empty);

        }
        /// <summary>
        /// Evento que permite realizar el calculo del tiempo planificado para un empleado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCalculate_Click(object sender, EventArgs e)
        {
            // Both a workday and an employee code are needed before anything is calculated.
            if (cmbWorkday.SelectedKey == string.Empty || code == string.Empty)
                return;
            bool success = true;
            // Rebuilds the rows so every row below gets a fresh computed value.
            NewExpectedTime(false);
            closure = new PunchClosure(companyId, frmMain.GetInstance().DbManager);
            // The closure managers must start before CalculateExpectedTime is used, and the
            // closure is disposed afterwards whatever the result.
            success = ((NorreTra.Punches.IPunchClosure)closure).StartManagers(true);
            {
                TimeSpan workedTime;

                // Rows are computed in order with a one-based index i + 1, and the loop stops at
                // the first failure.
                for (int i = 0; success && i < tmExpectedTime.Rows.Count; i++)
                {
                    success = CalculateExpectedTime(i + 1, cmbWorkday.SelectedKey, cmbCalendar.SelectedKey, out workedTime);
                    // The out value is written even for the row whose calculation failed.
                    tmExpectedTime[i, 1].Data = workedTime;
                }
            }

            ((NorreTra.Punches.IPunchClosure)closure).Dispose();

            if (!success)
            {
                MessageBox.Show(BD.IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Evento que permite Cambiar la foto de un empleado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdChangePhoto_Click(object sender, EventArgs e)
        {
            Bitmap bitmap;
            System.Drawing.Graphics graph;
            if (ofdPhoto.ShowDialog(frmMain.GetInstance()) == DialogResult.OK)
            {
                // The chosen file is drawn stretched into a bitmap of the picture box size, so any
                // image fills the box exactly.
                bitmap = new Bitmap(Photo.Width, Photo.Height);
                graph = System.Drawing.Graphics.FromImage(bitmap);
                graph.DrawImage(new Bitmap(Image.FromFile(ofdPhoto.FileName)), 0, 0, Photo.Width, Photo.Height);
                Photo.Image = bitmap;
            }

        }
        /// <summary>
        /// Evento que permite eliminar la foto de un empleado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDeletePhoto_Click(object sender, EventArgs e)
        {
            // BlankImage stands for "no photo" in the picture box.
            Photo.Image = BlankImage;
        }
        /// <summary>
        /// Evento que permite ocultar o mostrar las pestañas en el formulario que se haya añadido o quitado en la adicion de un modulo nuevo a Velsafen Enterprise
        /// </summary>
        private void HideOrShowControls()
        {
            // Every edition other than VelsaFenNet loses the profile, expected time, hiring and
            // notes tabs and gets the access days tab instead.
            bool isEnterprise = Template.m_softwareType == SoftwareType.VelsaFenNet;
            if (!isEnterprise)
            {
                // The four tabs are removed rather than hidden, so they are absent from the tab
                // control in these editions.
                tcEmployee.TabPages.Remove(tpProfile);
                tcEmployee.TabPages.Remove(tpExpectedTime);
                tcEmployee.TabPages.Remove(tpHiringsDismissals);
                tcEmployee.TabPages.Remove(tpNotes);
                // Both access tabs lose their image key, but only the access days tab is added to
                // the form.
                m_profileSettingsControl.TabPageAccessDays.ImageKey = null;
                m_profileSettingsControl.TabPageNoAccessDays.ImageKey = null;
                tcEmployee.TabPages.Add(m_profileSettingsControl.TabPageAccessDays);
            }

            lblDayType.Visible = isEnterprise;
            cmbDayType.Visible = isEnterprise;
            lblWorkdayCalendar.Visible = isEnterprise;
            cmbCalendarWorkday.Visible = isEnterprise;
            chkVariantForcesWorkday.Visible = isEnterprise;
            lblCalendarNotes.Visible = isEnterprise;
            txtCalendarNotes.Visible = isEnterprise;
            cmdGenerateIncident.Visible = isEnterprise;
            cmdLog.Visible = isEnterprise;
            m_cmdNotes.Visible = isEnterprise;
            gbEmployeeInCharge.Visible = isEnterprise;
            gbPayroll.Visible = isEnterprise;
            lblProfile.Visible = isEnterprise;
            cmbProfile.Visible = isEnterprise;
            separator6.Visible = isEnterprise;
            m_cmdCreateUser.Visible = isEnterprise;

            if (!isEnterprise)
            {
                // Moves the incident controls up and shrinks the groups and form to close the gaps
                // left by the hidden controls: 42 and 124 pixels off the groups and 41 off the
                // form.
                lblIncident.Location = new Point(lblIncident.Location.X, 40);
                cmbCalendarIncident.Location = new Point(cmbCalendarIncident.Location.X, 32);
                gbLocation.Location = new Point(gbLocation.Location.X, 348);
                gbCalendar.Height -= 42;
                gbDayData.Height -= 124;
                Height -= 41;
            }

        }
        /// <summary>
        /// Evento que se ejecuta al hacer click en el boton y permite añadir una entrada a la tabla referente a los HiringDismissal (fechas de alta y baja de un empleado)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvHiringsDismissals_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            CellPos ci = e.CellPos;

            // Column 3 holds the delete button; a click on any other button column appends a new
            // row.
            if (ci.Column == 3)
            {
                DeleteHiringsDismissals();
            }
            else
            {
                Row row;
                // The new row alternates by current row count: an even count adds Hired and an odd
                // count adds Dismissed, so the first row is always a hiring.
                row = new Row(new Cell[] {
                                new Cell(Miscelanea.NoneF),
                                new Cell(string.Empty, Properties.Resources.add_button),
                                new Cell(m_lvHiringsDismissals.RowCount % 2 == 0 ? Miscelanea.Hired : Miscelanea.Dismissed, m_lvHiringsDismissals.RowCount % 2 == 0 ? Properties.Resources.cliente_alta : Properties.Resources.cliente_baja ),
                                new Cell(string.Empty, Properties.Resources.del_button)
                    });
                // The buttons of the new row and of the clicked row stay disabled until
                // EditingStopped accepts a date, so only the last row ever offers add and delete.
                row.Cells[1].Enabled = false;
                row.Cells[3].Enabled = false;
                tmHiringsDismissals[e.Cell.Row.Index, 1].Enabled = false;
                tmHiringsDismissals[e.Cell.Row.Index, 3].Enabled = false;
                tmHiringsDismissals.Rows.Add(row);
            }
        }
        /// <summary>
        /// Evento que se ejecuta al acabar de editar la celda y sirve para comprobar si el nuevo valor introducido es valido o no y en este caso devuelve un error y no realiza el cambio en la base de datos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvHiringsDismissals_EditingStopped(object sender, CellEditEventArgs e)
        {

            // Only date edits are validated, and the dates must stay strictly ascending down the
            // table.
            if (e.Editor is XPTable.Editors.DateTimeCellEditor)
            {
                XPTable.Editors.DateTimeCellEditor dateEditor = (XPTable.Editors.DateTimeCellEditor)e.Editor;

                // The first row is accepted only while it is the only row; with two rows it is
                // rejected whether or not the second row has a date.
                if (e.Row == 0)
                {
                    if (tmHiringsDismissals.Rows.Count > 1 && tmHiringsDismissals[1, 0].Data == null)
                    {
                        e.Cancel = true;
                    }
                    else
                        e.Cancel = tmHiringsDismissals.Rows.Count != 1;
                }
                else
                {
                    if (e.Row == tmHiringsDismissals.Rows.Count - 1)
                    {
                        // The last row must be later than the row above it.
                        e.Cancel = dateEditor.calendar.Value <= (DateTime)tmHiringsDismissals[e.Row - 1, 0].Data;
                    }
                    else
                    {
                        // A middle row must fall strictly between its neighbours.
                        e.Cancel = dateEditor.calendar.Value <= (DateTime)tmHiringsDismissals[e.Row - 1, 0].Data || dateEditor.calendar.Value >= (DateTime)tmHiringsDismissals[e.Row + 1, 0].Data;
                    }
                }
            }

            if (!e.Cancel)
            {
                // An accepted edit flags the table as changed and re-enables the add and delete
                // buttons of the last row only.
                newHiringDismissal = true;
                int lastRow = tmHiringsDismissals.Rows.Count - 1;
                tmHiringsDismissals[lastRow, 1].Enabled = tmHiringsDismissals.Rows.Count > 0;
                tmHiringsDismissals[lastRow, 3].Enabled = tmHiringsDismissals[lastRow, 1].Enabled;
            }
        }

        /// <summary>
        /// Evento que responde a la tecla de suprimir que se usa para borrar uno de los hirings y dismissals de la tabla y el checbox seleccionado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvHiringsDismissals_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key does the same as the delete button column.
            if (e.KeyData == Keys.Delete)
                DeleteHiringsDismissals();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // m_instance is cleared on both the disposing and finalizer paths, before the base
            // class disposes.
            m_instance = null;

            base.Dispose(disposing);
        }
        
    }
}
