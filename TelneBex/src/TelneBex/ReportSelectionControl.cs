/*
 * Base control for report-selection screens: it holds the current report model (m_currentReport),
 * the Stimulsoft report built from it, and a ReportManager created for the current company.
 * Derived controls supply the report-specific parts by overriding AddSettings, LoadReport, Save,
 * ClearScreen, EnableOrientationBtn, ReportTag, Title and the column members, whose base versions
 * throw NotImplementedException. ShowReport drives the build: it checks write access to the temp
 * folder, runs AddSettings to fill the model's settings, gets the StiReport, tags it, then either
 * warns about empty data or updates the orientation button. Most members read m_currentReport
 * directly, so it must be assigned before they are used.
 */
namespace TelneBex
{
    using BD;
    using LiteControls.Forms;
    using Stimulsoft.Report.Components;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;
    using DrasaNix;
    using TelneBex.Reports;
    using NorreTra.Databases;
    using NorreTra.Idioma;
    using NorreTra.Reports;

    public class ReportSelectionControl : UserControl, IReportSelectionControl
    {
        protected IComboManager m_comboManager;
        /// <summary>
        /// PageWidth reads this field; this class never assigns it, so any change of orientation
        /// must come from derived code.
        /// </summary>
        protected StiPageOrientation m_orientation;

        /// <summary>
        /// Returned by NewRecord; this class never writes it.
        /// </summary>
        protected bool newRecord;
        protected string companyId;
        protected Stimulsoft.Report.StiReport m_report;

        protected GeneralReport m_currentReport;
        protected ReportManager m_reportManager;

        public ReportSelectionControl()
        {
            // The company id is read once here and given to the ReportManager, so later changes to
            // Template.companyId do not reach this instance.
            this.companyId = DrasaNix.Template.companyId;

            m_comboManager = FormattedFormTemplate.ComboManager;
            m_reportManager = new ReportManager(companyId, DrasaNix.Template.SoftwareType);
        }

        public virtual void AddSettings()
        {
            throw new NotImplementedException("This method needs to be implemented - ReportControl.AddSettings");
        }

        public virtual void LoadReport(string reportId)
        {
            throw new NotImplementedException("This method needs to be implemented - ReportControl.LoadReport");
        }

        public virtual void LoadReport(IDB dr)
        {
            throw new NotImplementedException("This method needs to be implemented - ReportControl.LoadReport");
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("This method needs to be implemented - ReportControl.Save");
        }

        /// <summary>
        /// ShowReport runs AddSettings before GetReport, so settings added through these helpers
        /// from an AddSettings override are in place when the report is built.
        /// </summary>
        protected void AddSettingToReport(string field, string value)
        {
            m_currentReport.Settings.AddSetting(new SingleReportSetting(field, value));
        }

        /// <summary>
        /// Same as AddSettingToReport but goes through the settings collection's
        /// AddSettingIgnoreDuplicates call.
        /// </summary>
        protected void AddSettingToReportIgnoreDuplicats(string field, string value)
        {
            m_currentReport.Settings.AddSettingIgnoreDuplicates(new SingleReportSetting(field, value));
        }

        /// <summary>
        /// Any exception from the manager is shown to the user and turned into a false result
        /// instead of being rethrown.
        /// </summary>
        public bool Delete()
        {
            bool done = true;

            try
            {
                m_reportManager.DeleteReport(m_currentReport);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TelneBex.Idioma.Texts.Error, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                done = false;
            }

            return done;
        }

        public virtual void ClearScreen()
        {
            throw new NotImplementedException("This method needs to be implemented - ReportControl.ClearScreen");
        }

        /// <summary>
        /// Returns false if the report could not be created
        /// </summary>
        /// <returns></returns>
        public bool ShowReport()
        {
            bool done = true;

            try
            {
                //This is here bacause the stimulsoft dll needs to have write access in this path. If it
                //doesn't the exception is to cryptic to give UnauthorizedAccessException
                File.CreateText(Path.GetTempPath() + "\\tempdirhaswritepermissions").Close();

                // Must run before GetReport, because the report is generated from the settings
                // this call adds.
                this.AddSettings();

                this.Report = m_currentReport.GetReport();
                // ReportTag is abstract in practice here, so a derived class that does not
                // override it ends up in the general catch below with done set to false.
                this.Report.Tag = this.ReportTag;

                // An empty result still returns true: the user only gets a warning, and the
                // orientation button is left as it was.
                if (!m_currentReport.HasRows)
                {
                    done = true;
                    MessageBox.Show(ReportTexts.NoSelectedData, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this.EnableOrientationBtn(m_currentReport.EnableOrientation);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Errors are not shown here; they are stored in IDB.Err.Description for the caller
                // to read after a false result.
                IDB.Err.Description = ReportTexts.NoPermissionsInTemp;
                done = false;
            }
            catch (Exception ex)
            {
                IDB.Err.Description = ex.Message;
                done = false;
            }

            return done;
        }

        /// <summary>
        /// Redraws the current report and returns its new size
        /// </summary>
        public double RedrawReport()
        {
            // The new size comes straight from the report model; this control keeps no copy of it.
            return m_currentReport.RedrawReport();
        }

        protected virtual void EnableOrientationBtn(bool enable)
        {
            throw new NotImplementedException("virtual void EnableOrientationBtn(bool enable) - This method needs to be implemented");
        }

        public void SetOrientation(global::Stimulsoft.Report.Components.StiPageOrientation newOrientation)
        {
            // Only the report model is changed; m_orientation, which PageWidth uses, is not
            // updated here.
            m_currentReport.SetOrientation(newOrientation);
        }

        protected virtual void RelocateControlsWithOrientation()
        {
            throw new NotImplementedException(" virtual void RelocateControlsWithOrientation() - This method needs to be implemented");
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public double PageWidth
        {
            get
            {
                // Only Portrait gives the narrow width; every other orientation value gives the
                // landscape width.
                if (m_orientation == StiPageOrientation.Portrait)
                {
                    return 19.0;//default (A4 Vertical = 19cm)
                }
                else
                {
                    return 27.7; //A4 Horizontal
                }

            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedReportId
        {
            get { return m_currentReport.ReportId; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool NewRecord
        {
            get { return newRecord; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool HasRows
        {
            get { return m_currentReport.HasRows; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::Stimulsoft.Report.StiReport Report
        {
            get { return m_report; }
            set { m_report = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual EnumReports ReportTag
        {
            get { throw new NotImplementedException("You need to implement this property"); }

        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ReportTypeId
        {
            // The enum's numeric value is padded to at least two digits, e.g. 7 gives "07" and 12
            // stays "12".
            get { return ((int)ReportTag).ToString().PadLeft(2, '0'); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DataSet DataSet
        {
            get { return m_currentReport.DataSet; }
        }

        public ReportType ReportType
        {
            get
            {
                // A new ReportType is built on each read, pairing the padded type id with the
                // "Tipo" field.
                return new ReportType()
                {
                    Data = this.ReportTypeId,
                    DbField = "Tipo",
                };
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual string Title
        {
            get { throw new NotImplementedException("You need to implement this property"); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual int ColumnCount
        {
            get { throw new NotImplementedException("You need to implement this property"); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] ViewCols
        {
            get { return m_currentReport.ViewCols; }
            // The array itself is passed to the model, so later changes to the caller's array are
            // seen by the report.
            set { m_currentReport.ViewCols = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual string[] ColumnNames
        {
            get { throw new NotImplementedException("You need to implement this property"); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IComboManager ComboManager
        {
            get { return m_comboManager; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override Color BackColor
        {
            // The getter ignores any value stored through the base setter, so reading BackColor
            // always gives Transparent.
            get { return Color.Transparent; }
        }

        public virtual System.Collections.Generic.List<CustomColumn> CustomColumns
        {
            // The base returns null, so callers must handle null when a derived control defines no
            // custom columns.
            get { return null; }
        }
    }
}
