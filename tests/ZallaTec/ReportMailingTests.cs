/*
 * Checks report mailings both through the mailing form and directly through
 * AutomatedReportManager. The constructor sets up a fresh Enterprise company on MariaDB in the
 * same order as the punch report tests. It then builds a manager of the same kind the form builds,
 * so the assertions read back what the form stored. The first test drives the form's private
 * controls by reflection, and the second saves, edits and deletes settings through the manager
 * alone. Dispose drops the company tables by schema, then the database.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using XPTable.Models;
using BD;
using CommonData.Class;
using NorreTra.AutomatedTasks.ReportMailing;
using TelneBex.Database;
using TelneBex.Reports;
using Xunit;
using SoftwareType = Shared.Common.SoftwareType;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The report mailings of the mailing form (frmAutoEmailReport), kept through the manager it
    /// builds (AutomatedReportManager on EnterpriseSettingManager), on an Enterprise company of its
    /// own on this machine's MariaDB.
    /// </summary>
    [Collection("BD.IDB")]
    public class ReportMailingTests : IDisposable
    {
        private readonly string m_company = Guid.NewGuid().ToString("N").Substring(0, 3);
        private readonly string m_database = "viewerstest_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly DbManagerBase m_manager;
        /// <summary>
        /// Reads and writes the settings of this company only, through EnterpriseSettingManager,
        /// the same kind of settings manager the form uses.
        /// </summary>
        private readonly AutomatedReportManager m_mailings;

        public ReportMailingTests()
        {
            DrasaNix.Template.SoftwareType = SoftwareType.Enterprise;
            CommonData.ConditionalBehaviours.Software = SoftwareType.Enterprise;
            IDB.CurrentServer = ServerType.MySql;
            Connect("mysql");
            Assert.True(IDB.NonQuery("CREATE DATABASE " + m_database), IDB.Err.Description);
            Connect(m_database);

            m_manager = new DbManagerSelector().GetDbManager(SoftwareType.Enterprise, false, null);
            Assert.True(m_manager.CreateSystemTables(), IDB.Err.Description);
            foreach (var schema in m_manager.Tables.SelectMany(table => table.GetTableSchemas(m_manager.Software)).Where(schema => schema != null).Distinct())
                Assert.True(IDB.NonQuery("CREATE SCHEMA IF NOT EXISTS " + schema), IDB.Err.Description);
            var configuration = CompanyConfiguration.Create(m_manager.GetCompanyTable().CompanyField, m_company,
                BaseConfiguration.Create("Descripcion", "Test company"),
                BaseConfiguration.Create("UltimaVersion", m_manager.CurrentVersionString));
            using (IDB transaction = IDB.Create())
            {
                Assert.True(m_manager.SaveCompanyConfiguration(configuration, transaction), IDB.Err.Description);
                Assert.True(m_manager.CreateTables(m_company, transaction), IDB.Err.Description);
                Assert.True(transaction.CommitTransaction(), IDB.Err.Description);
            }
            DrasaNix.Template.companyId = m_company;
            // Built after the company id is set and the company's tables exist, so it works on
            // them.
            m_mailings = new AutomatedReportManager(new EnterpriseSettingManager(m_company, m_manager));
        }

        /// <summary>
        /// A complete weekly mailing with two recipients and two reports in different formats. Each
        /// call returns a new object with the same Code, so saving a second one is what makes the
        /// edit test update instead of insert.
        /// </summary>
        private static ReportMailingSettings Weekly()
        {
            var setting = new ReportMailingSettings
            {
                Code = "638000000000000001",
                Name = "Friday hours",
                Sender = "clerk@company.example",
                Subject = "Hours",
                Body = "Attached",
                Period = EnumPeriod.Weekly,
                DayOfPeriod = EnumDayPeriod.Friday,
                Hour = new TimeSpan(7, 30, 0),
                ReportLastPeriod = true
            };
            setting.Emails.Add("boss@company.example");
            setting.Emails.Add("hr@company.example");
            setting.Reports.Add(new ReportMailing("12", ReportMailingFormat.PDF));
            setting.Reports.Add(new ReportMailing("15", ReportMailingFormat.EXCEL));
            return setting;
        }

        /// <summary>
        /// A mailing typed in the form (weekly on Friday, one recipient, one report ticked) is saved
        /// with its schedule, recipient and report, and listed in the form.
        /// </summary>
        [Fact]
        public void MailingTypedInTheFormIsSavedAndListed()
        {
            // The form's report list is read from LISTADOS, and report 12 is the only row there,
            // so it is the one the test ticks.
            Assert.True(IDB.NonQuery("INSERT INTO LISTADOS" + m_company + " (IdListado, Titulo, Tipo, IdUsuario) VALUES (12, 'Hours', '00', 1)"), IDB.Err.Description);
            // The same user id as the report row's IdUsuario.
            global::ZallaTec.UserInfo.Id = "1";
            var main = global::Tests.ZallaTec.MainWindow.Open(m_manager);
            global::ZallaTec.Formularios.frmAutoEmailReport.Open(main);
            // Open keeps the form in the private static m_instance instead of returning it, so the
            // test reads it from there by reflection.
            var form = (global::ZallaTec.Formularios.frmAutoEmailReport)typeof(global::ZallaTec.Formularios.frmAutoEmailReport).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            try
            {
                // The main window is not shown here, so its child's showing is raised by hand.
                typeof(Form).GetMethod("OnShown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
                // From here on each control is set through its private field, as a user would fill
                // it in.
                Field<LiteTextBox>(form, "m_tbConfigTitle").Text = "Friday hours";
                Field<LiteTextBox>(form, "m_tbSender").Text = "clerk@company.example";
                Field<LiteRadioButton>(form, "m_rbReportWeekly").Checked = true;
                // The day is selected by its numeric enum value written as text, for example
                // Friday's number.
                Field<LiteComboBox>(form, "m_cmbPeriod").SelectItem(((int)EnumDayPeriod.Friday).ToString());
                Field<LiteTextBox>(form, "m_tbEmails").Text = "boss@company.example";
                // The typed address only counts once Add is clicked, and the save below expects
                // exactly that one address in Emails.
                Field<LiteButton>(form, "m_cmdAddEmail").PerformClick();
                // Ticks the first row of the report table, the LISTADOS row inserted above.
                Field<TableModel>(form, "m_tmReports").Rows[0].Cells[0].Checked = true;
                Field<LiteButton>(form, "m_cmdSave").PerformClick();

                // Assert.Single also proves the form saved exactly one mailing.
                var saved = Assert.Single(m_mailings.GetReportMailingSettings());
                Assert.Equal(("Friday hours", "clerk@company.example", EnumPeriod.Weekly, EnumDayPeriod.Friday), (saved.Name, saved.Sender, saved.Period, saved.DayOfPeriod));
                Assert.Equal(new[] { "boss@company.example" }, saved.Emails);
                // No format is picked in the form, yet the ticked report is stored as PDF.
                Assert.Equal(("12", ReportMailingFormat.PDF), saved.Reports.Select(r => (r.Report, r.ExportFormat)).Single());
                // After saving, the form lists the new mailing by its name in the first cell of
                // its settings table.
                Assert.Equal("Friday hours", Field<TableModel>(form, "m_tmSettings").Rows.Cast<Row>().Single().Cells[0].Text);
            }
            finally
            {
                // The form is disposed before the main window it was opened in.
                form.Dispose();
                main.Dispose();
            }
        }

        /// <summary>
        /// Saving an existing mailing again (the form's edit) updates it in place and replaces its
        /// recipients and reports; a deleted mailing is no longer listed.
        /// </summary>
        [Fact]
        public void EditedMailingReplacesItsRecipientsAndReportsAndDeletedOneIsGone()
        {
            // The second save below reuses Weekly's Code, so it must update this mailing rather
            // than add one. Assert.Single later confirms this.
            m_mailings.SaveReportMailingSetting(Weekly());
            var edited = Weekly();
            edited.Period = EnumPeriod.Monthly;
            edited.DayOfPeriod = EnumDayPeriod.EndOfMonth;
            edited.Emails.Clear();
            edited.Emails.Add("boss@company.example");
            // Removes report 12 (PDF), leaving only report 15 (EXCEL).
            edited.Reports.RemoveAt(0);
            m_mailings.SaveReportMailingSetting(edited);

            var saved = Assert.Single(m_mailings.GetReportMailingSettings());
            // The edit changes the schedule to monthly at the end of the month.
            Assert.Equal((EnumPeriod.Monthly, EnumDayPeriod.EndOfMonth), (saved.Period, saved.DayOfPeriod));
            // Only one recipient remains, which shows that the stored recipient list was replaced,
            // not merged.
            Assert.Equal(new[] { "boss@company.example" }, saved.Emails);
            // Report 12 is gone from storage, not kept beside the new list.
            Assert.Equal("15", Assert.Single(saved.Reports).Report);

            m_mailings.DeleteReportSetting(saved);
            // After the delete, the list of settings is empty.
            Assert.Empty(m_mailings.GetReportMailingSettings());
        }

        /// <summary>
        /// Reads a private instance field of the form by name and casts it to the control type the
        /// test expects.
        /// </summary>
        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static void Connect(string database) =>
            IDB.ObtainConnectionString("root", "root", database, (int)AuthentificationSystem.DatabaseLogin, "127.0.0.1,3306", false, false);

        public void Dispose()
        {
            // As in the punch report tests, company tables are dropped by schema before the
            // database, and nothing is dropped if m_manager was never assigned.
            foreach (var table in m_manager?.Tables ?? Enumerable.Empty<DbTable>())
                foreach (var schema in table.GetTableSchemas(m_manager.Software).Where(schema => schema != null))
                    IDB.NonQuery("DROP TABLE IF EXISTS " + schema + "." + table.TableName + m_company);
            IDB.NonQuery("DROP DATABASE IF EXISTS " + m_database);
        }
    }
}
