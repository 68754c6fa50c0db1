using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZallaTec;

namespace Tests.ZallaTec
{
    /// <summary>
    /// Items of a company's window's menus: Settings > Extractor tasks > Upload accruals, Language >
    /// Latvian, the users' window, and the root user's query window (Ctrl+Alt+Q).
    /// </summary>
    [Collection("BD.IDB")]
    public class SettingsMenuTests : CompanyWindowTest
    {
        /// <summary>The accruals to upload are kept in the company's ACUMULADORES_TERMINAL table.</summary>
        [Fact]
        public void UploadAccrualsSettingsOpenAndSave()
        {
            WithMessagesAnswered(() => Raise(m_main, "mnuUploadAccruals_Click"));
            var form = (frmAccrualLoadSettings)typeof(frmAccrualLoadSettings).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            try
            {
                // Its LoadComplete, which the window raises once shown inside the main window (which
                // is not shown here).
                WithMessagesAnswered(() => Raise(form, "frmAccrualLoadSettings_LoadComplete"));
                Assert.Empty(m_messages);
                // The one blank row of an empty table, filled as its accrual and period boxes fill it.
                var rows = Field<XPTable.Models.TableModel>(form, "m_tmAccrualSelection");
                Assert.Equal(1, rows.Rows.Count);
                rows[0, 0].SelectedKey = "S001";
                rows[0, 1].SelectedKey = "2";
                WithMessagesAnswered(() => Raise(form, "m_cmdAccept_Click"));

                Assert.Equal(new[] { global::LiteControls.Idioma.GeneralTexts.ConfigurationSaved }, m_messages);
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM ACUMULADORES_TERMINAL" + m_company + " WHERE IdAcumulador = 'S001' AND Periodo = 2"));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void LatvianSetsLatvian()
        {
            string language = Utility.UserSettings.UserSettings.Language;
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                Field<ToolStripMenuItem>(m_main, "m_mnuLatvian").PerformClick();

                Assert.Equal("lv", Utility.UserSettings.UserSettings.Language);
                // The window closes to be opened again under the new language.
                Assert.True(frmMain.changeLanguage);
            }
            finally
            {
                frmMain.changeLanguage = false;
                Utility.UserSettings.UserSettings.Language = language;
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        /// <summary>
        /// The query window, opened by the root user's Ctrl+Alt+Q, shows each column of a result,
        /// also two columns of one name.
        /// </summary>
        [Fact]
        public void QueryShowsBothColumnsOfOneName()
        {
            frmQuery query = null;
            try
            {
                using (var driver = new Timer { Interval = 200 })
                {
                    // The window is a dialog: the query typed and run while it is open, then closed.
                    driver.Tick += (sender, e) =>
                    {
                        query = Application.OpenForms.OfType<frmQuery>().FirstOrDefault(f => f.Visible);
                        if (query == null) return;
                        driver.Stop();
                        Field<DrasaNix.LiteTextBox>(query, "txtQuery").Text = "SELECT 1 AS id, 2 AS id";
                        WithMessagesAnswered(() => Raise(query, "cmdAccept_Click"));
                        query.Close();
                    };
                    driver.Start();
                    typeof(frmMain).GetMethod("frmPrincipal_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(m_main, new object[] { m_main, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.Q) });
                }

                Assert.Empty(m_messages);
                ListViewItem row = Field<System.Collections.Generic.List<ListViewItem>>(query, "myCache").Single();
                Assert.Equal(new[] { "1", "2" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
            finally
            {
                query?.Dispose();
            }
        }

        /// <summary>A user saved with no password is told that required data is missing.</summary>
        [Fact]
        public void AUserWithoutPasswordIsToldRequiredDataIsMissing()
        {
            var users = frmPrivilegeManager.GetInstance();
            users.Show();
            try
            {
                Settle();
                using (var closer = new Timer { Interval = 200 })
                {
                    // The message boxes, and the password window the form then opens, closed unchanged.
                    closer.Tick += (sender, e) =>
                    {
                        foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                        {
                            if (form.GetType().Name == "MessageBoxForm")
                                m_messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form));
                            if (form.GetType().Name == "MessageBoxForm" || form is frmPrivilegesPassword)
                                form.Close();
                        }
                    };
                    closer.Start();
                    Field<TextBox>(users, "m_txtName").Text = "ann";
                    Button(users, "Save").PerformClick();
                }

                Assert.Equal(new System.Resources.ResourceManager("ZallaTec.Idioma.MessageBoxText", typeof(frmMain).Assembly).GetString("RequiredFieldsMissing"), m_messages.First());
                Assert.Equal(0L, Count("SELECT COUNT(*) FROM users WHERE namehash = '" + global::Utils.Encryption.Hash("ann") + "'"));
            }
            finally
            {
                // Closed as the user closes it, so the next opening makes it anew.
                users.Close();
            }
        }

        private static System.Windows.Forms.Button Button(Control parent, string text) =>
            parent.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<System.Windows.Forms.Button>().First(b => b.Text == text);
    }
}
