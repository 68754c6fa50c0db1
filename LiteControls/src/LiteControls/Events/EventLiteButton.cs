/*
 * Event types announcing a changed database field name as a string, plus a parameterless string
 * callback.
 */
using System.Windows.Forms;
using DrasaNix;

namespace LiteControls.Events
{
    public delegate void DatabaseFieldChanged(object sender, DatabaseFieldChangedEventArgs e);
    public delegate string SearchButtonClickDelegate();

    public struct DatabaseFieldChangedEventArgs
    {
        public string NewDatabaseField;
    }
}
