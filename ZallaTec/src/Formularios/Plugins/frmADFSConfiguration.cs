/*
 * Loads the company's ADFS settings into the form and writes them back to EMPRESA_CONFIGURACION as
 * rows named ADFS_ plus each key. GetInstance caches one instance and ClearInstance drops it. The
 * constructor builds the controls and then fills them from ADFSMSAL.Library.GetConfiguration.
 * s_keys, s_labels and m_txtValues are parallel arrays indexed together, so the position of a key
 * decides which text box holds it.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BD;
using DrasaNix;
using ZallaTec.ADFSMSAL;

namespace ZallaTec.Formularios.Plugins
{
    /// <summary>
    /// The ADFS sign-in settings of the company (the ADFS_ rows of EMPRESA_CONFIGURACION that
    /// ADFSMSAL.Library reads): whether the sign-in is on, the authority, the client, the redirect
    /// URI, the relying party and the claim that names the program's user. Test signs in once
    /// with the values typed and lists the claims of the token.
    /// </summary>
    public class frmADFSConfiguration : LiteControls.Forms.NakedInputForm
    {
        /// <summary>
        /// Shared by GetInstance and Open; ClearInstance resets it so the next call builds a new
        /// form.
        /// </summary>
        private static frmADFSConfiguration m_instance = null;

        /// <summary>
        /// Order matters: the Test handler reads boxes 0 to 3 by position, and the last key is not
        /// passed to the test.
        /// </summary>
        private static readonly string[] s_keys = { "authority", "client_identifier", "redirect_uri", "party_identifier", "claim" };
        private static readonly string[] s_labels = { "Authority", "Client identifier", "Redirect URI", "Relying party identifier", "User claim" };

        private LiteCheckBox m_chkEnabled;
        private LiteTextBox[] m_txtValues;
        private LiteButton m_cmdTest;

        public static frmADFSConfiguration GetInstance()
        {
            if (m_instance == null)
                m_instance = new frmADFSConfiguration();
            return m_instance;
        }

        public static void Open(Form parent)
        {
            GetInstance().ShowDialog(parent);
        }

        protected override void ClearInstance()
        {
            m_instance = null;
        }

        public frmADFSConfiguration()
        {
            InitializeComponent();
            LoadSettings();
        }

        private void LoadSettings()
        {
            var config = ADFSMSAL.Library.GetConfiguration();
            string value;
            // Checked only when the stored value is exactly 1; a missing key leaves it unchecked.
            m_chkEnabled.Checked = config.TryGetValue("enabled", out value) && value == "1";
            // Keys are looked up here without the ADFS_ prefix that SaveSetting adds; a missing
            // key shows an empty box.
            for (int i = 0; i < s_keys.Length; i++)
                m_txtValues[i].Text = config.TryGetValue(s_keys[i], out value) ? value : string.Empty;
        }

        /// <summary>Saves the settings of the company and closes the form.</summary>
        public override void AcceptMethod()
        {
            try
            {
                // All six writes share one transaction, which is committed only after every one
                // succeeds; a DbException shows its message and keeps the form open.
                using (DbConnection connection = ParameterizedCommand.Open())
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    SaveSetting(connection, transaction, "enabled", m_chkEnabled.Checked ? "1" : "0");
                    for (int i = 0; i < s_keys.Length; i++)
                        SaveSetting(connection, transaction, s_keys[i], m_txtValues[i].Text.Trim());
                    transaction.Commit();
                }
                // The form closes only after the commit.
                this.Close();
            }
            catch (DbException ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void SaveSetting(DbConnection connection, DbTransaction transaction, string key, string value)
        {
            // Deleting before inserting leaves one row per company and key after each save,
            // whether or not a row existed.
            using (DbCommand command = ParameterizedCommand.Create(connection, transaction, "DELETE FROM EMPRESA_CONFIGURACION WHERE Codigo = @p0 AND Nombre = @p1", IDB.CompanyId, "ADFS_" + key))
                command.ExecuteNonQuery();
            using (DbCommand command = ParameterizedCommand.Create(connection, transaction, "INSERT INTO EMPRESA_CONFIGURACION (Codigo, Nombre, Valor) VALUES (@p0, @p1, @p2)", IDB.CompanyId, "ADFS_" + key, value))
                command.ExecuteNonQuery();
        }

        public override void CancelMethod()
        {
            this.Close();
        }

        private void m_cmdTest_Click(object sender, EventArgs e)
        {
            try
            {
                // Waits synchronously on the UI thread for the sign-in, using the typed values
                // rather than the saved ones.
                var result = Authentification.Test(m_txtValues[0].Text.Trim(), m_txtValues[1].Text.Trim(), m_txtValues[2].Text.Trim(), m_txtValues[3].Text.Trim()).GetAwaiter().GetResult();
                // Shows one line per claim, as type = value.
                string claims = string.Join(Environment.NewLine, result.ClaimsPrincipal.Claims.Select(c => c.Type + " = " + c.Value));
                MessageBox.Show(claims, "Microsoft ADFS", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Microsoft ADFS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each setting row is 30 pixels below the last, from y 45 for labels and y 42 for boxes.
        /// m_cmdAccept and m_cmdCancel come from the base form and are only moved here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_chkEnabled = new LiteCheckBox { Name = "m_chkEnabled", Text = "Enabled", Location = new Point(12, 12), AutoSize = true, BackColor = Color.Transparent };
            this.Controls.Add(this.m_chkEnabled);
            this.m_txtValues = new LiteTextBox[s_keys.Length];
            for (int i = 0; i < s_keys.Length; i++)
            {
                this.Controls.Add(new Label { Text = s_labels[i], Location = new Point(12, 45 + i * 30), Size = new Size(150, 20), BackColor = Color.Transparent });
                this.m_txtValues[i] = new LiteTextBox { Name = "m_txt" + s_keys[i], Location = new Point(165, 42 + i * 30), Size = new Size(300, 22), DataType = TypeAllowed.AllCharacters };
                this.Controls.Add(this.m_txtValues[i]);
            }
            this.m_cmdTest = new LiteButton { Name = "m_cmdTest", Text = "Test", Location = new Point(12, 200), Size = new Size(90, 26) };
            this.m_cmdTest.Click += new EventHandler(this.m_cmdTest_Click);
            this.Controls.Add(this.m_cmdTest);
            this.m_cmdAccept.Location = new Point(270, 200);
            this.m_cmdCancel.Location = new Point(375, 200);
            this.ClientSize = new Size(480, 240);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmADFSConfiguration";
            this.Text = "Microsoft ADFS";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
