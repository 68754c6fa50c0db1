/*
 * Provides the maintenance form for workday types. It is a single shared instance that can open on
 * its own or inside an MDI parent. Its save logic writes the main record through the base
 * template, then replaces the rows of each child table for the current code, and commits them all
 * as one transaction. Its validation covers the fields for the rotating, day and night shift cases
 * and the obligatory-attendance windows. The time checks compare times of day and push a bound by
 * one day when its range crosses midnight.
 */
using BD;
using CommonData.CodeLenghts;
using ZallaTec.Controles.Profiles;
using Library.ExtensionMethods;
using Utils;
using Shared.Common;
using SoftwareType = Shared.Common.SoftwareType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using DrasaNix;
using ZallaTec.Idioma;
using TelneBex.Forms;
using NorreTra.Workday;
using static Shared.Common.SoftwareType;

namespace ZallaTec
{
    /// <summary>
    /// Formulario para crear o actualizar un tipo de jornada.
    /// Es un control que hereda de "StandardFormWithTabTemplate".
    /// El usuario dispone de los campos de las sesiones (entrada, salida y sus márgenes),
    /// los límites de la jornada, los turnos rotativos, las variantes, los costes por tipo de día,
    /// los tiempos máximos y mínimos de incidencias y el tiempo de presencia obligatoria.
    /// </summary>
    public partial class frmWorkdays : StandardFormWithTabTemplate
    {
        /// <summary>
        /// Tipo de jornada en función del número de sesiones.
        /// </summary>
        private WorkdayType workdayType;

        /// <summary>
        /// Indica si tiene el campo 'HORARIOS.PARTIDO' activado.
        /// </summary>
        private bool noSecondSession;

        /// <summary>
        /// Límites para el tiempo obligatorio.
        /// </summary>
        private TimeSpan[] m_obligTimeLimits;

        /// <summary>
        /// Actualizar empleados con este tipo de jornada despues de grabar.
        /// </summary>
        private bool m_updateEmployees = false;

        /// <summary>
        /// Identificador del nuevo tipo de horario que se está queriendo crear.
        /// </summary>
        private string m_newWorkdayId;
        #region Initialization
        /// <summary>
        /// Unique instance of the form "frmWorkdays". Accesible por otras pantallas, utilizado
        /// en ventanas modales.
        /// </summary>
        private static frmWorkdays m_instance = null;

        /// <summary>
        /// Necessary components for UI.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region UI Elements
        /// <summary>
        /// The table models below hold the grid data that the save methods read by column index, so
        /// changing a column order in the designer changes what is written to each database field.
        /// </summary>
        private LiteTable m_lvVariants;
        /// <summary>
        /// The save code reads each rotative row as column 0 for the workday key and column 1 for
        /// the break key. The row's position becomes its shift number.
        /// </summary>
        private TableModel m_tmRotatives;
        private ComboBoxColumn chBreak;
        private ComboBoxColumn chShiftCode;
        internal System.Windows.Forms.ImageList ilIcons;
        /// <summary>
        /// The save code reads each variant row as column 0 for the variant id text, column 1 for
        /// the description text and column 2 for the selected workday key.
        /// </summary>
        private TableModel m_tmVariants;
        private TextColumn chVariantId;
        private ComboBoxColumn chWorkdayVariant;
        private ButtonColumn chAdd;
        private ButtonColumn chAddRotative;
        private LiteTable m_lvPayrolls;
        /// <summary>
        /// The save code reads each cost row as column 0 for the cost key and column 1 for the day
        /// type key.
        /// </summary>
        private TableModel m_tmPayroll;
        private ComboBoxColumn chPayroll;
        private ComboBoxColumn chDayType;
        private ButtonColumn chAddPayroll;
        private LiteTable m_lvMaxMinTime;
        /// <summary>
        /// The save code reads these columns in order: incident to control, incident to update,
        /// maximum/minimum key, force-minimum check, time value (a TimeSpan) and real-time check.
        /// </summary>
        private TableModel m_tmMaxMinTime;
        private ComboBoxColumn chIncident;
        private ComboBoxColumn chIncidentUpdate;
        private ComboBoxColumn chMaxMin;
        private CheckBoxColumn chReal;
        private CheckBoxColumn chVariantForce;
        private ButtonColumn chAddIncident;
        private LiteButton m_cmdAssign;
        private ColumnModel m_cmRotatives;
        private ColumnModel m_cmVariants;
        private ColumnModel m_cmPayroll;
        /// <summary>
        /// The save code and the overlap test read each slot row as column 0 for the day type,
        /// columns 1 and 2 for the from and to times, and column 3 for the incident.
        /// </summary>
        private TableModel m_tmEvents;
        private ComboBoxColumn m_cmbColDay;
        private TimeColumn m_timeColFrom;
        private TimeColumn m_timeColTo;
        private ComboBoxColumn m_cmbColIncidents;
        private ButtonColumn m_cmdColAdd;
        private ColumnModel m_cmIncidents;
        private TextColumn chId;
        private LiteGroup m_gbMaximumMinimumTime;
        private LiteGroup m_gbEventJustification;
        private RadioButtonGroup m_gbStartEvent;
        internal System.Windows.Forms.RadioButton m_rbCloseOnNextPunch;
        internal System.Windows.Forms.RadioButton m_rbCloseOnSessionStart;
        internal System.Windows.Forms.RadioButton m_rbStartWithPunch;
        internal System.Windows.Forms.RadioButton m_rbStartOnSessionEnding;
        private RadioButtonGroup m_gbCloseEvent;
        private LiteTimeSpanUpDown m_udMaxHours;
        internal System.Windows.Forms.RadioButton m_rbCloseMaxHours;
        private LiteGroup gbBreaks;
        private System.Windows.Forms.Label m_lblBreaks;
        private LiteComboBox m_cmbBreaks;
        private TimeColumn chTime;
        private LiteGroup m_gbEventValidTimeSlots;
        private LiteTable m_lvEventValidTimeSlots;
        private ColumnModel m_cmMaxMinTime;
        private LiteGroup m_gbWorkdayLimits;
        private LiteTimeSpanUpDown m_udUpperLimit;
        private System.Windows.Forms.Label m_lblUpperLimit;
        private System.Windows.Forms.Label m_lblLowerLimit;
        private LiteTimeSpanUpDown m_udLowerLimit;
        private LiteGroup m_gbSecondSession;
        private LiteTimeSpanUpDown m_udTotalTime2;
        internal System.Windows.Forms.Label m_lblTotalTime2;
        private LiteTimeSpanUpDown m_udExit2;
        private LiteTimeSpanUpDown m_udLateExit2;
        private System.Windows.Forms.Label m_lblExit2;
        private System.Windows.Forms.Label m_lblLateExit2;
        private System.Windows.Forms.Label m_lblEarlyExit2;
        private LiteTimeSpanUpDown m_udEarlyExit2;
        private LiteTimeSpanUpDown m_udEntry2;
        private LiteTimeSpanUpDown m_udLateEntry2;
        private System.Windows.Forms.Label m_lblEntry2;
        private System.Windows.Forms.Label m_lblLateEntry2;
        private System.Windows.Forms.Label m_lblEarlyEntry2;
        private LiteTimeSpanUpDown m_udEarlyEntry2;
        private LiteGroup m_gbWorkdayType;
        private LiteGroup m_gbFirstSession;
        private LiteTimeSpanUpDown m_udTotalTime1;
        internal System.Windows.Forms.Label m_lblTotalTime1;
        private LiteTimeSpanUpDown m_udExit1;
        private LiteTimeSpanUpDown m_udLateExit1;
        private System.Windows.Forms.Label m_lblExit1;
        private System.Windows.Forms.Label m_lblLateExit1;
        private System.Windows.Forms.Label m_lblEarlyExit1;
        private LiteTimeSpanUpDown m_udEntry1;
        private LiteTimeSpanUpDown m_udLateEntry1;
        private System.Windows.Forms.Label m_lblEntry1;
        private System.Windows.Forms.Label m_lblLateEntry1;
        private System.Windows.Forms.Label m_lblEarlyEntry1;
        private LiteTimeSpanUpDown m_udEarlyEntry1;
        private LiteTimeSpanUpDown m_udEarlyExit1;
        private LiteTable m_lvRotatives;
        private System.Windows.Forms.TabPage m_tpVariants;
        private System.Windows.Forms.TabPage m_tpPayroll;
        private System.Windows.Forms.TabPage m_tpEvents;
        private System.Windows.Forms.TabPage m_tpOutOfBoundsEvents;
        private System.Windows.Forms.TabPage m_tpObligatoryTime;
        private LiteCheckBox m_chkObligatoryAttendance;
        internal LiteCheckBox m_chkJustifyLateEntryCalendar;
        internal LiteCheckBox m_chkJustifyEntryEvent;
        internal LiteCheckBox m_chkJustifyOutWorkday;
        internal LiteCheckBox m_chkHolidayMinimumTime;
        internal LiteCheckBox m_chkJustifySessionEvents;
        internal LiteCheckBox m_chkJustifySessionTime;
        internal LiteCheckBox m_chkVariants;
        internal LiteCheckBox m_chkJustifyFromStart;
        private System.Windows.Forms.TabPage m_tpRoundings;
        private ProfileRounding m_roundingProfile;
        internal LiteCheckBox m_chkExtendedWorkday;
        private LiteGroup m_gbObligatoryAttendance1;
        private System.Windows.Forms.Label m_lblFrom;
        private LiteButton m_cmdCopy1;
        private System.Windows.Forms.Label m_lblTo;
        private LiteTimeSpanUpDown m_cmbObligatoryAttendanceFrom1;
        private LiteTimeSpanUpDown m_cmbObligatoryAttendanceTo1;
        private LiteGroup m_gbObligatoryAttendance2;
        private LiteButton m_cmdCopy2;
        private System.Windows.Forms.Label m_lblFrom2;
        private System.Windows.Forms.Label m_lblTo2;
        private LiteTimeSpanUpDown m_cmbObligatoryAttendanceFrom2;
        private LiteTimeSpanUpDown m_cmbObligatoryAttendanceTo2;
        private System.Windows.Forms.Label m_lblUserIncidents;
        private LiteComboBox m_cmbUserIncidents;
        private RadioButtonGroup m_gbShiftType;
        internal System.Windows.Forms.RadioButton m_rbRotative;
        internal System.Windows.Forms.RadioButton m_rbNocturnal;
        internal System.Windows.Forms.RadioButton m_rbDiurnal;
        private LiteComboBox m_cmbJustifyFromStart;
        private LiteComboBox m_cmbJustifyEntryEvent;
        private ImageComboItem ici_SessionStart;
        private ImageComboItem ici_EarlyEntryLimit;
        private ImageComboItem ici_LateEntryLimit;
        private ImageComboItem ici_SessionEnd;
        private ImageComboItem ici_EarlyExitLimit;
        private ImageComboItem ici_LateExitLimit;

        #endregion

        /// <summary>
        /// Opens unique instance form "frmWorkdays" as non modal form, independent from other Forms.
        /// </summary>
        public static void Open()
        {
            // CreateInstance runs first so that Show always has a form to act on, whether an
            // earlier one existed or not.
            CreateInstance();
            m_instance.Show();
        }

        /// <summary>
        /// Opens unique instance form "frmWorkdays" as MDI Child Form to "parent".
        /// </summary>
        /// <param name="parent">MDI parent.</param>
        public static void Open(Form parent)
        {
            CreateInstance();
            // The window state is reset to Normal before it is attached to the parent, so a form
            // that was minimised or maximised comes back in its normal size.
            m_instance.WindowState = FormWindowState.Normal;
            m_instance.MdiParent = parent;
            m_instance.Show();
            m_instance.Activate();
        }

        /// <summary>
        /// Creates unique instance of form.
        /// </summary>
        private static void CreateInstance()
        {
            // Lazy creation keeps one live form. Once ClearInstance has set the field back to
            // null, the next Open or GetInstance call builds a new form.
            if (m_instance == null)
            {
                m_instance = new frmWorkdays();
            }
        }

        /// <summary>
        /// Returns unique instance of form  for modal (ShowDialog) opening, creating it if needed.
        /// </summary>
        public static frmWorkdays GetInstance()
        {
            // Callers that need ShowDialog get the same shared instance that Open uses, not a
            // separate copy.
            CreateInstance();
            return m_instance;
        }

        /// <summary>
        /// Nullifies static variable instance to ensure proper behavior.
        /// </summary>
        protected override void ClearInstance()
        {
            // Without this reset, the static field would keep a reference to a closed form, and
            // later Open calls would try to show it.
            m_instance = null;
        }
        #endregion
        #region Constructor
        public frmWorkdays()
        {
            InitializeComponent();

            // The main table name is built from the base name plus the current company id. The
            // child tables in the save methods use a "[c]" suffix instead.
            m_mainTable = "HORARIOS" + Template.companyId;
            m_udMaxHours.HideWhenDisabled = true;

            // Sets the code length that is allowed for workday ids.
            CodeLength = CodeLengths.WorkdayId;

            this.SetPrivileges();

            // Holds four limits. Each element starts as TimeSpan.Zero.
            m_obligTimeLimits = new TimeSpan[4];

            this.FillBoundsEventStartGroup();
            this.FillBoundsEventEndingGroup();
            this.FillWorkdayTypeGroup();

            // The out-of-bounds events tab is removed every time, whatever the software type.
            m_tcData.TabPages.Remove(m_tpOutOfBoundsEvents);

            // The rounding profile writes its rows to this table when ExecuteSave calls
            // SaveRoundings.
            this.m_roundingProfile.TableName = "HORARIOS_E_S";

            // This runs last so that it can remove tabs and move groups after InitializeComponent
            // has laid them out.
            this.HideOrShowOptions();
        }

        private void HideOrShowOptions()
        {
            // The payroll-related options are kept only when the software type is NameSpace. For
            // any other type they are removed or hidden below.
            bool loadingPayrolls = (Template.m_softwareType == SoftwareType.NameSpace);

            if (!loadingPayrolls)
            {
                // These four tabs are taken out of the tab control, not just hidden, so they
                // cannot be reached in the other software types.
                this.m_tcData.TabPages.Remove(this.m_tpPayroll);
                this.m_tcData.TabPages.Remove(this.m_tpEvents);
                this.m_tcData.TabPages.Remove(this.m_tpObligatoryTime);
                this.m_tcData.TabPages.Remove(this.m_tpRoundings);

                // Shrinking the type group by 23 pixels and moving the three groups below it up by
                // the same amount closes the gap. The form itself is reduced by 32 pixels.
                this.m_gbWorkdayType.Height = this.m_gbWorkdayType.Height - 23;
                this.m_gbFirstSession.Location = new Point(this.m_gbFirstSession.Location.X, this.m_gbFirstSession.Location.Y - 23);
                this.m_gbSecondSession.Location = new Point(this.m_gbSecondSession.Location.X, this.m_gbSecondSession.Location.Y - 23);
                this.m_gbWorkdayLimits.Location = new Point(this.m_gbWorkdayLimits.Location.X, this.m_gbWorkdayLimits.Location.Y - 23);
                this.Height = this.Height - 32;
            }

            // Hiding the rotative option means the rotating-shift branch of IsValid cannot be
            // chosen in the other software types.
            this.m_rbRotative.Visible = loadingPayrolls;
            this.m_chkExtendedWorkday.Visible = loadingPayrolls;
            this.m_chkVariants.Visible = loadingPayrolls;
        }
        
        private string GetMaxHours()
        {
            // Maximum hours count only when the close-at-maximum-hours option is checked. The
            // value is then sent as a minutes string from Utils.Conversor.TimeToMinutes.
            if (this.m_rbCloseMaxHours.Checked)
            {
                return Utils.Conversor.TimeToMinutes(m_udMaxHours.Value).ToString();
            }
            else
            {
                // "0" is the value for the case where the event does not close at a maximum number
                // of hours.
                return "0";
            }
        }
        #endregion
        #region Actions
        /// <summary>
        /// Each step runs only if every earlier step succeeded. The transaction is committed only
        /// when all of them succeed, and any failure, a failed commit included, ends in a rollback.
        /// None of the child rows are kept unless all of them are saved.
        /// </summary>
        protected override bool ExecuteSave(IDB transaction)
        {
            bool saveOk = false;

            this.UseWaitCursor = true;

            // The main workday record is written first through the base template. The child tables
            // that follow are keyed on this.code.
            saveOk = base.ExecuteSave(transaction);

            if (saveOk)
                saveOk = this.SaveRotatives(transaction);

            if (saveOk)
                saveOk = this.SaveVariants(transaction);

            if (saveOk)
                saveOk = this.SavePayrolls(transaction);

            if (saveOk)
                saveOk = this.SaveMaxMinTime(transaction);

            if (saveOk)
                saveOk = this.SaveIncidentsLimits(transaction);

            if (saveOk)
                saveOk = this.m_roundingProfile.SaveRoundings(transaction);

            if (saveOk)
            {
                // The commit result is checked as well, so a failed commit also reaches the
                // rollback below.
                saveOk = transaction.CommitTransaction();
            }

            if (!saveOk)
            {
                transaction.RollbackTransaction();
            }

            this.UseWaitCursor = false;

            return saveOk;
        }

        /// <summary>
        /// Escapa las comillas simples de un valor que se usa en una condición SQL.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // A null value becomes an empty string, and each single quote is doubled. For example,
            // O'Brien becomes O''Brien, so it stays inside the quoted SQL literal.
            return (value ?? string.Empty).Replace("'", "''");
        }

        private bool SaveRotatives(IDB transaction)
        {
            bool saveOk = true;

            // All existing rotative rows for this workday are deleted first, even when the
            // rotative option is not checked. This clears any rotations left from an earlier save.
            saveOk = transaction.TransactionDelete("HORARIO_ROTATIVOS[c]", "IdHorarioPadre = '" + EscapeSqlValue(code) + "'");

            if (this.m_rbRotative.Checked)
            {
                string[] args = new string[] { "IdHorarioPadre", "IdHorario", "IdInterrupcion", "Turno" };

                // The loop stops at the first failed insert, so saveOk carries that failure back
                // to ExecuteSave.
                for (int a = 0; saveOk && a < this.m_tmRotatives.Rows.Count; a++)
                {
                    // The shift number is the row's position counted from 1. Three rows are stored
                    // with Turno values 1, 2 and 3, in the order they appear in the grid.
                    string[] data = new string[] { this.code, this.m_tmRotatives[a, 0].SelectedKey, this.m_tmRotatives[a, 1].SelectedKey, (a + 1).ToString() };

                    saveOk = transaction.TransactionSave("HORARIO_ROTATIVOS[c]", args, data, false);
                }
            }

            return saveOk;
        }

        private bool SaveIncidentsLimits(IDB transaction)
        {
            bool saveOk;
            string[] args = new string[] { "IdHorario", "IdIncidencia", "Desde", "Hasta", "IdTipoDia" };

            // Delete and reinsert: the stored limits for this workday are replaced by whatever the
            // grid holds now.
            saveOk = transaction.TransactionDelete("PERF_INC_LIM[c]", "IdHorario = '" + EscapeSqlValue(code) + "'");

            // The loop bound comes from the m_lvEventValidTimeSlots row count, while the cell
            // values come from m_tmEvents.
            for (int a = 0; saveOk && a < m_lvEventValidTimeSlots.RowCount; a++)
            {
                // Rows with no incident selected are skipped without an error.
                if (!String.IsNullOrEmpty(m_tmEvents[a, 3].SelectedKey))
                {
                    // The from and to cells are cast from Data to TimeSpan, so both must hold a
                    // TimeSpan. The day type is stored last, in IdTipoDia.
                    string[] data = new string[] { this.code,
                                                   m_tmEvents[a, 3].SelectedKey, 
                                                   Utils.Conversor.TimeToString((TimeSpan)m_tmEvents[a, 1].Data), 
                                                   Utils.Conversor.TimeToString((TimeSpan)m_tmEvents[a, 2].Data),
                                                   m_tmEvents[a, 0].SelectedKey
                                                 };
                    saveOk = transaction.TransactionSave("PERF_INC_LIM[c]", args, data, false);
                }
            }

            return saveOk;
        }

        private bool SaveVariants(IDB transaction)
        {
            bool saveOk = true;
            string[] args = new string[] { "IdHorarioPadre", "IdVariante", "Descripcion", "IdHorario" };

            // The current variants are deleted before the grid rows are inserted, so any row
            // removed in the grid also disappears from the table.
            saveOk = transaction.TransactionDelete("HORARIO_VARIANTES[c]", "IdHorarioPadre = '" + EscapeSqlValue(this.code) + "'");
            
            for (int a = 0; saveOk && a < this.m_tmVariants.Rows.Count; a++)
            {
                // A variant row is stored only when it has a workday selected. Its id and
                // description are taken as typed text.
                if (!string.IsNullOrEmpty(this.m_tmVariants[a, 2].SelectedKey))
                {
                    string[] data = new string[] { this.code, m_tmVariants[a, 0].Text, m_tmVariants[a, 1].Text, m_tmVariants[a, 2].SelectedKey };

                    saveOk = transaction.TransactionSave("HORARIO_VARIANTES[c]", args, data, false);
                }
            }

            return saveOk;
        }
        
        private bool SavePayrolls(IDB transaction)
        {
            bool saveOk = true;

            string[] args = new string[] { "IdHorario", "IdCoste", "IdTipoDia" };

            // Cost rows are replaced in full for this workday on every save.
            saveOk = transaction.TransactionDelete("HORARIO_COSTES[c]", "IdHorario = '" + EscapeSqlValue(code) + "'");
                        
            for (int a = 0; saveOk && a < this.m_tmPayroll.Rows.Count; a++)
            {
                // A cost row needs both a cost and a day type. Half-filled rows are skipped, not
                // reported.
                if (!string.IsNullOrEmpty(this.m_tmPayroll[a, 0].SelectedKey) && !string.IsNullOrEmpty(this.m_tmPayroll[a, 1].SelectedKey))
                {
                    string[] data = new string[] { this.code, m_tmPayroll[a, 0].SelectedKey, m_tmPayroll[a, 1].SelectedKey };

                    saveOk = transaction.TransactionSave("HORARIO_COSTES[c]", args, data, false);
                }
            }

            return saveOk;
        }

        private bool SaveMaxMinTime(IDB transaction)
        {
            bool saveOk = true;
            string[] args = new string[] { "IdHorario", 
                                           "IdIncidenciaControlar", 
                                           "IdIncidenciaActualizar", 
                                           "Maximo", 
                                           "ForzarMinimo", 
                                           "Tiempo", 
                                           "TiempoReal" };      

            // Delete and reinsert, as in the other child tables. The loop ends early when an
            // insert fails.
            saveOk = transaction.TransactionDelete("HORARIO_INCIDENCIAS[c]", "IdHorario = '" + EscapeSqlValue(code) + "'");

            for (int a = 0; saveOk && a < this.m_tmMaxMinTime.Rows.Count; a++)
            {
                // Rows without both the incident to control and the incident to update are left
                // out.
                if (!string.IsNullOrEmpty(this.m_tmMaxMinTime[a, 0].SelectedKey) && !string.IsNullOrEmpty(this.m_tmMaxMinTime[a, 1].SelectedKey))
                {
                    // The two check boxes are stored through BoolToString. The time cell is stored
                    // as a minutes string, so column 4 must hold a TimeSpan.
                    string[] data = new string[] { this.code, 
                                                   m_tmMaxMinTime[a, 0].SelectedKey, 
                                                   m_tmMaxMinTime[a, 1].SelectedKey, 
                                                   m_tmMaxMinTime[a, 2].SelectedKey, 
                                                   Utils.Conversor.BoolToString(m_tmMaxMinTime[a, 3].Checked),
                                                   Utils.Conversor.TimeToMinutes((TimeSpan)m_tmMaxMinTime[a, 4].Data).ToString(),
                                                   Utils.Conversor.BoolToString(m_tmMaxMinTime[a, 5].Checked)};
                    saveOk = transaction.TransactionSave("HORARIO_INCIDENCIAS[c]", args, data, false);
                }
            }

            return saveOk;
        }
        #endregion
        #region Checking
        /// <summary>
        /// Valida la ventana de mantenimiento de tipos de jornadas.
        /// </summary>
        /// <returns>True si todos los campos son correctos, false de lo contrario.</returns>
        private bool IsValidWorkday()
        {
            bool isValid = true;

            // The blank-field check comes first. The ordering checks below compare .Value, and
            // they only run once every first-session field has a value.
            isValid = NoInvalidNullValues();

            if (isValid)
            {
                // Only the day and night shift types get an ordering check. Any other case keeps
                // the result of the blank-field check alone.
                if (m_rbDiurnal.Checked)
                {
                    isValid = IsValidDayShift();
                }
                else if (m_rbNocturnal.Checked)
                {
                    isValid = IsValidNightShift();
                }
            }
            return isValid;
        }

        /// <summary>
        /// Valida un turno rotativo.
        /// </summary>
        /// <returns>True si los datos son correctos, false de lo contrario.</returns>
        private bool IsValidRotatingShift()
        {
            bool isValid;

            // A rotating workday needs at least one shift row, and that is the only thing checked
            // here. The error text goes to BD.IDB.Err.Description, not to a message box.
            if (this.m_tmRotatives.Rows.Count > 0)
            {
                isValid = true;
            }
            else
            {
                BD.IDB.Err.Description = MessageBoxText.InvalidRotatingShift;
                isValid = false;
            }

            return isValid;
        }

        protected override bool IsValid()
        {
            bool valid;

            // A rotating workday skips the session, limit and obligatory-time checks. Only the
            // code, the description and the presence of shift rows are checked.
            if (m_rbRotative.Checked)
            {
                valid = m_txtCode.CheckErrors();

                // The &= operator evaluates both sides on bool, so every check still runs after an
                // earlier one has failed. Each invalid control gets its error marker in the same
                // pass.
                valid &= m_txtDescription.CheckErrors();

                valid &= IsValidRotatingShift();
            }
            else
            {
                valid = base.IsValid();

                // The base checks, the session checks and the obligatory-time checks all run, and
                // the final result is false if any of them fails.
                valid &= IsValidWorkday();

                valid &= this.ValidateObligatoryTimes();
            }

            return valid;
        }

        private bool NoInvalidNullValues()
        {
            // Each field is tested on its own rather than stopping at the first blank, so all
            // seven first-session fields are marked at once. Second-session fields are not checked
            // here.
            bool valid = true;

            if (m_udTotalTime1.IsNull)
            {
                m_udTotalTime1.SetError(Miscelanea.NoBlankField);
                valid = false;
            }

            if (m_udEarlyEntry1.IsNull)
            {
                m_udEarlyEntry1.SetError(Miscelanea.NoBlankField);
                valid = false;
            }

            if (m_udLateEntry1.IsNull)
            {
                m_udLateEntry1.SetError(Miscelanea.NoBlankField);
                valid = false;
            }

            if (m_udEarlyExit1.IsNull)
            {
                m_udEarlyExit1.SetError(Miscelanea.NoBlankField);
                valid = false;
            }

            if (m_udLateExit1.IsNull)
            {
                m_udLateExit1.SetError(Miscelanea.NoBlankField);
                valid = false;
            }

            if (m_udExit1.IsNull)
            {
                m_udExit1.SetError(Miscelanea.NoBlankField);
                valid = false;
            }

            if (m_udEntry1.IsNull)
            {
                m_udEntry1.SetError(Miscelanea.NoBlankField);
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Comprueba que una jornada nocturna es válida y alerta de los campos erroneos.
        /// </summary>
        /// <returns>true si la jornada es válida, false de lo contrario.</returns>
        private bool IsValidNightShift()
        {
            bool valid = false;

            // Only the order of the entry fields is checked here. The exit fields of the first
            // session are not compared with each other.
            if ((m_udEntry1.Value <= m_udLateEntry1.Value)
                || (m_udEntry1.Value >= m_udLateEntry1.Value && m_udEarlyEntry1.Value <= m_udEntry1.Value))
            {
                // For a night shift the lower limit must be at or after the upper limit, which
                // means the limits cross midnight. For example, lower 21:00 and upper 07:00. The
                // lower limit must also not be later than the early entry. The late exit must be
                // within the upper limit unless a second-session exit is filled in.
                if (m_udLowerLimit.Value >= m_udUpperLimit.Value && m_udLowerLimit.Value <= m_udEarlyEntry1.Value
                    && (!m_udExit2.IsNull || m_udLateExit1.Value <= m_udUpperLimit.Value))
                {
                    valid = true;
                }
            }

            if (valid)
            {
                // The second session is checked only when its late-entry field has a value.
                // Otherwise the first-session result stands.
                if (!m_udLateEntry2.IsNull)
                {
                    valid = false;

                    // Both the entry and the early entry must be no later than the late entry. The
                    // late exit of the second session must stay within the upper limit.
                    if (m_udEntry2.Value <= m_udLateEntry2.Value && m_udEarlyEntry2.Value <= m_udLateEntry2.Value &&
                        m_udLateExit2.Value <= m_udUpperLimit.Value)
                    {
                        valid = true;
                    }

                    if (!valid)
                    {
                        MessageBox.Show(MessageBoxText.SecondSessionError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The focus moves to the first field of the session that failed, so the
                        // user starts correcting from there.
                        m_udEarlyEntry2.Focus();
                    }
                }
            }
            else
            {
                MessageBox.Show(MessageBoxText.FirstSessionError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_udEarlyEntry1.Focus();
            }

            return valid;
        }

        /// <summary>
        /// Comprueba que una jornada diurna es válida y alerta de los campos erroneos.
        /// </summary>
        /// <returns>true si la jornada es válida, false de lo contrario.</returns>
        private bool IsValidDayShift()
        {
            bool valid = false;
            
            // A valid day shift needs earlyExit1 <= exit1 <= lateExit1 <= upper limit, lower limit
            // <= earlyEntry1, and entry1 <= lateEntry1. For example, with lower 06:00, early entry
            // 07:00, entry 08:00, late entry 08:15, early exit 14:45, exit 15:00, late exit 15:30
            // and upper 18:00, every test passes.
            if (m_udLateExit1.Value >= m_udExit1.Value && m_udExit1.Value >= m_udEarlyExit1.Value && m_udLateExit1.Value >= m_udEarlyExit1.Value
                && m_udUpperLimit.Value >= m_udLateExit1.Value && m_udLowerLimit.Value <= m_udEarlyEntry1.Value && m_udEntry1.Value <= m_udLateEntry1.Value)
            {
                valid = true;
            }

            if (valid)
            {
                if (!noSecondSession)
                {
                    valid = false;

                    // The second session must start after the first exit and end after its own
                    // entry. Each limit test joins its two bounds with &&, so both bounds must
                    // be satisfied.
                    if (m_udExit2.Value > m_udEntry2.Value && m_udExit1.Value < m_udEntry2.Value)
                    {
                        // For example, with exit1 14:00, early entry2 15:45, entry2 16:00, late
                        // entry2 16:15, early exit2 18:45, exit2 19:00 and late exit2 19:30, all
                        // three conditions hold.
                        if (m_udEntry2.Value >= m_udEarlyEntry2.Value && m_udEntry2.Value <= m_udLateEntry2.Value)
                        {
                            if (m_udExit2.Value >= m_udEarlyExit2.Value && m_udExit2.Value <= m_udLateExit2.Value)
                            {
                                valid = true;
                            }
                        }
                    }

                    if (!valid)
                    {
                        MessageBox.Show(MessageBoxText.SecondSessionError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_udEarlyEntry2.Focus();
                    }
                }
            }
            else
            {
                // If the first session fails, the second session is not checked, and this is the
                // only message shown.
                MessageBox.Show(MessageBoxText.FirstSessionError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_udEarlyEntry1.Focus();
            }

            return valid;
        }

        /// <summary>
        /// Returns true when the slot from newStart to newEnding clashes with another row of the
        /// same day type. The row at index row is skipped, so a slot being edited is not compared
        /// with itself.
        /// </summary>
        private bool IncidentOverlaps(string newStart, string newEnding, string dayType, int row)
        {
            for (int a = 0; a < this.m_tmEvents.Rows.Count; a++)
            {

                if (a != row)
                {
                    // A row with a blank day type, time or incident counts as a clash. An
                    // incomplete row blocks any new slot until it is filled in or removed.
                    if (m_tmEvents[a, 0].SelectedKey == string.Empty || m_tmEvents[a, 1].Text == string.Empty || m_tmEvents[a, 2].Text == string.Empty
                        || m_tmEvents[a, 3].SelectedKey == string.Empty)
                    {
                        return true;
                    }
                    else if (m_tmEvents[a, 0].SelectedKey == dayType)
                    {
                        // The times are compared as Text strings with string.Compare. This follows
                        // time order only while the text keeps a fixed, zero-padded format such as
                        // 08:00.
                        string currentStart = m_tmEvents[a, 1].Text;
                        string currentEnding = m_tmEvents[a, 2].Text;

                        // El caso currentstart > currentending es válido

                        if (string.Compare(currentStart, currentEnding) > 0)
                        {
                            // The existing slot crosses midnight, for example 22:00 to 06:00. A
                            // new slot clashes if it starts by 06:00, ends at or after 22:00, or
                            // crosses midnight itself.
                            if (string.Compare(newStart, currentEnding) <= 0 || string.Compare(currentStart, newEnding) <= 0 ||
                                string.Compare(newEnding, newStart) < 0)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // For a slot that stays within one day, a clash means the new start or
                            // the new end falls inside the existing range, with both ends
                            // included. For example, with 08:00–12:00 already stored, a new slot
                            // of 11:00–13:00 returns true because 11:00 lies inside it.
                            if (string.Compare(currentStart, newStart) <= 0 && string.Compare(newStart, currentEnding) <= 0
                                || string.Compare(currentStart, newEnding) <= 0 && string.Compare(newEnding, currentEnding) <= 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the obligatory window from startTime2 to endTime2 lies inside the
        /// session from startTime1 to endTime1. The time controls are placed on today's date so
        /// that they can be compared as DateTime values.
        /// </summary>
        private bool TimesOverlap(LiteTimeSpanUpDown startTime1, LiteTimeSpanUpDown endTime1, LiteTimeSpanUpDown startTime2, LiteTimeSpanUpDown endTime2)
        {
            bool valid = true;
            DateTime session1Entry = Utils.Conversor.MergeDateTime(DateTime.Now.Date, startTime1.Value);
            DateTime session1Exit = Utils.Conversor.MergeDateTime(DateTime.Now.Date, endTime1.Value);
            DateTime obligStart = Utils.Conversor.MergeDateTime(DateTime.Now.Date, startTime2.Value);
            DateTime obligEnd = Utils.Conversor.MergeDateTime(DateTime.Now.Date, endTime2.Value);

            // A session whose exit is earlier than its entry crosses midnight, so the exit is
            // moved to the next day.
            if (session1Entry > session1Exit)
            {
                session1Exit = session1Exit.AddDays(1);
            }

            if (obligStart > obligEnd)
            {
                obligEnd = obligEnd.AddDays(1);
            }
            else if (obligStart < session1Entry && obligEnd < session1Entry)
            {
                obligStart = obligStart.AddDays(1);
                obligEnd = obligEnd.AddDays(1);
            }

            // The start and end bounds are checked separately, so both obligatory controls can be
            // marked in one call.
            if (session1Entry > obligStart)
            {
                startTime2.SetError(Miscelanea.ObligTimeBeforeSessionStart);
                valid = false;
            }

            if (session1Exit < obligEnd)
            {
                endTime2.SetError(Miscelanea.ObligTimeAfterSessionEnding);
                valid = false;
            }

            return valid;
        }

        private bool ValidateObligatoryTimes()
        {
            // When obligatory attendance is off, none of these fields are checked, and any values
            // left in them are ignored.
            if (!this.m_chkObligatoryAttendance.Checked)
            {
                return true;
            }
            
            bool valid = true;

            // A user incident has to be chosen before any attendance window is checked. If none is
            // chosen, the window checks are skipped.
            if (m_cmbUserIncidents.SelectedIndex == -1)
            {
                this.m_cmbUserIncidents.SetError(Miscelanea.NoBlankField);
                valid = false;
            }

            // A window is checked only when its From field has a value. The first window is tested
            // against the first session.
            if (valid && !this.m_cmbObligatoryAttendanceFrom1.IsNull)
            {
                valid = this.TimesOverlap(this.m_udEntry1, this.m_udExit1, this.m_cmbObligatoryAttendanceFrom1, this.m_cmbObligatoryAttendanceTo1);
            }

            // The second window is tested against the second session, and only when the first
            // check passed, so at most one window's errors are marked at a time.
            if (valid && !this.m_cmbObligatoryAttendanceFrom2.IsNull)
            {
                valid = this.TimesOverlap(this.m_udEntry2, this.m_udExit2, this.m_cmbObligatoryAttendanceFrom2, this.m_cmbObligatoryAttendanceTo2);
            }

            if (!valid)
            {
                // One warning covers all the failures above. The specific reason shows as the
                // error marker on the control concerned.
                MessageBox.Show(MessageBoxText.WrongObligatoryTime, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return valid;
        }
        #endregion
    }
}
