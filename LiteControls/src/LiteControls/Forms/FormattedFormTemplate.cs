/*
 * Base form that styles every control placed on it using one shared set of static styles, and
 * rewrites the "[departmentLabel]" and "[centerLabel]" placeholders in captions. The constructor
 * runs InitializeComponent first, which wires LoadComplete and FormClosed. It then runs
 * CreateDefaults, where the static styles can be filled, and only then copies the application
 * gradient onto the form. Each control added to the form goes through OnControlAdded into
 * SetFormat, which recurses into its children. Containers also get a ControlAdded hook, so
 * controls added to them later pass through Form_ControlAdded and are styled too. On load, and
 * through RefreshMethod, FillCombosAndListviews repopulates the form's lists, and closing the form
 * calls ClearInstance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LiteControls.Renderers;
using XPTable.Renderers;
using DrasaNix;
using NorreTra.Databases;
using LiteControls.Properties;
using Button = DrasaNix.Button;
using ComboBox = DrasaNix.ComboBox;

namespace LiteControls.Forms
{
    /// <summary>
    /// Base form that applies the application's shared styles to every control
    /// added to it. It also replaces the "[departmentLabel]" and "[centerLabel]"
    /// placeholders in control captions with the configured labels, and refreshes
    /// combos and lists once the form has finished loading.
    /// </summary>
    public class FormattedFormTemplate : Template
    {
        #region Fields

        // Styles
        protected static Color m_greenLight = Color.FromArgb(121, 188, 40);
        /// <summary>
        /// Fixed palette and font, static so every form built on this template shares the same
        /// values; of these, SetFormat uses m_greenLight for table selection and m_font for table
        /// headers, and the constructor uses m_font for the form.
        /// </summary>
        protected static Color m_greenMedium = Color.FromArgb(97, 149, 29);
        protected static Color m_greenDark = Color.FromArgb(69, 106, 21);
        protected static Color m_greyDark = Color.FromArgb(180, 180, 180);

        protected static Color m_grey = Color.FromArgb(200, 200, 200);
        protected static Color m_colorNormalBackground = Color.FromArgb(120, 120, 120);
        protected static Color m_colorDisabledText = Color.FromArgb(160, 160, 160);
        protected static Color m_colorDisabledBackground = Color.FromArgb(200, 200, 200);
        protected static Color m_red = Color.FromArgb(170, 0, 0);
        protected static Color m_redDark = Color.FromArgb(120, 0, 0);
        /// <summary>
        /// One Font instance shared by all forms and every LiteTable header; it is created once per
        /// process, not per form.
        /// </summary>
        protected static Font m_font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));



        /// <summary>
        /// Nothing in this class assigns these style fields. CreateDefaults, called from the
        /// constructor, is the hook where they can be set before any control is styled. SetFormat
        /// hands out whatever they hold at the moment it runs, so changing them later affects only
        /// controls styled afterwards.
        /// </summary>
        protected static StyleButtonProperty m_toolbarButtonClickStyle;
        protected static StyleButtonProperty m_toolbarButtonDisabledStyle;
        protected static StyleButtonProperty m_toolbarButtonOverStyle;
        protected static StyleButtonProperty m_toolbarButtonNormalStyle;
        protected static StyleToolBarProperty m_toolbarEnabledStyle;
        protected static GradientHeaderRenderer m_headerRenderer;
        protected static GradientHeaderRenderer m_disabledHeaderRenderer;

        protected static StyleGroupProperty m_groupNormalState;
        protected static StyleGroupProperty m_groupDisabledState;

        protected static StyleButtonProperty m_buttonClickStyle;
        protected static StyleButtonProperty m_buttonDisabledStyle;
        protected static StyleButtonProperty m_buttonEnabledStyle;
        protected static StyleButtonProperty m_buttonOverStyle;
        protected static StyleButtonProperty m_buttonFocusedStyle;

        protected static StyleTextBoxProperty m_textBoxNormalState;
        protected static StyleTextBoxProperty m_textBoxDisabledState;
        protected static StyleTextBoxProperty m_textBoxFocusedState;
        protected static StyleTextBoxProperty m_textBoxErrorState;

        protected static StyleDropDownProperty m_comboBoxNormalState;
        protected static StyleDropDownProperty m_comboBoxDisabledState;
        protected static StyleDropDownProperty m_comboBoxFocusedState;
        protected static StyleDropDownProperty m_comboBoxErrorState;

        protected static StyleDateTimePicker m_dateTimePickerNormalState;
        protected static StyleDateTimePicker m_dateTimePickerDisabledState;
        protected static StyleDateTimePicker m_dateTimePickerFocusedState;

        protected static StyleDateUpDownProperty m_dateUpDownNormalState;
        protected static StyleDateUpDownProperty m_dateUpDownDisabledState;
        protected static StyleDateUpDownProperty m_dateUpDownFocusedState;
        protected static StyleDateUpDownProperty m_dateUpDownErrorStyle;

        protected static StyleButtonProperty m_dateUpDownButtonClickStyle;
        protected static StyleButtonProperty m_dateUpDownButtonOverStyle;
        protected static StyleButtonProperty m_dateUpDownButtonNormalStyle;
        protected static StyleButtonProperty m_dateUpDownButtonDisabledStyle;
        protected static StyleButtonProperty m_dateUpDownButtonFocusedStyle;

        /// <summary>
        /// Static, so these colours are shared by every form instance; until assigned they hold
        /// default(Color), which is Color.Empty.
        /// </summary>
        protected static Color m_editingControlBorderColor;
        protected static Color m_editingControlFocusedBorderColor;

        /// <summary>
        /// Read by the constructor through ApplicationGradientStart and ApplicationGradientEnding
        /// and copied onto each new form's GradientStart and GradientEnd.
        /// </summary>
        protected static Color m_gradientStart;
        protected static Color m_gradientEnding;

        /// <summary>
        /// Of these, SetFormat applies m_alternatingRowColor to each LiteTable.
        /// </summary>
        protected static Color m_tableGridColor;
        protected static Color m_tableBorderColor;
        protected static Color m_alternatingRowColor;

        /// <summary>
        /// A single manager shared by all forms, null until a caller assigns ComboManager.
        /// </summary>
        protected static IComboManager m_comboManager = null;

        #endregion

        #region Properties

        /// <summary>
        /// Static, so setting it once affects every form built on this template; hidden from the
        /// designer because it is not a per-form setting.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static IComboManager ComboManager
        {
            get { return m_comboManager; }
            set { m_comboManager = value; }
        }

        /// <summary>
        /// Only forwards to the base property. The attributes hide it from the property grid and
        /// stop the designer from writing it into derived forms, since the constructor sets it from
        /// ApplicationGradientEnding.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color GradientEnd
        {
            set { base.GradientEnd = value; }
            get { return base.GradientEnd; }
        }

        /// <summary>
        /// Same as GradientEnd: forwarded to the base and kept out of designer code, because the
        /// constructor assigns it from ApplicationGradientStart.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color GradientStart
        {
            set { base.GradientStart = value; }
            get { return base.GradientStart; }
        }

        /// <summary>
        /// Style applied to group boxes in their normal state.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleGroupProperty GroupNormalStyle
        {
            get { return m_groupNormalState; }
        }

        /// <summary>
        /// Applied to group boxes when disabled; SetFormat gives each group its own
        /// StyleGroupProperty built from this value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleGroupProperty GroupDisabledStyle
        {
            get { return m_groupDisabledState; }
        }

        /// <summary>
        /// Builds a new StyleGroupProperty from GroupNormalStyle on each read and adds 270 to its
        /// header angle, so a normal angle of 0 gives 270.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleGroupProperty GroupLeftyNormalStyle
        {
            get
            {
                StyleGroupProperty newStyle = new StyleGroupProperty(GroupNormalStyle);
                newStyle.Header.Angle += 270;
                return newStyle;
            }
        }

        /// <summary>
        /// Like GroupLeftyNormalStyle, but adds 90 to the header angle, so a normal angle of 0
        /// gives 90.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleGroupProperty GroupRightyNormalStyle
        {
            get
            {
                StyleGroupProperty newStyle = new StyleGroupProperty(GroupNormalStyle);
                newStyle.Header.Angle += 90;
                return newStyle;
            }
        }


        /// <summary>
        /// Assigned to a LiteTable only when non-null; otherwise the table keeps its own header
        /// renderer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static GradientHeaderRenderer HeaderRenderer
        {
            get { return m_headerRenderer; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleButtonProperty ToolbarButtonOverStyle
        {
            get { return m_toolbarButtonOverStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleButtonProperty ToolbarButtonDisabledStyle
        {
            get { return m_toolbarButtonDisabledStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleToolBarProperty ToolbarEnabledStyle
        {
            get { return m_toolbarEnabledStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleButtonProperty ToolbarButtonClickStyle
        {
            get { return m_toolbarButtonClickStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleButtonProperty ButtonOverStyle
        {
            get { return m_buttonOverStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleButtonProperty ButtonDisabledStyle
        {
            get { return m_buttonDisabledStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleButtonProperty ButtonEnabledStyle
        {
            get { return m_buttonEnabledStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleButtonProperty ButtonClickStyle
        {
            get { return m_buttonClickStyle; }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static StyleButtonProperty ButtonFocusedStyle
        {
            get { return m_buttonFocusedStyle; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Color ApplicationGradientEnding
        {
            get { return m_gradientEnding; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static Color ApplicationGradientStart
        {
            get { return m_gradientStart; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Order matters here. InitializeComponent wires the LoadComplete and FormClosed handlers.
        /// CreateDefaults must run before the gradient lines, or they would copy whatever the
        /// static gradient fields held before it. Because CreateDefaults is virtual and called from
        /// this constructor, a derived override runs before the derived constructor's own body, so
        /// it must not depend on fields that body sets.
        /// </summary>
        public FormattedFormTemplate()
        {
            InitializeComponent();
            CreateDefaults();
            GradientEnd = FormattedFormTemplate.ApplicationGradientEnding;
            GradientStart = FormattedFormTemplate.ApplicationGradientStart;
            // Hands the same refresh routine to the base class, so a later refresh repopulates
            // lists just as LoadComplete does.
            RefreshMethod = FillCombosAndListviews;
            Font = m_font;

        }
        #endregion

        #region Methods
        /// <summary>
        /// Called when the form is closed; derived forms override this to release their instance.
        /// </summary>
        protected virtual void ClearInstance()
        {
        }

        /// <summary>
        /// On form load, the code overrides this to refresh the combos and list views in the class.
        /// </summary>
        protected virtual void FillCombosAndListviews()
        {
        }

        /// <summary>
        /// Create defaults for the properties below.
        /// </summary>
        public virtual void CreateDefaults()
        {
        }

        /// <summary>
        /// Applies the shared styles to the control and all of its children, and replaces the
        /// label placeholders in their text.
        /// </summary>
        /// <param name="control"></param>
        protected void SetFormat(Control control)
        {
            // The first chain is if/else-if: a control gets at most one of the MenuStrip, Group,
            // Button, Toolbar, LiteTable, ZBTextBox or ComboBox treatments, checked in that order.
            // The date picker, up-down and Separator checks that follow are separate ifs and can
            // apply in addition.
            if (control is MenuStrip)
            {
                ((MenuStrip)control).Renderer = new ToolStripCustomRenderer();
            }
            else if (control is Group || control is RadioButtonGroup)
            {
                Group group = (Group)control;
                // InvalidateStyles set to true on a group, button or text box means that control
                // keeps its own styles and this method leaves them alone.
                if (!group.InvalidateStyles)
                {
                    group.StyleNormal = new StyleGroupProperty(GroupNormalStyle);
                    group.StyleDisabled = new StyleGroupProperty(GroupDisabledStyle);
                    group.HeaderSize = 20;
                }
            }
            else if (control is Button)
            {
                // Buttons whose parent is a Toolbar, DateUpDown or ZBUpDown are skipped. Those
                // parents receive their own button styles below through StyleButton* and
                // StyleButtons*, and the general button styles would replace them.
                if (!(((Button)control).InvalidateStyles))
                {
                    if (!(((Button)control).Parent is Toolbar) && !(((Button)control).Parent is DateUpDown) && !(((Button)control).Parent is ZBUpDown))
                    {
                        ((Button)control).StyleNormal = m_buttonEnabledStyle;
                        ((Button)control).StyleDisabled = m_buttonDisabledStyle;
                        ((Button)control).StyleFocus = m_buttonFocusedStyle;
                        ((Button)control).StyleOver = m_buttonOverStyle;
                        ((Button)control).StyleClick = m_buttonClickStyle;
                        ((Button)control).BackgroundTexture = Resources.noise;
                    }
                }
            }
            else if (control is Toolbar)
            {
                ((Toolbar)control).StyleButtonDisabled = m_toolbarButtonDisabledStyle;
                ((Toolbar)control).StyleButtonClick = m_toolbarButtonClickStyle;
                ((Toolbar)control).StyleToolBar = m_toolbarEnabledStyle;
                ((Toolbar)control).StyleButtonNormal = m_toolbarButtonNormalStyle;
                ((Toolbar)control).StyleButtonOver = m_toolbarButtonOverStyle;
                ((Toolbar)control).StyleButtonFocused = m_toolbarButtonOverStyle;
            }
            else if (control is LiteTable)
            {
                // The disabled renderer, by contrast, is assigned even when it is null.
                if (m_headerRenderer != null)
                {
                    ((LiteTable)control).HeaderRenderer = m_headerRenderer;
                }
                ((LiteTable)control).DisabledHeaderRenderer = m_disabledHeaderRenderer;
                ((LiteTable)control).GridLines = XPTable.Models.GridLines.None;
                ((LiteTable)control).AlternatingRowColor = m_alternatingRowColor;
                ((LiteTable)control).SelectionBackColor = m_greenLight;
                ((LiteTable)control).UnfocusedSelectionBackColor = m_greenLight;
                ((LiteTable)control).HeaderFont = m_font;
                ((LiteTable)control).BorderStyle = BorderStyle.None;
                ((LiteTable)control).HScroll = false;
                ((LiteTable)control).VScroll = true;
            }
            else if (control is ZBTextBox)
            {
                // ComboBox, just below, has no InvalidateStyles check, so its four styles are
                // always overwritten.
                if (!(((ZBTextBox)control).InvalidateStyles))
                {
                    ((ZBTextBox)control).StyleNormal = m_textBoxNormalState;
                    ((ZBTextBox)control).StyleFocused = m_textBoxFocusedState;
                    ((ZBTextBox)control).StyleDisabled = m_textBoxDisabledState;
                    ((ZBTextBox)control).StyleError = m_textBoxErrorState;
                }
            }
            else if (control is ComboBox)
            {
                ((ComboBox)control).StyleNormal = m_comboBoxNormalState;
                ((ComboBox)control).StyleFocused = m_comboBoxFocusedState;
                ((ComboBox)control).StyleDisabled = m_comboBoxDisabledState;
                ((ComboBox)control).StyleError = m_comboBoxErrorState;
            }

            // Runs even if the control already matched one of the branches above.
            if (control is ZBDateTimePicker)
            {
                ((ZBDateTimePicker)control).StyleNormal = m_dateTimePickerNormalState;
                ((ZBDateTimePicker)control).StyleFocused = m_dateTimePickerFocusedState;
                ((ZBDateTimePicker)control).StyleDisabled = m_dateTimePickerDisabledState;
            }

            if (control is DateUpDown)
            {
                ((DateUpDown)control).StyleButtonsClick = m_dateUpDownButtonClickStyle;
                ((DateUpDown)control).StyleButtonsOver = m_dateUpDownButtonOverStyle;
                ((DateUpDown)control).StyleButtonsNormal = m_dateUpDownButtonNormalStyle;
                ((DateUpDown)control).StyleButtonsDisabled = m_dateUpDownButtonDisabledStyle;
                ((DateUpDown)control).StyleNormal = m_dateUpDownNormalState;
                ((DateUpDown)control).StyleFocused = m_dateUpDownFocusedState;
                ((DateUpDown)control).StyleDisabled = m_dateUpDownDisabledState;
                ((DateUpDown)control).StyleError = m_dateUpDownErrorStyle;
            }

            // ZBUpDown receives exactly the same styles as DateUpDown.
            if (control is ZBUpDown)
            {
                ((ZBUpDown)control).StyleButtonsClick = m_dateUpDownButtonClickStyle;
                ((ZBUpDown)control).StyleButtonsOver = m_dateUpDownButtonOverStyle;
                ((ZBUpDown)control).StyleButtonsNormal = m_dateUpDownButtonNormalStyle;
                ((ZBUpDown)control).StyleButtonsDisabled = m_dateUpDownButtonDisabledStyle;
                ((ZBUpDown)control).StyleNormal = m_dateUpDownNormalState;
                ((ZBUpDown)control).StyleFocused = m_dateUpDownFocusedState;
                ((ZBUpDown)control).StyleDisabled = m_dateUpDownDisabledState;
                ((ZBUpDown)control).StyleError = m_dateUpDownErrorStyle;
            }

            if (control is Separator)
                ((Separator)control).PointColor = Color.Transparent;

            // Editing controls are skipped and get neither the text rewrite nor the TextChanged
            // hook. For every other control, the handler is attached before the immediate rewrite,
            // so text set later, not only the current caption, is rewritten. For example, with
            // centerLabel "Site", "[centerLabel] list" becomes "Site list". A null or empty label
            // leaves its placeholder in the text.
            if (!(control is IEditingControl))
            {
                //Replace the label placeholders now and whenever the text changes
                control.TextChanged += new EventHandler(control_TextChanged);
                if (!string.IsNullOrEmpty(departmentLabel))
                    control.Text = control.Text.Replace("[departmentLabel]", departmentLabel);
                if (!string.IsNullOrEmpty(centerLabel))
                    control.Text = control.Text.Replace("[centerLabel]", centerLabel);
            }

            // Recursion styles the control itself before its children, so a parent's settings are
            // in place when its children are styled. This walks only controls present now; later
            // additions are caught by the ControlAdded hooks.
            foreach (Control child in control.Controls)
            {
                SetFormat(child);
            }
        }

        #endregion

        #region Control Event Handlers

        /// <summary>
        /// This refreshes the lookup tables and combos on form load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormattedFormTemplate_LoadComplete(object sender, EventArgs e)
        {
            // The same routine is set as RefreshMethod in the constructor, so loading and
            // refreshing fill lists the same way.
            FillCombosAndListviews();
        }

        /// <summary>
        /// When a control is added to the form, its styles are set, and containers are watched
        /// so that controls added to them later are styled as well.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // The container itself and each of its current direct children, whatever their type,
            // get the Form_ControlAdded hook, so controls added to them later are styled too.
            // Deeper descendants that already exist are styled by SetFormat's recursion but are
            // not hooked here.
            if (e.Control is ContainerControl || e.Control is Panel || e.Control is TabControl || e.Control is TabPage)
            {
                e.Control.ControlAdded += new ControlEventHandler(Form_ControlAdded);

                // Have to register the inner controls also
                foreach (Control innerControl in e.Control.Controls)
                {
                    innerControl.ControlAdded += new ControlEventHandler(Form_ControlAdded);
                }
            }

            // Styling happens before base.OnControlAdded raises the ControlAdded event, so its
            // subscribers see the control already styled.
            SetFormat(e.Control);
            base.OnControlAdded(e);
        }

        /// <summary>
        /// Once a control has been added, the code executes the SetFormat method on the new control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_ControlAdded(object sender, ControlEventArgs e)
        {
            // Only ContainerControl and Panel additions get their own hook here, which carries the
            // watching one level deeper each time such a container is added.
            if (e.Control is ContainerControl || e.Control is Panel)
            {
                e.Control.ControlAdded += new ControlEventHandler(Form_ControlAdded);
            }
            SetFormat(e.Control);
        }

        /// <summary>
        /// Calls ClearInstance when the form is closed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // ClearInstance runs in LitePlusTemplate_FormClosed, the FormClosed handler hooked first,
            // before any other subscriber is notified. The base call also ends the closing as the
            // framework does it (under Mono it gives the windows a dialog disabled their input back).
            base.OnFormClosed(e);
        }

        /// <summary>
        /// When the form's text changes, the "[departmentLabel]" and "[centerLabel]" placeholders are
        /// replaced with the configured labels.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // The caption is rewritten before base.OnTextChanged raises TextChanged, so
            // subscribers see the text with placeholders replaced; a null or empty label leaves
            // its placeholder in place.
            if (!string.IsNullOrEmpty(departmentLabel))
                Text = Text.Replace("[departmentLabel]", departmentLabel);
            if (!string.IsNullOrEmpty(centerLabel))
                Text = Text.Replace("[centerLabel]", centerLabel);
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Calls ClearInstance when the FormClosed event is raised.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LitePlusTemplate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Wired in InitializeComponent, which the constructor calls first, so ClearInstance
            // runs when FormClosed is raised and a derived override can release its instance.
            ClearInstance();
        }

        /// <summary>
        /// Replaces the "[departmentLabel]" and "[centerLabel]" placeholders in a control's text
        /// with the configured labels whenever the text changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_TextChanged(object sender, EventArgs e)
        {
            // Set by SetFormat on every control that is not an IEditingControl, so text assigned
            // after styling gets the same replacement as the initial caption.
            if (!string.IsNullOrEmpty(departmentLabel))
                ((Control)sender).Text = ((Control)sender).Text.Replace("[departmentLabel]", departmentLabel);
            if (!string.IsNullOrEmpty(centerLabel))
                ((Control)sender).Text = ((Control)sender).Text.Replace("[centerLabel]", centerLabel);
        }
        #endregion

        #region Windows Generated Members
        /// <summary>
        /// Designer-generated layout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormattedFormTemplate));
            this.SuspendLayout();
            // 
            // FormattedFormTemplate
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(285, 262);
            this.Name = "FormattedFormTemplate";
            this.LoadComplete += new DrasaNix.OnLoadComplete(this.FormattedFormTemplate_LoadComplete);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LitePlusTemplate_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
