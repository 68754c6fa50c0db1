/*
 * Wizard page wrapping a database settings control; DataSource and ValidateDataInView pass
 * straight through to it.
 */
using BD;
using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    public partial class WizardPage4 : WizardPage
    {
        #region Constructuion Area

        public WizardPage4()
            : base()
        {
            InitializeComponent();
        }

        public WizardPage4(WizardBase parent)
            : base(parent)
        {
            InitializeComponent();
        }

        public WizardPage4(WizardBase parent, WizardPageType pageType)
            : base(parent, pageType)
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The page keeps no copy of the settings, so reads always reflect what is currently in the
        /// control.
        /// </summary>
        public DbSettings DataSource
        {
            get { return m_ucDbSettings.DataSource; }
            set { m_ucDbSettings.DataSource = value; }
        }

        /// <summary>
        /// Adds no rules of its own beyond what the control's ValidateData checks.
        /// </summary>
        public bool ValidateDataInView()
        {
            return m_ucDbSettings.ValidateData();
        }

        #endregion

       
    }
}
