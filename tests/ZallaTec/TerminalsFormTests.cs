using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BD;
using DrasaNix;
using Tests.NorreTra;
using XPTable.Models;
using Xunit;

namespace Tests.ZallaTec
{
    /// <summary>
    /// The terminals form (frmTerminals) on an Enterprise company on MariaDB: what a save leaves in
    /// the company's terminal tables, and what loading a terminal reads back.
    /// </summary>
    [Collection("BD.IDB")]
    public class TerminalsFormTests : CompanyWindowTest, IDisposable
    {
        private static object Call(object form, string name, params object[] args) =>
            form.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(form, args);

        private global::ZallaTec.frmTerminals OpenForm()
        {
            Template.companyId = m_company;
            // What the program's start sets up (Program is internal): the communication manager, and
            // the extractor's bell task on, so that no upload is offered.
            Type program = typeof(global::ZallaTec.frmTerminals).Assembly.GetType("ZallaTec.Program");
            program.GetField("commManager").SetValue(null, new global::ZallaTec.CommunicationManager { CompanyId = m_company });
            program.GetField("m_esConf", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new global::ZallaTec.ExtractorServiceConf { UpdateBellsTaskOn = true });
            var form = new global::ZallaTec.frmTerminals(m_settings);
            form.Show();
            // Shown (the form's LoadComplete: a new record, then the form's fields) comes queued.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return form;
        }

        private static void Save(global::ZallaTec.frmTerminals form)
        {
            Call(form, "Save");
            // A saved terminal leaves the form on a new, empty record.
            Assert.True(Field<LiteTextBox>(form, "m_txtCode").Text.Length == 0, IDB.Err.Description);
        }

        /// <summary>
        /// Terminal 001 typed in as the user does (a code not found starts a new terminal) and saved
        /// with a Monday and a Sunday bell, a no-access period, group 2's first slot and "update users".
        /// </summary>
        private void SaveNewTerminal()
        {
            using (var form = OpenForm())
            {
                Field<LiteTextBox>(form, "m_txtCode").Text = "1";
                typeof(global::LiteControls.Forms.InputForm).GetMethod("m_txtCode_Leave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Field<LiteTextBox>(form, "m_txtDescription").Text = "Door";
                Field<LiteTextBox>(form, "m_txtAddress").Text = "127.0.0.1";
                Field<LiteTextBox>(form, "m_txtPort").Text = "4370";
                Field<LiteComboBox>(form, "m_cmbModel").SelectItem("1");
                Field<LiteCheckBox>(form, "m_chkUpdateUsers").Checked = true;
                Field<LiteComboBox>(form, "m_cmbUtc").SelectItem("2");
                var bells = Field<TableModel>(form, "m_tmBells");
                bells[0, 1].Data = new TimeSpan(8, 30, 0);   // Monday
                bells[12, 1].Data = new TimeSpan(12, 0, 0);  // Sunday
                var holidays = Field<TableModel>(form, "m_tmHolidays");
                holidays[0, 0].Data = new DateTime(2026, 8, 1);
                holidays[0, 1].Data = new DateTime(2026, 8, 15);
                var groups = Field<TableModel>(form, "m_tmGroups");
                groups[1, 1].Text = "Staff";
                groups[1, 2].Data = "01";
                Save(form);
            }
        }

        /// <summary>
        /// A terminal typed in on the terminals window (the Terminals menu's) with Ethernet chosen,
        /// at this machine's stand-in, is read back as Ethernet by the main window of the next
        /// start: its device status window reaches it and reads its user count.
        /// </summary>
        [Fact]
        public void ATerminalSavedAsEthernetIsReachedAfterANewStart()
        {
            // The saved password, as the connection dialog saves it (the main window's settings decrypt it).
            global::BD.ConnectionSettings.DatabasePassword = global::Utils.Encryption.Encrypt("root");
            // The company's managers started, as choosing the company starts them.
            var startManagers = typeof(global::ZallaTec.frmMain).GetMethod("StartManagers", BindingFlags.Instance | BindingFlags.NonPublic);
            startManagers.Invoke(m_main, null);
            // As the menu opens it, with the main window's settings; shown on its own.
            global::ZallaTec.frmTerminals.Open((global::BD.DbSettings)m_main.GetType().GetMethod("GetDbSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_main, null));
            using (var form = global::ZallaTec.frmTerminals.GetInstance(null))
            {
                WithMessagesAnswered(Settle);
                Field<LiteTextBox>(form, "m_txtCode").Text = "1";
                Raise(form, "m_txtCode_Leave");
                Field<LiteTextBox>(form, "m_txtDescription").Text = "Door";
                Field<RadioButton>(form, "m_rbEthernet").Checked = true;
                Field<LiteTextBox>(form, "m_txtAddress").Text = "127.0.0.1";
                Field<LiteTextBox>(form, "m_txtPort").Text = "14610";
                Field<LiteComboBox>(form, "m_cmbModel").SelectItem("1");
                WithMessagesAnswered(() => Field<LiteButton>(form, "m_cmdSave").PerformClick());
            }
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES{m_company} WHERE Codigo = '001' AND IP = '127.0.0.1'"));

            // A new start: the program's communication manager ends with it, and the next main
            // window starts its managers on the company.
            var program = typeof(global::ZallaTec.frmTerminals).Assembly.GetType("ZallaTec.Program");
            m_main.Dispose();
            ((global::ZallaTec.CommunicationManager)program.GetField("commManager").GetValue(null)).Dispose();
            using (var main = MainWindow.Open(new global::TelneBex.Database.DbManagerSelector().GetDbManager(Shared.Common.SoftwareType.Enterprise, false, null)))
            using (var status = global::ZallaTec.frmTerminalsStatus.GetInstance())
            {
                startManagers.Invoke(main, null);
                // The device status window, shown as its menu's Open shows it, on its own.
                status.Show();
                var rows = Field<LiteTable>(status, "lvDevices").TableModel.Rows;
                for (var wait = DateTime.Now.AddSeconds(30); rows.Count == 0 && DateTime.Now < wait; Settle()) { }
                // Users on the terminal: a count when it was reached, "-" when it was not.
                Assert.Equal("0", Assert.Single(rows.Cast<Row>()).Cells[2].Text);
            }
        }

        void IDisposable.Dispose()
        {
            // The terminal the form registered with the communication manager.
            ((global::ZallaTec.CommunicationManager)typeof(global::ZallaTec.frmTerminals).Assembly.GetType("ZallaTec.Program").GetField("commManager").GetValue(null))?.DeleteDevice("001");
            base.Dispose();
        }

        /// <summary>
        /// A new terminal is saved with its bells, no-access days, groups and the employees and
        /// events left pending for it, and is read back as it was saved.
        /// </summary>
        [Fact]
        public void ASavedTerminalKeepsItsBellsNoAccessDaysAndGroups()
        {
            Sql($"INSERT INTO EMPLEADOS{m_company} (Codigo, Nombre) VALUES ('000000007', 'Ann')");
            SaveNewTerminal();

            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES{m_company} WHERE Codigo = '001'"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES_SIRENAS{m_company} WHERE IdTerminal = '001' AND Dia = 1 AND Hora = '0830'"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES_SIRENAS{m_company} WHERE IdTerminal = '001' AND Dia = 0 AND Hora = '1200'"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES_SIN_ACCESO{m_company} WHERE IdTerminal = '001' AND Desde = '20260801' AND Hasta = '20260815'"));
            Assert.Equal(5, Count($"SELECT COUNT(*) FROM TERMINALES_GRUPOS{m_company} WHERE IdTerminal = '001'"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES_GRUPOS{m_company} WHERE IdTerminal = '001' AND Codigo = 2 AND Descripcion = 'Staff' AND IdFranja1 = '01'"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM EMPLEADOS_ESTADO{m_company} WHERE IdTerminal = '001' AND Codigo = '000000007' AND Estado = 1"));
            Assert.Equal(Count($"SELECT COUNT(*) FROM INCIDENCIAS{m_company}"), Count($"SELECT COUNT(*) FROM INCIDENCIAS_ESTADO{m_company} WHERE IdTerminal = '001' AND Estado = 1"));

            using (var form = OpenForm())
            {
                Call(form, "LoadData", "001", true);
                var bells = Field<TableModel>(form, "m_tmBells");
                Assert.Equal("08:30", bells[0, 1].Text);
                Assert.True(bells[0, 2].Enabled);
                Assert.False(bells[0, 3].Enabled);
                Assert.Equal("12:00", bells[12, 1].Text);
                Assert.False((bool)Call(form, "BellsModified"));
                var holidays = Field<TableModel>(form, "m_tmHolidays");
                Assert.Equal(new DateTime(2026, 8, 15), Assert.Single(holidays.Rows.Cast<Row>()).Cells[1].Data);
                var groups = Field<TableModel>(form, "m_tmGroups");
                Assert.Equal("Staff", groups[1, 1].Text);
                Assert.Equal("01", groups[1, 2].Data);
                Assert.Equal("4370", Field<LiteTextBox>(form, "m_txtPort").Text);
                // The push tab's settings, out of the form in the basic view, are read too.
                Assert.Equal("2", Field<LiteComboBox>(form, "m_cmbUtc").SelectedKey);
                Assert.True(Field<LiteCheckBox>(form, "m_chkUpdateUsers").Checked);
            }
        }

        /// <summary>
        /// Saving a loaded terminal again replaces its bells and groups, leaves its employees'
        /// pending deletions, and a group's slot set back to "none" is no slot.
        /// </summary>
        [Fact]
        public void ASecondSaveReplacesTheBellsAndKeepsPendingDeletions()
        {
            SaveNewTerminal();
            Sql($"INSERT INTO EMPLEADOS_ESTADO{m_company} (Codigo, IdTerminal, Estado) VALUES ('000000009', '001', 0)");
            using (var form = OpenForm())
            {
                Call(form, "LoadData", "001", true);
                var bells = Field<TableModel>(form, "m_tmBells");
                bells[0, 1].Data = null;                     // Monday's bell taken out
                bells[2, 1].Data = new TimeSpan(9, 15, 0);   // Tuesday
                Assert.True((bool)Call(form, "BellsModified"));
                // The group editor's "none" item, whose key is its text.
                Field<TableModel>(form, "m_tmGroups")[1, 2].Data = typeof(global::ZallaTec.frmTerminals).Assembly.GetType("ZallaTec.Idioma.Miscelanea")
                    .GetProperty("NoneF", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
                Field<LiteCheckBox>(form, "m_chkUpdateUsers").Checked = true;
                Save(form);
            }

            Assert.Equal(0, Count($"SELECT COUNT(*) FROM TERMINALES_SIRENAS{m_company} WHERE IdTerminal = '001' AND Dia = 1"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES_SIRENAS{m_company} WHERE IdTerminal = '001' AND Dia = 2 AND Hora = '0915'"));
            Assert.Equal(5, Count($"SELECT COUNT(*) FROM TERMINALES_GRUPOS{m_company} WHERE IdTerminal = '001'"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES_GRUPOS{m_company} WHERE IdTerminal = '001' AND Codigo = 2 AND IdFranja1 = ''"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM EMPLEADOS_ESTADO{m_company} WHERE IdTerminal = '001' AND Codigo = '000000009' AND Estado = 0"));
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES{m_company}"));
        }

        /// <summary>
        /// A terminal on a serial port, with push on and its serial number, is saved.
        /// </summary>
        [Fact]
        public void ASerialTerminalWithPushOnIsSaved()
        {
            using (var form = OpenForm())
            {
                Field<LiteTextBox>(form, "m_txtCode").Text = "1";
                Raise(form, "m_txtCode_Leave");
                Field<LiteTextBox>(form, "m_txtDescription").Text = "Door";
                Field<RadioButton>(form, "m_rbSerial").Checked = true;
                Field<LiteComboBox>(form, "m_cmbModel").SelectItem("1");
                Field<LiteCheckBox>(form, "m_chkPushEnabled").Checked = true;
                Field<LiteTextBox>(form, "m_txtSerial").Text = "SN1";
                Field<LiteComboBox>(form, "m_cmbUtc").SelectItem("2");
                Save(form);
            }
            Assert.Equal(1, Count($"SELECT COUNT(*) FROM TERMINALES{m_company} WHERE Codigo = '001' AND NumeroSerie = 'SN1'"));
        }
    }
}
