/*
 * A node for a checkbox tree that holds a name and display text and keeps a parent's check mark in
 * step with its children. Setting State to Checked or Unchecked copies the value to the direct
 * children, and on a leaf it also recomputes the parent from its siblings. Asking for
 * Indeterminate clears the node instead. The constructors and the Name setter call NotifyModel
 * after changing the node.
 */
using Aga.Controls.Tree;
using System;
using System.Windows.Forms;

namespace ZallaTec
{
    class TableNode : Node
    {
        private string m_szName = "";

        public TableNode()
        {
        }

        public TableNode(string szName)
        {
            m_szName = szName;

            NotifyModel();
        }

        public TableNode(string szName, InfoToTransfer tag)
        {
            m_szName = szName;
            // Text gets the tag's ToString result, not the name.
            Text = tag.ToString();

            NotifyModel();
        }

        public TableNode(string szName, string szTag)
        {
            m_szName = szName;
            Text = szTag;

            NotifyModel();
        }

        public string Name
        {
            get { return m_szName; }
            set
            {
                m_szName = value;

                NotifyModel();
            }
        }

        /// <summary>
        /// Read-only alias for IsChecked.
        /// </summary>
        public Boolean Selected
        {
            get { return IsChecked; }
        }

        public CheckState State
        {
            get { return CheckState; }
            set
            {
                // Children get the raw CheckState, not State, so grandchildren are not touched and
                // no child recomputes this node.
                if (value == CheckState.Checked || value == CheckState.Unchecked)
                {
                    CheckState = value;

                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        (Nodes[i] as TableNode).CheckState = value;
                    }

                    // Only a leaf updates its parent, and a parent with empty Text is left
                    // unchanged.
                    if (Nodes.Count == 0 && Parent.Text != "")
                    {
                        // Checks run in this order: all clear gives Unchecked, all set gives
                        // Checked, otherwise Indeterminate. For example, siblings checked,
                        // unchecked, checked give Indeterminate.
                        if (AllUnchecked(Parent))
                        {
                            Parent.CheckState = CheckState.Unchecked;
                        }
                        else if (AllChecked(Parent))
                        {
                            Parent.CheckState = CheckState.Checked;
                        }
                        else if (ExistNonChecked(Parent))
                        {
                            Parent.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            Parent.CheckState = CheckState.Unchecked;
                        }
                    }
                }
                else if (Nodes.Count == 0 && value == CheckState.Indeterminate)
                {
                    // A leaf asked for Indeterminate becomes Unchecked, then its parent is
                    // recomputed the same way as above.
                    CheckState = CheckState.Unchecked;

                    if (Nodes.Count == 0 && Parent.Text != "")
                    {
                        if (AllUnchecked(Parent))
                        {
                            Parent.CheckState = CheckState.Unchecked;
                        }
                        else if (AllChecked(Parent))
                        {
                            Parent.CheckState = CheckState.Checked;
                        }
                        else if (ExistNonChecked(Parent))
                        {
                            Parent.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            Parent.CheckState = CheckState.Unchecked;
                        }
                    }
                }
                else if (Nodes.Count > 0 && value == CheckState.Indeterminate)
                {
                    // A branch asked for Indeterminate clears itself and its direct children, but
                    // its own parent is not recomputed.
                    CheckState = CheckState.Unchecked;

                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        (Nodes[i] as TableNode).CheckState = CheckState.Unchecked;
                    }
                }
            }
        }

        /// <summary>
        /// Scans only direct children and stops at the first unchecked one. With no children it
        /// returns false, so AllChecked is then true.
        /// </summary>
        private Boolean ExistNonChecked(Node parent)
        {
            Boolean blnRt = false;

            for (int i = 0; i < parent.Nodes.Count; i++)
            {
                if (!parent.Nodes[i].IsChecked)
                {
                    blnRt = true;
                    break;
                }
            }

            return blnRt;
        }

        private Boolean AllChecked(Node parent)
        {
            return !ExistNonChecked(parent);
        }

        /// <summary>
        /// Stops at the first checked child. With no children it returns true.
        /// </summary>
        private Boolean AllUnchecked(Node parent)
        {
            Boolean blnRt = true;

            for (int i = 0; i < parent.Nodes.Count; i++)
            {
                if (parent.Nodes[i].IsChecked)
                {
                    blnRt = false;
                    break;
                }
            }

            return blnRt;
        }
    }
}
