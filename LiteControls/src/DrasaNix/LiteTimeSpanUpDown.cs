using System.ComponentModel;
using BD;
using CommonData.Class;
using ExtensionMethods;
using Utils;

namespace DrasaNix
{
    /// <summary>
    /// Time-length box bound to a database field or configuration entry. TimeSpanSaveMethod picks
    /// how the value is stored: whole seconds or minutes (0 standing for empty when IsDbNullable),
    /// or "hhmm" / "hhmmss" text (empty standing for null).
    /// </summary>
    public class LiteTimeSpanUpDown : DateUpDown, IEditingControl, INullableControl
    {
        private string m_dbField;
        private bool m_isDbNullable;
        private TimeSpanSaveMethod m_saveMethod;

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
        /// Gets or sets if an empty value may be saved, or the field is required.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDbNullable
        {
            get { return m_isDbNullable; }
            set { m_isDbNullable = value; }
        }

        [DefaultValue(typeof(TimeSpanSaveMethod), "SaveSeconds")]
        public TimeSpanSaveMethod TimeSpanSaveMethod
        {
            get { return m_saveMethod; }
            set { m_saveMethod = value; }
        }

        /// <summary>
        /// An empty value on a required field sets the error.
        /// </summary>
        public virtual bool CheckErrors()
        {
            if (!m_isDbNullable && this.IsNull)
                this.SetError(string.Format(LiteControls.Idioma.GeneralTexts.NoBlankField, m_dbField));
            return !this.Error;
        }

        public void SetValue(IDB dr, string field)
        {
            switch (m_saveMethod)
            {
                case TimeSpanSaveMethod.SaveSeconds:
                case TimeSpanSaveMethod.SaveMinutes:
                    SetNumber(dr.GetInt(field));
                    break;
                default:
                    SetText(dr.GetString(field), field);
                    break;
            }
        }

        public void SetValue(BaseConfiguration config)
        {
            string value = BaseConfiguration.ParseValue(config.Valor);
            switch (m_saveMethod)
            {
                case TimeSpanSaveMethod.SaveSeconds:
                case TimeSpanSaveMethod.SaveMinutes:
                    SetNumber(value.ToInt());
                    break;
                default:
                    SetText(value, config.Nombre);
                    break;
            }
        }

        public string GetValue()
        {
            switch (m_saveMethod)
            {
                case TimeSpanSaveMethod.SaveSeconds:
                    return this.IsNull ? "0" : Conversor.TimeToSeconds(this.Value).ToString();
                case TimeSpanSaveMethod.SaveMinutes:
                    return this.IsNull ? "0" : Conversor.TimeToMinutes(this.Value).ToString();
                default:
                    return this.IsNull ? string.Empty : Conversor.TimeToString(this.Value, m_saveMethod == TimeSpanSaveMethod.SaveHourMinutesAndSeconds);
            }
        }

        /// <summary>
        /// A stored 0 on a DB-nullable box is shown empty; GetValue writes an empty box back as 0.
        /// </summary>
        private void SetNumber(int number)
        {
            if (number == 0 && m_isDbNullable)
            {
                this.IsNull = true;
            }
            else if (m_saveMethod == TimeSpanSaveMethod.SaveSeconds)
            {
                this.Value = Conversor.SecondsToTime(number);
            }
            else
            {
                this.Value = Conversor.MinutesToTime(number);
            }
        }

        /// <summary>
        /// Reads "hhmm" or "hhmmss" text; empty is null where IsNullable allows it, else an error,
        /// and text that is no valid time of day is an error that keeps the current value.
        /// </summary>
        private void SetText(string value, string field)
        {
            if (!this.IsNullable && value == string.Empty)
            {
                this.SetError(string.Format(LiteControls.Idioma.GeneralTexts.FieldContainsInvalidNullDate, field, value));
            }
            else if (value == string.Empty)
            {
                this.IsNull = true;
            }
            else if (CalendarFunctions.IsValidTime(value))
            {
                this.Value = Conversor.StringToTime(value, m_saveMethod == TimeSpanSaveMethod.SaveHourMinutesAndSeconds);
            }
            else
            {
                this.SetError(string.Format(LiteControls.Idioma.GeneralTexts.FieldContainsInvalidDate, field, value));
            }
        }
    }
}
