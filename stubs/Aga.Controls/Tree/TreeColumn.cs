// Stand-in for Aga.Controls.Tree.TreeColumn: a header of a TreeViewAdv that uses columns.
using System.ComponentModel;

namespace Aga.Controls.Tree
{
    public class TreeColumn : Component
    {
        [Localizable(true)]
        public string Header { get; set; } = string.Empty;

        [Localizable(true)]
        public int Width { get; set; } = 150;
    }
}
