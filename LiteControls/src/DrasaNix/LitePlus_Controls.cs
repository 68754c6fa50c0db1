/*
 * Data-bound WinForms controls that load from and save to a record field or a configuration entry.
 * Each bound control exposes DbField with a change event, SetValue overloads for an IDB row and a
 * BaseConfiguration, a GetValue that returns the value as text, and error reporting through
 * IEditingControl. LiteGroup rebuilds its header styles with a rotated angle according to where
 * its header sits. RadioButtonGroup builds on it and maps integer keys to registered radio buttons
 * to expose one integer value. LiteRadioButton only carries tooltip text and a tooltip instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms.ComponentModel; 
using BD;
using DrasaNix.Properties;
using DrasaNix.Enums;
using Shared.Common;
using ExtensionMethods;
using CommonData.Class;
using DrawImage = System.Drawing.Image; 

namespace DrasaNix
{
    #region LiteCheckBox

    /// <summary>
    /// Check box bound to a boolean field: SetValue reads the field as a bool and GetValue writes
    /// Checked back as text. It owns a balloon tooltip and an ErrorProvider, both created in the
    /// constructor and released in Dispose.
    /// </summary>
    public class LiteCheckBox : CheckBox, IEditingControl
    {
        #region Atributtes
        private string m_dbField;
        private string m_toolTipText;
        private ToolTip m_info;
        private ErrorProvider err;
        /// <summary>
        /// Records whether SetError or ClearError ran last; writing Error directly changes only
        /// this flag, not the error icon.
        /// </summary>
        private bool m_error;
        #endregion Atributtes

        /// <summary>
        /// Occurs when the <see cref="DbField">DbField</see> changes.
        /// </summary>
        public event LiteControls.Events.DatabaseFieldChanged DatabaseFieldChanged;

        #region Events
        public LiteCheckBox()
        {
            this.m_info = new ToolTip();
            this.err = new ErrorProvider();
            this.m_info.UseAnimation = true;
            this.m_info.UseFading = true;
            this.m_info.IsBalloon = true;
        }
        #endregion Events

        #region Properties
        [Localizable(true)]
        public string ToolTipText
        {
            get
            {
                return m_toolTipText;
            }
            set
            {
                // SetToolTip is called only on a real change, so assigning the same text again
                // does nothing.
                if (value != m_toolTipText)
                {
                    m_toolTipText = value;
                    m_info.SetToolTip(this, m_toolTipText);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Database Field of the control.
        /// </summary>
        public string DbField
        {
            get
            {
                return m_dbField;
            }
            set
            {
                // String inequality compares contents, so the event fires only when the name
                // really changes; setting the same name twice raises it once. Handlers receive the
                // new name in NewDatabaseField.
                if (m_dbField != value)
                {
                    m_dbField = value;
                    if (DatabaseFieldChanged != null)
                        this.DatabaseFieldChanged(this, new LiteControls.Events.DatabaseFieldChangedEventArgs() { NewDatabaseField = value });
                }
            }
        }

        public bool Error
        {
            get
            {
                return m_error;
            }
            set
            {
                m_error = value;
            }
        }
        #endregion Fin Properties

        #region Functions
        public void SetError(string message)
        {
            this.err.SetError(this, message);
            this.m_error = true;
        }
        public void ClearError()
        {
            // The provider belongs to this control alone, so Clear removes only this control's
            // error.
            this.err.Clear();
            this.m_error = false;
        }
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first. The tooltip and provider are then released and set to
            // null, so a second Dispose call skips them.
            base.Dispose(disposing);
            if (m_info != null)
            {
                m_info.Dispose();
                m_info = null;
            }
            if (err != null)
            {
                err.Dispose();
                err = null;
            }
        }
        public void SetValue(IDB dr, string field)
        {
            Checked = dr.GetBool(field);
        }
        public void SetValue(BaseConfiguration config)
        {
            // The configuration text goes through ParseValue before it is read as a bool.
            Checked = BaseConfiguration.ParseValue(config.Valor).ToBool();
        }
        public string GetValue()
        {
            return Checked.ToStringExt();
        }
        #endregion Fin Functions
    }
    #endregion LiteCheckBox

    #region LiteComboBox

    /// <summary>
    /// Combo box bound to a key field. SetValue selects the item whose key matches the stored
    /// value, GetValue returns SelectedKey, and CheckErrors rejects an empty selection unless
    /// IsDbNullable is set. The explicit IEditingControl methods forward to the base class's error
    /// handling.
    /// </summary>
    public class LiteComboBox : ComboBox, IEditingControl, INullableControl
    {
        #region Attributes
        private string m_dbField;
        private bool m_isNullable;
        #endregion Atributtes

        /// <summary>
        /// Occurs when the <see cref="DbField">DbField</see> changes.
        /// </summary>
        public event LiteControls.Events.DatabaseFieldChanged DatabaseFieldChanged;

        #region Events
        /// <summary>
        /// Chech possible errors.
        /// </summary>
        public virtual bool CheckErrors()
        {
            // SelectedIndex -1 means nothing is selected; the message is formatted with the field
            // name. A passing check clears nothing, so an error set earlier still makes the result
            // false.
            if (!m_isNullable && this.SelectedIndex == -1)
                this.SetError(string.Format(LiteControls.Idioma.GeneralTexts.NoBlankField, m_dbField));
            return !this.Error;
        }
        #endregion Events

        #region Functions
        public void SetValue(IDB dr, string field)
        {
            // With KeyType.Integer the stored value is read as an int and turned back into text
            // before lookup, so a field holding 7 selects key "7". Any other key type uses the
            // field's string as it is.
            switch (this.m_keyType)
            {
                case KeyType.Integer:
                    this.SelectItem(dr.GetInt(field).ToString());
                    break;
                default:
                    this.SelectItem(dr.GetString(field));
                    break;
            }
        }
        public void SetValue(BaseConfiguration config)
        {
            switch (this.m_keyType)
            {
                case KeyType.Integer:
                    // The parsed configuration text passes through an int and back, so the key
                    // looked up is that integer's decimal form.
                    this.SelectItem(BaseConfiguration.ParseValue(config.Valor).ToInt().ToString());
                    break;
                default:
                    this.SelectItem(BaseConfiguration.ParseValue(config.Valor));
                    break;
            }
        }
        public string GetValue()
        {
            return this.SelectedKey;
        }
        #endregion Functions

        #region Properties
        /// <summary>
        /// Gets or sets the Database Field of the control.
        /// </summary>
        public string DbField
        {
            get
            {
                return m_dbField;
            }
            set
            {
                if (m_dbField != value)
                {
                    m_dbField = value;
                    if (DatabaseFieldChanged != null)
                        this.DatabaseFieldChanged(this, new LiteControls.Events.DatabaseFieldChangedEventArgs() { NewDatabaseField = value });
                }
            }
        }
        /// <summary>
        /// Gets or sets if combobox has a valid null (nonexistent) value, or must be required.
        /// </summary>
        public bool IsDbNullable
        {
            get
            {
                return this.m_isNullable;
            }
            set
            {
                this.m_isNullable = value;
            }
        }

        /// <summary>
        /// Starts at the enum's zero member; the DefaultValue attribute below only tells the
        /// designer which value it need not serialize.
        /// </summary>
        private KeyType m_keyType;
        /// <summary>
        /// Gets or sets a value telling you what method is used to get the selected key;
        /// <list type="table">
        /// <listheader><term>KeyType</term><description>Description</description></listheader>
        /// <item><term>String</term><description>You need to use Controls.SelectItem(key) method to put selected key.</description></item>
        /// <item><term>Integer</term><description>Same as selecting the item in the ComboBox; when you get the SelectedKey propperty parses the selected key to int and returns a string.</description></item>
        /// </list>
        /// </summary>
        [DefaultValue(typeof(KeyType), "String")]
        public KeyType KeyType
        {
            get
            {
                return m_keyType;
            }
            set
            {
                m_keyType = value;
            }
        }
        #endregion Fin Properties

        void IEditingControl.SetError(string message)
        {
            base.SetError(message);
        }
        void IEditingControl.ClearError()
        {
            base.ClearError();
        }
    }
    #endregion LiteComboBox

    #region LiteDateTimePicker

    /// <summary>
    /// Date picker bound to a date field that may be empty. SetValue maps an empty stored string to
    /// IsNull, a valid date string to Value and anything else to an error. GetValue returns an
    /// empty string while IsNull and a database-formatted date otherwise.
    /// </summary>
    public class LiteDateTimePicker : ZBDateTimePicker, IEditingControl, INullableControl
    {
        #region Attributes
        private string m_dbField;
        private bool m_isNullable;
        #endregion Atributtes

        /// <summary>
        /// Occurs when the <see cref="DbField">DbField</see> changes.
        /// </summary>
        public event LiteControls.Events.DatabaseFieldChanged DatabaseFieldChanged;

        #region Events
        /// <summary>
        /// Chech possible errors.
        /// </summary>
        public virtual bool CheckErrors()
        {
            // Uses IsDbNullable, so a required field left empty gets the NoBlankField message.
            // Earlier errors are not cleared and also make the result false.
            if (!m_isNullable && this.IsNull)
                this.SetError(string.Format(LiteControls.Idioma.GeneralTexts.NoBlankField, m_dbField));
            return !this.Error;
        }
        #endregion Eventos

        #region Functions
        public void SetValue(IDB dr, string field)
        {
            // This guard reads the base class's IsNullable, while CheckErrors uses IsDbNullable.
            // The branches run in order: empty and not nullable is an error, empty and nullable
            // sets IsNull, a valid date sets Value, and anything else is an error. On either error
            // branch Value and IsNull keep their previous state.
            if (!IsNullable && dr.GetString(field) == string.Empty)
            {
                SetError(string.Format(LiteControls.Idioma.GeneralTexts.FieldContainsInvalidNullDate, field, dr.GetString(field)));
            }
            else if (dr.GetString(field) == string.Empty)
            {
                IsNull = true;
            }
            else if (dr.GetString(field).IsValidDate())
            {
                Value = dr.GetString(field).ToDate();
            }
            else
            {
                SetError(string.Format(LiteControls.Idioma.GeneralTexts.FieldContainsInvalidDate, field, dr.GetString(field)));
            }
        }
        /// <summary>
        /// Same four cases as the row overload, applied to the parsed configuration text; the error
        /// messages name the entry by config.Nombre instead of a field name.
        /// </summary>
        public void SetValue(BaseConfiguration config)
        {
            string value = BaseConfiguration.ParseValue(config.Valor);
            if (!IsNullable && value == string.Empty)
            {
                SetError(string.Format(LiteControls.Idioma.GeneralTexts.FieldContainsInvalidNullDate, config.Nombre, value));
            }
            else if (value == string.Empty)
            {
                IsNull = true;
            }
            else if (value.IsValidDate())
            {
                Value = value.ToDate();
            }
            else
            {
                SetError(string.Format(LiteControls.Idioma.GeneralTexts.FieldContainsInvalidDate, config.Nombre, value));
            }
        }
        public string GetValue()
        {
            // An empty result is what SetValue maps back to IsNull, so a nullable empty date
            // survives a save and reload.
            if (!IsNull)
                return Value.ToDatabaseString();
            else
                return string.Empty;
        }
        #endregion Functions

        #region Properties
        /// <summary>
        /// Gets or sets the Database Field of the control.
        /// </summary>
        public string DbField
        {
            get
            {
                return m_dbField;
            }
            set
            {
                if (m_dbField != value)
                {
                    m_dbField = value;
                    if (DatabaseFieldChanged != null)
                        this.DatabaseFieldChanged(this, new LiteControls.Events.DatabaseFieldChangedEventArgs() { NewDatabaseField = value });
                }
            }
        }
        /// <summary>
        /// Gets or sets if Date Time is a valid null (nonexistent) value, or must be required.
        /// </summary>
        public bool IsDbNullable
        {
            get
            {
                return this.m_isNullable;
            }
            set
            {
                this.m_isNullable = value;
            }
        }
        #endregion Fin Properties

        void IEditingControl.SetError(string message)
        {
            base.SetError(message);
        }
        void IEditingControl.ClearError()
        {
            base.ClearError();
        }
    }
    #endregion LiteDateTimePicker

    #region LiteGroup
    /// <summary>
    /// Group whose header styles follow the header position: a style assigned while the header is
    /// on the left or right is rebuilt with a rotated header angle.
    /// </summary>
    public class LiteGroup : Group
    {
        #region Properties
        public override StyleGroupProperty StyleDisabled
        {
            get
            {
                return base.StyleDisabled;
            }
            set
            {
                // Left adds 270 degrees and Right adds 90; any other position stores the value
                // unchanged. A header angle of 90 becomes 360 on the left and 180 on the right.
                switch (HeaderPosition)
                {
                    case HeaderPosition.Left:
                        {
                            StyleGroupProperty s = new StyleGroupProperty(value);
                            s.Header.Angle += 270;
                            base.StyleDisabled = s;
                        } break;
                    case HeaderPosition.Right:
                        {
                            StyleGroupProperty s = new StyleGroupProperty(value);
                            s.Header.Angle += 90;
                            base.StyleDisabled = s;
                        } break;
                    default:
                        base.StyleDisabled = value;
                        break;
                }
            }
        }
        public override StyleGroupProperty StyleNormal
        {
            get
            {
                return base.StyleNormal;
            }
            set
            {
                // The rotation depends on the HeaderPosition at the moment of assignment. Left
                // subtracts 90 here where StyleDisabled adds 270, a full turn apart, so 90 becomes
                // 0 here and 360 there.
                switch (HeaderPosition)
                {
                    case HeaderPosition.Left:
                        {
                            StyleGroupProperty s = new StyleGroupProperty(value);
                            s.Header.Angle -= 90;
                            base.StyleNormal = s;
                        } break;
                    case HeaderPosition.Right:
                        {
                            StyleGroupProperty s = new StyleGroupProperty(value);
                            s.Header.Angle += 90;
                            base.StyleNormal = s;
                        } break;
                    default:
                        base.StyleNormal = value;
                        break;
                }
            }
        }
        public override HeaderPosition HeaderPosition
        {
            get
            {
                return base.HeaderPosition;
            }
            set
            {
                // Rotates a copy of the current StyleNormal before storing the new position. It
                // writes through base.StyleNormal, so this class's StyleNormal setter does not
                // rotate it again. StyleDisabled is left as it is, and positions other than Left
                // and Right change only the position.
                switch (value)
                {
                    case HeaderPosition.Left:
                        {
                            StyleGroupProperty s = new StyleGroupProperty(StyleNormal);
                            s.Header.Angle += 270;
                            base.StyleNormal = s;
                        } break;
                    case HeaderPosition.Right:
                        {

                            StyleGroupProperty s = new StyleGroupProperty(StyleNormal);
                            s.Header.Angle += 90;
                            base.StyleNormal = s;
                        } break;
                }

                base.HeaderPosition = value;
            }
        }
        #endregion Properties
    }
    #endregion LiteGroup

    #region RadioButtonGroup

    /// <summary>
    /// Group that turns a set of registered radio buttons into one integer value. AddRadioButton
    /// stores each button under a key; Value returns the key of a checked button and, when set,
    /// checks the button for a key. Its ErrorProvider and Error flag are independent of each other.
    /// </summary>
    public class RadioButtonGroup : LiteGroup, IEditingControl
    {
        #region Attributes
        private string m_dbField;
        private bool m_isNullable;
        private bool m_error;
        /// <summary>
        /// Filled only through AddRadioButton; registering a button does not add it to Controls.
        /// </summary>
        private Dictionary<int, RadioButton> radioButtons;
        private ErrorProvider err;
        #endregion

        /// <summary>
        /// Occurs when the <see cref="DbField">DbField</see> changes.
        /// </summary>
        public event LiteControls.Events.DatabaseFieldChanged DatabaseFieldChanged;

        #region Events
        public RadioButtonGroup()
        {
            radioButtons = new Dictionary<int, RadioButton>();
            this.err = new ErrorProvider();
        }
        #endregion Events

        #region Functions
        public void AddRadioButton(int key, RadioButton radioButton)
        {
            // Dictionary.Add throws ArgumentException when the key is already registered.
            this.radioButtons.Add(key, radioButton);
        }
        /// <summary>
        /// Unlike LiteCheckBox, SetError and ClearError leave the Error flag unchanged.
        /// </summary>
        public void SetError(string message)
        {
            this.err.SetError(this, message);
        }
        public void ClearError()
        {
            this.err.Clear();
        }
        public void SetValue(IDB dr, string field)
        {
            // The value goes through the Value setter, so an unregistered key shows an error
            // rather than throwing.
            this.Value = dr.GetInt(field);
        }
        public void SetValue(BaseConfiguration config)
        {
            this.Value = BaseConfiguration.ParseValue(config.Valor).ToInt();
        }
        public string GetValue()
        {
            return this.Value.ToString();
        }
        #endregion Functions

        #region Properties
        public bool Error
        {
            get
            {
                return m_error;
            }
            set
            {
                m_error = value;
            }
        }

        /// <summary>
        /// A checked button registered under 0 and no checked button both read as 0, so GetValue
        /// returns "0" in either case.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Value
        {
            get
            {
                // Returns the default int when no registered button is checked. When several are checked, the
                // order in the dictionary decides which key comes back.
                return this.radioButtons.Where(item => item.Value.Checked == true).Select(item => item.Key).FirstOrDefault();
            }
            set
            {
                // A registered key checks its button. An unknown key shows the
                // SelectedItemNotExists error and leaves every button's checked state as it was.
                if (radioButtons.ContainsKey(value))
                {
                    radioButtons[value].Checked = true;
                }
                else
                {
                    this.SetError(LiteControls.Idioma.GeneralTexts.SelectedItemNotExists);
                }
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Localizable(false)]
        public string DbField
        {
            get
            {
                return m_dbField;
            }
            set
            {
                if (m_dbField != value)
                {
                    m_dbField = value;
                    if (DatabaseFieldChanged != null)
                        this.DatabaseFieldChanged(this, new LiteControls.Events.DatabaseFieldChangedEventArgs() { NewDatabaseField = value });
                }
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Localizable(false)]
        public bool IsNullable
        {
            get
            {
                return this.m_isNullable;
            }
            set
            {
                this.m_isNullable = value;
            }
        }
        #endregion Properties

    }
    #endregion RadioButtonGroup

    #region LiteNumericUpDown

    /// <summary>
    /// Up-down control bound to an integer field. Values pass in and out through Value as int, and
    /// error calls made through IEditingControl forward to the base class.
    /// </summary>
    public class LiteNumericUpDown : ZBUpDown, IEditingControl
    {
        #region Atributtes
        private string m_dbField;
        #endregion Atributtes

        /// <summary>
        /// Occurs when the <see cref="DbField">DbField</see> changes.
        /// </summary>
        public event LiteControls.Events.DatabaseFieldChanged DatabaseFieldChanged;

        #region Properties
        /// <summary>
        /// Gets or sets the Database Field of the control.
        /// </summary>
        public string DbField
        {
            get
            {
                return m_dbField;
            }
            set
            {
                if (m_dbField != value)
                {
                    m_dbField = value;
                    if (DatabaseFieldChanged != null)
                        this.DatabaseFieldChanged(this, new LiteControls.Events.DatabaseFieldChangedEventArgs() { NewDatabaseField = value });
                }
            }
        }
        #endregion Fin Properties

        #region Functions
        public void SetValue(IDB dr, string field)
        {
            this.Value = dr.GetInt(field);
        }
        public void SetValue(BaseConfiguration config)
        {
            this.Value = BaseConfiguration.ParseValue(config.Valor).ToInt();
        }
        public string GetValue()
        {
            // The integer's ToString form, so a value of 42 is saved as "42" and read back by
            // either SetValue overload.
            return this.Value.ToString();
        }
        void IEditingControl.SetError(string message)
        {
            base.SetError(message);
        }
        void IEditingControl.ClearError()
        {
            base.ClearError();
        }
        #endregion Functions
    }
    #endregion LiteNumericUpDown

    #region LiteRadioButton

    /// <summary>
    /// Radio button carrying a ToolTipText string and a balloon ToolTip that is created in the
    /// constructor and released in Dispose.
    /// </summary>
    public class LiteRadioButton : RadioButton
    {
        #region Attributes
        private string m_toolTipText;
        private ToolTip m_info;
        #endregion

        #region Events
        public LiteRadioButton()
        {
            this.m_info = new ToolTip();
            this.m_info.UseAnimation = true;
            this.m_info.UseFading = true;
            this.m_info.IsBalloon = true;
        }
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; the tooltip is then released and set to null, so a
            // repeated Dispose call skips it.
            base.Dispose(disposing);
            if (m_info != null)
            {
                m_info.Dispose();
                m_info = null;
            }
        }
        #endregion

        #region Properties
        public string ToolTipText
        {
            get
            {
                return m_toolTipText;
            }
            set
            {
                m_toolTipText = value;
            }
        }
        #endregion Properties
    }
    #endregion LiteRadioButton
}
