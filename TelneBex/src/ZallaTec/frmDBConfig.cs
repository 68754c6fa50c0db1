/*
 * Edits and stores the database connection settings through one reused dialog form. Open shows the
 * form modally or as an MDI child, and GetInstance returns it without showing it. On load the
 * fields are filled from ConnectionSettings. Choosing a server type sets the shared
 * IDB.CurrentServer, picks a system database and rebuilds the authentication list. Test and Accept
 * both check the required fields and call TestConnection, which builds a connection string through
 * IDB and can create a missing database. Accept then makes the settings file writable, copies the
 * fields into ConnectionSettings, writes the file and marks it read-only and hidden again.
 */
using System;
using System.IO;
using System.Web;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using BD;
using Utils;

namespace ZallaTec
{
    /// <summary>
    /// Derives from EnterpriseTemplate and overrides its ClearInstance hook so the single shared
    /// form can be dropped and rebuilt.
    /// </summary>
    public class frmDBConfig : TelneBex.EnterpriseTemplate
    {
        #region VARIABLES
        /// <summary>
        /// Holds the server's system database name, set when the server type changes.
        /// TestConnection connects to it only to run CREATE DATABASE. It stays null until SQL
        /// Server or MySQL has been selected, and Oracle leaves it as it was.
        /// </summary>
        string database;
        #endregion

        #region Singleton
        /// <summary>
        /// The one form shared by both Open overloads and GetInstance. ClearInstance resets it to
        /// null.
        /// </summary>
        static frmDBConfig Instance;

        /// <summary>
        /// Shows the form modally and returns its result: OK after a successful save, or Cancel
        /// from the close button.
        /// </summary>
        public static DialogResult Open()
        {
            // The same form is reused while Instance is set, so values typed earlier stay until
            // the form is cleared.
            CreateInstance();

            return Instance.ShowDialog();
        }

        /// <summary>
        /// Shows the form without blocking, as a child of the given MDI parent.
        /// </summary>
        public static void Open(System.Windows.Forms.Form parent)
        {
            CreateInstance();

            // The window is restored before it is shown, and Activate brings an already open
            // instance to the front.
            Instance.WindowState = System.Windows.Forms.FormWindowState.Normal;
            Instance.MdiParent = parent;
            Instance.Show();
            Instance.Activate();
        }
        /// <summary>
        /// Builds the form only when no instance is held, so every caller after the first gets the
        /// same form.
        /// </summary>
        private static void CreateInstance()
        {
            if (Instance == null)
                Instance = new frmDBConfig();
        }

        /// <summary>
        /// Returns the shared form without showing it, creating it first if needed.
        /// </summary>
        public static frmDBConfig GetInstance()
        {
            CreateInstance();

            return Instance;
        }

        /// <summary>
        /// Clearing the single instance lets the next Open or GetInstance build a new form.
        /// </summary>
        protected override void ClearInstance()
        {
            Instance = null;
        }
        #endregion
        #region Windows Forms Designer

        private System.ComponentModel.IContainer components;

        private DrasaNix.LiteButton cmdAccept;
        private DrasaNix.LiteButton cmdTest;
        private DrasaNix.LiteButton cmdClose;
        private DrasaNix.LiteGroup m_gbDatabaseSettings;
        private DrasaNix.LiteTextBox txtDatabase;

        private System.Windows.Forms.Label lblDatabase;
        private DrasaNix.LiteTextBox txtPassword;
        private DrasaNix.LiteTextBox txtUser;
        private DrasaNix.LiteTextBox txtAddress;
        private DrasaNix.LiteComboBox cmbAuthentification;
        private DrasaNix.LiteComboBox cmbServerType;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblAuthentification;
        private System.Windows.Forms.Label lblServerType;
        #endregion

        /// <summary>
        /// True until the first Activated event, which uses it to move focus only once.
        /// </summary>
        private bool first = true;

        public frmDBConfig()
        {
            InitializeComponent();
            //Id del Server Type
            this.cmbServerType.SelectedIndex = 0;
            //Id del Authentification
            this.cmbAuthentification.SelectedIndex = 0;

            // Fills the server list. Load later picks the stored type by key, which raises
            // SelectedIndexChanged and rebuilds the authentication list.
            LoadServerType();
        }


        #region Formulario
        /// <summary>
        /// The address box gets focus only on the first activation. Later activations keep whatever
        /// control the user was using.
        /// </summary>
        private void frmDBConfig_Activated(object sender, System.EventArgs e)
        {
            if (first)
            {
                this.txtAddress.Focus();
                first = false;
            }
        }

        private void frmDBConfig_Load(object sender, System.EventArgs e)
        {
            // Items are chosen by key, not by index. The keys are SQL Server "0", MySQL "2" and
            // Oracle "1", while the list order is SQL Server, MySQL, Oracle. The key is what gets
            // saved as ServerType.
            cmbServerType.SelectItem(((int)ConnectionSettings.ServerType).ToString());
            // This must run after the server type is chosen, because changing the server type
            // rebuilds this list and resets it to index 0. The % 2 keeps the stored value within
            // the two items the list holds.
            cmbAuthentification.SelectedIndex = (int)ConnectionSettings.AuthentificationSystem % 2;
            // The text boxes take the stored values as they are. Only an empty database name is
            // replaced, just below.
            txtAddress.Text = ConnectionSettings.ServerAddress;
            txtUser.Text = ConnectionSettings.DatabaseUser;
            txtDatabase.Text = ConnectionSettings.DatabaseName;
            // The stored password is kept encrypted. It is decrypted only to fill the box and is
            // encrypted again on save at line 278.
            txtPassword.Text = Encryption.Decrypt(ConnectionSettings.DatabasePassword);

            // This database name is used when no name has been stored yet.
            if (txtDatabase.Text == String.Empty)
                txtDatabase.Text = "VelsaFen";
        }
        #endregion

        #region ComboBox
        private void cmbServerType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The switch uses the list position, not the saved key. For example, index 1 is MySQL
            // even though its key is "2".
            switch (cmbServerType.SelectedIndex)
            {
                case 0:/*SQL SERVER*/

                    // IDB.CurrentServer is shared state. TestConnection and QuoteDatabaseName read
                    // it later to decide whether a database may be created and how its name is
                    // quoted.
                    IDB.CurrentServer = ServerType.SqlServer;
                    // This names the system database used to create a missing one. Oracle leaves
                    // it unchanged, since the create path never runs for Oracle.
                    database = "master";

                    break;
                case 1:/*MYSQL*/

                    IDB.CurrentServer = ServerType.MySql;
                    database = "mysql";

                    break;
                case 2:/*ORACLE*/

                    // Nothing else is set here. The create path in TestConnection is skipped for
                    // Oracle, so database is not needed.
                    IDB.CurrentServer = ServerType.Oracle;

                    break;
            }
            // The labels depend on the server type, but the keys stay "0" and "1" in both cases.
            // So the saved AuthentificationSystem means the same position for every server.
            cmbAuthentification.Clear();
            if (IDB.CurrentServer != ServerType.Oracle)
            {
                cmbAuthentification.AddItem(NorreTra.Idioma.DBConfigTexts.UserConnection, "0");
                cmbAuthentification.AddItem(NorreTra.Idioma.DBConfigTexts.TrustedConnection, "1");
            }
            else
            {
                cmbAuthentification.AddItem(NorreTra.Idioma.DBConfigTexts.NoTNS, "0");
                cmbAuthentification.AddItem(NorreTra.Idioma.DBConfigTexts.TNS, "1");
            }
            //Id del Authentification
            cmbAuthentification.SelectedIndex = 0;

        }
        #endregion

        #region Botones
        /// <summary>
        /// The result is Cancel, so a modal caller can tell closing apart from a successful save.
        /// </summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void LoadServerType()
        {
            // The display order and the keys differ. Code that maps a position to a server must
            // follow the switch in cmbServerType_SelectedIndexChanged, and code that saves must
            // use SelectedKey.
            cmbServerType.AddItem("SQL Server", 0.ToString());
            cmbServerType.AddItem("MySQL", 2.ToString());
            cmbServerType.AddItem("Oracle", 1.ToString());
        }

        /// <summary>
        /// Permite realizar la prueba de conexión, teniendo en cuenta que si la base de datos aún no existe, la crea. Es necesario crear la base de datos antes de realizar la prueba de conexión
        /// </summary>
        /// <returns>Falso si no puede conectar</returns>
        private bool TestConnection()
        {
            // The authentication position, 0 or 1, is passed as the index. The encryption and
            // certificate flags come from the stored settings, since the form has no controls for
            // them.
            IDB.ObtainConnectionString(txtUser.Text, 
                txtPassword.Text, 
                txtDatabase.Text,
                cmbAuthentification.SelectedIndex,
                txtAddress.Text, ConnectionSettings.EncryptConnection, ConnectionSettings.AcceptAnyCertificate);

            // On failure, IDB.Err holds the code and description that the callers show.
            if (!IDB.TestConnection())
            {
                // Error code 6 means the requested database could not be opened. Except on Oracle,
                // the dialog then connects to the server's system database and creates the
                // requested one. The result of CREATE DATABASE counts as the test result.
                if (IDB.Err.Code == "6" && IDB.CurrentServer != ServerType.Oracle)// 6 Cannot open database requested in login
                {
                    // The connection is rebuilt against the system database picked in
                    // cmbServerType_SelectedIndexChanged, because the target database does not
                    // exist yet.
                    IDB.ObtainConnectionString(txtUser.Text, txtPassword.Text, database, cmbAuthentification.SelectedIndex, txtAddress.Text, ConnectionSettings.EncryptConnection, ConnectionSettings.AcceptAnyCertificate);

                    // The database is created only when the system database accepts the same
                    // credentials. NonQuery's result then becomes the test result.
                    if (IDB.TestConnection())
                        return IDB.NonQuery("CREATE DATABASE " + QuoteDatabaseName(txtDatabase.Text));
                    else
                        return false;


                }
                else
                {
                    // Any other error, or any error on Oracle, fails the test and leaves IDB.Err
                    // for the caller to report.
                    return false;
                }
            }

            // The requested database opened directly, so nothing was created.
            return true;
        }

        /// <summary>
        /// The name is wrapped in the server's identifier quotes, and any closing quote inside it
        /// is doubled. For example, a]b becomes [a]]b] and a`b becomes `a``b`.
        /// </summary>
        private static string QuoteDatabaseName(string name)
        {
            // MySQL quotes names with backticks. SQL Server uses brackets. Oracle never reaches
            // here.
            if (IDB.CurrentServer == ServerType.MySql)
                return "`" + name.Replace("`", "``") + "`";

            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Only reports the outcome and stores nothing. A missing database may still be created as
        /// a side effect of the test.
        /// </summary>
        private void cmdTest_Click(object sender, System.EventArgs e)
        {
            // Empty required fields stop the test before any connection is tried.
            if (!IsValid())
                return;

            // The settings are the ones currently typed, not the stored ones.
            Boolean success = TestConnection();

            if (success)
            {
                MessageBox.Show(NorreTra.Idioma.DBConfigTexts.ConnectionSuccess,
                    NorreTra.Idioma.DBConfigTexts.ConnectionTest,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // Shows the code and description held in IDB.Err after the failed attempt.
                MessageBox.Show("Error: " + IDB.Err.Code + "\n" + IDB.Err.Description,
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// The dialog stays open whenever saving stops early, because Close runs only at the end of
        /// SaveSettings.
        /// </summary>
        private void cmdAccept_Click(object sender, System.EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Permite guardar la configuración de conexión de base de datos
        /// </summary>
        private void SaveSettings()
        {
            //Variables previas requeridas
            if (!IsValid())
            {
                return;
            }

            IDB.ObtainConnectionString(txtUser.Text, 
                txtPassword.Text, 
                txtDatabase.Text, 
                cmbAuthentification.SelectedIndex, 
                txtAddress.Text, ConnectionSettings.EncryptConnection, ConnectionSettings.AcceptAnyCertificate);

            // TestConnection rebuilds the connection string itself and may create the database, so
            // a save can create it too. Nothing is stored if this fails.
            if (!TestConnection())
            {

                // The same message format as the test button, so the user sees why nothing was
                // saved.
                MessageBox.Show("Error: " + IDB.Err.Code + "\n" + IDB.Err.Description,
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // This must run before the settings are assigned. A settings file marked read-only and
            // hidden at line 282 must go back to Normal before it can be written again. If the
            // file is missing, its folder is created first.
            if (!CheckFile())
                return;

            // The saved server type is the item's key cast to ServerType. For example, choosing
            // MySQL stores 2.
            ConnectionSettings.ServerType = (ServerType)Conversor.StringToInt (cmbServerType.SelectedKey);
            // The authentication key, "0" or "1", is saved, and Load maps it back to a list
            // position.
            ConnectionSettings.AuthentificationSystem = (AuthentificationSystem)Conversor.StringToInt(cmbAuthentification.SelectedKey);
            ConnectionSettings.ServerAddress = txtAddress.Text;
            ConnectionSettings.DatabaseUser = txtUser.Text;
            // Only the encrypted form of the password is kept in the settings.
            ConnectionSettings.DatabasePassword = Encryption.Encrypt(txtPassword.Text);
            ConnectionSettings.DatabaseName = txtDatabase.Text;

            #region GUARDAR EL ARCHIVO
            // The whole settings file is written from ConnectionSettings, after every field above
            // has been assigned.
            IniFiles.WriteFile(ConnectionSettings.ConnectionSettingsFilePath);
            // The file is marked read-only and hidden again after each save. This is the state
            // CheckFile undoes the next time.
            File.SetAttributes(ConnectionSettings.ConnectionSettingsFilePath, FileAttributes.ReadOnly | FileAttributes.Hidden);
            #endregion

            // The result is set before Close, so a caller of Open() through ShowDialog receives
            // OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;

            // The confirmation appears while the form is still open, and Close follows.
            MessageBox.Show(NorreTra.Idioma.DBConfigTexts.ConfigSaved, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // For a modal caller, this ends ShowDialog with the OK set above. For an MDI child, it
            // just closes the form.
            Close();

        }

        /// <summary>
        /// Both fields are checked without stopping early, so every empty field is marked in one
        /// pass.
        /// </summary>
        private bool IsValid()
        {
            // Only the database name and the address are required. User and password may be left
            // empty.
            bool success = true;

            //Database
            if (txtDatabase.Text == String.Empty)
            {
                // SetError marks the box itself, so the user sees which field is missing.
                txtDatabase.SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
                success = false;
            }
            //Address
            if (txtAddress.Text == String.Empty)
            {
                txtAddress.SetError(NorreTra.Idioma.GeneralTexts.NoBlankField);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Comprueba que el archivo existe.
        /// </summary>
        private bool CheckFile()
        {
            // There are three cases. An existing file gets Normal attributes. A missing file with
            // a missing folder gets the folder created. A missing file in an existing folder needs
            // nothing.
            try
            {
                if (File.Exists(ConnectionSettings.ConnectionSettingsFilePath))
                {
                    File.SetAttributes(ConnectionSettings.ConnectionSettingsFilePath, FileAttributes.Normal);
                }
                else if (!Directory.Exists(ConnectionSettings.ConnectionSettingsDirectory))
                {
                    Directory.CreateDirectory(ConnectionSettings.ConnectionSettingsDirectory);
                }
                return true;
            }
            catch (Exception consExc)
            {
                // Any exception from the file or folder calls is shown, and false stops the save
                // before any setting changes.
                MessageBox.Show(consExc.Message,
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }

        #endregion

        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, applies the localized resources and wires the Click,
        /// SelectedIndexChanged, Activated and Load handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDBConfig));
            this.cmdAccept = new DrasaNix.LiteButton();
            this.cmdTest = new DrasaNix.LiteButton();
            this.cmdClose = new DrasaNix.LiteButton();
            this.m_gbDatabaseSettings = new DrasaNix.LiteGroup();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.cmbAuthentification = new DrasaNix.LiteComboBox();
            this.cmbServerType = new DrasaNix.LiteComboBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblAuthentification = new System.Windows.Forms.Label();
            this.lblServerType = new System.Windows.Forms.Label();
            this.txtAddress = new DrasaNix.LiteTextBox();
            this.txtUser = new DrasaNix.LiteTextBox();
            this.txtPassword = new DrasaNix.LiteTextBox();
            this.txtDatabase = new DrasaNix.LiteTextBox();
            this.m_gbDatabaseSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            this.cmdAccept.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdAccept.BackgroundTexture")));
            this.cmdAccept.Corners.BottomLeft = 3;
            this.cmdAccept.Corners.BottomRight = 3;
            this.cmdAccept.Corners.TopLeft = 3;
            this.cmdAccept.Corners.TopRight = 3;
            this.cmdAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdAccept.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdAccept.DropDownVisible = false;
            this.cmdAccept.Icon = ((System.Drawing.Image)(resources.GetObject("cmdAccept.Icon")));
            this.cmdAccept.InvalidateStyles = false;
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // cmdTest
            // 
            resources.ApplyResources(this.cmdTest, "cmdTest");
            this.cmdTest.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdTest.BackgroundTexture")));
            this.cmdTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdTest.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdTest.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdTest.DropDownVisible = false;
            this.cmdTest.Icon = global::TelneBex.Properties.Resources.test;
            this.cmdTest.InvalidateStyles = false;
            this.cmdTest.Name = "cmdTest";
            this.cmdTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdTest.Click += new System.EventHandler(this.cmdTest_Click);
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundTexture")));
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdClose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.cmdClose.DropDownVisible = false;
            this.cmdClose.Icon = ((System.Drawing.Image)(resources.GetObject("cmdClose.Icon")));
            this.cmdClose.InvalidateStyles = false;
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // m_gbDatabaseSettings
            // 
            resources.ApplyResources(this.m_gbDatabaseSettings, "m_gbDatabaseSettings");
            this.m_gbDatabaseSettings.BackColor = System.Drawing.Color.Transparent;
            this.m_gbDatabaseSettings.BackgroundTexture = global::TelneBex.Properties.Resources.noise;
            this.m_gbDatabaseSettings.Controls.Add(this.lblDatabase);
            this.m_gbDatabaseSettings.Controls.Add(this.cmbAuthentification);
            this.m_gbDatabaseSettings.Controls.Add(this.cmbServerType);
            this.m_gbDatabaseSettings.Controls.Add(this.lblPassword);
            this.m_gbDatabaseSettings.Controls.Add(this.lblUser);
            this.m_gbDatabaseSettings.Controls.Add(this.lblAddress);
            this.m_gbDatabaseSettings.Controls.Add(this.lblAuthentification);
            this.m_gbDatabaseSettings.Controls.Add(this.lblServerType);
            this.m_gbDatabaseSettings.Controls.Add(this.txtAddress);
            this.m_gbDatabaseSettings.Controls.Add(this.txtUser);
            this.m_gbDatabaseSettings.Controls.Add(this.txtPassword);
            this.m_gbDatabaseSettings.Controls.Add(this.txtDatabase);
            this.m_gbDatabaseSettings.HeaderPosition = DrasaNix.Enums.HeaderPosition.LeftTop;
            this.m_gbDatabaseSettings.HeaderSize = 20;
            this.m_gbDatabaseSettings.Icon = null;
            this.m_gbDatabaseSettings.InvalidateStyles = false;
            this.m_gbDatabaseSettings.Name = "m_gbDatabaseSettings";
            this.m_gbDatabaseSettings.StyleDisabled.Body.Angle = 90;
            this.m_gbDatabaseSettings.StyleDisabled.Body.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.m_gbDatabaseSettings.StyleDisabled.Body.Color2 = System.Drawing.Color.White;
            this.m_gbDatabaseSettings.StyleDisabled.Body.Style = DrasaNix.GradientStyle.Rectangle;
            this.m_gbDatabaseSettings.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.m_gbDatabaseSettings.StyleDisabled.BorderWidth = 0;
            this.m_gbDatabaseSettings.StyleDisabled.Header.Angle = 90;
            this.m_gbDatabaseSettings.StyleDisabled.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.m_gbDatabaseSettings.StyleDisabled.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDatabaseSettings.StyleDisabled.Header.Style = DrasaNix.GradientStyle.Rectangle;
            this.m_gbDatabaseSettings.StyleDisabled.ShowSeparator = false;
            this.m_gbDatabaseSettings.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.m_gbDatabaseSettings.StyleNormal.Body.Angle = 90;
            this.m_gbDatabaseSettings.StyleNormal.Body.Color1 = System.Drawing.Color.White;
            this.m_gbDatabaseSettings.StyleNormal.Body.Color2 = System.Drawing.Color.White;
            this.m_gbDatabaseSettings.StyleNormal.Body.Style = DrasaNix.GradientStyle.Rectangle;
            this.m_gbDatabaseSettings.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.m_gbDatabaseSettings.StyleNormal.BorderWidth = 0;
            this.m_gbDatabaseSettings.StyleNormal.Header.Angle = 90;
            this.m_gbDatabaseSettings.StyleNormal.Header.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.m_gbDatabaseSettings.StyleNormal.Header.Color2 = System.Drawing.Color.White;
            this.m_gbDatabaseSettings.StyleNormal.Header.Style = DrasaNix.GradientStyle.Rectangle;
            this.m_gbDatabaseSettings.StyleNormal.ShowSeparator = false;
            this.m_gbDatabaseSettings.StyleNormal.TextColor = System.Drawing.Color.White;
            this.m_gbDatabaseSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDatabase
            // 
            resources.ApplyResources(this.lblDatabase, "lblDatabase");
            this.lblDatabase.BackColor = System.Drawing.Color.Transparent;
            this.lblDatabase.Name = "lblDatabase";
            // 
            // cmbAuthentification
            // 
            resources.ApplyResources(this.cmbAuthentification, "cmbAuthentification");
            this.cmbAuthentification.DbField = null;
            this.cmbAuthentification.DroppedDown = false;
            this.cmbAuthentification.InvalidateStyles = false;
            this.cmbAuthentification.IsDbNullable = false;
            this.cmbAuthentification.MaxDropDownItems = 8;
            this.cmbAuthentification.Name = "cmbAuthentification";
            this.cmbAuthentification.SelectedIndex = -1;
            this.cmbAuthentification.SelectedItem = null;
            this.cmbAuthentification.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.cmbAuthentification.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbAuthentification.StyleDisabled.BorderWidth = 2;
            this.cmbAuthentification.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAuthentification.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Rectangle;
            this.cmbAuthentification.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cmbAuthentification.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbAuthentification.StyleError.BorderColor = System.Drawing.Color.Black;
            this.cmbAuthentification.StyleError.BorderWidth = 1;
            this.cmbAuthentification.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbAuthentification.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.cmbAuthentification.StyleError.TextColor = System.Drawing.Color.Black;
            this.cmbAuthentification.StyleFocused.BackColor = System.Drawing.Color.White;
            this.cmbAuthentification.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.cmbAuthentification.StyleFocused.BorderWidth = 2;
            this.cmbAuthentification.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAuthentification.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Rectangle;
            this.cmbAuthentification.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.cmbAuthentification.StyleNormal.BackColor = System.Drawing.Color.White;
            this.cmbAuthentification.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.cmbAuthentification.StyleNormal.BorderWidth = 2;
            this.cmbAuthentification.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbAuthentification.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Rectangle;
            this.cmbAuthentification.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // cmbServerType
            // 
            resources.ApplyResources(this.cmbServerType, "cmbServerType");
            this.cmbServerType.DbField = null;
            this.cmbServerType.DroppedDown = false;
            this.cmbServerType.InvalidateStyles = false;
            this.cmbServerType.IsDbNullable = false;
            this.cmbServerType.MaxDropDownItems = 8;
            this.cmbServerType.Name = "cmbServerType";
            this.cmbServerType.SelectedIndex = -1;
            this.cmbServerType.SelectedItem = null;
            this.cmbServerType.StyleError.BackColor = System.Drawing.Color.White;
            this.cmbServerType.StyleError.BorderColor = System.Drawing.Color.Black;
            this.cmbServerType.StyleError.BorderWidth = 1;
            this.cmbServerType.StyleError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbServerType.StyleError.GradientStyle = DrasaNix.GradientStyle.Vertical;
            this.cmbServerType.StyleError.TextColor = System.Drawing.Color.Black;
            this.cmbServerType.SelectedIndexChanged += new System.EventHandler(this.cmbServerType_SelectedIndexChanged);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Name = "lblPassword";
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.BackColor = System.Drawing.Color.Transparent;
            this.lblUser.Name = "lblUser";
            // 
            // lblAddress
            // 
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.Name = "lblAddress";
            // 
            // lblAuthentification
            // 
            resources.ApplyResources(this.lblAuthentification, "lblAuthentification");
            this.lblAuthentification.BackColor = System.Drawing.Color.Transparent;
            this.lblAuthentification.Name = "lblAuthentification";
            // 
            // lblServerType
            // 
            resources.ApplyResources(this.lblServerType, "lblServerType");
            this.lblServerType.BackColor = System.Drawing.Color.Transparent;
            this.lblServerType.Name = "lblServerType";
            // 
            // txtAddress
            // 
            this.txtAddress.AcceptsReturn = false;
            this.txtAddress.AcceptsTab = false;
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.DataType = DrasaNix.TypeAllowed.Alphabetical;
            this.txtAddress.DbField = null;
            this.txtAddress.HideWhenDisabled = false;
            this.txtAddress.InvalidateStyles = false;
            this.txtAddress.IsDbNullable = false;
            this.txtAddress.MaxLength = 80;
            this.txtAddress.MultiLine = false;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.PasswordChar = '\0';
            this.txtAddress.ReadOnly = false;
            this.txtAddress.ScapeChar = '\'';
            this.txtAddress.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtAddress.Separator = DrasaNix.DecimalCharacter.Point;
            this.txtAddress.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.txtAddress.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.txtAddress.StyleDisabled.BorderWidth = 2;
            this.txtAddress.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.StyleDisabled.GradientStyle = DrasaNix.GradientStyle.Rectangle;
            this.txtAddress.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.txtAddress.StyleError.BackColor = System.Drawing.Color.White;
            this.txtAddress.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtAddress.StyleError.BorderWidth = 2;
            this.txtAddress.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.StyleError.GradientStyle = DrasaNix.GradientStyle.Rectangle;
            this.txtAddress.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtAddress.StyleFocused.BackColor = System.Drawing.Color.White;
            this.txtAddress.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.txtAddress.StyleFocused.BorderWidth = 2;
            this.txtAddress.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.StyleFocused.GradientStyle = DrasaNix.GradientStyle.Rectangle;
            this.txtAddress.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.txtAddress.StyleNormal.BackColor = System.Drawing.Color.White;
            this.txtAddress.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.txtAddress.StyleNormal.BorderWidth = 2;
            this.txtAddress.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.StyleNormal.GradientStyle = DrasaNix.GradientStyle.Rectangle;
            this.txtAddress.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // txtUser
            // 
            this.txtUser.AcceptsReturn = false;
            this.txtUser.AcceptsTab = false;
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.DataType = DrasaNix.TypeAllowed.Alphabetical;
            this.txtUser.DbField = null;
            this.txtUser.HideWhenDisabled = false;
            this.txtUser.InvalidateStyles = false;
            this.txtUser.IsDbNullable = false;
            this.txtUser.MaxLength = 80;
            this.txtUser.MultiLine = false;
            this.txtUser.Name = "txtUser";
            this.txtUser.PasswordChar = '\0';
            this.txtUser.ReadOnly = false;
            this.txtUser.ScapeChar = '\'';
            this.txtUser.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtUser.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // txtPassword
            // 
            this.txtPassword.AcceptsReturn = false;
            this.txtPassword.AcceptsTab = false;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.DataType = DrasaNix.TypeAllowed.Alphabetical;
            this.txtPassword.DbField = null;
            this.txtPassword.HideWhenDisabled = false;
            this.txtPassword.InvalidateStyles = false;
            this.txtPassword.IsDbNullable = false;
            this.txtPassword.MaxLength = 80;
            this.txtPassword.MultiLine = false;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.ReadOnly = false;
            this.txtPassword.ScapeChar = '\'';
            this.txtPassword.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtPassword.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // txtDatabase
            // 
            this.txtDatabase.AcceptsReturn = false;
            this.txtDatabase.AcceptsTab = false;
            resources.ApplyResources(this.txtDatabase, "txtDatabase");
            this.txtDatabase.DataType = DrasaNix.TypeAllowed.Alphabetical;
            this.txtDatabase.DbField = null;
            this.txtDatabase.HideWhenDisabled = false;
            this.txtDatabase.InvalidateStyles = false;
            this.txtDatabase.IsDbNullable = false;
            this.txtDatabase.MaxLength = 80;
            this.txtDatabase.MultiLine = false;
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.PasswordChar = '\0';
            this.txtDatabase.ReadOnly = false;
            this.txtDatabase.ScapeChar = '\'';
            this.txtDatabase.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtDatabase.Separator = DrasaNix.DecimalCharacter.Point;
            // 
            // frmDBConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbDatabaseSettings);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdTest);
            this.Controls.Add(this.cmdAccept);
            this.Name = "frmDBConfig";
            this.Activated += new System.EventHandler(this.frmDBConfig_Activated);
            this.Load += new System.EventHandler(this.frmDBConfig_Load);
            this.m_gbDatabaseSettings.ResumeLayout(false);
            this.m_gbDatabaseSettings.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
