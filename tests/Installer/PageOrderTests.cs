/*
 * Probes the Installer's frmMain inside the domain held by the shared WizardRun. Probe records
 * each page's NextPage, then submits a licence code on page 3. Only strings stored with SetData
 * come back across the domain boundary.
 */
using System;
using System.Reflection;
using Xunit;

namespace Tests.Installer
{
    /// <summary>
    /// Tests in one xUnit collection share its fixture and are not run in parallel.
    /// </summary>
    [Collection("Installer")]
    public class PageOrderTests
    {
        private readonly WizardRun run;

        public PageOrderTests(WizardRun run)
        {
            this.run = run;
        }

        [Fact]
        public void PagesFollowAsFrmMainLinksThemAndARefusedCodeLeadsToTheOfflinePage()
        {
            run.Domain.DoCallBack(Probe);
            // In the normal flow page3 goes straight to page5. The offline page4 is reached only
            // after a refused code, and page98 and page99 have no next page.
            Assert.Equal("page0>page1 page1>page2 page2>page3 page3>page5 page4>page5 page5>page99 page98> page99>",
                (string)run.Domain.GetData("links"));
            Assert.Equal("page4", (string)run.Domain.GetData("after code"));
            // Page 4 shows the same installation code that GetOfflineCode computes in the test
            // domain.
            Assert.Equal(Licences.Licence.GetOfflineCode(), (string)run.Domain.GetData("installation code"));
        }

        /// <summary>Runs in the Installer's domain: reads how the pages are linked, then types a code on page 3.</summary>
        private static void Probe()
        {
            var form = (Wizard.WizardBase)WizardRun.Window("Installer.frmMain");
            WizardRun.On(form, () =>
            {
                string links = "";
                foreach (string name in new[] { "page0", "page1", "page2", "page3", "page4", "page5", "page98", "page99" })
                {
                    var page = (Wizard.WizardPage)WizardRun.Field(form, name);
                    // A page without a next page prints an empty target. Type names are shortened
                    // so they match the field names.
                    links += " " + name + ">" + (page.NextPage == null ? "" : page.NextPage.Name.Replace("WizardPage", "page"));
                }
                AppDomain.CurrentDomain.SetData("links", links.Trim());

                // A code typed on page 3 is checked against the licence server, which refuses.
                var page3 = (global::Installer.WizardPage3)WizardRun.Field(form, "page3");
                form.MovePage(page3);
                // The demo box is cleared so that the typed code is what gets submitted.
                page3.chkDemo.Checked = false;
                page3.txtCode1.Text = "ABCDEFGH";
                page3.txtCode2.Text = "IJKLMNOP";
                page3.txtCode3.Text = "QRSTUVWX";
                // page3_next is private, so it is invoked by reflection with page3 as the sender.
                form.GetType().GetMethod("page3_next", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { page3, EventArgs.Empty });
                AppDomain.CurrentDomain.SetData("after code", form.CurrentPage.Name.Replace("WizardPage", "page"));
                AppDomain.CurrentDomain.SetData("installation code", ((global::Installer.WizardPage4)WizardRun.Field(form, "page4")).txtInstallationCode.Text);
                return true;
            });
        }
    }
}
