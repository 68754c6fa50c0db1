using Aga.Controls.Tree;

namespace DbTransferUserInterface.Classes.View
{
    /// <summary>
    /// A company of the origin database in page 3's tree: its code and name, and whether it is
    /// ticked for the transfer (the tree's check box is bound to Selected).
    /// </summary>
    public class CompanyNode : Node
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public bool Selected { get; set; }
    }
}
