using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests.Installer
{
    /// <summary>
    /// The Installer installs into a folder chosen on page 2 (its demo licence is refused by the
    /// licence server, so it ends on its error page with the files in place), then the
    /// Uninstaller, started as the Installer's shortcut starts it, removes them.
    /// </summary>
    [Collection("Installer")]
    public class UninstallTests
    {
        private static readonly string InstallPath = Path.Combine(Path.GetTempPath(), "installer-test", "Enterprise");
        private readonly WizardRun run;

        public UninstallTests(WizardRun run)
        {
            this.run = run;
        }

        [Fact]
        public void TheUninstallerRemovesAnInstallMadeByTheInstaller()
        {
            if (Directory.Exists(InstallPath)) Directory.Delete(InstallPath, true);
            string dataPath = Licences.Apps.Enterprise.DataPath.Replace('\\', Path.DirectorySeparatorChar);

            run.Domain.DoCallBack(Install);
            Assert.Equal("WizardPage98", (string)run.Domain.GetData("installed"));
            Assert.Contains("licence", (string)run.Domain.GetData("error"));
            Assert.True(File.Exists(Path.Combine(InstallPath, "DefaultSettings.ini")));
            Assert.NotEmpty(Directory.GetFiles(InstallPath, "*.dll"));
            Assert.True(Directory.Exists(dataPath));

            run.Domain.DoCallBack(Uninstall);
            Assert.Equal("WizardPage99", (string)run.Domain.GetData("uninstalled"));
            Assert.False(Directory.Exists(InstallPath));
            Assert.False(Directory.Exists(dataPath));
        }

        /// <summary>Runs in the Installer's domain: path on page 2, demo licence on page 3, then the installation.</summary>
        private static void Install()
        {
            var form = (Wizard.WizardBase)WizardRun.Window("Installer.frmMain");
            WizardRun.On(form, () =>
            {
                var page2 = (global::Installer.WizardPage2)WizardRun.Field(form, "page2");
                page2.txtPath.Text = InstallPath;
                form.GetType().GetMethod("page2_next", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { page2, EventArgs.Empty });
                ((global::Installer.WizardPage3)WizardRun.Field(form, "page3")).chkDemo.Checked = true;
                form.MovePage((Wizard.WizardPage)WizardRun.Field(form, "page5"));
                return true;
            });
            AppDomain.CurrentDomain.SetData("installed", WizardRun.WaitFor(form, "WizardPage98", "WizardPage99"));
            AppDomain.CurrentDomain.SetData("error", WizardRun.On(form, () => ((Wizard.WizardPage)WizardRun.Field(form, "page98")).TextDescription));
        }

        /// <summary>Runs in the Installer's domain: the Uninstaller with the id and path, no licence to release, then the removal.</summary>
        private static void Uninstall()
        {
            var installer = WizardRun.Window("Installer.frmMain");
            var form = WizardRun.On(installer, () =>
            {
                var uninstaller = new global::Uninstaller.frmMain(new[] { Licences.Apps.Enterprise.Id.ToString(), InstallPath });
                uninstaller.Show();
                ((global::Uninstaller.WizardPage4)WizardRun.Field(uninstaller, "page4")).checkLicence.Checked = true;
                uninstaller.MovePage((Wizard.WizardPage)WizardRun.Field(uninstaller, "page5"));
                return uninstaller;
            });
            AppDomain.CurrentDomain.SetData("uninstalled", WizardRun.WaitFor(form, "WizardPage98", "WizardPage99"));
        }
    }
}
