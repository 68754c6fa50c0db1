using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.Installer
{
    /// <summary>
    /// Runs the Installer as its own program (frmMain reads its settings from the running
    /// program), in an application domain of its own, and looks at its pages once it shows.
    /// </summary>
    public class PageOrderTests
    {
        [Fact]
        public void PagesFollowAsFrmMainLinksThemAndARefusedCodeLeadsToTheOfflinePage()
        {
            string exe = typeof(global::Installer.WizardPage2).Assembly.Location;
            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(exe), ConfigurationFile = exe + ".config" };
            AppDomain domain = AppDomain.CreateDomain("Installer", null, setup);
            try
            {
                domain.DoCallBack(InstallerProbe.Attach);
                var run = new Thread(() => domain.ExecuteAssembly(exe));
                run.SetApartmentState(ApartmentState.STA);
                run.Start();
                Assert.True(run.Join(TimeSpan.FromSeconds(60)), "the Installer did not close");

                Assert.Equal("page0>page1 page1>page2 page2>page3 page3>page5 page4>page5 page5>page99 page98> page99>",
                    (string)domain.GetData("links"));
                Assert.Equal("page4", (string)domain.GetData("after code"));
                Assert.Equal(Licences.Licence.GetOfflineCode(), (string)domain.GetData("installation code"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Runs inside the Installer's domain, on its window's thread.</summary>
        public static class InstallerProbe
        {
            public static void Attach()
            {
                Application.Idle += OnIdle;
            }

            private static void OnIdle(object sender, EventArgs e)
            {
                if (Application.OpenForms.Count == 0) return;
                Application.Idle -= OnIdle;
                Form form = Application.OpenForms[0];
                try
                {
                    string links = "";
                    foreach (string name in new[] { "page0", "page1", "page2", "page3", "page4", "page5", "page98", "page99" })
                    {
                        var page = (Wizard.WizardPage)Field(form, name);
                        links += " " + name + ">" + (page.NextPage == null ? "" : page.NextPage.Name.Replace("WizardPage", "page"));
                    }
                    AppDomain.CurrentDomain.SetData("links", links.Trim());

                    // A code typed on page 3, checked against the licence server, which refuses.
                    var page3 = (global::Installer.WizardPage3)Field(form, "page3");
                    ((Wizard.WizardBase)form).MovePage(page3);
                    page3.chkDemo.Checked = false;
                    page3.txtCode1.Text = "ABCDEFGH";
                    page3.txtCode2.Text = "IJKLMNOP";
                    page3.txtCode3.Text = "QRSTUVWX";
                    form.GetType().GetMethod("page3_next", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { page3, EventArgs.Empty });
                    AppDomain.CurrentDomain.SetData("after code", ((Wizard.WizardBase)form).CurrentPage.Name.Replace("WizardPage", "page"));
                    var page4 = (global::Installer.WizardPage4)Field(form, "page4");
                    AppDomain.CurrentDomain.SetData("installation code", page4.txtInstallationCode.Text);
                }
                finally
                {
                    // Page 5's progress bar animates on a 1 ms timer whose tick runs DoEvents,
                    // which would take the message that ends the program; it is stopped first.
                    ((global::Installer.WizardPage5)Field(form, "page5")).progress.Enabled = false;
                    form.Close();
                }
            }

            private static object Field(Form form, string name)
            {
                return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            }
        }
    }
}
