/*
 * Pairs an editing control with a database field name; copied by value.
 */
using System.Windows.Forms;
using DrasaNix;

namespace LiteControls.Forms
{
	public struct ControlDbFieldTuple
	{
		public IEditingControl Control;
		public string DbField;
	}
}
