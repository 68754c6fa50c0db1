using System.ComponentModel;
using BD;
using CommonData.Class;

namespace DrasaNix
{
    /// <summary>
    /// Text box that loads and saves its text through a database field or configuration entry.
    /// An empty text is an error unless IsDbNullable.
    /// </summary>
    public class LiteTextBox : ZBTextBox, IEditingControl, INullableControl
    {
        private string m_dbField;
        private bool m_isNullable;

        /// <summary>
        /// Occurs when the <see cref="DbField">DbField</see> changes.
        /// </summary>
        public event LiteControls.Events.DatabaseFieldChanged DatabaseFieldChanged;

        /// <summary>
        /// Gets or sets the Database Field of the control.
        /// </summary>
        public string DbField
        {
            get { return m_dbField; }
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
        /// Gets or sets if an empty text is a valid value, or the field is required.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDbNullable
        {
            get { return m_isNullable; }
            set { m_isNullable = value; }
        }

        /// <summary>
        /// A blank (or only spaces) text on a required field sets the error.
        /// </summary>
        public virtual bool CheckErrors()
        {
            if (!m_isNullable && this.Text.Trim().Length == 0)
                this.SetError(string.Format(LiteControls.Idioma.GeneralTexts.NoBlankField, m_dbField));
            return !this.Error;
        }

        public void SetValue(IDB dr, string field)
        {
            this.Text = dr.GetString(field);
        }

        public void SetValue(BaseConfiguration config)
        {
            this.Text = BaseConfiguration.ParseValue(config.Valor);
        }

        public string GetValue()
        {
            return this.Text;
        }
    }
}
