/*
 * Subclass of Separator that declares no members of its own.
 */
using System.Windows.Forms;
using DrasaNix.Properties;

namespace DrasaNix
{
    public class LiteSeparator : Separator
    {
    }
}
