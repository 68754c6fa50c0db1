/*
 * Installs the Enterprise program through a wizard of chained pages: the install path, a licence
 * code validated online, offline or replaced by a demo, a background installation and finally the
 * shortcuts. The constructor links the pages in order 0, 1, 2, 3, 5, 99; page 4 is reached only by
 * MovePage when the server answers -1, and page 98 only when the installation fails. Each page's
 * action handler fills its texts when the page is shown, and its next handler checks or stores the
 * input. The installation runs on page 5's BackgroundWorker as a chain of steps guarded by
 * hasError, and its errors are gathered in SetupUtils.Log for page 98.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Licences;

namespace Installer
{
    /// <summary>
    /// Named resources of the program's configuration, read through ResourceString, set which extra
    /// shortcuts and services are created and whether the demo choice is offered.
    /// </summary>
    public class frmMain : Wizard.WizardBase
    {
        public App application;

        /// <summary>
        /// Created on the first ResourceString call, once application is known.
        /// </summary>
        ResourceManager resources = null;
        private String enableDemoResource;
        Licence licence;
        private WizardPage0 page0;
        private WizardPage1 page1;
        private WizardPage2 page2;
        private WizardPage3 page3;
        private WizardPage4 page4;
        private WizardPage5 page5;
        private WizardPage98 page98;
        private WizardPage99 page99;

        private IContainer components = null;

        public frmMain()
        {
            InitializeComponent();

            // Must come before anything that reads application: the title, the demo resource, the
            // licence and the path box.
            InitializeApplication();

            Text = String.Format(Resources.Texts.title, application.Name);

            page0 = new WizardPage0(this, Wizard.WizardPageType.Begin);
            page1 = new WizardPage1(this);
            page2 = new WizardPage2(this);
            
            // Read before page 3 is built, because MustHideDemoCheck uses it in the next line.
            enableDemoResource = ResourceString("EnableDemoLicensing");
            page3 = new WizardPage3(this, MustHideDemoCheck(), Wizard.WizardPageType.Action);
            page4 = new WizardPage4(this, Wizard.WizardPageType.Action);
            page5 = new WizardPage5(this);
            page98 = new WizardPage98(this, Wizard.WizardPageType.End);
            page99 = new WizardPage99(this, Wizard.WizardPageType.End);

            licence = new Licence(application);

            page2.txtPath.Text = application.FullPath;

            page0.AddNext(page1);
            page1.AddNext(page2);
            page2.AddNext(page3);
            // Page 3 goes straight on to page 5; page 4, the offline activation, is only entered
            // through MovePage in page3_next.
            page3.AddNext(page5);
            page4.AddNext(page5);
            page5.AddNext(page99);

            page1.DoAction += page1_action;
            page2.DoAction += page2_action;
            page2.DoNext += page2_next;
            page3.DoAction += page3_action;
            page3.DoNext += page3_next;
            page4.DoAction += page4_action;
            page4.DoNext += page4_next;
            page5.DoAction += page5_action;
            page98.DoAction += page98_action;
            page99.DoAction += page99_action;
            page99.DoClose += page99_close;
			Start();
        }

        private void InitializeApplication()
        {
            application = Apps.Enterprise;
        }

		private void page1_action(object sender, EventArgs e)
		{
            ResetText(page1);
        }

        private void page2_action(object sender, EventArgs e)
        {
            ResetText(page2);
        }

        private void page2_next(object sender, EventArgs e)
        {
            // The path typed on page 2 becomes the target for the installation and shortcuts.
            application.FullPath = page2.txtPath.Text;
        }

        private void page3_action(object sender, EventArgs e)
        {
            // A valid non-demo licence already kept is shown again: its code
            // AAAAAAAA-BBBBBBBB-CCCCCCCC is split back into the three boxes.
            if (licence.Exists() && !licence.IsDemo()) {
                var keycode = licence.getKeycode().Split('-');
                page3.txtCode1.Text = keycode[0];
                page3.txtCode2.Text = keycode[1];
                page3.txtCode3.Text = keycode[2];
            }
            else {
                // Without such a licence the demo is preselected whenever the demo choice is
                // offered.
                page3.chkDemo.Checked = page3.chkDemo.Visible;
            }
            ResetText(page3);
            page3.groupError.Visible = false;
        }

        private void page3_next(object sender, EventArgs e)
        {
            page3.groupError.Visible = false;
            // A demo skips code validation, and the server is asked for a demo only at install
            // time.
            if (!page3.chkDemo.Checked) {
                switch (licence.Validate(Licence.Format(page3.txtCode1.Text, page3.txtCode2.Text, page3.txtCode3.Text), true)) {
                    case -1:
                        // -1 leads to offline activation; offline makes Install keep the code
                        // without the server.
                        MovePage(page4);
                        licence.offline = true;
                        break;
                    case 2:
                        page3.groupError.Visible = true;
                        page3.lblError.Text = Installer.Resources.Texts.licence_error_2;
                        break;
                    case 3:
                        // 3 is the only server answer that sets the page State to true.
                        page3.State = true;
                        break;
                    default:
                        page3.groupError.Visible = true;
                        page3.lblError.Text = Installer.Resources.Texts.licence_error_0;
                        break;
                }
            }
            else {
                page3.State = true;
            }
        }

        private Boolean MustHideDemoCheck()
        {
            Boolean result;
            // True only for a resource that parses as false, case ignored; a missing, empty,
            // "true" or unparsable value keeps the demo choice visible.
            return !String.IsNullOrEmpty(enableDemoResource)
                && Boolean.TryParse(enableDemoResource, out result)
                && !result;
        }

        private void page4_action(object sender, EventArgs e)
        {
            ResetText(page4);
            // Shows the code and this machine's installation code, the two values an offline
            // activation code is given for.
            page4.txtSerialNumber.Text = Licence.Format(page3.txtCode1.Text, page3.txtCode2.Text, page3.txtCode3.Text);
            page4.txtInstallationCode.Text = Licence.GetOfflineCode();
        }

        private void page4_next(object sender, EventArgs e)
        {
            page4.txtActivationCode.ClearError();
            // A wrong activation code marks the box and keeps the wizard on page 4.
            if (Licence.ValidateOffline(Licence.Format(page3.txtCode1.Text, page3.txtCode2.Text, page3.txtCode3.Text), page4.txtActivationCode.Text))
                MovePage(page5);
            else
                page4.txtActivationCode.SetError("");
        }

        private void page5_action(object sender, EventArgs e)
        {
            ResetText(page5);
            // RunWorkerAsync runs installation on a worker thread; DoEvents first lets page 5
            // paint.
            page5.bw.DoWork += new DoWorkEventHandler(installation);
            page5.bw.WorkerSupportsCancellation = true;
            Application.DoEvents();
            page5.bw.RunWorkerAsync();
        }

        private void page98_action(object sender, EventArgs e)
        {
            ResetText(page98);
            // The installation logs its failures in SetupUtils.Log, so the last entry explains why
            // the wizard ended here.
            page98.TextDescription += "\n \n" + SetupUtils.Log.Last.Message;
        }
        private void page99_action(object sender, EventArgs e)
        {
            ResetText(page99);
        }
        private void page99_close(object sender, EventArgs e)
        {
            if (page99.chkPrograms.Checked) {
                var startmenu = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu) + "\\" + application.Name;
                SetupUtils.Files.CreateDirectory(startmenu, false);

                SetupUtils.Files.CreateShortcut(startmenu, application.Name, application.FullPath + "\\" + application.Executable);
                // Shortcut1Name, Shortcut2Name and so on are read until a name is missing; the
                // matching Exe and Arguments come from the same number.
                for (int i = 1; ResourceString("Shortcut" + i + "Name") != null; i++) {
                    SetupUtils.Files.CreateShortcut(startmenu, ResourceString("Shortcut" + i + "Name"), application.FullPath + "\\" + ResourceString("Shortcut" + i + "Exe"), ResourceString("Shortcut" + i + "Arguments"));
                }
                // The uninstaller gets the program id and the quoted install folder as its
                // arguments.
                SetupUtils.Files.CreateShortcut(startmenu, "Uninstall", SetupUtils.Files.GetSystemPath() + "ZKUninstaller.exe", application.Id + " \"" + application.FullPath + "\"");

            }
            if (page99.chkDesktop.Checked) {
                SetupUtils.Files.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), application.Name, application.FullPath + "\\" + application.Executable);
            }
            if (page99.chkQuickLaunch.Checked) {
                SetupUtils.Files.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\Internet Explorer\\Quick Launch", application.Name, application.FullPath + "\\" + application.Executable);
                SetupUtils.Files.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Favorites) + "\\Links", application.Name, application.FullPath + "\\" + application.Executable);
            }
        }

        private void installation(object sender, DoWorkEventArgs args)
        {
            page5.progress.Enabled = true;
            page5.progress.Percentage = 0;
            page5.ProgressText("");

            // Worker threads take their own culture, so it is set here for the resource texts
            // below to appear in the wizard's language.
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo(Wizard.Languages.Current);

            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = customCulture;

            bool hasError = false;
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            var endPath = application.FullPath + "\\";
            var endData = application.DataPath + "\\";
            var tempPath = Path.GetTempPath() + application.Path + "\\";
            var extractPath = tempPath + "extract\\";
            var srtSystem32 = SetupUtils.Files.GetSystemPath();

            // Each later step runs only while hasError is false, so the first failure skips the
            // remaining installation steps.
            if (!hasError) hasError = !SetupUtils.Files.CreateDirectory(tempPath, true);
            if (!hasError) hasError = !SetupUtils.Files.CreateDirectory(extractPath, true);

            // The two library cabinets and the program cabinet are copied out of the installer as
            // 101, 102 and 103.cab.
            if (!hasError) { hasError = !SetupUtils.Files.CopyResourceFile("Installer.Configuration.librerias.cab", tempPath + "101.cab"); page5.progress.Percentage = 5; }
            if (!hasError) { hasError = !SetupUtils.Files.CopyResourceFile("Installer.Configuration.librerias_zk.cab", tempPath + "102.cab"); page5.progress.Percentage = 10; }
            if (!hasError) { hasError = !SetupUtils.Files.CopyResourceFile("Installer.Configuration.application.cab", tempPath + "103.cab"); page5.progress.Percentage = 15; }
            if (page1.chkUpdate.Checked) {
                page5.ProgressText(Resources.Texts.progress_search_updates);
                var result = HTTP.Get("cabs?p=" + application.Id);
                // An answer of at least 42 characters that is neither empty nor "-1" counts as
                // updates being offered, and the three cabinets are downloaded over the copies.
                if (!hasError && result != "-1" && result != "" && result.Length >= 42)
                {
                    page5.ProgressText(Resources.Texts.progress_download_updates);
                    if (!hasError) { page5.progress.Percentage = 20; hasError = !UpdateCAB(result, 1, tempPath); }
                    if (!hasError) { page5.progress.Percentage = 25; hasError = !UpdateCAB(result, 2, tempPath); }
                    // The third download comes under the program's lower-case cabinet name and
                    // UpdateCAB renames it to 103.cab.
                    if (!hasError) { page5.progress.Percentage = 30; hasError = !UpdateCAB(result, 3, tempPath, application.CabName.ToLower() + ".cab"); }
                }
            }

            var listDlls = new List<String>();
            if (!hasError) {
                page5.ProgressText(String.Format(Resources.Texts.progress_extract));
                page5.progress.Percentage = 40;
                hasError = !SetupUtils.Files.ExtractCAB(tempPath + @"101.cab", extractPath);
            }
            if (!hasError) { page5.progress.Percentage = 50; hasError = !SetupUtils.Files.ExtractCAB(tempPath + @"102.cab", extractPath); }
            try
            {
                // Only the two library cabinets are extracted at this point; their files all go
                // into the system folder.
                foreach (var file in new DirectoryInfo(extractPath).GetFiles("*", SearchOption.AllDirectories))
                {
                    string destFile = "";
                    switch (file.Extension)
                    {
                        case ".ocx":
                        case ".dll":
                            destFile = srtSystem32 + file.Name;
                            listDlls.Add(destFile);
                            break;
                        // A trailing underscore is dropped, e.g. x.dll_ is placed as x.dll, and
                        // such files are not registered.
                        case ".ocx_":
                        case ".dll_":
                        case ".tlb_":
                        case ".olb_":
                            destFile = srtSystem32 + file.Name.Substring(0, file.Name.Length - 1);
                            break;
                        case ".sys":
                            destFile = srtSystem32 + @"drivers\" + file.Name;
                            break;
                        default:
                            destFile = srtSystem32 + file.Name;
                            break;
                    }

                    page5.ProgressText(String.Format(Resources.Texts.progress_copy_dll, destFile));
                    try
                    {
                        // A file is replaced only when missing or not newer than the extracted
                        // one; a failure on one file is ignored and the loop goes on.
                        if (!File.Exists(destFile) || SetupUtils.Files.Version(destFile) <= SetupUtils.Files.Version(file.FullName))
                        {
                            SetupUtils.Files.Delete(destFile);
                            file.MoveTo(destFile);
                            SetupUtils.Files.SetInheritance(destFile);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }


                // Only .dll and .ocx files are registered, after every file has been moved.
                foreach (var dll in listDlls)
                {
                    page5.ProgressText(String.Format(Resources.Texts.progress_register_dll, dll));
                    SetupUtils.Files.Register(dll);
                }
            }
            catch (Exception e)
            {
                SetupUtils.Log.Add(e);
                hasError = true;
            }

            if (!hasError) hasError = !SetupUtils.Files.CreateDirectory(endData, false);
            if (!hasError) hasError = !SetupUtils.Files.CreateDirectory(endPath, false);
            // The extract folder is prepared again before the program cabinet is extracted into
            // it.
            if (!hasError) hasError = !SetupUtils.Files.CreateDirectory(extractPath, true);

            if (!hasError) {
                page5.progress.Percentage = 60;
                page5.ProgressText(String.Format(Resources.Texts.progress_extract));
                hasError = !SetupUtils.Files.ExtractCAB(tempPath + @"103.cab", extractPath);
            }
            // Progress_CopyFiles reports each copied file, taking the bar from 70 to 95 percent.
            if (!hasError) hasError = !SetupUtils.Files.Copy(extractPath, endPath, Progress_CopyFiles);

            if (!hasError) {
                page5.ProgressText("Installing customization.");
                if (File.Exists(path + "data.ini"))
                    File.Copy(path + "data.ini", endPath + "data.ini", true);

                if (File.Exists(path + "fondo.jpg"))
                    File.Copy(path + "fondo.jpg", endPath + "fondo.jpg", true);
            }

            if (!hasError) {
                page5.ProgressText("Creation language files.");
                File.WriteAllText(endPath + "\\DefaultSettings.ini", "[Language]\r\nLanguage=" + Wizard.Languages.Current);
            }

            if (!hasError) {
                page5.ProgressText("Installing services.");
                // Services come from numbered resources the same way as shortcuts: Service1Name,
                // Service2Name and so on, until a name is missing.
                for (int i = 1; ResourceString("Service" + i + "Name") != null; i++) {
                    SetupUtils.Services.Create(ResourceString("Service" + i + "Name"), application.FullPath + @"\" + ResourceString("Service" + i + "Exe"));
                }
            }

            if (!hasError) {
                page5.ProgressText("Installing licence");
                if (!page3.chkDemo.Checked)
                    hasError = !licence.Install(Licence.Format(page3.txtCode1.Text, page3.txtCode2.Text, page3.txtCode3.Text));
                else
                    hasError = !licence.InstallDemo();
                // Only with the licence installed is the path stored and the program registered
                // for uninstalling.
                if (!hasError) {
                    application.FullPath = page2.txtPath.Text;
                    SetupUtils.UninstallRegistry.Install(application);
                }
                else {
                    SetupUtils.Log.Add("An error was ocurred when try to install the licence. This installer was interrupted before the application was fully installed.");
                }
            }
            page5.ProgressText("Delete installation files.");
            // Runs whether or not an error happened, so the temporary cabinets are removed either
            // way.
            SetupUtils.Files.Delete(tempPath);
            page5.ProgressText("");
            page5.progress.Percentage = 100;
            if (hasError) {
                MovePage(page98);
            }
            else {
                MovePage(page99);
            }
        }

        private void ResetText(Wizard.WizardPage page)
        {
            page.TextTitle = String.Format(Resources.Texts.title, application.Name);
            var wpResources = new ComponentResourceManager(page.GetType());
            // The description resource of the page's own type is expected to hold {0} for the
            // program name.
            page.TextDescription = String.Format(wpResources.GetString("$this.TextDescription"), application.Name);
        }

        private string ResourceString(string value)
        {
            if (resources == null)
            {
                // The base name follows the program's CabName, e.g.
                // Installer.Configuration.Enterprise; a missing key gives null, which ends the
                // numbered loops.
                resources = new ResourceManager("Installer.Configuration." + application.CabName, Assembly.GetEntryAssembly());
            }

            return resources.GetString(value);
        }

        private bool UpdateCAB(string result, int id, string path, string cabName = null)
        {
            // Example: id 3 with cabName "enterprise.cab" is downloaded under that name and then
            // moved to 103.cab; without a name, id 1 is downloaded straight as 101.cab.
            String cabName0 = "10" + id + ".cab";
            if (string.IsNullOrEmpty(cabName))
                cabName = cabName0;
            var hasError = !HTTP.DownloadCAB(path, cabName);
            if (!hasError && cabName != cabName0) {
                SetupUtils.Files.Move(path + cabName, path + cabName0);
            }

            return !hasError;
        }

        private void Progress_CopyFiles(int step, int total, string file)
        {
            // Maps copy steps onto 70 to 95 percent, e.g. step 5 of 10 gives 70 + 2.5 × 5 = 82.5.
            page5.progress.Percentage = 70 + (float)25 / total * step;
            page5.ProgressText(String.Format(Resources.Texts.progress_copy_file, file));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "Installer";
            this.ResumeLayout(false);
        }
    }
}
