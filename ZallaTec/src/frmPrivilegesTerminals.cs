/*
 * Shows a checklist of terminals and writes the user's choices back into the caller's list.
 * Open(terminals) assigns the list through the Terminals property, which fills the table, and then
 * shows the form modally. Accept rebuilds that same list object from the table rows, while Close
 * leaves it untouched.
 */
using System;
using System.Collections.Generic;
using XPTable.Models;

namespace ZallaTec
{
    public partial class frmPrivilegesTerminals : TelneBex.EnterpriseTemplate
    {
        private List<TerminalPrivileges> _terminals;

        private static frmPrivilegesTerminals m_instance;

        #region Constructores

        /// <summary>
        /// The list is stored by reference, so changes made on Accept are visible in the caller's
        /// own list after this call returns.
        /// </summary>
        public static void Open(List<TerminalPrivileges> terminals)
        {
            GetInstance().Terminals = terminals;
            m_instance.ShowDialog();
        }

        public static void Open(System.Windows.Forms.Form parent)
        {
            GetInstance().WindowState = System.Windows.Forms.FormWindowState.Normal;

            m_instance.Owner = parent;

            m_instance.Show();
            m_instance.Activate();
        }

        public static frmPrivilegesTerminals GetInstance()
        {
            if (m_instance == null)
                m_instance = new frmPrivilegesTerminals();

            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #endregion

        #region Principal

        public frmPrivilegesTerminals()
        {
            InitializeComponent();
        }

        #endregion

        private void LoadDevices()
        {
            for (int i = 0; i < _terminals.Count; i++)
            {
                Row currentRow = new Row();

                // The code serves as both the cell text and its key. Accept reads it back through
                // SelectedKey.
                currentRow.Cells.Add(new Cell(_terminals[i].Code,_terminals[i].Code));
                currentRow.Cells.Add(new Cell(_terminals[i].Description));

                // The first cell's check box carries the CanCommunicate flag.
                currentRow.Cells[0].Checked = _terminals[i].CanCommunicate;

                tmDevices.Rows.Add(currentRow);
            }
        }

        #region Propiedades

        internal List<TerminalPrivileges> Terminals
        {
            set
            {
                _terminals = value;
                LoadDevices();
            }
            get { return _terminals; }
        }

        #endregion

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdAccept_Click(object sender, EventArgs e)
        {
            // The list is emptied and refilled in row order, which is the order the terminals were
            // loaded in.
            _terminals.Clear();

            for (int i = 0; i < tmDevices.Rows.Count; i++)
            {
                // Declared without new, so this is a struct. Each of its fields must be assigned
                // before Add, including any field added later.
                TerminalPrivileges currentTerminal;

                currentTerminal.Code = tmDevices[i, 0].SelectedKey;
                currentTerminal.Description = tmDevices[i, 1].Text;
                currentTerminal.CanCommunicate = tmDevices[i, 0].Checked;

                _terminals.Add(currentTerminal);
            }
            
            Close();
        }
    }
}
