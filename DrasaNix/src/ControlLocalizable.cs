using System.Windows.Forms;

namespace DrasaNix
{
    /// <summary>
    /// User control whose texts and layout come from its localized resources (the wizard pages
    /// derive from it).
    /// </summary>
    public class ControlLocalizable : UserControl
    {
    }
}
