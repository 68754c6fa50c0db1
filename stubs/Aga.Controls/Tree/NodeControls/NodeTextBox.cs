// Stand-in for Aga.Controls.Tree.NodeControls.NodeTextBox: shows the bound property as text (the
// node's Text when no property is named).
namespace Aga.Controls.Tree.NodeControls
{
    public class NodeTextBox : NodeControl
    {
        internal override int Width => 0;

        internal string GetText(Node node)
        {
            if (string.IsNullOrEmpty(DataPropertyName)) return node.Text;
            return GetValue(node)?.ToString() ?? string.Empty;
        }
    }
}
