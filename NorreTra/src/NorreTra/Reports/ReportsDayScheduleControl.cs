/*
 * Two editing controls that each hold one string value plus the name of a database field.
 * CustomColumn fills its value from a data row or a configuration entry. ReportType leaves its
 * value unchanged on load, so its value is only set directly through Data.
 */
using BD;
using CommonData.Class;
using LiteControls.Events;
using DrasaNix;

namespace NorreTra.Reports
{
	public class CustomColumn : IEditingControl
	{
		#region Fields

		private string m_dbField;

		private string m_data;

		#endregion

		#region Delegates and Events

		public event DatabaseFieldChanged DatabaseFieldChanged;

		#endregion

		#region Properties

		public string DbField
		{
			get => m_dbField;
			set
			{
				// Raises DatabaseFieldChanged only on a real change; assigning the same name again
				// raises nothing.
				if (m_dbField != value)
				{
					m_dbField = value;
					DatabaseFieldChanged?.Invoke(this, default(DatabaseFieldChangedEventArgs));
				}
			}
		}

		public string Data
		{
			get => m_data;
			set => m_data = value;
		}

		#endregion

		#region Methods

		public void SetError(string message) {}

		public void ClearError() {}

		public void SetValue(IDB dr, string field)
		{
			Data = dr.GetString(field);
		}

		public void SetValue(BaseConfiguration config)
		{
			// The stored value is run through BaseConfiguration.ParseValue rather than taken as
			// stored.
			Data = BaseConfiguration.ParseValue(config.Valor);
		}

		public string GetValue()
		{
			return Data;
		}

		#endregion
	}

	public class ReportType : IEditingControl
	{
		#region Fields

		private string m_dbField;

		private string m_data;

		#endregion

		#region Delegates and Events

		public event DatabaseFieldChanged DatabaseFieldChanged;

		#endregion

		#region Properties

		public string DbField
		{
			get => m_dbField;
			set
			{
				if (m_dbField != value)
				{
					m_dbField = value;
					DatabaseFieldChanged?.Invoke(this, default(DatabaseFieldChangedEventArgs));
				}
			}
		}

		public string Data
		{
			get => m_data;
			set => m_data = value;
		}

		#endregion

		#region Methods

		public void SetError(string message) {}

		public void ClearError() {}

		/// <summary>
		/// Both loaders leave Data unchanged.
		/// </summary>
		public void SetValue(IDB dr, string field) {}

		public void SetValue(BaseConfiguration config) {}

		public string GetValue()
		{
			return Data;
		}

		#endregion
	}
}
