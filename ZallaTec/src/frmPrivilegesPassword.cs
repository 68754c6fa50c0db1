/*
 * Collects a password typed twice and, when both entries match, stores its hash in a static field
 * and closes with OK. One shared form is created on first use by the Open overloads or
 * GetInstance. ClearInstance drops it, so the next call builds a fresh form.
 */
using System;
using NorreTra.Idioma;
using Utils;

namespace ZallaTec
{
    public partial class frmPrivilegesPassword : TelneBex.EnterpriseTemplate
    {
        internal string idUser;
        internal string oldPassword;
        /// <summary>
        /// Static, so it outlives the form. Callers read it after Open() returns OK. A cancelled
        /// dialog leaves the previous value in place.
        /// </summary>
        internal static string newPassword;

        private static frmPrivilegesPassword m_instance;

        #region Constructores

        public static System.Windows.Forms.DialogResult Open()
        {
            CreateInstance();

            return m_instance.ShowDialog();
        }

        /// <summary>
        /// Modeless variant: it returns at once, so no DialogResult reaches the caller here.
        /// </summary>
        public static void Open(System.Windows.Forms.Form parent)
        {
            CreateInstance();

            m_instance.WindowState = System.Windows.Forms.FormWindowState.Normal;

            m_instance.Owner = parent;

            m_instance.Show();
            m_instance.Activate();
        }

        private static void CreateInstance()
        {
            if (m_instance == null)
            {
                m_instance = new frmPrivilegesPassword();
            }
        }

        public static frmPrivilegesPassword GetInstance()
        {
            CreateInstance();

            return m_instance;
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        #endregion

        #region Principal

        public frmPrivilegesPassword()
        {
            InitializeComponent();
        }

        #endregion

        private void cmdAccept_Click(object sender, EventArgs e)
        {
            // An exact, case-sensitive match, so two empty boxes also count as matching and are
            // accepted.
            if (txtConfirmPassword.Text == txtPassword.Text)
            {
                newPassword = Encryption.Hash(txtPassword.Text);

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                // The dialog stays open so the user can retype both entries.
                txtPassword.SetError(GeneralTexts.InvalidMatchPassword);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
    }
}
