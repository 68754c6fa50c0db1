// Stand-in for Aga.Controls.Tree.TreeModel: the nodes a TreeViewAdv shows, held under a hidden
// root node; any change is reported to the views.
using System;

namespace Aga.Controls.Tree
{
    public class TreeModel
    {
        public TreeModel()
        {
            Root = new Node { OwnerModel = this };
        }

        /// <summary>The hidden node whose children are the top-level nodes.</summary>
        internal Node Root { get; }

        public NodeCollection Nodes => Root.Nodes;

        /// <summary>Raised when a node is added, removed or changed.</summary>
        internal event EventHandler Changed;

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }
}
