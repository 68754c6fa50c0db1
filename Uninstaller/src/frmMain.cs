/*
 * The main uninstaller wizard form. It creates the pages, links them into a path, and handles
 * their events. Without arguments, the path runs page0, page1 (pick the application), page2, then
 * page3. With arguments, page1 is skipped. Page3 then goes to page4 (enter a licence code) or
 * straight to page5, depending on whether a licence exists. Page5 removes files, shortcuts,
 * registry data and licence data on a background worker. It then jumps to page98 on error or
 * page99 on success. ChoosedApplication sets the shared application, registry and licence fields.
 * It must run before ResetText or ResourceString, which both read application.
 */
#region Using directives

using System;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.Threading;

using SetupUtils;
using Wizard;
using Licences;

using Uninstaller.Resources;

#endregion

namespace Uninstaller
{
	/// <summary>
	/// Summary desctitpion for frmMain.
	/// </summary>
	public class frmMain : WizardBase
	{	
		/// <summary>
		/// These stay null until ChoosedApplication assigns all three together.
		/// </summary>
		private Licences.App application;
		private UninstallRegistry uninstallRegistry;
        private Licences.Licence licence;
        /// <summary>
        /// Created on first use by ResourceString.
        /// </summary>
        private System.Resources.ResourceManager resources;

		// pages
		private WizardPage0 page0;
		private WizardPage1 page1;
        private WizardPage2 page2;
		private WizardPage3 page3;
		private WizardPage4 page4;
		private WizardPage5 page5;
		private WizardPage98 page98;
		private WizardPage99 page99;

		private System.ComponentModel.IContainer components;

		public frmMain(string[] args)
		{
			InitializeComponent();

			//
			// Create Pages
			//
			this.page0 = new WizardPage0(this, WizardPageType.Begin);
			this.page1 = new WizardPage1(this);
			this.page2 = new WizardPage2(this);
			this.page3 = new WizardPage3(this);
			this.page4 = new WizardPage4(this, WizardPageType.Action);
			this.page5 = new WizardPage5(this);
        	this.page98 = new WizardPage98(this, WizardPageType.End);
			this.page99 = new WizardPage99(this, WizardPageType.End);

			// With arguments, at least two are needed: args[0] is the numeric application id and
			// args[1] is the install path.
			if(args.Length==0)
			{
				this.page0.AddNext(this.page1);
			
				this.page1.AddNext(this.page2);
				this.page1.DoNext += new EventHandler(page1_next);
			}
			else
			{
				this.page0.AddNext(this.page2);
				this.ChoosedApplication(args[0], args[1]);	
			}

			// Page3's next page is not linked here; page3_action picks it each time it fires.
			this.page2.AddNext(this.page3);

			this.page4.AddNext(this.page5);

            // Page98 is never linked as a next page; page5_DoWork reaches it through MovePage.
            this.page5.AddNext(this.page99);

			this.page2.DoAction += new EventHandler(page2_action);
			this.page3.DoAction += new EventHandler(page3_action);
			this.page4.DoAction += new EventHandler(page4_action);
			this.page4.DoNext += new EventHandler(page4_next);
			this.page5.DoAction += new EventHandler(page5_action);
            this.page98.DoAction += new EventHandler(page98_action);
			this.page99.DoAction += new EventHandler(page99_action);

			this.Start();
		}
        
		#region events
		
		private void page1_next(object sender, System.EventArgs e)
		{
			// The selected key is the application id, so application is set before the title is
			// built from its name.
			this.ChoosedApplication(this.page1.cmbApplication.SelectedKey);

			this.Text = string.Format(Texts.title, this.application.Name);
		}

		// start
		private void page2_action(object sender, System.EventArgs e)
		{
			this.ResetText(this.page2);
		}

		// licence
		private void page3_action(object sender, System.EventArgs e)
		{
			this.ResetText(this.page3);
			// set page next
            this.page3.AddNext(this.licence.Exists() ? (WizardPage)this.page5 : this.page4);
		}

		private void page4_action(object sender, System.EventArgs e)
		{
			this.ResetText(this.page4);
			this.page4.groupError.Visible = false;
		}
		private void page4_next(object sender, System.EventArgs e)
		{
			this.page4.groupError.Visible = false;

			// A checked box skips validation and lets the user proceed. It also skips the licence
			// uninstall step in page5_DoWork.
			if(this.page4.checkLicence.Checked==false)
			{
				// The three boxes are joined with dashes, for example "AAA", "BBB" and "CCC"
				// become "AAA-BBB-CCC".
				string code = this.page4.txtCode1.Text+"-"+this.page4.txtCode2.Text+"-"+this.page4.txtCode3.Text;

				switch(this.licence.Validate(code, true))
				{
					case LicenceStatus.conexion:
						this.page4.groupError.Visible = true;
						this.page4.lblError.Text = Licences.HTTP.last_error.Message;
					break;

					case LicenceStatus.delete:
						this.page4.groupError.Visible = true;
						this.page4.lblError.Text = Texts.licence_error_2;
					break;

					case LicenceStatus.success:
                        // Only a successful validation sets State; every other status shows an
                        // error message.
                        this.page4.State = true;
					break;

					default:
						this.page4.groupError.Visible = true;
						this.page4.lblError.Text = Texts.licence_error_0;
					break;
				}
			}
			else
			{
				this.page4.State = true;
			}
		}

		// end
		private void page5_action(object sender, System.EventArgs e)
		{
			this.ResetText(this.page5);
			// The removal runs on the worker thread, so the UI thread stays free while it works.
			this.page5.bw.DoWork += new DoWorkEventHandler(this.page5_DoWork);
			this.page5.bw.RunWorkerAsync(Thread.CurrentThread.CurrentCulture);

		}

		private void page5_DoWork(object sender, DoWorkEventArgs e)
		{
			// Sets this worker thread's culture from the language chosen on page0, so the Texts
			// strings shown in progress use that language.
			CultureInfo currentCulture = new CultureInfo(Languages.Current);
			Thread.CurrentThread.CurrentCulture = currentCulture;
			Thread.CurrentThread.CurrentUICulture = currentCulture;

			bool error = false;

			this.page5.progress.Enabled = true;
			this.page5.progress.Percentage = 0;

            // Each later step runs only while error is still false.
            error = this.RemoveDirectories(this.page3.txtPath.Text);
			
			// desinstalando
            if (error == false)
            {
                // Removes the Start Menu folder and the Desktop, Quick Launch and Favorites
                // shortcuts named after the application.
                Files.ClearDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu) + @"\" + this.application.Name);
                Files.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\" + this.application.Name + ".lnk");
                Files.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Internet Explorer\Quick Launch\" + this.application.Name + ".lnk");
                Files.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Favorites) + @"\Links\" + this.application.Name + ".lnk");
            }

			// borrar registro
            if (this.uninstallRegistry.Exists && !error)
			{	
				this.page5.ProgressText(Texts.action_delete_registry);
				this.uninstallRegistry.Delete();
			}
			
			// borrar datos
			if(this.page4.checkLicence.Checked==false && !error)
			{
                // The code is built from the page4 boxes only when no licence exists; otherwise
                // null is passed.
                string code = ! this.licence.Exists() ? Licence.Format(this.page4.txtCode1.Text, this.page4.txtCode2.Text, this.page4.txtCode3.Text) : null;
                error = this.licence.Uninstall(code, true);

                // For these two apps, the other app's licence is also uninstalled, and that result
                // is what error holds afterwards.
                if (this.licence.app == Apps.Enterprise)
                    error = Licence.Uninstall(Apps.SmallBusiness);
                else if (this.licence.app == Apps.SmallBusiness)
                    error = Licence.Uninstall(Apps.Enterprise);
			}

			// borrar el resto
			if(error==false)
			{
                // Quiet mode logs failures on the data path without setting error.
                error = this.RemoveDirectories(this.application.DataPath, true);
			}

			if(error==false)
			{
				this.page5.ProgressText(string.Format(Texts.action_delete_file, this.licence.fileName));
				Files.Delete(this.licence.fileName);
			}

			this.page5.progress.Percentage = 100f;

			// Chooses the end page: errors go to page98, success to page99.
			if(error)
			{
				this.MovePage(this.page98);
			}
			else
			{
                this.MovePage(this.page99);
			}
		}

		private void page98_action(object sender, System.EventArgs e)
		{
			this.ResetText(this.page98);
			
			// Adds the last logged error's message below the description, after a blank line.
			if(Log.Last!=null) this.page98.TextDescription += "\n \n"+Log.Last.Message;
		}

		private void page99_action(object sender, System.EventArgs e)
		{
			this.ResetText(this.page99);
		}

		#endregion

		#region functions
		
		private void ChoosedApplication(string id, string installPath="")
        {
			// Convert.ToInt32 throws when the id is not numeric.
			this.application = Apps.Get(Convert.ToInt32(id));
			this.uninstallRegistry = new UninstallRegistry(this.application,true);
			this.licence = new Licences.Licence(this.application);
			// An empty path (the default when called from page1_next) falls back to the install
			// path stored in the registry.
			this.page3.txtPath.Text = installPath == String.Empty ? this.uninstallRegistry.InstallPath : installPath;
		}

		private void ResetText(WizardPage page)
		{
			page.TextTitle = string.Format(Texts.title, this.application.Name);

			// Reads the page's own resource text and fills its {0} with the application name.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(page.GetType());
			page.TextDescription = string.Format(resources.GetString("$this.TextDescription"), this.application.Name);
		}

        /// <summary>
        /// Returns true on failure; a missing directory counts as success.
        /// </summary>
        private bool RemoveDirectories(string value, bool quiet=false)
        {
            bool error = false;

	        if(Directory.Exists(value))
	        {
                DirectoryInfo directory = new DirectoryInfo(value);
                DirectoryInfo[] directories = directory.GetDirectories();
                FileInfo[] files = directory.GetFiles();

		        // Each top-level file or subdirectory gets an equal share of the bar: 3 files and
		        // 1 subdirectory give 25 each. An empty directory gives Infinity, but the loops
		        // then never add it.
		        float section = 100f/(directories.Length+files.Length);

		        this.page5.progress.Percentage = 0;

		        try
		        {
					foreach(FileInfo file in files)
					{
						// Files ending in .lic are kept but still advance the bar. Any kept file
						// makes the final non-recursive Directory.Delete throw.
						if(file.Extension!=".lic")
						{
					        this.page5.ProgressText(string.Format(Texts.action_delete_file, file.Name));
							Files.Delete(file.FullName);
						}

						this.page5.progress.Percentage += section;
					}

			        foreach(DirectoryInfo subDirectory in directories)
			        { 
                        this.page5.ProgressText(string.Format(Texts.action_delete_dir, subDirectory.Name));
				        // The true argument deletes each subdirectory together with everything
				        // inside it.
				        subDirectory.Delete(true);
				        this.page5.progress.Percentage += section;
			        }

                    this.page5.ProgressText(string.Format(Texts.action_delete_dir, value));
                    Directory.Delete(value);
		        }
				catch(Exception ex)
				{
					// The first exception stops all remaining deletions; it sets error only when
					// quiet is false.
					Log.Add(ex);

					if(quiet==false)
					{
						error = true;
					}
				}
	        }

            return error;
		}

		#endregion

        #region utils and resource

        private string ResourceString(string value)
        {
            if(this.resources == null)
            {
                // The resource set is chosen by the application's CabName, so application must
                // already be set.
                this.resources = new ResourceManager("Uninstaller.Configuration." + this.application.CabName, Assembly.GetEntryAssembly());
            }
            return this.resources.GetString(value);
        }

        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.SuspendLayout();
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMain";
			this.Text = "Uninstaller";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
