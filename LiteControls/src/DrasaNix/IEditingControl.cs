/*
 * Contract for input controls tied to a named database field: they load a value, return it as
 * text, and show or clear an error.
 */
using LiteControls.Events;

namespace DrasaNix
{
	public interface IEditingControl
	{
        event DatabaseFieldChanged DatabaseFieldChanged;

        string DbField { get; set; }
		void SetError(string message);
		void ClearError();
		void SetValue(BD.IDB dr, string field);
		void SetValue(CommonData.Class.BaseConfiguration config);
		string GetValue();
	}

	public interface INullableControl
	{
		bool CheckErrors();
		bool IsDbNullable { get; set; }
	}
}
