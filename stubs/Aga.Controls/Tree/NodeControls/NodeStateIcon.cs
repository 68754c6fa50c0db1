// Stand-in for Aga.Controls.Tree.NodeControls.NodeStateIcon: shows the bound Image property as
// the row's icon.
using System.Drawing;

namespace Aga.Controls.Tree.NodeControls
{
    public class NodeStateIcon : NodeControl
    {
        internal override int Width => 18;

        internal Image GetIcon(Node node) => GetValue(node) as Image;
    }
}
