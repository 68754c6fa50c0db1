/*
 * Wizard page that shows companies as check-box rows in a tree view and hands back only those left
 * ticked. Only the constructors taking a parent create the tree model and attach it to the view.
 */
using System.Collections.Generic;
using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    public partial class WizardPage3 : WizardPage
    {
        /// <summary>
        /// Holds the CompanyNode objects themselves as nodes; the designer binds the check box and
        /// the two text columns to their Selected, Code and Name properties.
        /// </summary>
        private Aga.Controls.Tree.TreeModel m_treeModel;

        #region Construction Area

        public WizardPage3() : base()
        {
            InitializeComponent();
        }

        public WizardPage3(WizardBase parent) : base(parent)
        {
            InitializeComponent();

            m_treeModel = new Aga.Controls.Tree.TreeModel();
            m_tvCompanies.Model = m_treeModel;
        }

        public WizardPage3(WizardBase parent, WizardPageType pageType) : base(parent, pageType)
        {
            InitializeComponent();
            m_treeModel = new Aga.Controls.Tree.TreeModel();
            m_tvCompanies.Model = m_treeModel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Not symmetric: setting replaces all rows, but getting returns only ticked rows. Reading
        /// and then writing back drops the unticked companies.
        /// </summary>
        public List<Classes.View.CompanyNode> DataSource
        {
            get 
            {
                return GetListOfCompaniesToTransferFromView();
            }
            set 
            {
                SetListOfCompaniesToTransferOnView(value);
            }
        }

        private void SetListOfCompaniesToTransferOnView(List<Classes.View.CompanyNode> companies)
        {
            // Clears first so that assigning DataSource again does not duplicate rows.
            m_treeModel.Nodes.Clear();
            foreach (Classes.View.CompanyNode company in companies)
            {
                m_treeModel.Nodes.Add(company);
            }
        }

        private List<Classes.View.CompanyNode> GetListOfCompaniesToTransferFromView()
        {
            List<Classes.View.CompanyNode> companies = new List<Classes.View.CompanyNode>();
            //Extra los datos del treeview

            foreach (Classes.View.CompanyNode company in m_treeModel.Nodes)
            {
                // Selected changes as the user toggles the bound check box, so this reflects the
                // current ticks.
                if (company.Selected)
                    companies.Add(company);
            }

            return companies;
        }


        #endregion

       
    }
}
