using System;
using System.Windows.Forms;
using System.Reflection;
using BD;

namespace ZallaTec
{
	public partial class frmMain : TelneBex.EnterpriseTemplate
	{	
		/// <summary>
		/// When a value of true is assigned to IsMdiContainer, this method will iterate through the
		/// Controls collection of this form, locate the MdiClient, and turn the DoubleBuffer on the client area to smooth out the
		/// image. Otherwise, if a value of false is assigned, there is not much to do because when an MdiContainer is destroyed so
		/// too is the MdiClient.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public new bool IsMdiContainer
		{
			get
			{
				return base.IsMdiContainer;
			}
			set
			{
				// The base setter runs first so that the MdiClient already exists in Controls when
				// it is searched for.
				base.IsMdiContainer = value;
				if (value)
				{
					//turn on the DoubleBuffer property for smoothing/reducing picture flicker
					for (int i = 0; i < this.Controls.Count; i++)
					{
						MdiClient client = this.Controls[i] as MdiClient;
						if (client != null)
						{
							ControlStyles style = ControlStyles.DoubleBuffer;
							try
							{
								Type clientType = typeof(MdiClient);
								BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
								MethodInfo method = clientType.GetMethod("SetStyle", flags);
								object[] paramList = { style, true };
								// SetStyle is protected on Control, so it is reached through
								// reflection; a SecurityException is swallowed and the client
								// simply stays unbuffered, while the Paint handler is still
								// attached.
								method.Invoke(client, paramList);
							}
							catch (System.Security.SecurityException)
							{
							}
							client.Paint += new PaintEventHandler(MdiClient_Paint);
							// Only the first MdiClient found is set up; a container holds one.
							break;
						}
					}
				}
			}
		}

		public int Red
		{
			get { return _red; }
			set { _red = value; }
		}
		public int Green
		{
			get { return _green; }
			set { _green = value; }
		}
		public int Blue
		{
			get { return _blue; }
			set { _blue = value; }
		}

		private void importDataFromVelsaFenLiteToolStripMenuItem_Click(object sender, EventArgs e)
		{
            var model = new DbTransferUserInterface.DBTransferModelProvider(DbManager, DrasaNix.Template.m_softwareType, GetDbSettings());
			var wizard = new DbTransferUserInterface.WizardMainController(model).GetWizard();
			wizard.ShowDialog();

            // Runs after the modal wizard closes, whatever its result, so imported companies show
            // up.
            LoadCompanies();
		}

		private DbSettings GetDbSettings()
		{
			// The provider opens connections only for settings it holds.
			DbSettings settings = new DbSettings(
				"ZKTime",
				ConnectionSettings.ServerType,
				ConnectionSettings.ServerAddress,
				ConnectionSettings.DatabaseUser,
				Utils.Encryption.Decrypt(ConnectionSettings.DatabasePassword),
				ConnectionSettings.DatabaseName,
				ConnectionSettings.AuthentificationSystem,
				DrasaNix.Template.companyId,
				ConnectionSettings.EncryptConnection,
				ConnectionSettings.AcceptAnyCertificate
			);
			TELVORIAProvider.AddTELVORIAConfig(settings);
			return settings;
		}

		private void frmMain_MdiChildAdded(object sender, EventArgs e)
		{
			// The check uses this window's height when the child is added; children keep their
			// maximize box once the window is resized.
			if (this.Height < 800)
			{
				// Cast assumes the event sender is the child form being added, not this window.
				Form form = (Form)sender;
				form.MaximizeBox = false;
			}
		}
				
		private void m_mnuSettingsADFS_Click(object sender, EventArgs e)
		{
			Formularios.Plugins.frmADFSConfiguration.Open(this); 
		}

		public BD.DbManagerBase DbManager 
		{ 
			get { 
				return m_manager; 
			} 
		}
		
		private void functionKeysToolStripMenuItem_Click(object sender, EventArgs e)
		{
			 frmFunctionKeyDefinition.Open(this, GetDbSettings());
		}
	}
}
