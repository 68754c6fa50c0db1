// Stand-in for Aga.Controls.Tree.TreeNodeAdv: a TreeViewAdv's row for one model node; Tag is the
// node, Level its depth (1 for a top-level node).
namespace Aga.Controls.Tree
{
    public class TreeNodeAdv
    {
        internal TreeNodeAdv(Node node, int level)
        {
            Tag = node;
            Level = level;
        }

        /// <summary>The model node the row shows.</summary>
        public object Tag { get; }

        public int Level { get; }

        internal Node Node => (Node)Tag;
    }
}
