/*
 * A modal dialog takes part of the time available on a payroll item for one date and either
 * deletes it or moves it to another payroll item, handing the choice back as a PayrollMove. Open
 * puts the source item id, date and available time on a cached form before showing it. When
 * loading completes, the target items (minus the source) and the two actions are filled in, and
 * the action combo shows the target controls only for a move. AcceptMethod closes the dialog only
 * after validation passes, and ClearInstance turns the control values into the move that Open
 * returns.
 */
#region Using

using System;
using System.Windows.Forms;
using static BD.IDB;
using NorreTra.Databases;
using DrasaNix;
using LiteControls.Forms;
using NorreTra.ExtensionMethods;
using ExtensionMethods;
using DrasaNix.Enums;

#endregion



namespace ZallaTec.Formularios.Payroll
{
    /// <inheritdoc />
    public class frmPayrollEditing : NakedInputForm
    {
        /// <summary>
        /// Built by ClearInstance from the control values; Open reads it once the dialog has
        /// closed.
        /// </summary>
        private PayrollMove m_payrollMove;

        private DateTime m_date;

        /// <summary>
        /// Set by Open before the dialog is shown, because LoadItems reads it to leave the source
        /// item out of the targets; it also becomes the move's source.
        /// </summary>
        private string m_sourcePayrollItemId;

        /// <summary>
        /// Shared by GetInstance and Open; Open sets it back to null after every dialog.
        /// </summary>
        private static frmPayrollEditing m_instance;

        private System.ComponentModel.IContainer components;

        private LiteComboBox m_cmbPayrollItem;

        private Label m_lblTake;

        private LiteComboBox m_cmbAction;

        private LiteGroup m_gbPayrollEditing;

        private LiteTimeSpanUpDown m_udTimeTaken;

        private Label m_lblAnd;

        private Label m_lblTo;

        private LiteTimeSpanUpDown m_udAvailable;

        private Label m_lblAvailableTime;

        /// <summary>
        /// Creates the form on the first call and returns that same form until Open clears the
        /// field.
        /// </summary>
        public static frmPayrollEditing GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmPayrollEditing();
            }

            return m_instance;
        }

        /// <summary>
        /// payrollTime becomes the upper bound that IsValid enforces; for example, 02:00 available
        /// rejects a taken time of 02:30.
        /// </summary>
        public static DialogResult Open(DateTime date, string payrollItemId, TimeSpan payrollTime, out PayrollMove payrollMove)
        {
            GetInstance().m_sourcePayrollItemId = payrollItemId;
            GetInstance().m_date = date;
            GetInstance().m_udAvailable.Value = payrollTime;
            var result = GetInstance().ShowDialog();
            // Read through m_instance rather than GetInstance() so the result comes from the same
            // form that was just shown, before the field is cleared.
            payrollMove = m_instance.m_payrollMove;
            // Clearing the cached instance makes the next Open build a fresh form, so the combos,
            // time values and move from this call never carry over.
            m_instance = null;
            return result;
        }

        /// <inheritdoc />
        protected override void ClearInstance()
        {

            // Builds the move from the current control values; the action key is parsed back to
            // the Action enum it was stored from in LoadActions.
            var timeTaken = m_udTimeTaken.Value;
            var action = (Action)m_cmbAction.SelectedKey.ToInt();
            var payrollItem = m_cmbPayrollItem.SelectedKey;
            // Strips the key prefix from the display text so only the item name is kept; e.g. key
            // "12" with text "12 - Overtime" yields "Overtime". If the text lacks that exact
            // prefix it is kept whole.
            var payrollItemText = m_cmbPayrollItem.Text.Replace(m_cmbPayrollItem.SelectedKey + " - ", string.Empty);
            m_payrollMove = new PayrollMove(m_date, timeTaken, action, m_sourcePayrollItemId, payrollItem, payrollItemText);
        }

        public frmPayrollEditing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to LoadComplete in InitializeComponent.
        /// </summary>
        private void frmPayrollEditing_LoadComplete(object sender, EventArgs e)
        {

            var payrollItemResult = LoadItems();
            LoadActions();
            // The actions are still loaded when the item query fails, so the form stays usable for
            // deleting; only the error is reported.
            if (!payrollItemResult)
                MessageBox.Show(Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// IsValid reads the visibility set here, so switching back to delete also drops the
        /// requirement for a target item.
        /// </summary>
        private void m_cmdAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            var isMoved = m_cmbAction.SelectedKey.ToInt() == (int) Action.Move;
            m_lblTo.Visible = isMoved;
            m_cmbPayrollItem.Visible = isMoved;
        }

        private bool IsValid()
        {
            var isValid = true;
            // The comparison is strict, so taking exactly all of the available time passes; for
            // example, 01:30 taken from 01:30 is allowed.
            if (m_udAvailable.Value < m_udTimeTaken.Value)
            {
                isValid = false;
                m_udTimeTaken.SetError("El tiempo tomado no puede ser mayor que el tiempo disponible");
            }
            // Zero is rejected separately from the upper bound because 0 is never greater than the
            // available time and would pass that check.
            if (m_udTimeTaken.Value.TotalMinutes == 0)
            {
                isValid = false;
                m_udTimeTaken.SetError("El tiempo tomado no puede ser 0");
            }
            // The target item is required only when the combo is visible, which is when the action
            // is Move; a delete needs no target.
            if (m_cmbPayrollItem.SelectedIndex == -1 && m_cmbPayrollItem.Visible)
            {
                isValid = false;
                m_cmbPayrollItem.SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
            }

            // Every check runs, instead of returning at the first failure, so all the failing
            // controls are marked in one pass.
            return isValid;
        }

        private void LoadActions()
        {

            m_cmbAction.Items.Clear();
            // The keys are the numeric enum values formatted with "d", which the handler and
            // ClearInstance turn back into numbers with ToInt.
            m_cmbAction.AddItem("Eliminarlo", Action.Dispose.ToString("d"));
            m_cmbAction.AddItem("Moverlo", Action.Move.ToString("d"));
            // Selecting the first entry raises SelectedIndexChanged, which hides the target
            // controls for the default delete action.
            m_cmbAction.SelectedIndex = 0;
        }

        private bool LoadItems()
        {

            // The returned flag reports whether the query succeeded; the loop still adds whatever
            // items came back.
            var bResult = FormattedFormTemplate.ComboManager.GetComboItems(out ImageComboItem[] comboItems, ComboItems.PayrollItems);
            foreach (var comboItem in comboItems)
            {
                // The source item is left out, so a move can never target the item the time is
                // taken from.
                if (comboItem.Key != m_sourcePayrollItemId) m_cmbPayrollItem.AddItem(comboItem);
            }

            return bResult;
        }

        /// <inheritdoc />
        public override void AcceptMethod()
        {
            // When validation fails, the dialog stays open with the error marks showing.
            if (!IsValid()) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <inheritdoc />
        public override void CancelMethod()
        {
            // Open still returns the move field, so callers should check for DialogResult.Cancel
            // before using it.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both time controls start at zero, and the action handler is attached after the combo's
        /// index is set to -1, so that initial assignment does not run it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayrollEditing));
            this.m_cmbPayrollItem = new DrasaNix.LiteComboBox();
            this.m_lblTake = new System.Windows.Forms.Label();
            this.m_cmbAction = new DrasaNix.LiteComboBox();
            this.m_gbPayrollEditing = new DrasaNix.LiteGroup();
            this.m_lblTo = new System.Windows.Forms.Label();
            this.m_udAvailable = new DrasaNix.LiteTimeSpanUpDown();
            this.m_udTimeTaken = new DrasaNix.LiteTimeSpanUpDown();
            this.m_lblAnd = new System.Windows.Forms.Label();
            this.m_lblAvailableTime = new System.Windows.Forms.Label();
            this.m_gbPayrollEditing.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // m_cmbPayrollItem
            // 
            this.m_cmbPayrollItem.DbField = null;
            this.m_cmbPayrollItem.DroppedDown = false;
            this.m_cmbPayrollItem.InvalidateStyles = false;
            this.m_cmbPayrollItem.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbPayrollItem, "m_cmbPayrollItem");
            this.m_cmbPayrollItem.MaxDropDownItems = 8;
            this.m_cmbPayrollItem.Name = "m_cmbPayrollItem";
            this.m_cmbPayrollItem.SelectedIndex = -1;
            this.m_cmbPayrollItem.SelectedItem = null;
            this.m_cmbPayrollItem.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_cmbPayrollItem.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_cmbPayrollItem.StyleDisabled.BorderWidth = 2;
            this.m_cmbPayrollItem.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPayrollItem.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.NoColor;
            this.m_cmbPayrollItem.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_cmbPayrollItem.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbPayrollItem.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbPayrollItem.StyleError.BorderWidth = 2;
            this.m_cmbPayrollItem.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPayrollItem.StyleError.GradientStyle = DrasaNix.GradientStyle.NoColor;
            this.m_cmbPayrollItem.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cmbPayrollItem.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbPayrollItem.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_cmbPayrollItem.StyleFocused.BorderWidth = 2;
            this.m_cmbPayrollItem.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPayrollItem.StyleFocused.GradientStyle = DrasaNix.GradientStyle.NoColor;
            this.m_cmbPayrollItem.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_cmbPayrollItem.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbPayrollItem.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_cmbPayrollItem.StyleNormal.BorderWidth = 2;
            this.m_cmbPayrollItem.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cmbPayrollItem.StyleNormal.GradientStyle = DrasaNix.GradientStyle.NoColor;
            this.m_cmbPayrollItem.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // m_lblTake
            // 
            resources.ApplyResources(this.m_lblTake, "m_lblTake");
            this.m_lblTake.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTake.Name = "m_lblTake";
            // 
            // m_cmbAction
            // 
            this.m_cmbAction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmbAction.DbField = null;
            this.m_cmbAction.DroppedDown = false;
            this.m_cmbAction.InvalidateStyles = false;
            this.m_cmbAction.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbAction, "m_cmbAction");
            this.m_cmbAction.MaxDropDownItems = 8;
            this.m_cmbAction.Name = "m_cmbAction";
            this.m_cmbAction.SelectedIndex = -1;
            this.m_cmbAction.SelectedItem = null;
            this.m_cmbAction.SelectedIndexChanged += new System.EventHandler(this.m_cmdAction_SelectedIndexChanged);
            // 
            // m_gbPayrollEditing
            // 
            this.m_gbPayrollEditing.BackColor = System.Drawing.Color.Transparent;
            this.m_gbPayrollEditing.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbPayrollEditing.BackgroundTexture")));
            this.m_gbPayrollEditing.Controls.Add(this.m_lblTo);
            this.m_gbPayrollEditing.Controls.Add(this.m_udAvailable);
            this.m_gbPayrollEditing.Controls.Add(this.m_udTimeTaken);
            this.m_gbPayrollEditing.Controls.Add(this.m_lblAnd);
            this.m_gbPayrollEditing.Controls.Add(this.m_lblAvailableTime);
            this.m_gbPayrollEditing.Controls.Add(this.m_lblTake);
            this.m_gbPayrollEditing.Controls.Add(this.m_cmbAction);
            this.m_gbPayrollEditing.Controls.Add(this.m_cmbPayrollItem);
            this.m_gbPayrollEditing.HeaderPosition = DrasaNix.Enums.HeaderPosition.Left;
            this.m_gbPayrollEditing.HeaderSize = 20;
            this.m_gbPayrollEditing.Icon = null;
            this.m_gbPayrollEditing.InvalidateStyles = false;
            resources.ApplyResources(this.m_gbPayrollEditing, "m_gbPayrollEditing");
            this.m_gbPayrollEditing.Name = "m_gbPayrollEditing";
            this.m_gbPayrollEditing.StyleDisabled.Body.Angle = 90;
            this.m_gbPayrollEditing.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbPayrollEditing.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbPayrollEditing.StyleDisabled.Body.Style = DrasaNix.GradientStyle.NoColor;
            this.m_gbPayrollEditing.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbPayrollEditing.StyleDisabled.BorderWidth = 0;
            this.m_gbPayrollEditing.StyleDisabled.Header.Angle = 90;
            this.m_gbPayrollEditing.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbPayrollEditing.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbPayrollEditing.StyleDisabled.Header.Style = DrasaNix.GradientStyle.NoColor;
            this.m_gbPayrollEditing.StyleDisabled.ShowSeparator = false;
            this.m_gbPayrollEditing.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbPayrollEditing.StyleNormal.Body.Angle = 90;
            this.m_gbPayrollEditing.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbPayrollEditing.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbPayrollEditing.StyleNormal.Body.Style = DrasaNix.GradientStyle.NoColor;
            this.m_gbPayrollEditing.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbPayrollEditing.StyleNormal.BorderWidth = 0;
            this.m_gbPayrollEditing.StyleNormal.Header.Angle = 90;
            this.m_gbPayrollEditing.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbPayrollEditing.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbPayrollEditing.StyleNormal.Header.Style = DrasaNix.GradientStyle.NoColor;
            this.m_gbPayrollEditing.StyleNormal.ShowSeparator = false;
            this.m_gbPayrollEditing.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbPayrollEditing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTo
            // 
            resources.ApplyResources(this.m_lblTo, "m_lblTo");
            this.m_lblTo.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTo.Name = "m_lblTo";
            // 
            // m_udAvailable
            // 
            this.m_udAvailable.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udAvailable.DbField = null;
            this.m_udAvailable.DefaultDataType = DrasaNix.DataType.String;
            resources.ApplyResources(this.m_udAvailable, "m_udAvailable");
            this.m_udAvailable.HideWhenDisabled = false;
            this.m_udAvailable.InvalidateStyles = false;
            this.m_udAvailable.IsDbNullable = false;
            this.m_udAvailable.IsNull = false;
            this.m_udAvailable.IsNullable = false;
            this.m_udAvailable.Name = "m_udAvailable";
            this.m_udAvailable.StyleButtonsClick.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_udAvailable.StyleButtonsClick.BorderWidth = 0;
            this.m_udAvailable.StyleButtonsClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udAvailable.StyleButtonsClick.GradientInfo.Angle = 90;
            this.m_udAvailable.StyleButtonsClick.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_udAvailable.StyleButtonsClick.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_udAvailable.StyleButtonsClick.GradientInfo.Style = DrasaNix.GradientStyle.NoColor;
            this.m_udAvailable.StyleButtonsClick.TextColor = System.Drawing.Color.Black;
            this.m_udAvailable.StyleButtonsDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.m_udAvailable.StyleButtonsDisabled.BorderWidth = 0;
            this.m_udAvailable.StyleButtonsDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udAvailable.StyleButtonsDisabled.GradientInfo.Angle = 90;
            this.m_udAvailable.StyleButtonsDisabled.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_udAvailable.StyleButtonsDisabled.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_udAvailable.StyleButtonsDisabled.GradientInfo.Style = DrasaNix.GradientStyle.NoColor;
            this.m_udAvailable.StyleButtonsDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.m_udAvailable.StyleButtonsNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_udAvailable.StyleButtonsNormal.BorderWidth = 0;
            this.m_udAvailable.StyleButtonsNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udAvailable.StyleButtonsNormal.GradientInfo.Angle = 90;
            this.m_udAvailable.StyleButtonsNormal.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_udAvailable.StyleButtonsNormal.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_udAvailable.StyleButtonsNormal.GradientInfo.Style = DrasaNix.GradientStyle.NoColor;
            this.m_udAvailable.StyleButtonsNormal.TextColor = System.Drawing.Color.Black;
            this.m_udAvailable.StyleButtonsOver.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.m_udAvailable.StyleButtonsOver.BorderWidth = 0;
            this.m_udAvailable.StyleButtonsOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_udAvailable.StyleButtonsOver.GradientInfo.Angle = 90;
            this.m_udAvailable.StyleButtonsOver.GradientInfo.Color1 = System.Drawing.Color.Transparent;
            this.m_udAvailable.StyleButtonsOver.GradientInfo.Color2 = System.Drawing.Color.Transparent;
            this.m_udAvailable.StyleButtonsOver.GradientInfo.Style = DrasaNix.GradientStyle.NoColor;
            this.m_udAvailable.StyleButtonsOver.TextColor = System.Drawing.Color.Black;
            this.m_udAvailable.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_udAvailable.StyleDisabled.BorderWidth = 2;
            this.m_udAvailable.StyleDisabled.DrawInnerButtons = true;
            this.m_udAvailable.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_udAvailable.StyleDisabled.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo")));
            this.m_udAvailable.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_udAvailable.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_udAvailable.StyleError.BorderWidth = 2;
            this.m_udAvailable.StyleError.DrawInnerButtons = true;
            this.m_udAvailable.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_udAvailable.StyleError.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo1")));
            this.m_udAvailable.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_udAvailable.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.m_udAvailable.StyleFocused.BorderWidth = 2;
            this.m_udAvailable.StyleFocused.DrawInnerButtons = true;
            this.m_udAvailable.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_udAvailable.StyleFocused.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo2")));
            this.m_udAvailable.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_udAvailable.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_udAvailable.StyleNormal.BorderWidth = 2;
            this.m_udAvailable.StyleNormal.DrawInnerButtons = true;
            this.m_udAvailable.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_udAvailable.StyleNormal.GradientInfo = ((DrasaNix.GradientInfo)(resources.GetObject("resource.GradientInfo3")));
            this.m_udAvailable.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_udAvailable.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Seconds;
            this.m_udAvailable.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_udTimeTaken
            // 
            this.m_udTimeTaken.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_udTimeTaken.DbField = null;
            this.m_udTimeTaken.DefaultDataType = DrasaNix.DataType.String;
            this.m_udTimeTaken.HideWhenDisabled = false;
            this.m_udTimeTaken.InvalidateStyles = false;
            this.m_udTimeTaken.IsDbNullable = false;
            this.m_udTimeTaken.IsNull = false;
            this.m_udTimeTaken.IsNullable = false;
            resources.ApplyResources(this.m_udTimeTaken, "m_udTimeTaken");
            this.m_udTimeTaken.Name = "m_udTimeTaken";
            this.m_udTimeTaken.TimeSpanSaveMethod = DrasaNix.TimeSpanSaveMethod.Seconds;
            this.m_udTimeTaken.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_lblAnd
            // 
            resources.ApplyResources(this.m_lblAnd, "m_lblAnd");
            this.m_lblAnd.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAnd.Name = "m_lblAnd";
            // 
            // m_lblAvailableTime
            // 
            resources.ApplyResources(this.m_lblAvailableTime, "m_lblAvailableTime");
            this.m_lblAvailableTime.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAvailableTime.Name = "m_lblAvailableTime";
            // 
            // frmPayrollEditing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbPayrollEditing);
            this.Name = "frmPayrollEditing";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.frmPayrollEditing_LoadComplete);
            this.Controls.SetChildIndex(this.m_cmdAccept, 0);
            this.Controls.SetChildIndex(this.m_cmdCancel, 0);
            this.Controls.SetChildIndex(this.m_gbPayrollEditing, 0);
            this.m_gbPayrollEditing.ResumeLayout(false);
            this.m_gbPayrollEditing.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
