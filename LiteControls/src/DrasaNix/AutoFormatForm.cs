/*
 * Base form that styles the controls added to it from one shared set of static styles and replaces
 * the [departmentLabel] and [centerLabel] placeholders in control and window text. The constructor
 * runs InitializeComponent, then the CreateDefaults hook, then copies the static application
 * gradient onto the form. A subclass that fills the static fields in CreateDefaults therefore sees
 * them applied to its own gradient. OnControlAdded hands each new direct child to SetFormat, which
 * styles it by type, hooks its TextChanged for placeholder replacement and recurses into its
 * children. The style fields are static, so every instance of this form and its subclasses reads
 * the same set.
 */
#region
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaNix.Enums;
using DrasaNix.Properties;
using XPTable.Renderers;
using XPTable.Editors;
#endregion

namespace DrasaNix
{
    public class AutoFormatForm : Template
    {
        #region Styles
        /// <summary>
        /// Read through the static properties below and handed to controls by SetFormat; nothing in
        /// this class assigns them.
        /// </summary>
        protected static StyleButtonProperty m_toolbarClickStyle;
        protected static StyleButtonProperty m_toolbarDisabledStyle;
        protected static StyleToolBarProperty m_toolbarEnabledStyle;
        protected static StyleButtonProperty m_toolbarOverStyle;
        protected static GradientHeaderRenderer m_headerRenderer;
        protected static StyleGroupProperty m_groupNormalState;
        protected static StyleGroupProperty m_groupDisabledState;
        protected static StyleButtonProperty m_buttonClickStyle;
        protected static StyleButtonProperty m_buttonDisabledStyle;
        protected static StyleButtonProperty m_buttonEnabledStyle;
        protected static StyleButtonProperty m_buttonOverStyle;
        protected static StyleButtonProperty m_buttonFocusedStyle;
        //EDIT BORDER COLOR
        protected static Color m_editingControlBorderColor;
        protected static Color m_editingControlFocusedBorderColor;
        //REGULAR
        protected static Color m_gradientStart;
        protected static Color m_gradientEnding;
        /// <summary>
        /// SetFormat reads these two directly from the fields and applies them to every LiteTable
        /// it formats.
        /// </summary>
        protected static Color m_tableGridColor;
        protected static Color m_tableBorderColor;
        #endregion Styles

        #region Functions
        public AutoFormatForm()
        {
            InitializeComponent();
            // CreateDefaults runs after InitializeComponent and before the gradient is read. An
            // override that sets m_gradientStart and m_gradientEnding changes the colors assigned
            // on the next two lines.
            CreateDefaults();
            // Replaces the designer gradient with the shared colors; while the static fields are
            // unassigned they hold Color.Empty, and that is what the form gets.
            GradientEnd = ApplicationGradientEnding;
            GradientStart = ApplicationGradientStart;
        }
        /// <summary>
        /// Called once when the form closes, from the FormClosed handler.
        /// </summary>
        protected virtual void ClearInstance()
        {
        }
        protected virtual void FillCombosAndListviews()
        {
        }
        /// <summary>
        /// Empty here and called from the constructor as the place to fill the shared static
        /// styles. Because it runs inside the base constructor, a subclass override executes before
        /// the subclass constructor body.
        /// </summary>
        public virtual void CreateDefaults()
        {
        }
        /// <summary>
        /// Styles one control by its type and then walks its Controls collection recursively, so
        /// calling it on a container formats the whole subtree. Only the first matching type branch
        /// applies; the placeholder and Separator steps run whatever that branch was.
        /// </summary>
        protected void SetFormat(Control control)
        {
            if (control is LiteGroup || control is RadioButtonGroup)
            {
                // A LiteGroup whose header sits on the left or right rotates the header angle when
                // its StyleNormal and StyleDisabled setters receive these styles.
                Group group = (Group)control;
                group.StyleNormal = GroupNormalStyle;
                group.StyleDisabled = GroupDisabledStyle;
            }
            else if (control is LiteButton)
            {
                // A button directly inside a Toolbar keeps its own style objects; only the
                // gradient of its current StyleNormal is edited in place, with a transparent first
                // color.
                if (!(((Control)control).Parent is Toolbar))
                {
                    ((LiteButton)control).StyleNormal = ButtonEnabledStyle;
                    ((LiteButton)control).StyleDisabled = ButtonDisabledStyle;
                    ((LiteButton)control).StyleFocus = ButtonFocusedStyle;
                    ((LiteButton)control).StyleOver = ButtonOverStyle;
                    ((LiteButton)control).StyleClick = ButtonClickStyle;
                }
                else
                {
                    ((LiteButton)control).StyleNormal.GradientInfo.Color1 = Color.Transparent;
                    ((LiteButton)control).StyleNormal.GradientInfo.Style = GradientStyle.BackwardDiagonal;
                }
            }

            else if (control is LiteToolbar)
            {
                ((LiteToolbar)control).StyleButtonDisabled = ToolbarDisabledStyle;
                ((LiteToolbar)control).StyleButtonClick = ToolbarClickStyle;
                ((LiteToolbar)control).StyleToolBar = ToolbarEnabledStyle;
                ((LiteToolbar)control).StyleButtonOver = ToolbarOverStyle;
            }
            else if (control is LiteTable)
            {
                ((LiteTable)control).HeaderRenderer = HeaderRenderer;
                ((LiteTable)control).GridColor = m_tableGridColor;
                ((LiteTable)control).BorderColor = m_tableBorderColor;
            }
            // IEditingControl implementations such as LiteCheckBox and LiteComboBox neither get
            // the TextChanged handler nor have their text replaced.
            if (!(control is IEditingControl))
            {
                // The handler is attached before the replacements, so the first assignment below
                // already raises control_TextChanged, which does both replacements. Each SetFormat
                // call on the same control adds one more subscription.
                control.TextChanged += new EventHandler(control_TextChanged);
                // A null or empty label leaves the placeholder in the text. Example: "Staff of
                // [departmentLabel]" with departmentLabel "Sales" becomes "Staff of Sales".
                if (!string.IsNullOrEmpty(departmentLabel))
                {
                    control.Text = control.Text.Replace("[departmentLabel]", departmentLabel);
                }
                if (!string.IsNullOrEmpty(centerLabel))
                {
                    control.Text = control.Text.Replace("[centerLabel]", centerLabel);
                }
            }
            if (control is Separator)
            {
                ((Separator)control).PointColor = Color.Transparent;
            }
            // Recursion covers only the children present now. OnControlAdded of this form sees
            // only its direct children, so controls added later inside a nested container are not
            // formatted.
            foreach (Control child in control.Controls)
            {
                SetFormat(child);
            }
        }
        #endregion Functions

        #region Events
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // m_buttonClickStyle is the one field checked; while it is null, added controls are
            // left unformatted.
            if (m_buttonClickStyle != null)
            {
                SetFormat(e.Control);
            }
            // Formatting happens before the base raises ControlAdded, so subscribers see the
            // styled control.
            base.OnControlAdded(e);
        }
        /// <summary>
        /// base.OnFormClosed raises FormClosed; ClearInstance runs in LitePlusTemplate_FormClosed, the
        /// handler hooked first, before any other subscriber.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
        }
        /// <summary>
        /// Replaces the placeholders in the form's own title before base.OnTextChanged raises
        /// TextChanged, so subscribers see the final text. An assignment that changes this.Text
        /// re-enters this method; the nested pass finds no placeholder left and stops, provided the
        /// label text holds none.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!string.IsNullOrEmpty(departmentLabel))
            {
                this.Text = this.Text.Replace("[departmentLabel]", departmentLabel);
            }
            if (!string.IsNullOrEmpty(centerLabel))
            {
                this.Text = this.Text.Replace("[centerLabel]", centerLabel);
            }
            base.OnTextChanged(e);
        }
        private void LitePlusTemplate_FormClosed(object sender, FormClosedEventArgs e)
        {
            ClearInstance();
        }
        /// <summary>
        /// Runs for each later Text change of a control hooked in SetFormat, so text set after
        /// formatting also gets its placeholders replaced; sender is cast to Control.
        /// </summary>
        private void control_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(departmentLabel))
            {
                ((Control)sender).Text = ((Control)sender).Text.Replace("[departmentLabel]", departmentLabel);
            }
            if (!string.IsNullOrEmpty(centerLabel))
            {
                ((Control)sender).Text = ((Control)sender).Text.Replace("[centerLabel]", centerLabel);
            }
        }
        #endregion Events

        #region Properties
        /// <summary>
        /// Overridden only to hide the gradient from the property grid and from designer
        /// serialization. The constructor sets it from ApplicationGradientEnding at runtime.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override Color GradientEnd
        {
            get
            {
                return base.GradientEnd;
            }
            set
            {
                base.GradientEnd = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override Color GradientStart
        {
            get
            {
                return base.GradientStart;
            }
            set
            {
                base.GradientStart = value;
            }
        }

        /// <summary>
        /// The static style properties are hidden from the designer and return the shared fields
        /// that SetFormat hands out.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleGroupProperty GroupNormalStyle
        {
            get
            {
                return m_groupNormalState;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleGroupProperty GroupDisabledStyle
        {
            get
            {
                return m_groupDisabledState;
            }
        }
        /// <summary>
        /// Builds a new style from GroupNormalStyle each time it is read and turns the header by
        /// 270 degrees. For example, a header angle of 90 yields 360.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleGroupProperty GroupLeftyNormalStyle
        {
            get
            {
                StyleGroupProperty s = new StyleGroupProperty(GroupNormalStyle);
                s.Header.Angle += 270;
                return s;
            }
        }
        /// <summary>
        /// Same as GroupLeftyNormalStyle but turns by 90 degrees, so a header angle of 90 yields
        /// 180.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleGroupProperty GroupRightyNormalStyle
        {
            get
            {
                StyleGroupProperty s = new StyleGroupProperty(GroupNormalStyle);
                s.Header.Angle += 90;
                return s;
            }
        }
        /// <summary>
        /// Assigned as HeaderRenderer to every LiteTable that SetFormat formats.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static GradientHeaderRenderer HeaderRenderer
        {
            get
            {
                return m_headerRenderer;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleButtonProperty ToolbarOverStyle
        {
            get
            {
                return m_toolbarOverStyle;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleButtonProperty ToolbarDisabledStyle
        {
            get
            {
                return m_toolbarDisabledStyle;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleToolBarProperty ToolbarEnabledStyle
        {
            get
            {
                return m_toolbarEnabledStyle;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleButtonProperty ToolbarClickStyle
        {
            get
            {
                return m_toolbarClickStyle;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleButtonProperty ButtonOverStyle
        {
            get
            {
                return m_buttonOverStyle;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleButtonProperty ButtonDisabledStyle
        {
            get
            {
                return m_buttonDisabledStyle;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleButtonProperty ButtonEnabledStyle
        {
            get
            {
                return m_buttonEnabledStyle;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleButtonProperty ButtonClickStyle
        {
            get
            {
                return m_buttonClickStyle;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static StyleButtonProperty ButtonFocusedStyle
        {
            get
            {
                return m_buttonFocusedStyle;
            }
        }
        /// <summary>
        /// Read by the constructor after CreateDefaults; the static field behind it is the one an
        /// override should set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static Color ApplicationGradientEnding
        {
            get
            {
                return m_gradientEnding;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static Color ApplicationGradientStart
        {
            get
            {
                return m_gradientStart;
            }
        }
        #endregion Properties

        /// <summary>
        /// Designer-style setup. It sets the size and an initial gradient that the constructor
        /// later replaces, and hooks LitePlusTemplate_FormClosed, the handler that calls
        /// ClearInstance.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AutoFormatForm
            // 
            this.ClientSize = new System.Drawing.Size(618, 448);
            this.GradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(190)))), ((int)(((byte)(110)))));
            this.GradientStart = System.Drawing.Color.White;
            this.Name = "AutoFormatForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LitePlusTemplate_FormClosed);
            this.ResumeLayout(false);

        }

    }
}
