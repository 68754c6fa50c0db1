/*
 * Sets every shared style field of the form template once per process. The null check on the
 * enabled button style makes later calls do nothing. All states of one kind point to a single
 * instance: every text box state shares one StyleTextBoxProperty, every combo state one
 * StyleDropDownProperty, and so on. Only the gradient ends get a value, both white.
 */
using System.Drawing;
using DrasaNix;
using LiteControls.Forms;

namespace Tests.LiteControls
{
    /// <summary>
    /// Fills the form templates' shared styles once, as the program's own templates do in
    /// CreateDefaults, so forms built in the tests style their controls without null styles.
    /// </summary>
    internal class FormStyles : FormattedFormTemplate
    {
        internal static void Ensure()
        {
            // The fields are static and shared by every form in the process, so a form built by an
            // earlier test already finds them filled.
            if (m_buttonEnabledStyle != null) return;
            m_gradientStart = m_gradientEnding = Color.White;
            m_groupNormalState = new StyleGroupProperty();
            m_groupDisabledState = new StyleGroupProperty();
            m_buttonEnabledStyle = new StyleButtonProperty();
            // Every button state reuses the enabled style object, while the toolbar states share a
            // separate instance of their own.
            m_buttonClickStyle = m_buttonDisabledStyle = m_buttonOverStyle = m_buttonFocusedStyle = m_buttonEnabledStyle;
            m_toolbarButtonNormalStyle = m_toolbarButtonClickStyle = m_toolbarButtonDisabledStyle = m_toolbarButtonOverStyle = new StyleButtonProperty();
            m_toolbarEnabledStyle = new StyleToolBarProperty();
            m_textBoxNormalState = m_textBoxFocusedState = m_textBoxDisabledState = m_textBoxErrorState = new StyleTextBoxProperty();
            m_comboBoxNormalState = m_comboBoxFocusedState = m_comboBoxDisabledState = m_comboBoxErrorState = new StyleDropDownProperty();
            m_dateTimePickerNormalState = m_dateTimePickerFocusedState = m_dateTimePickerDisabledState = new StyleDateTimePicker();
            m_dateUpDownNormalState = m_dateUpDownFocusedState = m_dateUpDownDisabledState = m_dateUpDownErrorStyle = new StyleDateUpDownProperty();
            m_dateUpDownButtonClickStyle = m_dateUpDownButtonOverStyle = m_dateUpDownButtonNormalStyle = m_dateUpDownButtonDisabledStyle = m_dateUpDownButtonFocusedStyle = new StyleButtonProperty();
        }
    }
}
