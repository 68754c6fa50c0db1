/*
 * A user control for editing an employee's device data: password, alias and privilege level on the
 * first tab, fingerprints per finger and biokey version on the second, and face and palm-vein
 * template counts on the third. The control keeps no fingerprint list of its own. Enrolling,
 * deleting, clearing and saving all go through the FingerprintEditControllerBase given to
 * SetController, and PaintFingerprints marks the hand picture from that controller's Fingerprints.
 * Enrollment runs as a task whose continuation adds the captured template to the controller. Face
 * and palm-vein deletions are recorded in two flags that SaveBiometries passes on with a
 * transaction. SetController must come before any selection handler runs with both combos
 * selected, because those handlers read m_controller.Fingerprints without a null check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using BD;

using LiteControls;

using AxZKFPEngXControl;

using DrasaNix;

using CommonData.Punches;
using CommonData.PushSDK.BioData;

using Communication;

using ExtensionMethods;

using NorreTra.Fingerprint;


using BrabeTro;

namespace NorreTra.Custom_controls
{
    using Idioma = global::FingerprintEditing.Idioma;

    /// <summary>
    /// Three pieces of state work together here: the controller holds the fingerprints, the two
    /// delete flags hold pending biometric deletions, and the two combos pick the finger and
    /// version that every fingerprint action uses.
    /// </summary>
    public class FingerprintEditing : UserControl
    {
        #region members

        /// <summary>
        /// Null until SetController is called. Only PaintFingerprints checks for null; every other
        /// member that uses it needs it set first.
        /// </summary>
        private FingerprintEditControllerBase m_controller;
        /// <summary>
        /// Read only by SelectDefaultBiokey.
        /// </summary>
        private PunchesSettingsInfo m_punchesSetting;
        /// <summary>
        /// Only the face delete click assigns this field, so once true it stays true for the life
        /// of the control and is sent with every later SaveBiometries call.
        /// </summary>
        private bool deleteFaces;
        /// <summary>
        /// Set by the palm-vein delete click and, like deleteFaces, never set back to false here.
        /// </summary>
        private bool deletePalmveins;


        /// <summary>
        /// Only non-negative finger types are kept, so -1 can stand for "no known finger" in
        /// PaintFingerprints.
        /// </summary>
        private static List<FingerType> FingerTypes = EnumExtensions.ToEnumerable<FingerType>(c => (int)c >= 0).ToList();
        #endregion

        public FingerprintEditing()
        {
            // Must run first, because SelectItem needs the version combo and its items "9" and
            // "10" that InitializeComponent creates.
            InitializeComponent();
            // Version 10 is selected until LoadData applies the configured default.
            m_cmbBiokey.SelectItem("10");
            
        }

        #region public methods

        /// <summary>
        /// Replaces the controller without repainting; call PaintFingerprints afterwards to show
        /// its fingerprints.
        /// </summary>
        public void SetController(FingerprintEditControllerBase controller)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Settings are stored before the combos are filled, because SelectDefaultBiokey reads
        /// them.
        /// </summary>
        public void LoadData(string companyId, PunchesSettingsInfo punchesSettings)
        {
            m_punchesSetting = punchesSettings;

            LoadFingerprintCombo();
            LoadPrivileges();
            // LoadDevices returns true for any input, so the default biokey is applied on every
            // load.
            if(LoadDevices(companyId))
            {
                SelectDefaultBiokey();
            }
            // The password length is reset to 5 on every load, replacing any value set through
            // PasswordLenght.
            m_txtPassword.MaxLength = 5;
            
        }

        /// <summary>
        /// The companyId argument is not read; the result is always true.
        /// </summary>
        private bool LoadDevices(string companyId)
        {
            return true;
        }

        private void LoadFingerprintCombo()
        {
            // Keys are strings: "0" to "4" are the right hand from thumb to little finger and "5"
            // to "9" the left. The click handlers turn them into integer finger ids with int.Parse
            // or ToInt.
            m_cmbFingerprints.Items.Clear();
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.RightThumb,"0");
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.RightIndex, "1");
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.RightMiddleFinger, "2");
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.RightRingFinger, "3");
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.RightLittleFinger, "4");

            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.LeftThumb, "5");
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.LeftIndex, "6");
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.LeftMiddleFinger, "7");
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.LeftRingFinger, "8");
            m_cmbFingerprints.AddItem(Idioma.GeneralTexts.LeftLittleFinger, "9");

            // The delete button starts disabled until a selected finger is found enrolled for the
            // selected version.
            m_cmdDeleteFingerprint.Enabled = false;
        }

        /// <summary>
        /// Needs a controller set first; the controller's list is cleared, not the database.
        /// </summary>
        public void ClearFingerprints()
        {
            // The picture is repainted at once so marks of the cleared fingerprints disappear.
            m_controller.ClearFingerprints();
            PaintFingerprints();
        }

        /// <summary>
        /// DefaultBioKey is matched against the combo keys, which the designer sets to "9" and
        /// "10".
        /// </summary>
        private void SelectDefaultBiokey()
        {
            m_cmbBiokey.SelectItem(m_punchesSetting.DefaultBioKey);
        }

        private void SetMaxLentgth()
        {
        }

        /// <summary>
        /// Writes the controller's pending fingerprint changes within the caller's transaction and
        /// returns the controller's result unchanged.
        /// </summary>
        public bool SaveFingerprints(string employeeId, IDB transaction)
        {
            return m_controller.SaveFingerprint(employeeId, transaction);
        }

        /// <summary>
        /// Works on files on disk only; the controller's fingerprints and the hand picture are left
        /// as they are.
        /// </summary>
        public void DeleteFingerprintPreview()
        {
            DirectoryInfo folder = new DirectoryInfo(Application.UserAppDataPath);
            try
            {
                // Only .thd files in the user's application data folder are removed; a failure on
                // any file stops the loop and is ignored.
                foreach(FileInfo file in folder.GetFiles("*.thd"))
                {
                    file.Delete();
                }
            }
            catch
            {
                //Exception ignored
            }

        }

        public void PaintFingerprints()
        {
            // Without a controller there are no fingerprints to mark, so the picture is left
            // untouched.
            if (m_controller == null) return;
            // The hand picture is reset from resources on every call, so marks from a previously
            // selected version never carry over; the drawing is done on a copy of it.
            picFingerprintsReg.Image = global::FingerprintEditing.Properties.Resources.Hands;

            var regImage = new Bitmap(picFingerprintsReg.Image);
            System.Drawing.Graphics regGraphics = System.Drawing.Graphics.FromImage(regImage);
            Brush regBrush = new SolidBrush(Color.FromArgb(125, 255, 0, 0));

            // Antialiasing smooths the edges of the 20-pixel marks.
            regGraphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Stored versions are compared as text, so the combo key is normalised first: "10"
            // becomes "10.0" and "9" becomes "9.0" under the invariant culture, and only
            // fingerprints of the selected biokey version are marked.
            foreach (var fingerprint in m_controller.Fingerprints.FindAll(fp => fp.BiokeyVersion == m_cmbBiokey.SelectedKey.ToDouble().ToString("##0.0#", CultureInfo.InvariantCulture)))
            {
                // Finger ids that match no non-negative FingerType are mapped to -1, which hits no
                // case, so unknown ids are skipped instead of failing in ParseEnum.
                switch (FingerTypes.Any(f => f.GetHashCode() == fingerprint.FingerId) ? fingerprint.FingerId.ParseEnum<FingerType>() : (FingerType)(-1))
                {
                    case FingerType.Right_Thumb:
                        // The coordinates fit the hand picture in resources, and each ellipse is
                        // 20x20 pixels with a semi-transparent red brush (alpha 125). Moving or
                        // resizing that picture means moving these points.
                        regGraphics.FillEllipse(regBrush, new Rectangle(141, 41, 20, 20));
                        break;
                    case FingerType.Right_ForeFinger:
                        regGraphics.FillEllipse(regBrush, new Rectangle(181, 16, 20, 20));
                        break;
                    case FingerType.Right_MiddleFinger:
                        regGraphics.FillEllipse(regBrush, new Rectangle(202, 20, 20, 20));
                        break;
                    case FingerType.Right_RingFinger:
                        regGraphics.FillEllipse(regBrush, new Rectangle(219, 34, 20, 20));
                        break;
                    case FingerType.Right_Pinkie:
                        regGraphics.FillEllipse(regBrush, new Rectangle(223, 57, 20, 20));
                        break;
                    // The left-hand marks use the same y values as the right hand, with x roughly
                    // mirrored; for example, the right thumb at x 141 pairs with the left thumb at
                    // x 103.
                    case FingerType.Left_Thumb:
                        regGraphics.FillEllipse(regBrush, new Rectangle(103, 41, 20, 20));
                        break;
                    case FingerType.Left_ForeFinger:
                        regGraphics.FillEllipse(regBrush, new Rectangle(63, 16, 20, 20));
                        break;
                    case FingerType.Left_MiddleFinger:
                        regGraphics.FillEllipse(regBrush, new Rectangle(42, 20, 20, 20));
                        break;
                    case FingerType.Left_RingFinger:
                        regGraphics.FillEllipse(regBrush, new Rectangle(25, 34, 20, 20));
                        break;
                    case FingerType.Left_Pinkie:
                        regGraphics.FillEllipse(regBrush, new Rectangle(22, 57, 20, 20));
                        break;
                }
            }

            // The last captured fingerprint image is removed so it is not shown next to marks for
            // a different version or finger.
            m_picFingerprint.Image = null;
            // The marked copy replaces the resource image that was assigned at the start of the
            // method.
            picFingerprintsReg.Image = regImage;

            // The brush and graphics are disposed, but regImage is not, because the picture box
            // now displays it.
            regBrush.Dispose();
            regGraphics.Dispose();

        }

        /// <summary>
        /// Keys 0 to 3 are the levels read and written through Privileges; for example, setting
        /// Privileges to 2 finds key "2" and selects index 2.
        /// </summary>
        private void LoadPrivileges()
        {
            m_cmbPrivileges.Clear();
            m_cmbPrivileges.AddItem(Idioma.GeneralTexts.NormalUser, "0");
            m_cmbPrivileges.AddItem(Idioma.GeneralTexts.Recorder, "1");
            m_cmbPrivileges.AddItem(Idioma.GeneralTexts.Administrator, "2");
            m_cmbPrivileges.AddItem(Idioma.GeneralTexts.Supervisor, "3");
        }

        public void LoadBiometriesInfo(string code)
        {
            // Both face kinds are counted as one figure, so a single delete button covers them.
            BioDataType[] biodatatType = new[] { BioDataType.Face, BioDataType.VisibleLightFace};
            // The company comes from Template.companyId, not from the companyId given to LoadData.
            var biodataManager = new BiometryDBManager(Template.companyId);
            var biodataQuantity = biodataManager.CountBiometries(code, bioTypes: biodatatType);
            var palmVeinsQuantity = biodataManager.CountBiometries(code, bioTypes: new[] { BioDataType.PalmVein });

            m_cmdDeleteFace.Enabled = biodataQuantity > 0;//código también eliminará la información de Visible Light
            m_cmdDeletePalmveins.Enabled = palmVeinsQuantity > 0;

            // The labels show the raw counts; a count of 0 shows "0" and leaves the matching
            // delete button disabled.
            labelCountFaces.Text = biodataQuantity.ToString();
            labelCountPalmveins.Text = palmVeinsQuantity.ToString();
        }

        /// <summary>
        /// If neither delete button was clicked, both flags are false and no deletion is requested.
        /// </summary>
        public bool SaveBiometries(string code, IDB transaction)
        {
            return m_controller.SaveBiometry(code,deleteFaces, deletePalmveins, transaction);
        }

        #endregion

        #region properties

        public string Password { get { return m_txtPassword.Text; } set { m_txtPassword.Text = value; } }
        public string Alias { get { return m_txtAlias.Text; } set { m_txtAlias.Text = value; } }
        /// <summary>
        /// Returns the raw key, "9" or "10", not the "10.0" form that fingerprints store in
        /// BiokeyVersion.
        /// </summary>
        public string BiokeyVersion { get { return m_cmbBiokey.SelectedKey; } }
        public int PasswordLenght { get { return m_txtPassword.MaxLength; } set { m_txtPassword.MaxLength = value; } }
        public int Privileges
        {
            // The getter returns the index, not the key; the two agree only because LoadPrivileges
            // adds keys 0 to 3 in that order.
            get { return m_cmbPrivileges.SelectedIndex; }
            set
            {
                // A level that is not a key in the list, such as 7 or -1, falls back to index 0,
                // the first level added.
                if (m_cmbPrivileges.ItemKeys.ContainsKey(value.ToString()))
                {
                    m_cmbPrivileges.SelectedIndex = value;
                }
                else
                {
                    m_cmbPrivileges.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region private methods

        private void m_cmdAddFingerprint_Click(object sender, EventArgs e)
        {
            // The finger id is the key of the selected finger, 0 to 9, and the ActiveX reader
            // control on the form is handed to the enroller.
            if (m_cmbFingerprints.SelectedIndex == -1)
            {
                m_cmbFingerprints.SetError(Idioma.GeneralTexts.NoBlankField);
                return;
            }
            // The version is passed as the raw combo key, and the finger key "0" to "9" is parsed
            // to an int.
            IFingerprintEnroller fpEnroller = new FingerprintEnroller2(m_cmbBiokey.SelectedKey.ToString(), int.Parse(m_cmbFingerprints.SelectedKey), m_biokey);
            // Each click creates a new enroller, so the capture handler is attached only to that
            // enroller.
            fpEnroller.FingerprintCaptured += OnFingerprintCaptured;
            // The click runs on the UI thread, so this Invoke runs at once, before enrollment
            // starts.
            this.Invoke(new Action(() => { m_txtFingerprint.Text = Idioma.GeneralTexts.BiokeySuccesful; }));
            // The continuation runs off the UI thread, so SaveTemplateInDB must marshal every
            // control update through Invoke.
            fpEnroller.EnrollFingerprintAsync().ContinueWith(antecedent => SaveTemplateInDB(antecedent));
        }

        /// <summary>
        /// Raised by the enroller for each capture; a null picture changes neither the text nor the
        /// preview.
        /// </summary>
        private void OnFingerprintCaptured(int iteration, Bitmap picture)
        {
            if (picture != null)
            {
                this.Invoke(new Action(() => { m_txtFingerprint.Text = string.Format(Idioma.GeneralTexts.EnrollIndex, iteration); } ));
                // Like the text update above it, this assignment is marshalled to the UI thread.
                this.Invoke(new Action(() => { m_picFingerprint.Image = picture; }));
            }
        }

        private void SaveTemplateInDB(Task<string> previous)
        {
            // On a faulted enrollment the method returns before reading Result, which would
            // rethrow the fault.
            if (previous.IsCompleted && previous.IsFaulted)
            {
                this.Invoke(new Action(() => { m_txtFingerprint.Text = Idioma.GeneralTexts.BiokeyFail; } ));
                return;
            }

            this.Invoke(new Action(() => { m_txtFingerprint.Text = Idioma.GeneralTexts.EnrollSuccesful; } ));
            // The fingerprint is added to the controller only; it is written to the database when
            // SaveFingerprints is called.
            m_controller.AddFingerprint(m_controller.EmployeeId, m_cmbBiokey.SelectedKey, m_cmbFingerprints.SelectedKey.ToInt(), previous.Result);
        }

        private void m_cmdDeleteFingerprint_Click(object sender, EventArgs e)
        {
            // Both keys are converted to integers here; for example, version "10" becomes 10,
            // whereas the existence checks compare against "10.0".
            m_controller.DeleteFingerprint(m_controller.EmployeeId, m_cmbBiokey.SelectedKey.ToInt(), m_cmbFingerprints.SelectedKey.ToInt());
            // The button stays disabled until a selection change finds another enrolled finger for
            // the current version.
            m_cmdDeleteFingerprint.Enabled = false;
            PaintFingerprints();
        }

        private void m_cmbFingerprints_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With either combo unselected the delete button keeps its previous state.
            if(m_cmbFingerprints.SelectedIndex != -1 && m_cmbBiokey.SelectedIndex != -1)
            {
                // The finger is matched by SelectedIndex, not by key; this holds only while
                // LoadFingerprintCombo adds the fingers in key order 0 to 9.
                bool exist = m_controller.Fingerprints.Any(fp => fp.BiokeyVersion == m_cmbBiokey.SelectedKey.ToDouble().ToString("##0.0#", CultureInfo.InvariantCulture) && fp.FingerId == m_cmbFingerprints.SelectedIndex);
                m_cmdDeleteFingerprint.Enabled = exist;
            }
        }

        private void m_cmbBiokey_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_cmbFingerprints.SelectedIndex != -1 && m_cmbBiokey.SelectedIndex != -1)
            {
                // Uses the same test as the finger handler, so changing either combo updates the
                // delete button.
                bool exist = m_controller.Fingerprints.Any(x => x.BiokeyVersion == m_cmbBiokey.SelectedKey.ToDouble().ToString("##0.0#", CultureInfo.InvariantCulture) && x.FingerId == m_cmbFingerprints.SelectedIndex);
                m_cmdDeleteFingerprint.Enabled = exist;
            }

            // The hand picture is redrawn even when either combo has no selection, because the
            // marks depend only on the biokey version.
            PaintFingerprints();
        }

        private void m_cmdDeleteFace_Click(object sender, EventArgs e)
        {
            // The flag is kept so SaveBiometries can pass the deletion on with the transaction;
            // the button is disabled so the same templates are not deleted twice.
            deleteFaces = true;
            // Face and visible-light face templates are always deleted together, the same pair
            // LoadBiometriesInfo counts.
            m_controller.DeleteBioTemplate(m_controller.EmployeeId, new[] { BioDataType.Face, BioDataType.VisibleLightFace });
            m_cmdDeleteFace.Enabled = false;
        }

        private void m_cmdDeletePalmveins_Click(object sender, EventArgs e)
        {
            // The flag is kept so SaveBiometries can pass the palm-vein deletion on with the
            // transaction.
            deletePalmveins = true;
            // Only the palm-vein type is passed, unlike the face delete, which sends both face
            // types.
            m_controller.DeleteBioTemplate(m_controller.EmployeeId, new[] { BioDataType.PalmVein });
            m_cmdDeletePalmveins.Enabled = false;
        }

        private void m_cmbEnrollOnline_Click(object sender, EventArgs e)
        {
            // Online enrollment needs a chosen finger; with none the combo shows an error and
            // nothing is started.
            if (m_cmbFingerprints.SelectedIndex == -1)
            {
                m_cmbFingerprints.SetError(Idioma.GeneralTexts.NoBlankField);
                return;
            }
            // The version and finger are passed as key strings, not as integers as in the delete
            // handler.
            m_controller.StartOnlineEnroll(m_controller.EmployeeId,m_cmbBiokey.SelectedKey, m_cmbFingerprints.SelectedKey);
        }


        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Child controls, including the ActiveX reader inside tabPage2, are disposed by the
            // base class as members of Controls.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FingerprintEditing));
            this.m_gbDataInDevice = new DrasaNix.LiteGroup();
            this.gbFace = new DrasaNix.LiteGroup();
            this.gbDeviceAccess = new DrasaNix.LiteGroup();
            this.gbFingerprints = new DrasaNix.LiteGroup();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.m_cmdDeletePalmveins = new DrasaNix.LiteButton();
            this.labelCountPalmveins = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_cmdDeleteFace = new DrasaNix.LiteButton();
            this.labelCountFaces = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.m_biokey = new AxZKFPEngXControl.AxZKFPEngX();
            this.m_picFingerprint = new System.Windows.Forms.PictureBox();
            this.picFingerprintsReg = new System.Windows.Forms.PictureBox();
            this.m_cmbBiokey = new DrasaNix.LiteComboBox();
            this.icBiokey9 = new DrasaNix.ImageComboItem();
            this.icBiokey10 = new DrasaNix.ImageComboItem();
            this.m_cmdDeleteFingerprint = new DrasaNix.LiteButton();
            this.m_cmbFingerprints = new DrasaNix.LiteComboBox();
            this.m_cmdAddFingerprint = new DrasaNix.LiteButton();
            this.m_txtFingerprint = new DrasaNix.LiteTextBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.m_txtPassword = new DrasaNix.LiteTextBox();
            this.m_txtAlias = new DrasaNix.LiteTextBox();
            this.lblAlias = new System.Windows.Forms.Label();
            this.lblPrivileges = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.m_cmbPrivileges = new DrasaNix.LiteComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.m_gbDataInDevice.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_biokey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picFingerprint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFingerprintsReg)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbDataInDevice
            // 
            resources.ApplyResources(this.m_gbDataInDevice, "m_gbDataInDevice");
            this.m_gbDataInDevice.BackColor = System.Drawing.Color.Transparent;
            this.m_gbDataInDevice.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("m_gbDataInDevice.BackgroundTexture")));
            this.m_gbDataInDevice.Controls.Add(this.gbFace);
            this.m_gbDataInDevice.Controls.Add(this.gbDeviceAccess);
            this.m_gbDataInDevice.Controls.Add(this.gbFingerprints);
            this.m_gbDataInDevice.Corners.BottomLeft = 3;
            this.m_gbDataInDevice.Corners.BottomRight = 3;
            this.m_gbDataInDevice.Corners.TopLeft = 3;
            this.m_gbDataInDevice.Corners.TopRight = 3;
            this.m_gbDataInDevice.HeaderPosition = DrasaNix.Enums.HeaderPosition.TopFull;
            this.m_gbDataInDevice.HeaderSize = 20;
            this.m_gbDataInDevice.Icon = null;
            this.m_gbDataInDevice.InvalidateStyles = false;
            this.m_gbDataInDevice.Name = "m_gbDataInDevice";
            this.m_gbDataInDevice.StyleDisabled.Body.Angle = 90;
            this.m_gbDataInDevice.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.m_gbDataInDevice.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.m_gbDataInDevice.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Radial;
            this.m_gbDataInDevice.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.m_gbDataInDevice.StyleDisabled.BorderWidth = 1;
            this.m_gbDataInDevice.StyleDisabled.Header.Angle = 90;
            this.m_gbDataInDevice.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.m_gbDataInDevice.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDataInDevice.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbDataInDevice.StyleDisabled.ShowSeparator = true;
            this.m_gbDataInDevice.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.m_gbDataInDevice.StyleNormal.Body.Angle = 90;
            this.m_gbDataInDevice.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_gbDataInDevice.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.m_gbDataInDevice.StyleNormal.Body.Style = DrasaNix.GradientStyle.Radial;
            this.m_gbDataInDevice.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.m_gbDataInDevice.StyleNormal.BorderWidth = 1;
            this.m_gbDataInDevice.StyleNormal.Header.Angle = 90;
            this.m_gbDataInDevice.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.m_gbDataInDevice.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDataInDevice.StyleNormal.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_gbDataInDevice.StyleNormal.ShowSeparator = true;
            this.m_gbDataInDevice.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.m_gbDataInDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbFace
            // 
            this.gbFace.BackColor = System.Drawing.Color.Transparent;
            this.gbFace.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbFace.BackgroundTexture")));
            this.gbFace.Corners.BottomLeft = 3;
            this.gbFace.Corners.BottomRight = 3;
            this.gbFace.Corners.TopLeft = 3;
            this.gbFace.Corners.TopRight = 3;
            resources.ApplyResources(this.gbFace, "gbFace");
            this.gbFace.HeaderPosition = DrasaNix.Enums.HeaderPosition.TopFull;
            this.gbFace.HeaderSize = 20;
            this.gbFace.Icon = null;
            this.gbFace.InvalidateStyles = false;
            this.gbFace.Name = "gbFace";
            this.gbFace.StyleDisabled.Body.Angle = 90;
            this.gbFace.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gbFace.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.gbFace.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Radial;
            this.gbFace.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.gbFace.StyleDisabled.BorderWidth = 1;
            this.gbFace.StyleDisabled.Header.Angle = 90;
            this.gbFace.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.gbFace.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbFace.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbFace.StyleDisabled.ShowSeparator = true;
            this.gbFace.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.gbFace.StyleNormal.Body.Angle = 90;
            this.gbFace.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.gbFace.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.gbFace.StyleNormal.Body.Style = DrasaNix.GradientStyle.Radial;
            this.gbFace.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.gbFace.StyleNormal.BorderWidth = 1;
            this.gbFace.StyleNormal.Header.Angle = 90;
            this.gbFace.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.gbFace.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbFace.StyleNormal.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbFace.StyleNormal.ShowSeparator = true;
            this.gbFace.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.gbFace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbDeviceAccess
            // 
            resources.ApplyResources(this.gbDeviceAccess, "gbDeviceAccess");
            this.gbDeviceAccess.BackColor = System.Drawing.Color.Transparent;
            this.gbDeviceAccess.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbDeviceAccess.BackgroundTexture")));
            this.gbDeviceAccess.HeaderPosition = DrasaNix.Enums.HeaderPosition.TopFull;
            this.gbDeviceAccess.HeaderSize = 20;
            this.gbDeviceAccess.Icon = null;
            this.gbDeviceAccess.InvalidateStyles = false;
            this.gbDeviceAccess.Name = "gbDeviceAccess";
            this.gbDeviceAccess.StyleDisabled.Body.Angle = 90;
            this.gbDeviceAccess.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gbDeviceAccess.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.gbDeviceAccess.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Radial;
            this.gbDeviceAccess.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.gbDeviceAccess.StyleDisabled.BorderWidth = 1;
            this.gbDeviceAccess.StyleDisabled.Header.Angle = 90;
            this.gbDeviceAccess.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.gbDeviceAccess.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbDeviceAccess.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbDeviceAccess.StyleDisabled.ShowSeparator = true;
            this.gbDeviceAccess.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.gbDeviceAccess.StyleNormal.Body.Angle = 90;
            this.gbDeviceAccess.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.gbDeviceAccess.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.gbDeviceAccess.StyleNormal.Body.Style = DrasaNix.GradientStyle.Radial;
            this.gbDeviceAccess.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.gbDeviceAccess.StyleNormal.BorderWidth = 1;
            this.gbDeviceAccess.StyleNormal.Header.Angle = 90;
            this.gbDeviceAccess.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.gbDeviceAccess.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbDeviceAccess.StyleNormal.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbDeviceAccess.StyleNormal.ShowSeparator = true;
            this.gbDeviceAccess.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.gbDeviceAccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbFingerprints
            // 
            resources.ApplyResources(this.gbFingerprints, "gbFingerprints");
            this.gbFingerprints.BackColor = System.Drawing.Color.Transparent;
            this.gbFingerprints.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("gbFingerprints.BackgroundTexture")));
            this.gbFingerprints.HeaderPosition = DrasaNix.Enums.HeaderPosition.TopFull;
            this.gbFingerprints.HeaderSize = 20;
            this.gbFingerprints.Icon = null;
            this.gbFingerprints.InvalidateStyles = false;
            this.gbFingerprints.Name = "gbFingerprints";
            this.gbFingerprints.StyleDisabled.Body.Angle = 90;
            this.gbFingerprints.StyleDisabled.Body.Color1 = System.Drawing.Color.WhiteSmoke;
            this.gbFingerprints.StyleDisabled.Body.Color2 = System.Drawing.Color.Silver;
            this.gbFingerprints.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Radial;
            this.gbFingerprints.StyleDisabled.BorderColor = System.Drawing.Color.Gray;
            this.gbFingerprints.StyleDisabled.BorderWidth = 1;
            this.gbFingerprints.StyleDisabled.Header.Angle = 90;
            this.gbFingerprints.StyleDisabled.Header.Color1 = System.Drawing.Color.Silver;
            this.gbFingerprints.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.gbFingerprints.StyleDisabled.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbFingerprints.StyleDisabled.ShowSeparator = true;
            this.gbFingerprints.StyleDisabled.TextColor = System.Drawing.Color.Gray;
            this.gbFingerprints.StyleNormal.Body.Angle = 90;
            this.gbFingerprints.StyleNormal.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.gbFingerprints.StyleNormal.Body.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(205)))), ((int)(((byte)(230)))));
            this.gbFingerprints.StyleNormal.Body.Style = DrasaNix.GradientStyle.Radial;
            this.gbFingerprints.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
            this.gbFingerprints.StyleNormal.BorderWidth = 1;
            this.gbFingerprints.StyleNormal.Header.Angle = 90;
            this.gbFingerprints.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(183)))), ((int)(((byte)(209)))));
            this.gbFingerprints.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.gbFingerprints.StyleNormal.Header.Style = DrasaNix.GradientStyle.BackwardDiagonal;
            this.gbFingerprints.StyleNormal.ShowSeparator = true;
            this.gbFingerprints.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(70)))), ((int)(((byte)(125)))));
            this.gbFingerprints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.m_cmdDeletePalmveins);
            this.tabPage3.Controls.Add(this.labelCountPalmveins);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.m_cmdDeleteFace);
            this.tabPage3.Controls.Add(this.labelCountFaces);
            this.tabPage3.Controls.Add(this.label2);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // m_cmdDeletePalmveins
            // 
            resources.ApplyResources(this.m_cmdDeletePalmveins, "m_cmdDeletePalmveins");
            this.m_cmdDeletePalmveins.BackgroundTexture = null;
            this.m_cmdDeletePalmveins.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDeletePalmveins.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDeletePalmveins.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDeletePalmveins.DropDownVisible = false;
            this.m_cmdDeletePalmveins.Icon = null;
            this.m_cmdDeletePalmveins.InvalidateStyles = false;
            this.m_cmdDeletePalmveins.Name = "m_cmdDeletePalmveins";
            this.m_cmdDeletePalmveins.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDeletePalmveins.Click += new System.EventHandler(this.m_cmdDeletePalmveins_Click);
            // 
            // labelCountPalmveins
            // 
            resources.ApplyResources(this.labelCountPalmveins, "labelCountPalmveins");
            this.labelCountPalmveins.Name = "labelCountPalmveins";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // m_cmdDeleteFace
            // 
            resources.ApplyResources(this.m_cmdDeleteFace, "m_cmdDeleteFace");
            this.m_cmdDeleteFace.BackgroundTexture = null;
            this.m_cmdDeleteFace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDeleteFace.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDeleteFace.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDeleteFace.DropDownVisible = false;
            this.m_cmdDeleteFace.Icon = null;
            this.m_cmdDeleteFace.InvalidateStyles = false;
            this.m_cmdDeleteFace.Name = "m_cmdDeleteFace";
            this.m_cmdDeleteFace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDeleteFace.Click += new System.EventHandler(this.m_cmdDeleteFace_Click);
            // 
            // labelCountFaces
            // 
            resources.ApplyResources(this.labelCountFaces, "labelCountFaces");
            this.labelCountFaces.Name = "labelCountFaces";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.m_biokey);
            this.tabPage2.Controls.Add(this.m_picFingerprint);
            this.tabPage2.Controls.Add(this.picFingerprintsReg);
            this.tabPage2.Controls.Add(this.m_cmbBiokey);
            this.tabPage2.Controls.Add(this.m_cmdDeleteFingerprint);
            this.tabPage2.Controls.Add(this.m_cmbFingerprints);
            this.tabPage2.Controls.Add(this.m_cmdAddFingerprint);
            this.tabPage2.Controls.Add(this.m_txtFingerprint);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // m_biokey
            // 
            resources.ApplyResources(this.m_biokey, "m_biokey");
            this.m_biokey.Name = "m_biokey";
            this.m_biokey.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_biokey.OcxState")));
            // 
            // m_picFingerprint
            // 
            resources.ApplyResources(this.m_picFingerprint, "m_picFingerprint");
            this.m_picFingerprint.BackColor = System.Drawing.Color.White;
            this.m_picFingerprint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_picFingerprint.Name = "m_picFingerprint";
            this.m_picFingerprint.TabStop = false;
            // 
            // picFingerprintsReg
            // 
            resources.ApplyResources(this.picFingerprintsReg, "picFingerprintsReg");
            this.picFingerprintsReg.Name = "picFingerprintsReg";
            this.picFingerprintsReg.TabStop = false;
            // 
            // m_cmbBiokey
            // 
            this.m_cmbBiokey.DbField = null;
            this.m_cmbBiokey.DroppedDown = false;
            this.m_cmbBiokey.InvalidateStyles = false;
            this.m_cmbBiokey.IsDbNullable = false;
            this.m_cmbBiokey.Items.AddRange(new object[] {
            this.icBiokey9,
            this.icBiokey10});
            resources.ApplyResources(this.m_cmbBiokey, "m_cmbBiokey");
            this.m_cmbBiokey.MaxDropDownItems = 8;
            this.m_cmbBiokey.Name = "m_cmbBiokey";
            this.m_cmbBiokey.SelectedIndex = -1;
            this.m_cmbBiokey.SelectedItem = null;
            this.m_cmbBiokey.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbBiokey.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbBiokey.StyleDisabled.BorderWidth = 1;
            this.m_cmbBiokey.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBiokey.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbBiokey.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbBiokey.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleError.BorderWidth = 1;
            this.m_cmbBiokey.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBiokey.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbBiokey.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbBiokey.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbBiokey.StyleFocused.BorderWidth = 1;
            this.m_cmbBiokey.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBiokey.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbBiokey.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbBiokey.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.StyleNormal.BorderWidth = 1;
            this.m_cmbBiokey.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbBiokey.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbBiokey.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbBiokey.SelectedIndexChanged += new System.EventHandler(this.m_cmbBiokey_SelectedIndexChanged);
            // 
            // icBiokey9
            // 
            this.icBiokey9.Image = null;
            resources.ApplyResources(this.icBiokey9, "icBiokey9");
            this.icBiokey9.Key = "9";
            // 
            // icBiokey10
            // 
            this.icBiokey10.Image = null;
            resources.ApplyResources(this.icBiokey10, "icBiokey10");
            this.icBiokey10.Key = "10";
            // 
            // m_cmdDeleteFingerprint
            // 
            this.m_cmdDeleteFingerprint.BackgroundTexture = null;
            this.m_cmdDeleteFingerprint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDeleteFingerprint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdDeleteFingerprint.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdDeleteFingerprint.DropDownVisible = false;
            this.m_cmdDeleteFingerprint.Icon = null;
            resources.ApplyResources(this.m_cmdDeleteFingerprint, "m_cmdDeleteFingerprint");
            this.m_cmdDeleteFingerprint.InvalidateStyles = false;
            this.m_cmdDeleteFingerprint.Name = "m_cmdDeleteFingerprint";
            this.m_cmdDeleteFingerprint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdDeleteFingerprint.Click += new System.EventHandler(this.m_cmdDeleteFingerprint_Click);
            // 
            // m_cmbFingerprints
            // 
            this.m_cmbFingerprints.DbField = null;
            this.m_cmbFingerprints.DroppedDown = false;
            this.m_cmbFingerprints.InvalidateStyles = false;
            this.m_cmbFingerprints.IsDbNullable = false;
            resources.ApplyResources(this.m_cmbFingerprints, "m_cmbFingerprints");
            this.m_cmbFingerprints.MaxDropDownItems = 8;
            this.m_cmbFingerprints.Name = "m_cmbFingerprints";
            this.m_cmbFingerprints.SelectedIndex = -1;
            this.m_cmbFingerprints.SelectedItem = null;
            this.m_cmbFingerprints.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbFingerprints.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbFingerprints.StyleDisabled.BorderWidth = 1;
            this.m_cmbFingerprints.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFingerprints.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbFingerprints.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbFingerprints.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleError.BorderWidth = 1;
            this.m_cmbFingerprints.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFingerprints.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbFingerprints.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbFingerprints.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbFingerprints.StyleFocused.BorderWidth = 1;
            this.m_cmbFingerprints.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFingerprints.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbFingerprints.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbFingerprints.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.StyleNormal.BorderWidth = 1;
            this.m_cmbFingerprints.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbFingerprints.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbFingerprints.StyleNormal.TextColor = System.Drawing.Color.Black;
            this.m_cmbFingerprints.SelectedIndexChanged += new System.EventHandler(this.m_cmbFingerprints_SelectedIndexChanged);
            // 
            // m_cmdAddFingerprint
            // 
            this.m_cmdAddFingerprint.BackgroundTexture = null;
            this.m_cmdAddFingerprint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAddFingerprint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_cmdAddFingerprint.DropDownLocation = new System.Drawing.Point(0, 0);
            this.m_cmdAddFingerprint.DropDownVisible = false;
            this.m_cmdAddFingerprint.Icon = null;
            resources.ApplyResources(this.m_cmdAddFingerprint, "m_cmdAddFingerprint");
            this.m_cmdAddFingerprint.InvalidateStyles = false;
            this.m_cmdAddFingerprint.Name = "m_cmdAddFingerprint";
            this.m_cmdAddFingerprint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_cmdAddFingerprint.Click += new System.EventHandler(this.m_cmdAddFingerprint_Click);
            // 
            // m_txtFingerprint
            // 
            this.m_txtFingerprint.AcceptsReturn = false;
            this.m_txtFingerprint.AcceptsTab = false;
            resources.ApplyResources(this.m_txtFingerprint, "m_txtFingerprint");
            this.m_txtFingerprint.DataType = DrasaNix.TypeAllowed.Integer;
            this.m_txtFingerprint.DbField = null;
            this.m_txtFingerprint.HideWhenDisabled = false;
            this.m_txtFingerprint.InvalidateStyles = false;
            this.m_txtFingerprint.IsDbNullable = false;
            this.m_txtFingerprint.MaxLength = 32767;
            this.m_txtFingerprint.MultiLine = false;
            this.m_txtFingerprint.Name = "m_txtFingerprint";
            this.m_txtFingerprint.PasswordChar = '\0';
            this.m_txtFingerprint.ReadOnly = true;
            this.m_txtFingerprint.ScapeChar = '\'';
            this.m_txtFingerprint.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtFingerprint.Separator = DrasaNix.DecimalCharacter.Coma;
            this.m_txtFingerprint.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtFingerprint.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleDisabled.BorderWidth = 1;
            this.m_txtFingerprint.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtFingerprint.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtFingerprint.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtFingerprint.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleError.BorderWidth = 1;
            this.m_txtFingerprint.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtFingerprint.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtFingerprint.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtFingerprint.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleFocused.BorderWidth = 1;
            this.m_txtFingerprint.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtFingerprint.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtFingerprint.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtFingerprint.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtFingerprint.StyleNormal.BorderWidth = 1;
            this.m_txtFingerprint.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtFingerprint.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtFingerprint.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.m_txtPassword);
            this.tabPage1.Controls.Add(this.m_txtAlias);
            this.tabPage1.Controls.Add(this.lblAlias);
            this.tabPage1.Controls.Add(this.lblPrivileges);
            this.tabPage1.Controls.Add(this.lblPassword);
            this.tabPage1.Controls.Add(this.m_cmbPrivileges);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // m_txtPassword
            // 
            this.m_txtPassword.AcceptsReturn = false;
            this.m_txtPassword.AcceptsTab = false;
            this.m_txtPassword.DataType = DrasaNix.TypeAllowed.Numeric;
            this.m_txtPassword.DbField = null;
            this.m_txtPassword.HideWhenDisabled = false;
            this.m_txtPassword.InvalidateStyles = false;
            this.m_txtPassword.IsDbNullable = false;
            resources.ApplyResources(this.m_txtPassword, "m_txtPassword");
            this.m_txtPassword.MaxLength = 5;
            this.m_txtPassword.MultiLine = false;
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.PasswordChar = '*';
            this.m_txtPassword.ReadOnly = false;
            this.m_txtPassword.ScapeChar = '\'';
            this.m_txtPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtPassword.Separator = DrasaNix.DecimalCharacter.Coma;
            this.m_txtPassword.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleDisabled.BorderWidth = 1;
            this.m_txtPassword.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtPassword.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtPassword.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleError.BorderWidth = 1;
            this.m_txtPassword.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtPassword.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtPassword.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleFocused.BorderWidth = 1;
            this.m_txtPassword.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtPassword.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtPassword.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtPassword.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtPassword.StyleNormal.BorderWidth = 1;
            this.m_txtPassword.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtPassword.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtPassword.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // m_txtAlias
            // 
            this.m_txtAlias.AcceptsReturn = false;
            this.m_txtAlias.AcceptsTab = false;
            resources.ApplyResources(this.m_txtAlias, "m_txtAlias");
            this.m_txtAlias.DataType = DrasaNix.TypeAllowed.Integer;
            this.m_txtAlias.DbField = null;
            this.m_txtAlias.HideWhenDisabled = false;
            this.m_txtAlias.InvalidateStyles = false;
            this.m_txtAlias.IsDbNullable = false;
            this.m_txtAlias.MaxLength = 30;
            this.m_txtAlias.MultiLine = false;
            this.m_txtAlias.Name = "m_txtAlias";
            this.m_txtAlias.PasswordChar = '\0';
            this.m_txtAlias.ReadOnly = false;
            this.m_txtAlias.ScapeChar = '\'';
            this.m_txtAlias.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.m_txtAlias.Separator = DrasaNix.DecimalCharacter.Coma;
            this.m_txtAlias.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.m_txtAlias.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleDisabled.BorderWidth = 1;
            this.m_txtAlias.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtAlias.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtAlias.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleError.BackColor = System.Drawing.Color.White;
            this.m_txtAlias.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleError.BorderWidth = 1;
            this.m_txtAlias.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtAlias.StyleError.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtAlias.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_txtAlias.StyleFocused.BorderColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleFocused.BorderWidth = 1;
            this.m_txtAlias.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtAlias.StyleFocused.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtAlias.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_txtAlias.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_txtAlias.StyleNormal.BorderWidth = 1;
            this.m_txtAlias.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_txtAlias.StyleNormal.GradientStyle = DrasaNix.GradientStyle.BackwardDiagonal;
            this.m_txtAlias.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // lblAlias
            // 
            resources.ApplyResources(this.lblAlias, "lblAlias");
            this.lblAlias.Name = "lblAlias";
            this.lblAlias.Tag = "";
            // 
            // lblPrivileges
            // 
            resources.ApplyResources(this.lblPrivileges, "lblPrivileges");
            this.lblPrivileges.Name = "lblPrivileges";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // m_cmbPrivileges
            // 
            resources.ApplyResources(this.m_cmbPrivileges, "m_cmbPrivileges");
            this.m_cmbPrivileges.DbField = null;
            this.m_cmbPrivileges.DroppedDown = false;
            this.m_cmbPrivileges.InvalidateStyles = false;
            this.m_cmbPrivileges.IsDbNullable = false;
            this.m_cmbPrivileges.MaxDropDownItems = 8;
            this.m_cmbPrivileges.Name = "m_cmbPrivileges";
            this.m_cmbPrivileges.SelectedIndex = -1;
            this.m_cmbPrivileges.SelectedItem = null;
            this.m_cmbPrivileges.StyleDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbPrivileges.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbPrivileges.StyleDisabled.BorderWidth = 1;
            this.m_cmbPrivileges.StyleDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPrivileges.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbPrivileges.StyleDisabled.TextColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleError.BackColor = System.Drawing.Color.White;
            this.m_cmbPrivileges.StyleError.BorderColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleError.BorderWidth = 1;
            this.m_cmbPrivileges.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPrivileges.StyleError.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbPrivileges.StyleError.TextColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleFocused.BackColor = System.Drawing.Color.White;
            this.m_cmbPrivileges.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(126)))), ((int)(((byte)(190)))));
            this.m_cmbPrivileges.StyleFocused.BorderWidth = 1;
            this.m_cmbPrivileges.StyleFocused.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPrivileges.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbPrivileges.StyleFocused.TextColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleNormal.BackColor = System.Drawing.Color.White;
            this.m_cmbPrivileges.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_cmbPrivileges.StyleNormal.BorderWidth = 1;
            this.m_cmbPrivileges.StyleNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_cmbPrivileges.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Linear;
            this.m_cmbPrivileges.StyleNormal.TextColor = System.Drawing.Color.Black;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // FingerprintEditing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.m_gbDataInDevice);
            this.Name = "FingerprintEditing";
            this.m_gbDataInDevice.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_biokey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picFingerprint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFingerprintsReg)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DrasaNix.LiteGroup m_gbDataInDevice;
        private DrasaNix.LiteGroup gbDeviceAccess;
        private DrasaNix.LiteGroup gbFace;
        private DrasaNix.LiteGroup gbFingerprints;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// Enabled by LoadBiometriesInfo only when palm-vein templates exist.
        /// </summary>
        private DrasaNix.LiteButton m_cmdDeletePalmveins;
        /// <summary>
        /// Shows the palm-vein count set by LoadBiometriesInfo.
        /// </summary>
        private System.Windows.Forms.Label labelCountPalmveins;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Enabled by LoadBiometriesInfo when face or visible-light face templates exist.
        /// </summary>
        private DrasaNix.LiteButton m_cmdDeleteFace;
        /// <summary>
        /// Shows the combined count of both face types.
        /// </summary>
        private System.Windows.Forms.Label labelCountFaces;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// The reader control handed to FingerprintEnroller2; its initial state is loaded from the
        /// OcxState resource.
        /// </summary>
        private AxZKFPEngXControl.AxZKFPEngX m_biokey;
        /// <summary>
        /// Shows the latest captured image during enrollment; PaintFingerprints clears it.
        /// </summary>
        private System.Windows.Forms.PictureBox m_picFingerprint;
        /// <summary>
        /// Shows the hand picture with the enrolled-finger marks drawn by PaintFingerprints.
        /// </summary>
        private System.Windows.Forms.PictureBox picFingerprintsReg;
        /// <summary>
        /// Holds the two designer items keyed "9" and "10"; a change of selection repaints the hand
        /// picture.
        /// </summary>
        private DrasaNix.LiteComboBox m_cmbBiokey;
        private DrasaNix.ImageComboItem icBiokey9;
        private DrasaNix.ImageComboItem icBiokey10;
        private DrasaNix.LiteButton m_cmdDeleteFingerprint;
        /// <summary>
        /// Gets no items from the designer; LoadFingerprintCombo fills it.
        /// </summary>
        private DrasaNix.LiteComboBox m_cmbFingerprints;
        private DrasaNix.LiteButton m_cmdAddFingerprint;
        /// <summary>
        /// Read-only status text for enrollment progress, written through Invoke from the
        /// enrollment callbacks.
        /// </summary>
        private DrasaNix.LiteTextBox m_txtFingerprint;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Numeric and masked with '*'; the designer and LoadData both set its maximum length to 5.
        /// </summary>
        private DrasaNix.LiteTextBox m_txtPassword;
        /// <summary>
        /// Accepts integers only, up to 30 characters.
        /// </summary>
        private DrasaNix.LiteTextBox m_txtAlias;
        private System.Windows.Forms.Label lblAlias;
        private System.Windows.Forms.Label lblPrivileges;
        private System.Windows.Forms.Label lblPassword;
        /// <summary>
        /// Filled by LoadPrivileges; the Privileges property reads and writes its index.
        /// </summary>
        private DrasaNix.LiteComboBox m_cmbPrivileges;
        private System.Windows.Forms.TabControl tabControl1;

        #endregion

        #endregion
    }
}
