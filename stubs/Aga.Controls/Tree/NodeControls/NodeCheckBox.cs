// Stand-in for Aga.Controls.Tree.NodeControls.NodeCheckBox: a check box showing the bound bool or
// CheckState property (the node's own CheckState when the property is missing or read-only
// on set); a click turns it.
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    public class NodeCheckBox : NodeControl
    {
        /// <summary>Whether a click also passes through the indeterminate state.</summary>
        public bool ThreeState { get; set; }

        internal override int Width => 16;

        internal CheckState GetState(Node node)
        {
            object value = GetValue(node);
            if (value is CheckState state) return state;
            if (value is bool check) return check ? CheckState.Checked : CheckState.Unchecked;
            return node.CheckState;
        }

        internal void Toggle(Node node)
        {
            CheckState state = GetState(node);
            CheckState next = state == CheckState.Unchecked ? CheckState.Checked
                : state == CheckState.Checked && ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
            var property = Property(node);
            if (property != null && property.CanWrite && property.PropertyType == typeof(CheckState))
                property.SetValue(node, next, null);
            else if (property != null && property.CanWrite && property.PropertyType == typeof(bool))
                property.SetValue(node, next == CheckState.Checked, null);
            else
                node.CheckState = next;
        }
    }
}
