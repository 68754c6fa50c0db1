/*
 * Edits one employee's device data: alias, numeric password, privilege level, enrolled
 * fingerprints per biokey version and a face-registration flag. Fingerprint records and the
 * employee id live in a controller given through SetController. ClearFingerprints,
 * SaveFingerprints and the fingerprint handlers use that controller without a null check, so it
 * must be set before they run. Enrolment runs as a task whose capture events and continuation
 * update the UI through Invoke before the template is handed to the controller. The caller owns
 * the transaction passed to SaveFingerprints and SaveFace.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BD;
using ExtensionMethods;
using FingerprintEditing.Properties;
using LiteControls.Idioma;
using Utils;
using DrasaNix;
using BrabeTro;
using NorreTra.Fingerprint;

namespace NorreTra.Custom_controls
{
    public partial class FingerprintEditing : UserControl
    {
        /// <summary>
        /// Holds the fingerprint list and employee id; stays null until SetController is called.
        /// </summary>
        private FingerprintEditControllerBase m_controller;
        
        public FingerprintEditing()
        {
            InitializeComponent();
            // Defaults to the second designer item; LoadData may replace this with the company
            // default read from the database.
            m_cmbBiokey.SelectItem("10");
        }

        public void SetController(FingerprintEditControllerBase controller)
        {
            m_controller = controller;
        }

        public void LoadData(string companyId)
        {
            LoadFingerprintCombo();
            LoadPrivileges();
            // LoadDevices returns true, so the company default biokey is always looked up.
            if (LoadDevices(companyId)) SelectDefaultBiokey(companyId);
            // Resets the limit on every load, overriding any value set earlier through
            // PasswordLenght.
            m_txtPassword.MaxLength = 5;
        }

        private bool LoadDevices(string companyId)
        {
            return true;
        }

        private void LoadFingerprintCombo()
        {
            // Clearing first keeps repeated LoadData calls from duplicating entries. Keys 0-4 are
            // the right hand from thumb to little finger and 5-9 the left; PaintFingerprints'
            // switch uses the same numbering.
            m_cmbFingerprints.Items.Clear();

            m_cmbFingerprints.AddItem(GeneralTexts.RightThumb, "0");
            m_cmbFingerprints.AddItem(GeneralTexts.RightIndex, "1");
            m_cmbFingerprints.AddItem(GeneralTexts.RightMiddleFinger, "2");
            m_cmbFingerprints.AddItem(GeneralTexts.RightRingFinger, "3");
            m_cmbFingerprints.AddItem(GeneralTexts.RightLittleFinger, "4");
            m_cmbFingerprints.AddItem(GeneralTexts.LeftThumb, "5");
            m_cmbFingerprints.AddItem(GeneralTexts.LeftIndex, "6");
            m_cmbFingerprints.AddItem(GeneralTexts.LeftMiddleFinger, "7");
            m_cmbFingerprints.AddItem(GeneralTexts.LeftRingFinger, "8");
            m_cmbFingerprints.AddItem(GeneralTexts.LeftLittleFinger, "9");
        }

        public void ClearFingerprints()
        {
            m_controller.ClearFingerprints();
            PaintFingerprints();
        }

        private void SelectDefaultBiokey(string companyId)
        {
            // The table name ends with companyId, so companyId "01" reads
            // FICHAJES_CONFIGURACION01; only the first row is used.
            IDB d = IDB.Create($"SELECT Defaultbiokey FROM FICHAJES_CONFIGURACION{companyId}");
            if (d.Read()) m_cmbBiokey.SelectItem(d.GetString("Defaultbiokey"));
            d.CloseReader();
            // The error text comes from the static IDB.Err rather than from d.
            if (d.HasErrors) MessageBox.Show(IDB.Err.Description);
        }

        private void SetMaxLentgth()
        {
        }

        public bool SaveFingerprints(string employeeId, IDB transaction)
        {
            return m_controller.SaveFingerprint(employeeId, transaction);
        }

        public void DeleteFingerprintPreview()
        {
            // Deletes every .thd file in the per-user application data folder; any IO exception is
            // swallowed, so some files may remain.
            var dinfo = new DirectoryInfo(Application.UserAppDataPath);
            try
            {
                FileInfo[] files = dinfo.GetFiles("*.thd");
                foreach (FileInfo file in files)
                    file.Delete();
            }
            catch
            {
            }
        }

        public void PaintFingerprints()
        {
            if (m_controller == null) return;
            picFingerprintsReg.Image = Resources.Hands;

            // Markers are drawn on a new bitmap copied from the Hands resource, not on the
            // resource image itself.
            var bmp = new Bitmap(picFingerprintsReg.Image);
            System.Drawing.Graphics gChart = System.Drawing.Graphics.FromImage(bmp);
            // Alpha 125 makes the red markers half transparent, so the hand drawing shows through
            // them.
            SolidBrush brush = new SolidBrush(Color.FromArgb(125, 255, 0, 0));
            gChart.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Only templates whose BiokeyVersion equals the selected biokey key are marked, which
            // is why a biokey change redraws. Each FingerId 0-9 maps to a fixed 20x20 circle, and
            // left-hand circles mirror right-hand ones about x≈132: the right thumb is centred at
            // 151 and the left at 113. Any other FingerId draws nothing.
            var enrolledFingerprints = m_controller.Fingerprints.FindAll(x => x.BiokeyVersion == m_cmbBiokey.SelectedKey);
            foreach (FingerprintTemplate t in enrolledFingerprints)
            {
                switch (t.FingerId)
                {
                    case 0: // R thumb
                        gChart.FillEllipse(brush, new Rectangle(141, 41, 20, 20));
                        break;
                    case 1: // R index
                        gChart.FillEllipse(brush, new Rectangle(181, 16, 20, 20));
                        break;
                    case 2:
                        gChart.FillEllipse(brush, new Rectangle(202, 20, 20, 20));
                        break;
                    case 3:
                        gChart.FillEllipse(brush, new Rectangle(219, 34, 20, 20));
                        break;
                    case 4:
                        gChart.FillEllipse(brush, new Rectangle(223, 57, 20, 20));
                        break;
                    case 5:

                        gChart.FillEllipse(brush, new Rectangle(103, 41, 20, 20));
                        break;
                    case 6:
                        gChart.FillEllipse(brush, new Rectangle(63, 16, 20, 20));
                        break;
                    case 7:
                        gChart.FillEllipse(brush, new Rectangle(42, 20, 20, 20));
                        break;
                    case 8:
                        gChart.FillEllipse(brush, new Rectangle(25, 34, 20, 20));
                        break;
                    case 9:
                        gChart.FillEllipse(brush, new Rectangle(22, 57, 20, 20));
                        break;
                }
            }
            // Clears the capture preview whenever the hands image is redrawn.
            m_picFingerprint.Image = null;
            picFingerprintsReg.Image = bmp;
            brush.Dispose();
            gChart.Dispose();
        }

        private void LoadPrivileges()
        {
            m_cmbPrivileges.Clear();
            m_cmbPrivileges.AddItem(GeneralTexts.NormalUser, "0");
            m_cmbPrivileges.AddItem(GeneralTexts.Recorder, "1");
            m_cmbPrivileges.AddItem(GeneralTexts.Administrator, "2");
            m_cmbPrivileges.AddItem(GeneralTexts.Supervisor, "3");
        }

        private bool VerifyFace(string companyId, string code)
        {
            // Only a count of exactly 1 counts as a stored face; 0 or several rows give false.
            // Single quotes in code are doubled, and a null code ends up as an empty literal.
            return (IDB.Scalar("SELECT count(*) FROM EMPLEADOS_CARAS" + companyId +
                               " WHERE IdEmpleado = '" + code?.Replace("'", "''") + "'") == 1);
        }

        public void LoadFace(string companyId, string code)
        {
            // The image doubles as state: aceptar means a face is stored, while cancelar means
            // none is stored or it is marked for deletion. SaveFace reads this state back.
            if (VerifyFace(companyId, code))
            {
                picFaceReg.Image = Resources.aceptar;
                m_cmdDeleteFace.Enabled = true;
            }
            else
            {
                picFaceReg.Image = Resources.cancelar;
                m_cmdDeleteFace.Enabled = false;
            }
        }

        public bool SaveFace(string companyId, string code, IDB transaction)
        {
            bool res = true;
            // The pixel comparison with cancelar decides deletion, so a delete runs both after the
            // user pressed delete and when no face existed at load. Otherwise the transaction is
            // untouched and true is returned.
            if (Functions.DoImagesMatch((Bitmap)picFaceReg.Image, Resources.cancelar))
            {
                // En este caso estamos borrando
                res = transaction.TransactionDelete("EMPLEADOS_CARAS" + companyId, " IdEmpleado = '" + code?.Replace("'", "''") + "'");
            }

            return res;
        }

        #region "Propiedades públicas"

        public string Password
        {
            get { return m_txtPassword.Text; }
            set { m_txtPassword.Text = value; }
        }

        public string Alias
        {
            get { return m_txtAlias.Text; }
            set { m_txtAlias.Text = value; }
        }

        public string BiokeyVersion
        {
            get { return m_cmbBiokey.SelectedKey; }
        }

        /// <summary>
        /// Any value set here is replaced by 5 on the next LoadData.
        /// </summary>
        public int PasswordLenght
        {
            get { return m_txtPassword.MaxLength; }
            set { m_txtPassword.MaxLength = value; }
        }

        /// <summary>
        /// Uses the combo index, which matches keys "0"-"3" because LoadPrivileges adds them in
        /// that order.
        /// </summary>
        public int Privileges
        {
            get { return m_cmbPrivileges.SelectedIndex; }
            set { m_cmbPrivileges.SelectedIndex = value; }
        }

        #endregion

        #region "Eventos Huellas"

        private void m_cmdAddFingerprint_Click(object sender, EventArgs e)
        {
            // Without a chosen finger the combo is flagged with an error and nothing is enrolled.
            if (m_cmbFingerprints.SelectedIndex == -1)
            {
                m_cmbFingerprints.SetError(GeneralTexts.NoBlankField);
                return;
            }
            // The finger key is parsed to int and passed with the selected biokey key and the
            // ActiveX engine m_biokey.
            IFingerprintEnroller enroller = new FingerprintEnroller2(m_cmbBiokey.SelectedKey, int.Parse(m_cmbFingerprints.SelectedKey), m_biokey);
            enroller.FingerprintCaptured += OnFingerprintCaptured;
            Invoke(new Action(() => { m_txtFingerprint.Text = GeneralTexts.BiokeySuccesful; }));
            // The continuation may run off the UI thread, which is why SaveTemplateInDB marshals
            // its text updates through Invoke.
            enroller.EnrollFingerprintAsync().ContinueWith(antecedent => { SaveTemplateInDB(antecedent); });
        }

        private void OnFingerprintCaptured(int iteration, Bitmap picture)
        {
            // Captures with no picture are ignored; iteration is formatted into the EnrollIndex
            // text.
            if (picture!=null)
            {
                Invoke(new Action(() => { m_txtFingerprint.Text = string.Format(GeneralTexts.EnrollIndex, iteration); }));
                Invoke(new Action(() => { m_picFingerprint.Image = picture; }));
            }
        }

        private void SaveTemplateInDB(Task<string> previous)
        {
            // A faulted task shows BiokeyFail and adds nothing; otherwise Result holds the
            // template string.
            if (previous.IsCompleted && previous.IsFaulted)
            {
                Invoke(new Action(() => { m_txtFingerprint.Text = GeneralTexts.BiokeyFail; }));
                return;
            }

            Invoke(new Action(() => { m_txtFingerprint.Text = GeneralTexts.EnrollSuccesful; }));
            // Combo keys are read when enrolment finishes, so changing either selection during
            // capture changes which finger and biokey the template is filed under.
            m_controller.AddFingerprint(m_controller.EmployeeId, m_cmbBiokey.SelectedKey, m_cmbFingerprints.SelectedKey.ToInt(), previous.Result);
        }

        private void m_cmdDeleteFingerprint_Click(object sender, EventArgs e)
        {
            // After deletion the pair has no template, so the button is disabled and the markers
            // are redrawn.
            m_controller.DeleteFingerprint(m_controller.EmployeeId, m_cmbBiokey.SelectedKey.ToInt(), m_cmbFingerprints.SelectedKey.ToInt());
            m_cmdDeleteFingerprint.Enabled = false;
            PaintFingerprints();
        }

        private void m_cmbFingerprints_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_cmbFingerprints.SelectedIndex != -1 && m_cmbBiokey.SelectedIndex != -1)
            {
                // FingerId is compared with the combo index rather than its key; the two match
                // because the keys 0-9 are added in index order.
                var exists = m_controller.Fingerprints.Any(x => x.BiokeyVersion == m_cmbBiokey.SelectedKey && x.FingerId == m_cmbFingerprints.SelectedIndex);
                m_cmdDeleteFingerprint.Enabled = exists;
            }
        }

        private void m_cmbBiokey_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_cmbFingerprints.SelectedIndex != -1 && m_cmbBiokey.SelectedIndex != -1)
            {
                var exists = m_controller.Fingerprints.Any(x => x.BiokeyVersion == m_cmbBiokey.SelectedKey && x.FingerId == m_cmbFingerprints.SelectedIndex);
                m_cmdDeleteFingerprint.Enabled = exists;
            }
            // Redraws even when no finger is selected, so the markers always follow the chosen
            // biokey.
            PaintFingerprints();
        }        

        #endregion

        #region "Face enroll"

        private void m_cmdDeleteFace_Click(object sender, EventArgs e)
        {
            // Only marks the face for deletion; the row is removed later by SaveFace.
            picFaceReg.Image = Resources.cancelar;
            m_cmdDeleteFace.Enabled = false;
        }

        #endregion        

        private void m_cmbEnrollOnline_Click(object sender, EventArgs e)
        {
            // Uses the same finger check as the add button.
            if (m_cmbFingerprints.SelectedIndex == -1)
            {
                m_cmbFingerprints.SetError(GeneralTexts.NoBlankField);
                return;
            }

            // Passes the biokey and finger keys as strings to the controller, not as parsed ints.
            m_controller.StartOnlineEnroll(m_controller.EmployeeId, m_cmbBiokey.SelectedKey, m_cmbFingerprints.SelectedKey);
        }
    }
}
