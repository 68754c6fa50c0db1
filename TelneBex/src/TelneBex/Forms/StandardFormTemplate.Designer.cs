using StandardFormats = LiteControls.Forms.FormattedFormTemplate;

namespace TelneBex.Forms 
{
    public class StandardFormTemplate : LiteControls.Forms.InputForm
    {
        public StandardFormTemplate()
        {
        }

        public override void CreateDefaults()
        {
            StandardFormats.m_editingControlFocusedBorderColor = System.Drawing.Color.FromArgb(0x5A, 0x6A, 0xFF);
            StandardFormats.m_editingControlBorderColor = StandardFormats.m_colorNormalBackground;

            StandardFormats.m_gradientStart = System.Drawing.Color.White;
            StandardFormats.m_gradientEnding= System.Drawing.Color.White;

            StandardFormats.m_tableGridColor = System.Drawing.Color.Transparent;
            StandardFormats.m_tableBorderColor = System.Drawing.Color.Transparent;
            StandardFormats.m_alternatingRowColor = System.Drawing.Color.LightGray;

            StandardFormats.m_comboManager = new ZallaTecComboManager();

            CreateGroupStyles();
            CreateToolbarStyles();
            CreateHeaderRenderer();
            CreateCommandButtonStyles();
            CreateTextBoxStyles();
            this.CreateDateUpDownStyles();
            this.CreateComboBoxStyles();

            return;
        }
        private void CreateComboBoxStyles()
        {
            DrasaNix.StyleDropDownProperty styleBase = new DrasaNix.StyleDropDownProperty();
            styleBase.BorderWidth = 2;
            styleBase.BackColor = System.Drawing.Color.White;
            styleBase.Font = StandardFormats.m_font;
            styleBase.TextColor = StandardFormats.m_colorNormalBackground;
            styleBase.GradientStyle = DrasaNix.GradientStyle.LinearVertical;

            StandardFormats.m_comboBoxNormalState = new DrasaNix.StyleDropDownProperty(styleBase);
            StandardFormats.m_comboBoxNormalState.BorderColor = StandardFormats.m_colorNormalBackground;
            StandardFormats.m_comboBoxFocusedState = new DrasaNix.StyleDropDownProperty(styleBase);
            StandardFormats.m_comboBoxFocusedState.BorderColor = StandardFormats.m_greenLight;
            StandardFormats.m_comboBoxFocusedState.TextColor = StandardFormats.m_greenDark;
            StandardFormats.m_comboBoxDisabledState = new DrasaNix.StyleDropDownProperty(styleBase);
            StandardFormats.m_comboBoxDisabledState.TextColor = StandardFormats.m_colorDisabledText;
            StandardFormats.m_comboBoxDisabledState.BackColor = System.Drawing.Color.White;
            StandardFormats.m_comboBoxDisabledState.BorderColor = StandardFormats.m_grey;
            StandardFormats.m_comboBoxErrorState = new DrasaNix.StyleDropDownProperty(styleBase);
            StandardFormats.m_comboBoxErrorState.BorderColor = StandardFormats.m_red;
            StandardFormats.m_comboBoxErrorState.TextColor = StandardFormats.m_redDark;
        }
        private void CreateDateUpDownStyles()
        {
            StandardFormats.m_dateUpDownButtonClickStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_dateUpDownButtonClickStyle.BorderWidth = 0;
            StandardFormats.m_dateUpDownButtonClickStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_dateUpDownButtonClickStyle.GradientInfo.Color1 = StandardFormats.m_greenDark;
            StandardFormats.m_dateUpDownButtonClickStyle.BorderColor = StandardFormats.m_greenDark;

            StandardFormats.m_dateUpDownButtonOverStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_dateUpDownButtonOverStyle.BorderWidth = 0;
            StandardFormats.m_dateUpDownButtonOverStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_dateUpDownButtonOverStyle.GradientInfo.Color1 = StandardFormats.m_greenMedium;
            StandardFormats.m_dateUpDownButtonOverStyle.BorderColor = StandardFormats.m_greenMedium;

            StandardFormats.m_dateUpDownButtonNormalStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_dateUpDownButtonNormalStyle.BorderWidth = 0;
            StandardFormats.m_dateUpDownButtonNormalStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_dateUpDownButtonNormalStyle.GradientInfo.Color1 = StandardFormats.m_greenLight;
            StandardFormats.m_dateUpDownButtonNormalStyle.BorderColor = StandardFormats.m_greenLight;

            StandardFormats.m_dateUpDownButtonDisabledStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_dateUpDownButtonDisabledStyle.BorderWidth = 0;
            StandardFormats.m_dateUpDownButtonDisabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_dateUpDownButtonDisabledStyle.GradientInfo.Color1 = StandardFormats.m_greyDark;
            StandardFormats.m_dateUpDownButtonDisabledStyle.BorderColor = StandardFormats.m_grey;
            StandardFormats.m_dateUpDownButtonDisabledStyle.TextColor = StandardFormats.m_colorDisabledText;

            StandardFormats.m_dateUpDownDisabledState = new DrasaNix.StyleDateUpDownProperty();
            StandardFormats.m_dateUpDownDisabledState.BorderWidth = 2;
            StandardFormats.m_dateUpDownDisabledState.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_dateUpDownDisabledState.BorderColor = StandardFormats.m_greyDark;
            StandardFormats.m_dateUpDownDisabledState.Font = StandardFormats.m_font;
            StandardFormats.m_dateUpDownDisabledState.TextColor = StandardFormats.m_colorDisabledText;

            StandardFormats.m_dateUpDownFocusedState = new DrasaNix.StyleDateUpDownProperty();
            StandardFormats.m_dateUpDownFocusedState.BorderWidth = 2;
            StandardFormats.m_dateUpDownFocusedState.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_dateUpDownFocusedState.BorderColor = StandardFormats.m_greenLight;
            StandardFormats.m_dateUpDownFocusedState.GradientInfo.Color1 = System.Drawing.Color.White;
            StandardFormats.m_dateUpDownFocusedState.Font = StandardFormats.m_font;
            StandardFormats.m_dateUpDownFocusedState.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);

            StandardFormats.m_dateUpDownNormalState = new DrasaNix.StyleDateUpDownProperty();
            StandardFormats.m_dateUpDownNormalState.BorderWidth = 2;
            StandardFormats.m_dateUpDownNormalState.BorderColor = StandardFormats.m_colorNormalBackground;
            StandardFormats.m_dateUpDownNormalState.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_dateUpDownNormalState.GradientInfo.Color1 = System.Drawing.Color.White;
            StandardFormats.m_dateUpDownNormalState.Font = StandardFormats.m_font;
            StandardFormats.m_dateUpDownNormalState.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);

            StandardFormats.m_dateUpDownErrorStyle = new DrasaNix.StyleDateUpDownProperty();
            StandardFormats.m_dateUpDownErrorStyle.BorderWidth = 2;
            StandardFormats.m_dateUpDownErrorStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_dateUpDownErrorStyle.BorderColor = StandardFormats.m_red;
            StandardFormats.m_dateUpDownErrorStyle.GradientInfo.Color1 = System.Drawing.Color.White;
            StandardFormats.m_dateUpDownErrorStyle.Font = StandardFormats.m_font;
            StandardFormats.m_dateUpDownErrorStyle.TextColor = StandardFormats.m_redDark;
        }
        private static void CreateTextBoxStyles()
        {
            DrasaNix.StyleTextBoxProperty styleBase = new DrasaNix.StyleTextBoxProperty();
            styleBase.BorderWidth = 2;
            styleBase.BackColor = System.Drawing.Color.White;
            styleBase.Font = StandardFormats.m_font;
            styleBase.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            styleBase.GradientStyle = DrasaNix.GradientStyle.LinearVertical;

            StandardFormats.m_textBoxNormalState = new DrasaNix.StyleTextBoxProperty(styleBase);
            StandardFormats.m_textBoxNormalState.BorderColor = StandardFormats.m_colorNormalBackground;
            StandardFormats.m_textBoxNormalState.Font = StandardFormats.m_font;
            StandardFormats.m_textBoxFocusedState = new DrasaNix.StyleTextBoxProperty(styleBase);
            StandardFormats.m_textBoxFocusedState.BorderColor = StandardFormats.m_greenLight;
            StandardFormats.m_textBoxFocusedState.TextColor = StandardFormats.m_greenDark;
            StandardFormats.m_textBoxDisabledState = new DrasaNix.StyleTextBoxProperty(styleBase);
            StandardFormats.m_textBoxDisabledState.BorderColor = StandardFormats.m_greyDark;
            StandardFormats.m_textBoxDisabledState.TextColor = StandardFormats.m_colorDisabledText;
            StandardFormats.m_textBoxErrorState = new DrasaNix.StyleTextBoxProperty(styleBase);
            StandardFormats.m_textBoxErrorState.BorderColor = StandardFormats.m_redDark;
            StandardFormats.m_textBoxErrorState.TextColor = StandardFormats.m_redDark;
        }
        private static void CreateCommandButtonStyles()
        {
            StandardFormats.m_buttonClickStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_buttonClickStyle.BorderWidth = 0;
            StandardFormats.m_buttonClickStyle.TextColor = System.Drawing.Color.WhiteSmoke;
            StandardFormats.m_buttonClickStyle.GradientInfo.Angle = 90;
            StandardFormats.m_buttonClickStyle.GradientInfo.Color1 = StandardFormats.m_greenDark;
            StandardFormats.m_buttonClickStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_buttonClickStyle.Font = StandardFormats.m_font;

            StandardFormats.m_buttonDisabledStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_buttonDisabledStyle.BorderWidth = 0;
            StandardFormats.m_buttonDisabledStyle.TextColor = System.Drawing.Color.FromArgb(100, 100, 100);
            StandardFormats.m_buttonDisabledStyle.GradientInfo.Color1 = StandardFormats.m_grey;
            StandardFormats.m_buttonDisabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_buttonDisabledStyle.Font = StandardFormats.m_font;

            StandardFormats.m_buttonOverStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_buttonOverStyle.BorderWidth = 0;
            StandardFormats.m_buttonOverStyle.TextColor = System.Drawing.Color.WhiteSmoke;
            StandardFormats.m_buttonOverStyle.GradientInfo.Color1 = StandardFormats.m_greenMedium;
            StandardFormats.m_buttonOverStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_buttonOverStyle.Font = StandardFormats.m_font;

            StandardFormats.m_buttonEnabledStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_buttonEnabledStyle.BorderWidth = 0;
            StandardFormats.m_buttonEnabledStyle.TextColor = System.Drawing.Color.WhiteSmoke;
            StandardFormats.m_buttonEnabledStyle.GradientInfo.Color1 = StandardFormats.m_greenLight;
            StandardFormats.m_buttonEnabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_buttonEnabledStyle.Font = StandardFormats.m_font;

            StandardFormats.m_buttonFocusedStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_buttonFocusedStyle.BorderWidth = 0;
            StandardFormats.m_buttonFocusedStyle.TextColor = System.Drawing.Color.WhiteSmoke;
            StandardFormats.m_buttonFocusedStyle.GradientInfo.Color1 = System.Drawing.Color.FromArgb(122, 179, 53);
            StandardFormats.m_buttonFocusedStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_buttonFocusedStyle.Font = StandardFormats.m_font;
        }
        private static void CreateHeaderRenderer()
        {
            // Create Normal Header Renderer
            StandardFormats.m_headerRenderer = new XPTable.Renderers.GradientHeaderRenderer();
            StandardFormats.m_headerRenderer.Alignment = XPTable.Models.ColumnAlignment.Left;
            StandardFormats.m_headerRenderer.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            StandardFormats.m_headerRenderer.Bounds = new System.Drawing.Rectangle(208, 1, 22, 28);
            StandardFormats.m_headerRenderer.EndColor = System.Drawing.Color.FromArgb(100, 100, 100);
            StandardFormats.m_headerRenderer.Font = StandardFormats.m_font;
            StandardFormats.m_headerRenderer.ForeColor = System.Drawing.Color.White;
            StandardFormats.m_headerRenderer.LineAlignment = XPTable.Models.RowAlignment.Center;
            StandardFormats.m_headerRenderer.PressedColor = System.Drawing.Color.Empty;
            StandardFormats.m_headerRenderer.StartColor = System.Drawing.Color.FromArgb(100, 100, 100);
            StandardFormats.m_headerRenderer.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

            // Create Disabled Header Renderer
            StandardFormats.m_disabledHeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
            StandardFormats.m_disabledHeaderRenderer.Alignment = XPTable.Models.ColumnAlignment.Left;
            StandardFormats.m_disabledHeaderRenderer.BackColor = System.Drawing.Color.FromArgb(180, 180, 180);
            StandardFormats.m_disabledHeaderRenderer.Bounds = new System.Drawing.Rectangle(208, 1, 22, 28);
            StandardFormats.m_disabledHeaderRenderer.EndColor = System.Drawing.Color.FromArgb(180, 180, 180);
            StandardFormats.m_disabledHeaderRenderer.Font = StandardFormats.m_font;
            StandardFormats.m_disabledHeaderRenderer.ForeColor = System.Drawing.Color.White;
            StandardFormats.m_disabledHeaderRenderer.LineAlignment = XPTable.Models.RowAlignment.Center;
            StandardFormats.m_disabledHeaderRenderer.PressedColor = System.Drawing.Color.Empty;
            StandardFormats.m_disabledHeaderRenderer.StartColor = System.Drawing.Color.FromArgb(180, 180, 180);
            StandardFormats.m_disabledHeaderRenderer.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
        }
        private static void CreateToolbarStyles()
        {
            StandardFormats.m_toolbarButtonOverStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_toolbarButtonOverStyle.BorderWidth = 0;
            StandardFormats.m_toolbarButtonOverStyle.GradientInfo.Color1 = StandardFormats.m_greenMedium;
            StandardFormats.m_toolbarButtonOverStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_toolbarButtonOverStyle.Font = StandardFormats.m_font;

            StandardFormats.m_toolbarButtonNormalStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_toolbarButtonNormalStyle.BorderWidth = 0;
            StandardFormats.m_toolbarButtonNormalStyle.GradientInfo.Color1 = StandardFormats.m_greenLight;
            StandardFormats.m_toolbarButtonNormalStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_toolbarButtonNormalStyle.Font = StandardFormats.m_font;

            StandardFormats.m_toolbarButtonDisabledStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_toolbarButtonDisabledStyle.BorderWidth = 0;
            StandardFormats.m_toolbarButtonDisabledStyle.GradientInfo.Color1 = StandardFormats.m_greenLight;
            StandardFormats.m_toolbarButtonDisabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_toolbarButtonDisabledStyle.Font = StandardFormats.m_font;

            StandardFormats.m_toolbarButtonClickStyle = new DrasaNix.StyleButtonProperty();
            StandardFormats.m_toolbarButtonClickStyle.BorderWidth = 0;
            StandardFormats.m_toolbarButtonClickStyle.GradientInfo.Color1 = StandardFormats.m_greenDark;
            StandardFormats.m_toolbarButtonClickStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
            StandardFormats.m_toolbarButtonClickStyle.Font = StandardFormats.m_font;

            StandardFormats.m_toolbarEnabledStyle = new DrasaNix.StyleToolBarProperty();
            StandardFormats.m_toolbarEnabledStyle.BorderColor = StandardFormats.m_greenLight;
            StandardFormats.m_toolbarEnabledStyle.GradientInfo.Angle = 90;
            StandardFormats.m_toolbarEnabledStyle.GradientInfo.Color1 = StandardFormats.m_greenLight;
            StandardFormats.m_toolbarEnabledStyle.GradientInfo.Color2 = StandardFormats.m_greenLight;
            StandardFormats.m_toolbarEnabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.LinearVertical;
        }
        private static void CreateGroupStyles()
        {
            DrasaNix.StyleGroupProperty styleBase = new DrasaNix.StyleGroupProperty();
            styleBase.BorderWidth = 0;
            styleBase.ShowSeparator = false;
            styleBase.Body.Style = DrasaNix.GradientStyle.LinearVertical;
            styleBase.Header.Style = DrasaNix.GradientStyle.LinearVertical;

            StandardFormats.m_groupNormalState = new DrasaNix.StyleGroupProperty(styleBase);
            StandardFormats.m_groupNormalState.Body.Color1 = System.Drawing.Color.White;
            StandardFormats.m_groupNormalState.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            StandardFormats.m_groupNormalState.TextColor = System.Drawing.Color.White;

            StandardFormats.m_groupDisabledState = new DrasaNix.StyleGroupProperty(styleBase);
            StandardFormats.m_groupDisabledState.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            StandardFormats.m_groupDisabledState.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            StandardFormats.m_groupDisabledState.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardFormTemplate));
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).BeginInit();
            this.m_gbMain.SuspendLayout();
            this.m_tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lvItems
            // 
            resources.ApplyResources(this.m_lvItems, "m_lvItems");
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.Corners.BottomLeft = 3;
            this.m_txtDescription.Corners.BottomRight = 3;
            this.m_txtDescription.Corners.TopLeft = 3;
            this.m_txtDescription.Corners.TopRight = 3;
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.m_txtDescription.StyleDisabled.BorderWidth = 2;
            this.m_txtDescription.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.LinearVertical;
            this.m_txtDescription.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.m_txtDescription.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleError.BorderWidth = 1;
            this.m_txtDescription.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtDescription.StyleError.GradientStyle = DrasaNix.GradientStyle.NoGradient;
            this.m_txtDescription.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtDescription.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(121, 188, 40);
            this.m_txtDescription.StyleFocused.BorderWidth = 2;
            this.m_txtDescription.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleFocused.GradientStyle = DrasaNix.GradientStyle.LinearVertical;
            this.m_txtDescription.StyleFocused.TextColor = System.Drawing.Color.FromArgb(69, 106, 21);
            this.m_txtDescription.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtDescription.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_txtDescription.StyleNormal.BorderWidth = 2;
            this.m_txtDescription.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtDescription.StyleNormal.GradientStyle = DrasaNix.GradientStyle.LinearVertical;
            this.m_txtDescription.StyleNormal.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            // 
            // m_txtCode
            // 
            resources.ApplyResources(this.m_txtCode, "m_txtCode");
            this.m_txtCode.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtCode.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtCode.StyleError.BorderWidth = 1;
            this.m_txtCode.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.m_txtCode.StyleError.GradientStyle = DrasaNix.GradientStyle.NoGradient;
            this.m_txtCode.StyleError.TextColor = System.Drawing.Color.Black;
            // 
            // m_gbMain
            // 
            resources.ApplyResources(this.m_gbMain, "m_gbMain");
            this.m_gbMain.StyleDisabled.Body.Angle = 90;
            this.m_gbMain.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(245, 245, 245);
            this.m_gbMain.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Body.Style = DrasaNix.GradientStyle.LinearVertical;
            this.m_gbMain.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleDisabled.BorderWidth = 0;
            this.m_gbMain.StyleDisabled.Header.Angle = 90;
            this.m_gbMain.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(180, 180, 180);
            this.m_gbMain.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleDisabled.Header.Style = DrasaNix.GradientStyle.LinearVertical;
            this.m_gbMain.StyleDisabled.ShowSeparator = false;
            this.m_gbMain.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.m_gbMain.StyleNormal.Body.Angle = 90;
            this.m_gbMain.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Body.Style = DrasaNix.GradientStyle.LinearVertical;
            this.m_gbMain.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbMain.StyleNormal.BorderWidth = 0;
            this.m_gbMain.StyleNormal.Header.Angle = 90;
            this.m_gbMain.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(100, 100, 100);
            this.m_gbMain.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbMain.StyleNormal.Header.Style = DrasaNix.GradientStyle.LinearVertical;
            this.m_gbMain.StyleNormal.ShowSeparator = false;
            this.m_gbMain.StyleNormal.TextColor = System.Drawing.Color.White;
            // 
            // m_cmdClose
            // 
            this.m_cmdClose.Corners.BottomLeft = 3;
            this.m_cmdClose.Corners.BottomRight = 3;
            this.m_cmdClose.Corners.TopLeft = 3;
            this.m_cmdClose.Corners.TopRight = 3;
            // 
            // m_tbMain
            // 
            this.m_tbMain.Corners.BottomLeft = 1;
            this.m_tbMain.Corners.BottomRight = 1;
            this.m_tbMain.Corners.TopLeft = 1;
            this.m_tbMain.Corners.TopRight = 1;
            resources.ApplyResources(this.m_tbMain, "m_tbMain");
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            // 
            // m_lblCode
            // 
            resources.ApplyResources(this.m_lblCode, "m_lblCode");
            // 
            // m_cmdCancel
            // 
            resources.ApplyResources(this.m_cmdCancel, "m_cmdCancel");
            // 
            // m_cmdAccept
            // 
            resources.ApplyResources(this.m_cmdAccept, "m_cmdAccept");
            // 
            // StandardFormTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "StandardFormTemplate";
            ((System.ComponentModel.ISupportInitialize)(this.m_lvItems)).EndInit();
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.m_tbMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
