// Stand-in for Aga.Controls.Tree (the child list of a Node): adding a node makes this list's
// owner its parent (taking it from any other parent) and tells the model.
using System.Collections.ObjectModel;

namespace Aga.Controls.Tree
{
    public class NodeCollection : Collection<Node>
    {
        private readonly Node m_owner;

        internal NodeCollection(Node owner) { m_owner = owner; }

        protected override void InsertItem(int index, Node item)
        {
            if (item.Parent == m_owner) return;
            if (item.Parent != null) item.Parent.Nodes.Remove(item);
            item.SetParent(m_owner);
            base.InsertItem(index, item);
            m_owner.Model?.OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            Node item = this[index];
            TreeModel model = m_owner.Model;
            base.RemoveItem(index);
            item.SetParent(null);
            model?.OnChanged();
        }

        protected override void ClearItems()
        {
            TreeModel model = m_owner.Model;
            foreach (Node item in this) item.SetParent(null);
            base.ClearItems();
            model?.OnChanged();
        }

        protected override void SetItem(int index, Node item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }
    }
}
