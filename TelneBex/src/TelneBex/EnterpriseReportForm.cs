/*
 * Sets up a report form's look and its data binding. CreateDefaults writes colors, gradients,
 * borders, header renderers and a combo manager into FormattedFormTemplate, delegating each
 * control family to a private Create* helper. Each helper builds fresh style objects rather than
 * editing existing ones, so a second call replaces earlier instances. FillFormTuples keeps the
 * base tuple list and appends one entry that ties the IdUsuario field to a ReportOwner control.
 * That control ignores incoming values and always reports the Id from UserInfo.
 */
using System.ComponentModel;
using System.Drawing;
using LiteControls.Forms;
using DrasaNix;

namespace TelneBex
{
    /// <summary>
    /// Report form that changes only appearance defaults and adds the user-Id binding. All other
    /// behavior is inherited from ReportBase.
    /// </summary>
    public class EnterpriseReportForm : ReportBase
    {
        /// <summary>
        /// Sets the few shared values directly, then calls the helpers. Each helper writes its own
        /// set of FormattedFormTemplate members, and the only member any of them reads is
        /// m_colorNormalBackground, which none of them writes. So the helper order does not change
        /// the result.
        /// </summary>
        public override void CreateDefaults()
        {
            FormattedFormTemplate.m_editingControlFocusedBorderColor = Color.FromArgb(90, 106, 255);
            // Color is a struct, so this copies whatever m_colorNormalBackground holds at this
            // moment. A later change to m_colorNormalBackground does not flow into this border,
            // and the same holds for every other copy of it in this class.
            FormattedFormTemplate.m_editingControlBorderColor = FormattedFormTemplate.m_colorNormalBackground;

            FormattedFormTemplate.m_gradientStart = Color.FromArgb(250, 250, 250);
            FormattedFormTemplate.m_gradientEnding = Color.FromArgb(175, 170, 165);

            // With a transparent grid and border, rows are set apart only by the light gray
            // alternating row color.
            FormattedFormTemplate.m_tableGridColor = Color.Transparent;
            FormattedFormTemplate.m_tableBorderColor = Color.Transparent;
            FormattedFormTemplate.m_alternatingRowColor = Color.LightGray;
            // A new combo manager instance is created on every CreateDefaults call, replacing any
            // previous one.
            FormattedFormTemplate.m_comboManager = new ZallaTecComboManager();

            CreateGroupStyles();
            CreateToolbarStyles();
            CreateHeaderRenderer();
            CreateCommandButtonStyles();
            CreateTextBoxStyles();
            CreateComboBoxStyles();
        }

        /// <summary>
        /// Uses the same three-state border scheme as the text boxes: the normal background color,
        /// green (0,128,0) when focused, and LightGray when disabled. Only BorderColor is set on
        /// each state.
        /// </summary>
        private void CreateComboBoxStyles()
        {
            FormattedFormTemplate.m_comboBoxNormalState = new StyleDropDownProperty();
            FormattedFormTemplate.m_comboBoxNormalState.BorderColor = FormattedFormTemplate.m_colorNormalBackground;

            FormattedFormTemplate.m_comboBoxFocusedState = new StyleDropDownProperty();
            FormattedFormTemplate.m_comboBoxFocusedState.BorderColor = Color.FromArgb(0, 128, 0);

            FormattedFormTemplate.m_comboBoxDisabledState = new StyleDropDownProperty();
            FormattedFormTemplate.m_comboBoxDisabledState.BorderColor = Color.LightGray;
        }

        /// <summary>
        /// Mirrors CreateComboBoxStyles, but for StyleTextBoxProperty, so text boxes and combos
        /// share the same normal, focused and disabled borders.
        /// </summary>
        private static void CreateTextBoxStyles()
        {
            FormattedFormTemplate.m_textBoxNormalState = new StyleTextBoxProperty();
            FormattedFormTemplate.m_textBoxNormalState.BorderColor = FormattedFormTemplate.m_colorNormalBackground;

            FormattedFormTemplate.m_textBoxFocusedState = new StyleTextBoxProperty();
            FormattedFormTemplate.m_textBoxFocusedState.BorderColor = Color.FromArgb(0, 128, 0);

            FormattedFormTemplate.m_textBoxDisabledState = new StyleTextBoxProperty();
            FormattedFormTemplate.m_textBoxDisabledState.BorderColor = Color.LightGray;
        }

        /// <summary>
        /// Builds five button states: click, disabled, over, enabled and focused. Every state uses
        /// Angle 90 and differs in border, text color, gradient colors and gradient style.
        /// </summary>
        private static void CreateCommandButtonStyles()
        {
            // The click gradient runs from (130,136,130) to (230,230,230), the reverse of the dark
            // end used by the enabled state, drawn as a backward diagonal.
            FormattedFormTemplate.m_buttonClickStyle = new StyleButtonProperty();
            FormattedFormTemplate.m_buttonClickStyle.BorderColor = FormattedFormTemplate.m_colorNormalBackground;
            FormattedFormTemplate.m_buttonClickStyle.TextColor = Color.Black;
            FormattedFormTemplate.m_buttonClickStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_buttonClickStyle.GradientInfo.Color1 = Color.FromArgb(130, 136, 130);
            FormattedFormTemplate.m_buttonClickStyle.GradientInfo.Color2 = Color.FromArgb(230, 230, 230);
            FormattedFormTemplate.m_buttonClickStyle.GradientInfo.Style = GradientStyle.BackwardDiagonal;

            // Both gradient colors are Gray, so the disabled fill does not shift in color whatever
            // style draws it. Text uses the system gray-text color.
            FormattedFormTemplate.m_buttonDisabledStyle = new StyleButtonProperty();
            FormattedFormTemplate.m_buttonDisabledStyle.BorderColor = Color.FromArgb(140, 140, 140);
            FormattedFormTemplate.m_buttonDisabledStyle.TextColor = SystemColors.GrayText;
            FormattedFormTemplate.m_buttonDisabledStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_buttonDisabledStyle.GradientInfo.Color1 = Color.Gray;
            FormattedFormTemplate.m_buttonDisabledStyle.GradientInfo.Color2 = Color.Gray;
            FormattedFormTemplate.m_buttonDisabledStyle.GradientInfo.Style = GradientStyle.DownLineAlternate;

            // The over and focused states share an identical gradient, (230,230,230) to
            // (140,146,140) Vertical. Only the focused state gets the distinct (100,126,190)
            // border.
            FormattedFormTemplate.m_buttonOverStyle = new StyleButtonProperty();
            FormattedFormTemplate.m_buttonOverStyle.BorderColor = FormattedFormTemplate.m_colorNormalBackground;
            FormattedFormTemplate.m_buttonOverStyle.TextColor = Color.Black;
            FormattedFormTemplate.m_buttonOverStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_buttonOverStyle.GradientInfo.Color1 = Color.FromArgb(230, 230, 230);
            FormattedFormTemplate.m_buttonOverStyle.GradientInfo.Color2 = Color.FromArgb(140, 146, 140);
            FormattedFormTemplate.m_buttonOverStyle.GradientInfo.Style = GradientStyle.Vertical;

            // The resting button fades from White to the same (130,136,130) used at the start of
            // the click gradient.
            FormattedFormTemplate.m_buttonEnabledStyle = new StyleButtonProperty();
            FormattedFormTemplate.m_buttonEnabledStyle.BorderColor = FormattedFormTemplate.m_colorNormalBackground;
            FormattedFormTemplate.m_buttonEnabledStyle.TextColor = Color.Black;
            FormattedFormTemplate.m_buttonEnabledStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_buttonEnabledStyle.GradientInfo.Color1 = Color.White;
            FormattedFormTemplate.m_buttonEnabledStyle.GradientInfo.Color2 = Color.FromArgb(130, 136, 130);
            FormattedFormTemplate.m_buttonEnabledStyle.GradientInfo.Style = GradientStyle.DownLineAlternate;

            FormattedFormTemplate.m_buttonFocusedStyle = new StyleButtonProperty();
            FormattedFormTemplate.m_buttonFocusedStyle.BorderColor = Color.FromArgb(100, 126, 190);
            FormattedFormTemplate.m_buttonFocusedStyle.TextColor = Color.Black;
            FormattedFormTemplate.m_buttonFocusedStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_buttonFocusedStyle.GradientInfo.Color1 = Color.FromArgb(230, 230, 230);
            FormattedFormTemplate.m_buttonFocusedStyle.GradientInfo.Color2 = Color.FromArgb(140, 146, 140);
            FormattedFormTemplate.m_buttonFocusedStyle.GradientInfo.Style = GradientStyle.Vertical;
        }

        /// <summary>
        /// Builds two header renderers that match in every property except ForeColor: WhiteSmoke
        /// for normal and White for disabled.
        /// </summary>
        private static void CreateHeaderRenderer()
        {
            FormattedFormTemplate.m_headerRenderer = new XPTable.Renderers.GradientHeaderRenderer();
            FormattedFormTemplate.m_headerRenderer.Alignment = XPTable.Models.ColumnAlignment.Left;
            FormattedFormTemplate.m_headerRenderer.BackColor = Color.Transparent;
            // Bounds is a fixed rectangle, the same for both renderers.
            FormattedFormTemplate.m_headerRenderer.Bounds = new Rectangle(208, 1, 22, 20);
            // StartColor and EndColor are the same value, so the gradient renderer paints a single
            // flat color.
            FormattedFormTemplate.m_headerRenderer.EndColor = Color.FromArgb(71, 79, 75);
            // Each renderer gets its own Font instance rather than sharing one.
            FormattedFormTemplate.m_headerRenderer.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            FormattedFormTemplate.m_headerRenderer.ForeColor = Color.WhiteSmoke;
            FormattedFormTemplate.m_headerRenderer.LineAlignment = XPTable.Models.RowAlignment.Center;
            FormattedFormTemplate.m_headerRenderer.PressedColor = Color.Empty;
            FormattedFormTemplate.m_headerRenderer.StartColor = Color.FromArgb(71, 79, 75);
            FormattedFormTemplate.m_headerRenderer.Trimming = StringTrimming.EllipsisCharacter;

            FormattedFormTemplate.m_disabledHeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
            FormattedFormTemplate.m_disabledHeaderRenderer.Alignment = XPTable.Models.ColumnAlignment.Left;
            FormattedFormTemplate.m_disabledHeaderRenderer.BackColor = Color.Transparent;
            FormattedFormTemplate.m_disabledHeaderRenderer.Bounds = new Rectangle(208, 1, 22, 20);
            FormattedFormTemplate.m_disabledHeaderRenderer.EndColor = Color.FromArgb(71, 79, 75);
            FormattedFormTemplate.m_disabledHeaderRenderer.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            FormattedFormTemplate.m_disabledHeaderRenderer.ForeColor = Color.White;
            FormattedFormTemplate.m_disabledHeaderRenderer.LineAlignment = XPTable.Models.RowAlignment.Center;
            FormattedFormTemplate.m_disabledHeaderRenderer.PressedColor = Color.Empty;
            FormattedFormTemplate.m_disabledHeaderRenderer.StartColor = Color.FromArgb(71, 79, 75);
            FormattedFormTemplate.m_disabledHeaderRenderer.Trimming = StringTrimming.EllipsisCharacter;
        }

        /// <summary>
        /// Sets up toolbar button over, disabled and click states, each White to White, plus the
        /// toolbar body style. The states differ in border, text color and gradient style.
        /// </summary>
        private static void CreateToolbarStyles()
        {
            FormattedFormTemplate.m_toolbarButtonOverStyle = new StyleButtonProperty();
            FormattedFormTemplate.m_toolbarButtonOverStyle.BorderColor = Color.FromArgb(100, 126, 190);
            FormattedFormTemplate.m_toolbarButtonOverStyle.TextColor = Color.Black;
            FormattedFormTemplate.m_toolbarButtonOverStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_toolbarButtonOverStyle.GradientInfo.Color1 = Color.White;
            FormattedFormTemplate.m_toolbarButtonOverStyle.GradientInfo.Color2 = Color.White;
            FormattedFormTemplate.m_toolbarButtonOverStyle.GradientInfo.Style = GradientStyle.Solid;

            FormattedFormTemplate.m_toolbarButtonDisabledStyle = new StyleButtonProperty();
            FormattedFormTemplate.m_toolbarButtonDisabledStyle.BorderColor = Color.Black;
            FormattedFormTemplate.m_toolbarButtonDisabledStyle.TextColor = SystemColors.GrayText;
            FormattedFormTemplate.m_toolbarButtonDisabledStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_toolbarButtonDisabledStyle.GradientInfo.Color1 = Color.White;
            FormattedFormTemplate.m_toolbarButtonDisabledStyle.GradientInfo.Color2 = Color.White;
            FormattedFormTemplate.m_toolbarButtonDisabledStyle.GradientInfo.Style = GradientStyle.Solid;

            FormattedFormTemplate.m_toolbarButtonClickStyle = new StyleButtonProperty();
            FormattedFormTemplate.m_toolbarButtonClickStyle.BorderColor = Color.Black;
            FormattedFormTemplate.m_toolbarButtonClickStyle.TextColor = Color.Black;
            FormattedFormTemplate.m_toolbarButtonClickStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_toolbarButtonClickStyle.GradientInfo.Color1 = Color.White;
            FormattedFormTemplate.m_toolbarButtonClickStyle.GradientInfo.Color2 = Color.White;
            FormattedFormTemplate.m_toolbarButtonClickStyle.GradientInfo.Style = GradientStyle.Vertical;

            // The toolbar body uses StyleToolBarProperty rather than StyleButtonProperty. It fades
            // from Transparent to (230,220,210).
            FormattedFormTemplate.m_toolbarEnabledStyle = new StyleToolBarProperty();
            FormattedFormTemplate.m_toolbarEnabledStyle.BorderColor = Color.Black;
            FormattedFormTemplate.m_toolbarEnabledStyle.GradientInfo.Angle = 90;
            FormattedFormTemplate.m_toolbarEnabledStyle.GradientInfo.Color1 = Color.Transparent;
            FormattedFormTemplate.m_toolbarEnabledStyle.GradientInfo.Color2 = Color.FromArgb(230, 220, 210);
            FormattedFormTemplate.m_toolbarEnabledStyle.GradientInfo.Style = GradientStyle.Vertical;
        }

        /// <summary>
        /// Sets the normal and disabled group styles. Both share the LightGray body, Gray border,
        /// Angle 90 and separator.
        /// </summary>
        private static void CreateGroupStyles()
        {
            FormattedFormTemplate.m_groupNormalState = new StyleGroupProperty();
            FormattedFormTemplate.m_groupNormalState.Body.Angle = 90;
            FormattedFormTemplate.m_groupNormalState.Body.Color1 = Color.LightGray;
            FormattedFormTemplate.m_groupNormalState.Body.Color2 = Color.LightGray;
            FormattedFormTemplate.m_groupNormalState.Body.Style = GradientStyle.Solid;
            FormattedFormTemplate.m_groupNormalState.BorderColor = Color.Gray;
            FormattedFormTemplate.m_groupNormalState.Header.Angle = 90;
            FormattedFormTemplate.m_groupNormalState.Header.Color1 = Color.FromArgb(195, 190, 185);
            FormattedFormTemplate.m_groupNormalState.Header.Color2 = Color.WhiteSmoke;
            FormattedFormTemplate.m_groupNormalState.Header.Style = GradientStyle.DownLineAlternate;
            FormattedFormTemplate.m_groupNormalState.ShowSeparator = true;
            FormattedFormTemplate.m_groupNormalState.TextColor = Color.FromArgb(35, 70, 125);

            // Differs from the normal state in body style, header colors and style, and text
            // color, which is Gray.
            FormattedFormTemplate.m_groupDisabledState = new StyleGroupProperty();
            FormattedFormTemplate.m_groupDisabledState.Body.Angle = 90;
            FormattedFormTemplate.m_groupDisabledState.Body.Color1 = Color.LightGray;
            FormattedFormTemplate.m_groupDisabledState.Body.Color2 = Color.LightGray;
            FormattedFormTemplate.m_groupDisabledState.Body.Style = GradientStyle.DownLineAlternate;
            FormattedFormTemplate.m_groupDisabledState.BorderColor = Color.Gray;
            FormattedFormTemplate.m_groupDisabledState.Header.Angle = 90;
            FormattedFormTemplate.m_groupDisabledState.Header.Color1 = Color.Silver;
            FormattedFormTemplate.m_groupDisabledState.Header.Color2 = Color.Transparent;
            FormattedFormTemplate.m_groupDisabledState.Header.Style = GradientStyle.Solid;
            FormattedFormTemplate.m_groupDisabledState.ShowSeparator = true;
            FormattedFormTemplate.m_groupDisabledState.TextColor = Color.Gray;
        }


        /// <summary>
        /// Extends the base form's field-to-control tuples with one extra binding.
        /// </summary>
        protected override void FillFormTuples()
        {
            // Called first, so the base tuples stay in place and the IdUsuario binding is appended
            // after them.
            base.FillFormTuples();

            // The ReportOwner created here is not added to any control collection. It exists only
            // so that the IdUsuario field gets its value from the current user's Id.
            m_tuples.Add(new LiteControls.Forms.ControlDbFieldTuple { Control = new ReportOwner(), DbField = "IdUsuario" });
        }



        /// <summary>
        /// Implements IEditingControl with no visible state. It reports a fixed field name and
        /// returns the current user's Id, whatever value the form tries to load into it.
        /// </summary>
        public class ReportOwner : DrasaNix.IEditingControl
        {
            public event LiteControls.Events.DatabaseFieldChanged DatabaseFieldChanged;

            /// <summary>
            /// Always returns "IdUsuario". The setter discards its value, so assigning DbField has
            /// no effect.
            /// </summary>
            public string DbField
            {
                get { return "IdUsuario"; }
                set { }
            }

            /// <summary>
            /// Holds no state, so there is nothing for SetError or ClearError to set or clear.
            /// </summary>
            public void SetError(string message)
            {
            }

            public void ClearError()
            {
            }

            /// <summary>
            /// Both SetValue overloads are no-ops, so loading a record or a configuration never
            /// changes what GetValue returns.
            /// </summary>
            public void SetValue(BD.IDB dr, string field)
            {
            }

            public void SetValue(CommonData.Class.BaseConfiguration config)
            {
            }

            /// <summary>
            /// Reads UserInfo.Id at call time, so the value reflects the user current when the form
            /// collects its fields, not when the control was created.
            /// </summary>
            public string GetValue()
            {
                return ZallaTec.UserInfo.Id;
            }
        }

        /// <summary>
        /// Designer-style layout setup. It suspends layout and sets Corners to 1 on the main
        /// toolbar and 3 on each command button. It then loads the background image from resources
        /// and sets the client size to 560 by 334 before resuming layout.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterpriseReportForm));
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbMain
            // 
            this.m_tbMain.Corners.BottomLeft = 1;
            this.m_tbMain.Corners.BottomRight = 1;
            this.m_tbMain.Corners.TopLeft = 1;
            this.m_tbMain.Corners.TopRight = 1;
            // 
            // m_cmdClose
            // 
            this.m_cmdClose.Corners.BottomLeft = 3;
            this.m_cmdClose.Corners.BottomRight = 3;
            this.m_cmdClose.Corners.TopLeft = 3;
            this.m_cmdClose.Corners.TopRight = 3;
            // 
            // m_cmdDelete
            // 
            this.m_cmdDelete.Corners.BottomLeft = 3;
            this.m_cmdDelete.Corners.BottomRight = 3;
            this.m_cmdDelete.Corners.TopLeft = 3;
            this.m_cmdDelete.Corners.TopRight = 3;
            // 
            // m_cmdNew
            // 
            this.m_cmdNew.Corners.BottomLeft = 3;
            this.m_cmdNew.Corners.BottomRight = 3;
            this.m_cmdNew.Corners.TopLeft = 3;
            this.m_cmdNew.Corners.TopRight = 3;
            // 
            // m_cmdSave
            // 
            this.m_cmdSave.Corners.BottomLeft = 3;
            this.m_cmdSave.Corners.BottomRight = 3;
            this.m_cmdSave.Corners.TopLeft = 3;
            this.m_cmdSave.Corners.TopRight = 3;
            // 
            // m_cmdNext
            // 
            this.m_cmdNext.Corners.BottomLeft = 3;
            this.m_cmdNext.Corners.BottomRight = 3;
            this.m_cmdNext.Corners.TopLeft = 3;
            this.m_cmdNext.Corners.TopRight = 3;
            // 
            // m_cmdPrevious
            // 
            this.m_cmdPrevious.Corners.BottomLeft = 3;
            this.m_cmdPrevious.Corners.BottomRight = 3;
            this.m_cmdPrevious.Corners.TopLeft = 3;
            this.m_cmdPrevious.Corners.TopRight = 3;
            // 
            // m_cmdView
            // 
            this.m_cmdView.Corners.BottomLeft = 3;
            this.m_cmdView.Corners.BottomRight = 3;
            this.m_cmdView.Corners.TopLeft = 3;
            this.m_cmdView.Corners.TopRight = 3;
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Corners.BottomLeft = 3;
            this.m_cmdCancel.Corners.BottomRight = 3;
            this.m_cmdCancel.Corners.TopLeft = 3;
            this.m_cmdCancel.Corners.TopRight = 3;
            // 
            // m_cmdAccept
            // 
            this.m_cmdAccept.Corners.BottomLeft = 3;
            this.m_cmdAccept.Corners.BottomRight = 3;
            this.m_cmdAccept.Corners.TopLeft = 3;
            this.m_cmdAccept.Corners.TopRight = 3;
            // 
            // EnterpriseReportForm
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(560, 334);
            this.Name = "EnterpriseReportForm";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_tbMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
