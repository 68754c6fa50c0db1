/*
 * Shows a modal dialog that collects calendar generation settings from a CalendarGenerationControl
 * plus a start and end date, and returns them as a CalendarGenerationResult. Open fills the
 * control with the caller's lists, shows the form and returns m_result. That result stays Cancel
 * unless AcceptMethod finds valid dates and gets an OK result from the control's Save, then stores
 * it with the dates and the country added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LiteControls.Forms;
using NorreTra.Calendar;
using Utils;

namespace ZallaTec
{
    /// <summary>
    /// The calendars form's generation dialog: the period of day types and variants, the holidays, the
    /// events and the variant ranges (NorreTra's CalendarGenerationControl), and the dates the calendar is
    /// generated between.
    /// </summary>
    public class frmCalendarsGenerate : NakedInputForm
    {
        private CalendarGenerationControl m_cgcGeneration;
        private Label m_lblInitialDate;
        private Label m_lblEndingDate;
        private DrasaNix.LiteDateTimePicker m_dtpInitialDate;
        private DrasaNix.LiteDateTimePicker m_dtpEndingDate;
        private CalendarGenerationResult m_result;
        private string m_lastCountrySelected;

        /// <summary>
        /// Shows the dialog with the calendar's settings; the result's DialogResult is OK only when
        /// they were accepted and valid.
        /// </summary>
        public static CalendarGenerationResult Open(List<DayData> days, List<DateHoliday> holidays, List<DateEvent> incidents,
                                                    List<DateVariant> variants, DateTime firstDay, bool useWeekday, string lastCountrySelected)
        {
            using (frmCalendarsGenerate form = new frmCalendarsGenerate())
            {
                form.m_lastCountrySelected = lastCountrySelected;
                // Set before loading so that a failed load, a Cancel or closing the window all
                // return Cancel.
                form.m_result.DialogResult = DialogResult.Cancel;
                // Null lists become empty ones; useWeekday picks the DayOfWeek seed, otherwise
                // ReferenceDate.
                if (!form.m_cgcGeneration.LoadData(days ?? new List<DayData>(), holidays ?? new List<DateHoliday>(), incidents ?? new List<DateEvent>(),
                                                   variants ?? new List<DateVariant>(), firstDay, useWeekday ? GenerationSeed.DayOfWeek : GenerationSeed.ReferenceDate))
                {
                    MessageBox.Show(BD.IDB.Err.Description, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return form.m_result;
                }
                form.ShowDialog();
                return form.m_result;
            }
        }

        public frmCalendarsGenerate()
        {
            InitializeComponent();
        }

        public override void AcceptMethod()
        {
            // Only the dates are compared, so equal days with different times pass; on failure the
            // dialog stays open.
            if (m_dtpInitialDate.Value.Date > m_dtpEndingDate.Value.Date)
            {
                MessageBox.Show(Idioma.MessageBoxText.InvalidStartingDate, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            CalendarGenerationResult result = m_cgcGeneration.Save();
            // A non-OK result from Save keeps the dialog open and leaves m_result unchanged.
            if (result.DialogResult == DialogResult.OK)
            {
                result.InitialDate = m_dtpInitialDate.Value.Date;
                result.EndingDate = m_dtpEndingDate.Value.Date;
                result.LastCountrySelected = m_lastCountrySelected;
                m_result = result;
                Close();
            }
        }

        public override void CancelMethod()
        {
            Close();
        }

        /// <summary>
        /// Defaults the range to the current year, from 1 January to 31 December; both pickers
        /// reject empty values.
        /// </summary>
        private void InitializeComponent()
        {
            m_cgcGeneration = new CalendarGenerationControl();
            m_lblInitialDate = new Label();
            m_lblEndingDate = new Label();
            m_dtpInitialDate = new DrasaNix.LiteDateTimePicker();
            m_dtpEndingDate = new DrasaNix.LiteDateTimePicker();
            SuspendLayout();
            m_cgcGeneration.Location = new Point(8, 8);
            m_cgcGeneration.Name = "m_cgcGeneration";
            m_lblInitialDate.Location = new Point(16, 580);
            m_lblInitialDate.Size = new Size(60, 20);
            m_lblInitialDate.Text = "From:";
            m_dtpInitialDate.Location = new Point(80, 576);
            m_dtpInitialDate.Size = new Size(120, 24);
            m_dtpInitialDate.IsNullable = false;
            m_dtpInitialDate.Value = new DateTime(DateTime.Now.Year, 1, 1);
            m_lblEndingDate.Location = new Point(216, 580);
            m_lblEndingDate.Size = new Size(60, 20);
            m_lblEndingDate.Text = "To:";
            m_dtpEndingDate.Location = new Point(280, 576);
            m_dtpEndingDate.Size = new Size(120, 24);
            m_dtpEndingDate.IsNullable = false;
            m_dtpEndingDate.Value = new DateTime(DateTime.Now.Year, 12, 31);
            m_cmdAccept.Location = new Point(560, 574);
            m_cmdCancel.Location = new Point(664, 574);
            ClientSize = new Size(776, 616);
            Controls.Add(m_cgcGeneration);
            Controls.Add(m_lblInitialDate);
            Controls.Add(m_dtpInitialDate);
            Controls.Add(m_lblEndingDate);
            Controls.Add(m_dtpEndingDate);
            Name = "frmCalendarsGenerate";
            Text = Idioma.Miscelanea.GenerateCalendar;
            ResumeLayout(false);
        }
    }
}
