/*
 * Imports employees, their templates, or both from a folder holding a user.dat file into the
 * current company's data. The form is kept as one static instance, opened either modally or as an
 * MDI child. On load it fills the terminal combo; the Import button then checks the folder, picks
 * an importer from the size of user.dat, runs the users or equivalence-list step and then
 * templates, stopping at the first failure and showing IDB.Err.Description.
 */
using System;
using System.Windows.Forms;
using BD;
using System.IO;
using DrasaNix;
using Utility.Clases.EmployeesUSB;
using TelneBex.Employees;

namespace ZallaTec
{
    public partial class frmEmployeeImportUSB : TelneBex.EnterpriseTemplate
    {
        #region-------  Campos  --------

        /// <summary>
        /// Key of the first combo entry, which LoadTerminals selects by default.
        /// </summary>
        private const string Ignore = "Ignore";
        /// <summary>
        /// ClearInstance sets this back to null, so the next Open builds a fresh form.
        /// </summary>
        private static frmEmployeeImportUSB m_instance = null;

        #endregion

        #region-------  Métodos  ------

        public static void Open() { CreateInstance(); m_instance.ShowDialog(); }
        /// <summary>
        /// Same shared instance as the modal Open, but shown modelessly inside the given parent.
        /// </summary>
        public static void Open(Form parent) { CreateInstance(); m_instance.WindowState = FormWindowState.Normal; m_instance.MdiParent = parent; m_instance.Show(); m_instance.Activate(); }
        private static void CreateInstance() { if (m_instance == null) m_instance = new frmEmployeeImportUSB(); }
        public static frmEmployeeImportUSB GetInstance() { CreateInstance(); return m_instance; }
        protected override void ClearInstance() { m_instance = null; }

        public frmEmployeeImportUSB()
        {
            InitializeComponent();           
        }     
        private void GetEmployees()
        {
            bool retorno = true;
            ImportEmployeesUSBBase import;
            string path = m_txtPath.Text.Trim();
            // An empty path and a folder without user.dat both stop here, with the error placed on
            // the path box.
            if (path == string.Empty || !File.Exists(path + "\\user.dat"))
            {
                m_txtPath.SetError(Idioma.Miscelanea.NoBlankField);
                MessageBox.Show(string.Format(Idioma.Miscelanea.FileNotFound, "user.dat"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            import = GetImportMethod(path, Template.companyId);
            if (import == null)
            {
                MessageBox.Show(Idioma.Miscelanea.InvalidFileFormat, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (retorno)
            {
                // With users unchecked, only the coloured-screen importer still reads user.dat,
                // for its equivalence list; the black-and-white importer goes straight to
                // templates.
                if (m_chkImportUsers.Checked)
                    retorno = import.GetEmployees(path + "\\user.dat", m_cmbTerminal.SelectedKey);
                else if (import.GetType() == typeof(ImportColouredScreenEmployeesUSB))
                    retorno = ((ImportColouredScreenEmployeesUSB)import).GetEquivalenceList(path + "\\user.dat", m_cmbTerminal.SelectedKey);
            }
            // Templates are read only if the previous step succeeded.
            if (m_chkImportTemplates.Checked && retorno) retorno = import.GetTemplates(path);
            if (retorno)
                MessageBox.Show(Idioma.MessageBoxText.ProcessOK, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            
        }
        private bool LoadTerminals()
        {
            IDB l_db = IDB.Create();
            m_cmbTerminal.AddItem(Idioma.Miscelanea.IgnoreAccessSettings, Ignore);
            // The table name carries the company id as a suffix, and readers are left out of the
            // list.
            l_db.Query(string.Format("SELECT Codigo, Descripcion FROM TERMINALES{0} WHERE Tipo <> {1}", Template.companyId, (int)CommonData.Devices.DeviceType.Reader));
            while (l_db.Read())
                m_cmbTerminal.AddItem(string.Format("{0} - {1}", l_db.GetString("Codigo"), l_db.GetString("Descripcion")), l_db.GetString("Codigo"));
            l_db.CloseReader();
            // Unless the user picks a terminal, SelectedKey passed to the importer is the Ignore
            // key.
            m_cmbTerminal.SelectItem(Ignore);
            // The caller shows IDB.Err.Description when the query reported errors.
            return !l_db.HasErrors;
        }
        private ImportEmployeesUSBBase GetImportMethod(string path, string companyId)
        {
            byte[] buffer;
            using (FileStream fs = new FileStream(path + "\\user.dat", FileMode.Open, FileAccess.Read))
            {
                buffer = new byte[fs.Length];
                fs.Read(buffer, 0, (int)fs.Length);
            }
            // A length divisible by 72 is tested first, so 504 bytes (7 × 72 and 18 × 28) picks
            // the coloured importer, 56 bytes picks black and white, and 100 bytes or an empty
            // file returns null.
            if (buffer.Length != 0 && (buffer.Length % 72) == 0)
                return new ImportColouredScreenEmployeesUSB(companyId);
            else if (buffer.Length != 0 && (buffer.Length % 28) == 0)
                return new ImportBlackAndWhiteUSB(companyId);
            return null;
        }
        private void frmEmployeeImportUSB_LoadComplete(object sender, EventArgs e)
        {
            // Runs once when the form finishes loading.
            if (!LoadTerminals())
                MessageBox.Show(IDB.Err.Description, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void m_cmdImport_Click(object sender, EventArgs e) { GetEmployees(); }
        private void m_cmdClose_Click(object sender, EventArgs e) { Close(); }
        /// <summary>
        /// The path controls stay enabled, because every import reads user.dat from the chosen folder.
        /// </summary>
        private void m_chkImportFingerprint_CheckedChanged(object sender, EventArgs e)
        {
            m_txtPath.Enabled = true;
            m_cmdPath.Enabled = true;
        }
        private void m_cmdPath_Click(object sender, EventArgs e)
        {
            // The path box is read-only, so this dialog is the only way to set it, and only an OK
            // result changes it.
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
                m_txtPath.Text = fbd.SelectedPath;
        }

        #endregion
    }
}
