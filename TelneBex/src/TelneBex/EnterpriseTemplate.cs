/*
 * Installs one visual theme by filling the static style fields of
 * LiteControls.Forms.FormattedFormTemplate, which this class extends. CreateDefaults is the entry
 * point: it sets a few shared colours and the combo manager, then calls one builder per control
 * family (groups, text boxes, toolbar, combo boxes, table headers, date-time pickers, command
 * buttons, date up-downs). Most builders fill a local default object and pass it to the
 * constructor of each state's style (normal, focused, disabled, error, click, over). They then
 * override only the colours that differ for that state. Because every assignment targets static
 * fields, the theme is shared by every form built on the base template, and a later run that sets
 * these fields replaces the earlier values.
 */
using System.ComponentModel;
using System.Drawing;
using XPTable.Renderers;
using DrasaNix;

namespace TelneBex
{
	/// <summary>
	/// Subclass that adds theme values through CreateDefaults and a designer-style
	/// InitializeComponent for its own background.
	/// </summary>
	public class EnterpriseTemplate:LiteControls.Forms.FormattedFormTemplate
	{
        /// <summary>
        /// Sets the shared colours first and then runs the builders. None of the builders in this
        /// class reads a field written here or by another builder. They read only palette fields
        /// such as m_font, m_greenLight, m_red and m_colorNormalBackground, which this class never
        /// assigns, so whatever those hold at call time is what the styles receive. The builders
        /// can therefore be reordered without changing their results.
        /// </summary>
        public override void CreateDefaults()
        {
            // The focus border is a fixed blue, Color.FromArgb(90, 106, 255), not the green that
            // the builders use for focused text box and combo box borders.
            LiteControls.Forms.FormattedFormTemplate.m_editingControlFocusedBorderColor = Color.FromArgb(90, 106, 255);
            // The unfocused border takes the current value of m_colorNormalBackground. Color is a
            // value type, so a later change to that field does not reach this one.
            LiteControls.Forms.FormattedFormTemplate.m_editingControlBorderColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;
            // Start and end are both white, so the form gradient shows no colour change.
            LiteControls.Forms.FormattedFormTemplate.m_gradientStart = Color.White;
            LiteControls.Forms.FormattedFormTemplate.m_gradientEnding = Color.White;
            // Grid lines are transparent, so inside the black outer border the rows are set apart
            // only by the light-grey alternating colour.
            LiteControls.Forms.FormattedFormTemplate.m_tableGridColor = Color.Transparent;
            LiteControls.Forms.FormattedFormTemplate.m_tableBorderColor = Color.Black;
            LiteControls.Forms.FormattedFormTemplate.m_alternatingRowColor = Color.LightGray;
            // A new ZallaTecComboManager is created on every call, replacing any manager that an
            // earlier call installed.
            LiteControls.Forms.FormattedFormTemplate.m_comboManager = new ZallaTecComboManager();
            CreateGroupStyles();
            CreateTextBoxStyles();
            CreateToolbarStyles();
            CreateComboBoxStyles();
            CreateHeaderRenderer();
            CreateDateTimePickerStyles();
            CreateCommandButtonStyles();
            CreateDateUpDownStyles();
        }

        /// <summary>
        /// Builds the four combo box states from one default: 2-pixel border, white back colour,
        /// m_font and a downward gradient. Each state passes defaultState to its constructor and
        /// then sets its border colour and, except for normal, its text colour.
        /// </summary>
        private void CreateComboBoxStyles()
        {
            StyleDropDownProperty defaultState = new StyleDropDownProperty();
            defaultState.BorderWidth = 2;
            defaultState.BackColor = Color.White;
            defaultState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            defaultState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;
            defaultState.GradientStyle = DrasaNix.GradientStyle.Downward;

            // Normal keeps the default text colour, so border and text are both
            // m_colorNormalBackground.
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxNormalState = new StyleDropDownProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxNormalState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;

            // Focused pairs a light-green border with dark-green text, the same pair used by the
            // text box focused state in CreateTextBoxStyles.
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxFocusedState = new StyleDropDownProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxFocusedState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greenLight;
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxFocusedState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_greenDark;

            // Disabled uses dark grey for both border and text. The text box disabled state uses
            // m_colorDisabledBackground and m_colorDisabledText instead, so the two controls look
            // different when disabled.
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxDisabledState = new StyleDropDownProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxDisabledState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greyDark;
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxDisabledState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_greyDark;

            // Error uses m_red for the border and m_redDark for the text, whereas the text box
            // error state uses m_redDark for both.
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxErrorState = new StyleDropDownProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxErrorState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_red;
            LiteControls.Forms.FormattedFormTemplate.m_comboBoxErrorState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_redDark;

        }

        /// <summary>
        /// Builds every date up-down style from a fresh object, setting each property explicitly
        /// instead of starting from a shared default. The four spin-button styles share a zero
        /// border width and a downward gradient and differ only in Color1, which always equals
        /// their border colour: dark green when clicked, medium when hovered, light when idle and
        /// grey when disabled.
        /// </summary>
        private void CreateDateUpDownStyles()
        {
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonClickStyle = new StyleButtonProperty();
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonClickStyle.BorderWidth = 0;
            // GradientInfo is read and changed in place, not assigned, so this relies on a new
            // StyleButtonProperty already holding a GradientInfo object.
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonClickStyle.GradientInfo.Style = GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonClickStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenDark;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonClickStyle.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greenDark;

            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonOverStyle = new StyleButtonProperty();
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonOverStyle.BorderWidth = 0;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonOverStyle.GradientInfo.Style = GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonOverStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenMedium;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonOverStyle.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greenMedium;

            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonNormalStyle = new StyleButtonProperty();
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonNormalStyle.BorderWidth = 0;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonNormalStyle.GradientInfo.Style = GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonNormalStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenLight;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonNormalStyle.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greenLight;

            // Only the disabled button style sets TextColor. The other three keep whatever a new
            // StyleButtonProperty starts with.
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonDisabledStyle = new StyleButtonProperty();
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonDisabledStyle.BorderWidth = 0;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonDisabledStyle.GradientInfo.Style = GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonDisabledStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_grey;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonDisabledStyle.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_grey;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownButtonDisabledStyle.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorDisabledText;

            // All four editor states below use a 2-pixel border, m_font and a downward gradient.
            // Normal, focused and error set Color1 to white. The disabled state sets no Color1.
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownDisabledState = new StyleDateUpDownProperty();
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownDisabledState.BorderWidth = 2;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownDisabledState.GradientInfo.Style = GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownDisabledState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greyDark;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownDisabledState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownDisabledState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorDisabledText;

            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownFocusedState = new StyleDateUpDownProperty();
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownFocusedState.BorderWidth = 2;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownFocusedState.GradientInfo.Style = GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownFocusedState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greenLight;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownFocusedState.GradientInfo.Color1 = Color.White;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownFocusedState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            // Focused and normal share a fixed mid-grey text colour, Color.FromArgb(120, 120,
            // 120), instead of the m_colorNormalBackground used by text boxes. The border colour
            // is therefore the only visible difference between the two states.
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownFocusedState.TextColor = Color.FromArgb(120,120,120);

            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownNormalState = new StyleDateUpDownProperty();
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownNormalState.BorderWidth = 2;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownNormalState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownNormalState.GradientInfo.Style = DrasaNix.GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownNormalState.GradientInfo.Color1 = Color.White;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownNormalState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownNormalState.TextColor = Color.FromArgb(120, 120, 120);

            // Error pairs an m_red border with m_redDark text on the same white fill as normal and
            // focused.
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownErrorStyle = new StyleDateUpDownProperty();
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownErrorStyle.BorderWidth = 2;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownErrorStyle.GradientInfo.Style = GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownErrorStyle.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_red;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownErrorStyle.GradientInfo.Color1 = Color.White;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownErrorStyle.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            LiteControls.Forms.FormattedFormTemplate.m_dateUpDownErrorStyle.TextColor = LiteControls.Forms.FormattedFormTemplate.m_redDark;
        }

        /// <summary>
        /// Follows the same pattern as CreateComboBoxStyles, using StyleTextBoxProperty: a 2-pixel,
        /// white, downward-gradient default that each of the four states starts from before
        /// overriding its border and text colours. Being static, it touches only the shared
        /// template fields.
        /// </summary>
        static void CreateTextBoxStyles()
        {
            // Base text box Style
            StyleTextBoxProperty defaultState = new StyleTextBoxProperty();
            defaultState.BorderWidth = 2;
            defaultState.BackColor = Color.White;
            defaultState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            defaultState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;
            defaultState.GradientStyle = DrasaNix.GradientStyle.Downward;


            // Normal sets only the border and font on top of the default, so its text stays
            // m_colorNormalBackground.
            LiteControls.Forms.FormattedFormTemplate.m_textBoxNormalState = new StyleTextBoxProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_textBoxNormalState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;
            LiteControls.Forms.FormattedFormTemplate.m_textBoxNormalState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;

            LiteControls.Forms.FormattedFormTemplate.m_textBoxFocusedState = new StyleTextBoxProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_textBoxFocusedState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greenLight;
            LiteControls.Forms.FormattedFormTemplate.m_textBoxFocusedState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_greenDark;

            LiteControls.Forms.FormattedFormTemplate.m_textBoxDisabledState = new StyleTextBoxProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_textBoxDisabledState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_colorDisabledBackground;
            LiteControls.Forms.FormattedFormTemplate.m_textBoxDisabledState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorDisabledText;

            // Error uses m_redDark for both border and text.
            LiteControls.Forms.FormattedFormTemplate.m_textBoxErrorState = new StyleTextBoxProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_textBoxErrorState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_redDark;
            LiteControls.Forms.FormattedFormTemplate.m_textBoxErrorState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_redDark;

        }

        /// <summary>
        /// Command buttons share a borderless default with WhiteSmoke text on a medium-green
        /// downward gradient. Click darkens Color1 to m_greenDark and enabled lightens it to
        /// m_greenLight. Disabled switches text and fill to the disabled palette. Over and focused
        /// take the default unchanged, so both show medium green while the enabled style shows
        /// light green.
        /// </summary>
        static void CreateCommandButtonStyles()
        {
            StyleButtonProperty defaultState = new StyleButtonProperty();
            defaultState.BorderWidth = 0;
            defaultState.BorderColor = Color.WhiteSmoke;
            defaultState.TextColor = Color.WhiteSmoke;
            defaultState.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenMedium;
            defaultState.GradientInfo.Style = DrasaNix.GradientStyle.Downward;
            defaultState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;

            LiteControls.Forms.FormattedFormTemplate.m_buttonClickStyle = new StyleButtonProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_buttonClickStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenDark;

            LiteControls.Forms.FormattedFormTemplate.m_buttonDisabledStyle = new StyleButtonProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_buttonDisabledStyle.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorDisabledText;
            LiteControls.Forms.FormattedFormTemplate.m_buttonDisabledStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_colorDisabledBackground;

            LiteControls.Forms.FormattedFormTemplate.m_buttonOverStyle = new StyleButtonProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_buttonEnabledStyle = new StyleButtonProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_buttonEnabledStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenLight;

            LiteControls.Forms.FormattedFormTemplate.m_buttonFocusedStyle = new StyleButtonProperty(defaultState);
        }

        /// <summary>
        /// Creates two XPTable GradientHeaderRenderer objects that differ only in their grey:
        /// 100,100,100 for the normal header and 180,180,180 for the disabled one. In each,
        /// BackColor, StartColor and EndColor are the same value, so the gradient runs from one
        /// grey to itself. Text is white, left-aligned, vertically centred and trimmed with an
        /// ellipsis character when it does not fit.
        /// </summary>
        static void CreateHeaderRenderer()
        {
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer = new GradientHeaderRenderer();
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.Alignment = XPTable.Models.ColumnAlignment.Left;
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.BackColor =  Color.FromArgb(100, 100, 100);
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.Bounds = new Rectangle(208, 1, 22, 28);
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.EndColor = Color.FromArgb(100, 100, 100);
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.ForeColor = Color.White;
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.LineAlignment = XPTable.Models.RowAlignment.Center;
            // Color.Empty is the unset colour value, not a real colour.
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.PressedColor = Color.Empty;
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.StartColor = Color.FromArgb(100, 100, 100);
            LiteControls.Forms.FormattedFormTemplate.m_headerRenderer.Trimming = StringTrimming.EllipsisCharacter;

            // The disabled header mirrors the normal one field for field. Its lighter grey matches
            // the header colour of m_groupDisabledState in CreateGroupStyles, just as the normal
            // grey matches m_groupNormalState.
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer = new GradientHeaderRenderer();
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.Alignment = XPTable.Models.ColumnAlignment.Left;
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.BackColor = Color.FromArgb(180, 180, 180);
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.Bounds = new Rectangle(208, 1, 22, 28);
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.EndColor = Color.FromArgb(180, 180, 180);
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.ForeColor = Color.White;
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.LineAlignment = XPTable.Models.RowAlignment.Center;
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.PressedColor = Color.Empty;
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.StartColor = Color.FromArgb(180, 180, 180);
            LiteControls.Forms.FormattedFormTemplate.m_disabledHeaderRenderer.Trimming = StringTrimming.EllipsisCharacter;
        }

        /// <summary>
        /// Toolbar buttons use the same borderless, WhiteSmoke-on-medium-green default as command
        /// buttons. Normal and disabled both lighten Color1 to m_greenLight and click darkens it to
        /// m_greenDark. The disabled style differs from normal only by its black BorderColor.
        /// </summary>
        static void CreateToolbarStyles()
        {
            StyleButtonProperty defaultState = new StyleButtonProperty();
            defaultState.BorderWidth = 0;
            defaultState.BorderColor = Color.WhiteSmoke;
            defaultState.TextColor = Color.WhiteSmoke;
            defaultState.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenMedium;
            defaultState.GradientInfo.Style = DrasaNix.GradientStyle.Downward;
            defaultState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;

            // Over is the default unchanged, so hovering shows medium green against the
            // light-green normal state.
            LiteControls.Forms.FormattedFormTemplate.m_toolbarButtonOverStyle = new StyleButtonProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_toolbarButtonNormalStyle = new StyleButtonProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_toolbarButtonNormalStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenLight;

            LiteControls.Forms.FormattedFormTemplate.m_toolbarButtonDisabledStyle = new StyleButtonProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_toolbarButtonDisabledStyle.BorderColor = Color.Black;
            LiteControls.Forms.FormattedFormTemplate.m_toolbarButtonDisabledStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenLight;

            LiteControls.Forms.FormattedFormTemplate.m_toolbarButtonClickStyle = new StyleButtonProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_toolbarButtonClickStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenDark;

            // The toolbar strip itself is a separate StyleToolBarProperty built without the button
            // default. Its light-green fill matches the normal toolbar button colour, and its
            // border is set to zero width.
            LiteControls.Forms.FormattedFormTemplate.m_toolbarEnabledStyle = new StyleToolBarProperty();
            LiteControls.Forms.FormattedFormTemplate.m_toolbarEnabledStyle.GradientInfo.Color1 = LiteControls.Forms.FormattedFormTemplate.m_greenLight;
            LiteControls.Forms.FormattedFormTemplate.m_toolbarEnabledStyle.BorderWidth = 0;
            LiteControls.Forms.FormattedFormTemplate.m_toolbarEnabledStyle.BorderColor = Color.WhiteSmoke;
            LiteControls.Forms.FormattedFormTemplate.m_toolbarEnabledStyle.GradientInfo.Style = DrasaNix.GradientStyle.Downward;
        }

        /// <summary>
        /// Groups start from a borderless default with no separator and downward gradients on both
        /// body and header. The normal and disabled states then set the two gradient colours and
        /// the caption text colour.
        /// </summary>
        static void CreateGroupStyles()
        {
            StyleGroupProperty defaultState = new StyleGroupProperty();

            defaultState.BorderWidth = 0;
            defaultState.ShowSeparator = false;
            defaultState.Body.Style = GradientStyle.Downward;
            defaultState.Header.Style = GradientStyle.Downward;

            // Normal: white body and a dark-grey header (100,100,100) with white text, the same
            // grey as m_headerRenderer.
            LiteControls.Forms.FormattedFormTemplate.m_groupNormalState = new StyleGroupProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_groupNormalState.Body.Color1 = Color.White;
            LiteControls.Forms.FormattedFormTemplate.m_groupNormalState.Header.Color1 = Color.FromArgb(100, 100, 100);
            LiteControls.Forms.FormattedFormTemplate.m_groupNormalState.TextColor = Color.White;

            // Disabled: near-white body (245,245,245), light-grey header (180,180,180) and
            // mid-grey text (120,120,120).
            LiteControls.Forms.FormattedFormTemplate.m_groupDisabledState = new StyleGroupProperty(defaultState);
            LiteControls.Forms.FormattedFormTemplate.m_groupDisabledState.Body.Color1 = Color.FromArgb(245, 245, 245);
            LiteControls.Forms.FormattedFormTemplate.m_groupDisabledState.Header.Color1 = Color.FromArgb(180, 180, 180);
            LiteControls.Forms.FormattedFormTemplate.m_groupDisabledState.TextColor = Color.FromArgb(120, 120, 120);


        }

        /// <summary>
        /// Builds three states, normal, focused and disabled, each from a fresh StyleDateTimePicker
        /// with a 2-pixel border, m_font and a downward gradient. Only the colours vary: focused
        /// changes just the border to m_greenLight and keeps the normal text colour, while disabled
        /// uses Color.LightGray with m_colorDisabledText.
        /// </summary>
        private void CreateDateTimePickerStyles()
        {
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerNormalState = new DrasaNix.StyleDateTimePicker();
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerNormalState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerNormalState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerNormalState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;

            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerNormalState.GradientInfo.Style = DrasaNix.GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerNormalState.BorderWidth = 2;

            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerFocusedState = new DrasaNix.StyleDateTimePicker();
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerFocusedState.BorderColor = LiteControls.Forms.FormattedFormTemplate.m_greenLight;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerFocusedState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerFocusedState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorNormalBackground;
            
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerFocusedState.GradientInfo.Style = DrasaNix.GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerFocusedState.BorderWidth = 2;

            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerDisabledState = new DrasaNix.StyleDateTimePicker();
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerDisabledState.BorderColor = Color.LightGray;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerDisabledState.Font = LiteControls.Forms.FormattedFormTemplate.m_font;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerDisabledState.TextColor = LiteControls.Forms.FormattedFormTemplate.m_colorDisabledText;

            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerDisabledState.GradientInfo.Style = DrasaNix.GradientStyle.Downward;
            LiteControls.Forms.FormattedFormTemplate.m_dateTimePickerDisabledState.BorderWidth = 2;

        }

        /// <summary>
        /// Designer-style setup for this form. Layout is suspended while the WhiteSmoke background,
        /// the background image, the 284 by 262 client size and the name are set. The image is read
        /// from the resources embedded for this type under the key "$this.BackgroundImage".
        /// ResumeLayout(false) then resumes layout without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterpriseTemplate));
            this.SuspendLayout();
			// 
            // EnterpriseTemplate
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "EnterpriseTemplate";
			this.ResumeLayout(false);
		}
	}
}
