/*
 * Builds the visual theme for a tabbed input form. CreateDefaults sets a few shared colors and a
 * combo manager, then calls seven builders. Each builder creates state-specific style objects
 * (normal, focused, disabled, error, hover, click) for one kind of control, drawn from a small
 * palette of green, grey and red fields plus m_font. Those palette fields are only read here, so
 * they need their values before CreateDefaults runs. InitializeComponent is designer code that
 * suspends layout, applies resources and fixed group and toolbar styles to the form's controls,
 * then resumes layout.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LiteControls.Forms;

namespace TelneBex.Forms
{
    /// <summary>
    /// Every m_ field used here is inherited from IInputFormWithTab, and CreateDefaults overrides a
    /// virtual member of that base.
    /// </summary>
    public class StandardFormWithTabTemplate : IInputFormWithTab
    {
        /// <summary>
        /// The fixed assignments come first, then one call per control family; each builder assigns
        /// new style objects, so calling CreateDefaults again replaces every style with a fresh
        /// instance.
        /// </summary>
        public override void CreateDefaults()
        {
            // Focused editing controls get a fixed blue border, while unfocused ones reuse the
            // normal background color as their border.
            m_editingControlFocusedBorderColor = Color.FromArgb(90, 106, 255);
            m_editingControlBorderColor = m_colorNormalBackground;
            // Start and end are both white, so the gradient renders as a flat white fill.
            m_gradientStart = Color.White;
            m_gradientEnding = Color.White;
            // Transparent grid and border colors hide table lines, and alternating rows are told
            // apart by light grey instead.
            m_tableGridColor = Color.Transparent;
            m_tableBorderColor = Color.Transparent;
            m_alternatingRowColor = Color.LightGray;

            // Each call replaces the previous combo manager with a new instance.
            m_comboManager = new ZallaTecComboManager();

            // Groups are styled first, but no builder reads another builder's output, so this
            // order is not relied on here.
            CreateGroupStyles();
            CreateToolbarStyles();
            CreateHeaderRenderer();
            CreateCommandButtonStyles();
            CreateTextBoxStyles();
            CreateDateUpDownStyles();
            CreateComboBoxStyles();
        }

        /// <summary>
        /// Makes one template for the dropdown look, then four states built from it that differ
        /// only in border and text color.
        /// </summary>
        private void CreateComboBoxStyles()
        {
            DrasaNix.StyleDropDownProperty textboxNormal = new DrasaNix.StyleDropDownProperty();
            textboxNormal.BorderWidth = 2;
            textboxNormal.BackColor = Color.White;
            textboxNormal.Font = m_font;
            textboxNormal.TextColor = m_colorNormalBackground;
            // Border width, back color, font and gradient are set once on the template so the
            // derived states are built from the same base.
            textboxNormal.GradientStyle = DrasaNix.GradientStyle.DiagonalRight;

            // Normal: the border uses the normal background color, which is also the template's
            // text color, so border and text match.
            m_comboBoxNormalState = new DrasaNix.StyleDropDownProperty(textboxNormal);
            m_comboBoxNormalState.BorderColor = m_colorNormalBackground;

            // Focused: light green border with dark green text.
            m_comboBoxFocusedState = new DrasaNix.StyleDropDownProperty(textboxNormal);
            m_comboBoxFocusedState.BorderColor = m_greenLight;
            m_comboBoxFocusedState.TextColor = m_greenDark;

            m_comboBoxDisabledState = new DrasaNix.StyleDropDownProperty(textboxNormal);
            m_comboBoxDisabledState.BorderColor = m_greyDark;
            m_comboBoxDisabledState.TextColor = m_greyDark;

            // Error: red border with darker red text; the text box error state differs by using
            // the dark red for its border too.
            m_comboBoxErrorState = new DrasaNix.StyleDropDownProperty(textboxNormal);
            m_comboBoxErrorState.BorderColor = m_red;
            m_comboBoxErrorState.TextColor = m_redDark;

        }

        /// <summary>
        /// Builds five button styles for the spin buttons and four field states for the date
        /// control. Unlike the text box and combo builders, it sets each object property by
        /// property rather than deriving it from a template.
        /// </summary>
        private void CreateDateUpDownStyles()
        {
            // Button fills step from dark green on click, through medium on hover, to light in the
            // normal state. Each has border width zero and a border color matching its fill.
            m_dateUpDownButtonClickStyle = new DrasaNix.StyleButtonProperty();
            m_dateUpDownButtonClickStyle.BorderWidth = 0;
            m_dateUpDownButtonClickStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownButtonClickStyle.GradientInfo.Color1 = m_greenDark;
            m_dateUpDownButtonClickStyle.BorderColor = m_greenDark;

            m_dateUpDownButtonOverStyle = new DrasaNix.StyleButtonProperty();
            m_dateUpDownButtonOverStyle.BorderWidth = 0;
            m_dateUpDownButtonOverStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownButtonOverStyle.GradientInfo.Color1 = m_greenMedium;
            m_dateUpDownButtonOverStyle.BorderColor = m_greenMedium;

            m_dateUpDownButtonNormalStyle = new DrasaNix.StyleButtonProperty();
            m_dateUpDownButtonNormalStyle.BorderWidth = 0;
            m_dateUpDownButtonNormalStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownButtonNormalStyle.GradientInfo.Color1 = m_greenLight;
            m_dateUpDownButtonNormalStyle.BorderColor = m_greenLight;

            // Focused spin buttons reuse the click shade, dark green.
            m_dateUpDownButtonFocusedStyle = new DrasaNix.StyleButtonProperty();
            m_dateUpDownButtonFocusedStyle.BorderWidth = 0;
            m_dateUpDownButtonFocusedStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownButtonFocusedStyle.GradientInfo.Color1 = m_greenDark;
            m_dateUpDownButtonFocusedStyle.BorderColor = m_greenDark;

            // Disabled is the one button style whose border (m_greyDark) differs from its fill
            // (m_grey).
            m_dateUpDownButtonDisabledStyle = new DrasaNix.StyleButtonProperty();
            m_dateUpDownButtonDisabledStyle.BorderWidth = 0;
            m_dateUpDownButtonDisabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownButtonDisabledStyle.GradientInfo.Color1 = m_grey;
            m_dateUpDownButtonDisabledStyle.BorderColor = m_greyDark;

            // Field states use a two-pixel border; this disabled state sets no fill color, while
            // the three below set white.
            m_dateUpDownDisabledState = new DrasaNix.StyleDateUpDownProperty();
            m_dateUpDownDisabledState.BorderWidth = 2;
            m_dateUpDownDisabledState.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownDisabledState.BorderColor = m_greyDark;
            m_dateUpDownDisabledState.Font = m_font;
            m_dateUpDownDisabledState.TextColor = m_greyDark;

            m_dateUpDownFocusedState = new DrasaNix.StyleDateUpDownProperty();
            m_dateUpDownFocusedState.BorderWidth = 2;
            m_dateUpDownFocusedState.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownFocusedState.BorderColor = m_greenLight;
            m_dateUpDownFocusedState.GradientInfo.Color1 = Color.White;
            m_dateUpDownFocusedState.Font = m_font;
            // Focused and normal share the same mid grey text and white fill; only the border
            // tells them apart (light green versus the normal background color).
            m_dateUpDownFocusedState.TextColor = Color.FromArgb(120, 120, 120);

            m_dateUpDownNormalState = new DrasaNix.StyleDateUpDownProperty();
            m_dateUpDownNormalState.BorderWidth = 2;
            m_dateUpDownNormalState.BorderColor = m_colorNormalBackground;
            m_dateUpDownNormalState.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownNormalState.GradientInfo.Color1 = Color.White;
            m_dateUpDownNormalState.Font = m_font;
            m_dateUpDownNormalState.TextColor = Color.FromArgb(120, 120, 120);

            // The error style pairs a red border with dark red text.
            m_dateUpDownErrorStyle = new DrasaNix.StyleDateUpDownProperty();
            m_dateUpDownErrorStyle.BorderWidth = 2;
            m_dateUpDownErrorStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_dateUpDownErrorStyle.BorderColor = m_red;
            m_dateUpDownErrorStyle.GradientInfo.Color1 = Color.White;
            m_dateUpDownErrorStyle.Font = m_font;
            m_dateUpDownErrorStyle.TextColor = m_redDark;
        }

        /// <summary>
        /// As a static method it can reach only static members, so m_font and the style fields it
        /// assigns are static and shared by every instance of the form type.
        /// </summary>
        private static void CreateTextBoxStyles()
        {
            DrasaNix.StyleTextBoxProperty textboxNormal = new DrasaNix.StyleTextBoxProperty();
            textboxNormal.BorderWidth = 2;
            textboxNormal.BackColor = Color.White;
            textboxNormal.Font = m_font;
            // Template text is mid grey (120, 120, 120), the same shade as the date field text.
            textboxNormal.TextColor = Color.FromArgb(120, 120, 120);
            textboxNormal.GradientStyle = DrasaNix.GradientStyle.DiagonalRight;

            // Normal keeps the grey text; the Font line repeats the template value.
            m_textBoxNormalState = new DrasaNix.StyleTextBoxProperty(textboxNormal);
            m_textBoxNormalState.BorderColor = m_colorNormalBackground;
            m_textBoxNormalState.Font = m_font;

            m_textBoxFocusedState = new DrasaNix.StyleTextBoxProperty(textboxNormal);
            m_textBoxFocusedState.BorderColor = m_greenLight;
            m_textBoxFocusedState.TextColor = m_greenDark;

            // Disabled uses dark grey for both border and text.
            m_textBoxDisabledState = new DrasaNix.StyleTextBoxProperty(textboxNormal);
            m_textBoxDisabledState.BorderColor = m_greyDark;
            m_textBoxDisabledState.TextColor = m_greyDark;

            // Error uses dark red for border and text alike.
            m_textBoxErrorState = new DrasaNix.StyleTextBoxProperty(textboxNormal);
            m_textBoxErrorState.BorderColor = m_redDark;
            m_textBoxErrorState.TextColor = m_redDark;
        }

        /// <summary>
        /// Five push-button styles with no border, where the fill shade signals state; all use
        /// WhiteSmoke text except the disabled one.
        /// </summary>
        private static void CreateCommandButtonStyles()
        {
            m_buttonClickStyle = new DrasaNix.StyleButtonProperty();
            m_buttonClickStyle.BorderWidth = 0;
            m_buttonClickStyle.TextColor = Color.WhiteSmoke;
            // Only the click style sets a gradient angle here.
            m_buttonClickStyle.GradientInfo.Angle = 90;
            m_buttonClickStyle.GradientInfo.Color1 = m_greenDark;
            m_buttonClickStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_buttonClickStyle.Font = m_font;
            // Disabled switches to grey text on a lighter grey fill.
            m_buttonDisabledStyle = new DrasaNix.StyleButtonProperty();
            m_buttonDisabledStyle.BorderWidth = 0;
            m_buttonDisabledStyle.TextColor = Color.FromArgb(160, 160, 160);
            m_buttonDisabledStyle.GradientInfo.Color1 = Color.FromArgb(200, 200, 200);
            m_buttonDisabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_buttonDisabledStyle.Font = m_font;
            // Hover uses medium green and enabled uses light green, the same steps as the toolbar
            // and spin buttons.
            m_buttonOverStyle = new DrasaNix.StyleButtonProperty();
            m_buttonOverStyle.BorderWidth = 0;
            m_buttonOverStyle.TextColor = Color.WhiteSmoke;
            m_buttonOverStyle.GradientInfo.Color1 = m_greenMedium;
            m_buttonOverStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_buttonOverStyle.Font = m_font;
            m_buttonEnabledStyle = new DrasaNix.StyleButtonProperty();
            m_buttonEnabledStyle.BorderWidth = 0;
            m_buttonEnabledStyle.TextColor = Color.WhiteSmoke;
            m_buttonEnabledStyle.GradientInfo.Color1 = m_greenLight;
            m_buttonEnabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_buttonEnabledStyle.Font = m_font;
            // Focused uses its own fixed green rather than a palette field.
            m_buttonFocusedStyle = new DrasaNix.StyleButtonProperty();
            m_buttonFocusedStyle.BorderWidth = 0;
            m_buttonFocusedStyle.TextColor = Color.WhiteSmoke;
            m_buttonFocusedStyle.GradientInfo.Color1 = Color.FromArgb(122, 179, 53);
            m_buttonFocusedStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_buttonFocusedStyle.Font = m_font;
        }

        /// <summary>
        /// Creates two column header renderers that differ only in shade: dark grey for the normal
        /// header and light grey for the disabled one.
        /// </summary>
        private static void CreateHeaderRenderer()
        {
            m_headerRenderer = new XPTable.Renderers.GradientHeaderRenderer();
            m_headerRenderer.Alignment = XPTable.Models.ColumnAlignment.Left;
            // Back, start and end colors are equal, so the gradient header paints as a solid
            // color.
            m_headerRenderer.BackColor = Color.FromArgb(100, 100, 100);
            m_headerRenderer.Bounds = new Rectangle(208, 1, 22, 28);
            m_headerRenderer.EndColor = Color.FromArgb(100, 100, 100);
            m_headerRenderer.Font = m_font;
            m_headerRenderer.ForeColor = Color.White;
            m_headerRenderer.LineAlignment = XPTable.Models.RowAlignment.Center;
            m_headerRenderer.PressedColor = Color.Empty;
            m_headerRenderer.StartColor = Color.FromArgb(100, 100, 100);
            // Long header text is cut with an ellipsis; text is left aligned and centered
            // vertically.
            m_headerRenderer.Trimming = StringTrimming.EllipsisCharacter;

            // Same settings as above with grey 180, the shade also used for disabled group
            // headers.
            m_disabledHeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
            m_disabledHeaderRenderer.Alignment = XPTable.Models.ColumnAlignment.Left;
            m_disabledHeaderRenderer.BackColor = Color.FromArgb(180, 180, 180);
            m_disabledHeaderRenderer.Bounds = new Rectangle(208, 1, 22, 28);
            m_disabledHeaderRenderer.EndColor = Color.FromArgb(180, 180, 180);
            m_disabledHeaderRenderer.Font = m_font;
            m_disabledHeaderRenderer.ForeColor = Color.White;
            m_disabledHeaderRenderer.LineAlignment = XPTable.Models.RowAlignment.Center;
            m_disabledHeaderRenderer.PressedColor = Color.Empty;
            m_disabledHeaderRenderer.StartColor = Color.FromArgb(180, 180, 180);
            m_disabledHeaderRenderer.Trimming = StringTrimming.EllipsisCharacter;
        }

        /// <summary>
        /// Toolbar button styles follow the palette steps: medium green on hover, light in the
        /// normal state, dark on click.
        /// </summary>
        private static void CreateToolbarStyles()
        {
            m_toolbarButtonOverStyle = new DrasaNix.StyleButtonProperty();
            m_toolbarButtonOverStyle.BorderWidth = 0;
            m_toolbarButtonOverStyle.GradientInfo.Color1 = m_greenMedium;
            m_toolbarButtonOverStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_toolbarButtonOverStyle.Font = m_font;
            m_toolbarButtonNormalStyle = new DrasaNix.StyleButtonProperty();
            m_toolbarButtonNormalStyle.BorderWidth = 0;
            m_toolbarButtonNormalStyle.GradientInfo.Color1 = m_greenLight;
            m_toolbarButtonNormalStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_toolbarButtonNormalStyle.Font = m_font;
            // Disabled shares the normal style's light green fill.
            m_toolbarButtonDisabledStyle = new DrasaNix.StyleButtonProperty();
            m_toolbarButtonDisabledStyle.BorderColor = Color.Black;
            m_toolbarButtonDisabledStyle.BorderWidth = 0;
            m_toolbarButtonDisabledStyle.GradientInfo.Color1 = m_greenLight;
            m_toolbarButtonDisabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_toolbarButtonDisabledStyle.Font = m_font;
            m_toolbarButtonClickStyle = new DrasaNix.StyleButtonProperty();
            m_toolbarButtonClickStyle.BorderWidth = 0;
            m_toolbarButtonClickStyle.GradientInfo.Color1 = m_greenDark;
            m_toolbarButtonClickStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            m_toolbarButtonClickStyle.Font = m_font;
            // The toolbar itself uses light green for both gradient colors and its border, giving
            // a flat strip.
            m_toolbarEnabledStyle = new DrasaNix.StyleToolBarProperty();
            m_toolbarEnabledStyle.BorderColor = m_greenLight;
            m_toolbarEnabledStyle.GradientInfo.Angle = 90;
            m_toolbarEnabledStyle.GradientInfo.Color1 = m_greenLight;
            m_toolbarEnabledStyle.GradientInfo.Color2 = m_greenLight;
            m_toolbarEnabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
        }

        /// <summary>
        /// Template group without border or separator; the two states then set body, header and
        /// text colors.
        /// </summary>
        private static void CreateGroupStyles()
        {
            DrasaNix.StyleGroupProperty normalGroup = new DrasaNix.StyleGroupProperty();
            normalGroup.BorderWidth = 0;
            normalGroup.ShowSeparator = false;
            normalGroup.Body.Style = DrasaNix.GradientStyle.DiagonalRight;
            normalGroup.Header.Style = DrasaNix.GradientStyle.DiagonalRight;

            // Normal: white body and dark grey header with white text, matching the normal table
            // header.
            m_groupNormalState = new DrasaNix.StyleGroupProperty(normalGroup);
            m_groupNormalState.Body.Color1 = Color.White;
            m_groupNormalState.Header.Color1 = Color.FromArgb(100, 100, 100);
            m_groupNormalState.TextColor = Color.White;

            // Disabled: near-white body, light grey header and mid grey text, matching the
            // disabled table header.
            m_groupDisabledState = new DrasaNix.StyleGroupProperty(normalGroup);
            m_groupDisabledState.Body.Color1 = Color.FromArgb(245, 245, 245);
            m_groupDisabledState.Header.Color1 = Color.FromArgb(180, 180, 180);
            m_groupDisabledState.TextColor = Color.FromArgb(120, 120, 120);
        }

        #region code

        /// <summary> 
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardFormWithTabTemplate));
            this.m_tcData.SuspendLayout();
            this.m_tpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tcData
            // 
            resources.ApplyResources(this.m_tcData, "m_tcData");
            // 
            // m_tpData
            // 
            resources.ApplyResources(this.m_tpData, "m_tpData");
            // 
            // m_lvItems
            // 
            this.m_lvItems.SelectionBackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.Corners.BottomLeft = 3;
            this.m_txtDescription.Corners.BottomRight = 3;
            this.m_txtDescription.Corners.TopLeft = 3;
            this.m_txtDescription.Corners.TopRight = 3;
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            // 
            // m_txtCode
            // 
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            this.m_txtCode.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtCode.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtCode.StyleError.BorderWidth = 1;
            this.m_txtCode.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtCode.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_txtCode.StyleError.TextColor = System.Drawing.Color.Black;
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.DiagonalRight;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.DiagonalRight;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.DiagonalRight;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.DiagonalRight;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            // 
            // m_tbMain
            // 
            resources.ApplyResources(this.m_tbMain, "m_tbMain");
            this.m_tbMain.Corners.BottomLeft = 1;
            this.m_tbMain.Corners.BottomRight = 1;
            this.m_tbMain.Corners.TopLeft = 1;
            this.m_tbMain.Corners.TopRight = 1;
            this.m_tbMain.StyleButtonFocused.BorderColor = System.Drawing.Color.Black;
            this.m_tbMain.StyleButtonFocused.BorderWidth = 0;
            this.m_tbMain.StyleButtonFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Angle = 90;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.m_tbMain.StyleButtonFocused.GradientInfo.Color2 = System.Drawing.Color.White;
            this.m_tbMain.StyleButtonFocused.GradientInfo.Style = DrasaNix.GradientStyle.DiagonalRight;
            this.m_tbMain.StyleButtonFocused.TextColor = System.Drawing.Color.Black;
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // StandardFormWithTabTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "StandardFormWithTabTemplate";
            this.m_tcData.ResumeLayout(false);
            this.m_tpData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
