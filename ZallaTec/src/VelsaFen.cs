/*
 * Tree nodes for an Aga.Controls.Tree model: company nodes drawn gray with a code and a
 * description, and user nodes attached to a company that keep that company's code as their parent
 * id. Setting Code or Description calls NotifyModel so the tree model is told the node changed.
 */
#region Usings
using System.Drawing;
using Aga.Controls.Tree;
#endregion
namespace ZallaTec
{

    public class CompanyNode : Node
    {
        protected string m_code;
        protected string m_description;
        public CompanyNode()
        {
            ForeColor = Color.Gray;
        }
        public string Code
        {
            get { return m_code; }
            set
            {
                m_code = value;
                NotifyModel();
            }
        }
        public virtual string Description
        {
            get
            {
                // Prefixes the code, e.g. code "A1" and description "Sales" give "A1 - Sales"; the
                // ROOT and TEMPLATES nodes show the description alone.
                if (m_code != "ROOT" && m_code != "TEMPLATES")
                    return m_code + " - " + m_description;
                return m_description;
            }
            set
            {
                m_description = value;
                NotifyModel();
            }
        }
    }
    public class UserNode : CompanyNode
    {
        #region attributes

        private string m_parentId;

        #endregion

        public UserNode(CompanyNode parent)
        {
            Parent = parent;
            // Copied once here, so a later change to the parent's Code does not update ParentId; a
            // null parent throws.
            m_parentId = parent.Code;
        }

        public string ParentId
        {
            get { return m_parentId; }
        }

        public override string Description
        {
            // User nodes show the plain description, without the code prefix.
            get { return m_description; }
            set
            {
                m_description = value;
                NotifyModel();
            }
        }
    }
}
