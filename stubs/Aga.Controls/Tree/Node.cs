// Stand-in for Aga.Controls.Tree.Node: a node of a TreeModel: its text, check state, colour,
// parent and children. Setting Parent moves the node under that parent; NotifyModel tells the
// tree view that shows the model to redraw.
using System.Drawing;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    public class Node
    {
        private Node m_parent;
        private string m_text = string.Empty;
        private CheckState m_checkState = CheckState.Unchecked;

        public Node()
        {
            Nodes = new NodeCollection(this);
        }

        public NodeCollection Nodes { get; }

        /// <summary>The node above this one; setting it moves the node into the parent's Nodes.</summary>
        public Node Parent
        {
            get { return m_parent; }
            set
            {
                if (value == m_parent) return;
                if (m_parent != null) m_parent.Nodes.Remove(this);
                if (value != null) value.Nodes.Add(this);
            }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; NotifyModel(); }
        }

        public CheckState CheckState
        {
            get { return m_checkState; }
            set { m_checkState = value; NotifyModel(); }
        }

        public bool IsChecked
        {
            get { return m_checkState != CheckState.Unchecked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>The model the node belongs to, or null.</summary>
        internal TreeModel Model
        {
            get
            {
                Node node = this;
                while (node.m_parent != null) node = node.m_parent;
                return node.OwnerModel;
            }
        }

        /// <summary>Set on a model's hidden root node.</summary>
        internal TreeModel OwnerModel { get; set; }

        internal void SetParent(Node parent) { m_parent = parent; }

        /// <summary>Tells the model, and so the tree views showing it, that the node changed.</summary>
        protected void NotifyModel() { Model?.OnChanged(); }
    }
}
