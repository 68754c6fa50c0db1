// Stand-in for Aga.Controls.Tree.NodeControls.NodeControl: one part of a tree row (a check box,
// an icon, a text) showing the node property named by DataPropertyName.
using System.ComponentModel;
using System.Reflection;

namespace Aga.Controls.Tree.NodeControls
{
    public abstract class NodeControl : Component
    {
        /// <summary>Name of the node property this control shows.</summary>
        public string DataPropertyName { get; set; } = string.Empty;

        /// <summary>Width the control takes in the row, before the text.</summary>
        internal abstract int Width { get; }

        protected PropertyInfo Property(Node node)
        {
            return string.IsNullOrEmpty(DataPropertyName) ? null
                : node.GetType().GetProperty(DataPropertyName, BindingFlags.Public | BindingFlags.Instance);
        }

        /// <summary>The node's value of the property, or null when it has none.</summary>
        protected object GetValue(Node node)
        {
            PropertyInfo property = Property(node);
            return property != null && property.CanRead ? property.GetValue(node, null) : null;
        }
    }
}
