/*
 * Hosts a DatabaseSettingsControl on a wizard page and forwards the origin database settings, and
 * their validation, to it.
 */
using BD;
using DbTransferUserInterface.User_controls;
using Wizard;

namespace DbTransferUserInterface.Classes.View.Pages
{
    /// <summary>
    /// Asks for the connection settings of the origin database.
    /// </summary>
    public class WizardPage2 : WizardPage
    {
        private DatabaseSettingsControl m_ucDbSettings;

        public WizardPage2(WizardBase parent)
            : base(parent)
        {
            m_ucDbSettings = new DatabaseSettingsControl { Name = "m_ucDbSettings", Location = new System.Drawing.Point(15, 110) };
            Controls.Add(m_ucDbSettings);
            m_ucDbSettings.BringToFront();
            TextDescription = "Please, introduce the origin database configuration:";
        }

        public DbSettings DataSource
        {
            // No copy is kept on the page; reads and writes go straight to the control.
            get { return m_ucDbSettings.DataSource; }
            set { m_ucDbSettings.DataSource = value; }
        }

        public bool ValidateDataInView()
        {
            // The page adds no checks of its own; the result is whatever the control's validation
            // returns.
            return m_ucDbSettings.ValidateData();
        }
    }
}
