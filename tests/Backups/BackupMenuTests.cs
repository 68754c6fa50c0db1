using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrasaNix;
using NorreTra.Form;
using Xunit;

namespace Tests.Backups
{
    /// <summary>
    /// The backups of a company's window: Settings > Backup > Manual writes the file, whose restore
    /// brings the company's rows back.
    /// </summary>
    [Collection("BD.IDB")]
    public class BackupMenuTests : global::Tests.ZallaTec.CompanyWindowTest, IDisposable
    {
        private readonly string m_file = Path.Combine(Path.GetTempPath(), "menubackup_" + Guid.NewGuid().ToString("N") + ".bak");
        // The progress windows seen shown: the fields hidden on them, and whether both bars had moved.
        private readonly System.Collections.Generic.List<string> m_progressHidden = new System.Collections.Generic.List<string>();
        private bool m_barsMoved;

        [Fact]
        public void AManualBackupIsWrittenAndItsRestoreBringsBackADeletedEmployee()
        {
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000001', 'Ann', 'Smith', '11', 1)");
            Sql("INSERT INTO FICHAJES" + m_company + " (IdEmpleado, Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdIncidenciaOriginal, IdTerminal, Cerrado, FechaValor, Estado, `Virtual`) " +
                "VALUES ('000000001', '20260601', '0800', '20260601', '0800', '0000', '0000', '001', 0, '', 0, 0)");
            BackUpFromTheMenu();
            Assert.True(File.Exists(m_file), string.Join("\n", m_messages));
            Assert.Contains(global::Backups.Texts.BackupTexts.BackupFinished, m_messages);
            // Its progress window showed each bar, moved, under its label.
            Assert.True(m_barsMoved);
            Assert.Empty(m_progressHidden);

            Sql("DELETE FROM EMPLEADOS" + m_company);
            // The file restored as the restore window restores it (its Restore runs this backup's
            // RestoreBackUp on a thread of its own).
            var restore = global::Backups.BackupManager.GetManualBackup(m_main.DbManager);
            bool? errors = null;
            restore.BackupProgressFinished += (s, e) => errors = e.Errors;
            restore.RestoreBackUp(m_file);
            Assert.False(errors, global::BD.IDB.Err.Description);

            Assert.Equal(1L, Count("SELECT COUNT(*) FROM EMPLEADOS" + m_company + " WHERE Codigo = '000000001' AND Nombre = 'Ann'"));
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM FICHAJES" + m_company + " WHERE IdEmpleado = '000000001'"));
        }

        /// <summary>
        /// Settings > Restore backup as the user restores a whole manual backup: the file chosen in
        /// the window's file dialog, Complete, Restore and Yes to the warning bring a deleted
        /// employee back, and the company stays listed and chosen.
        /// </summary>
        [Fact]
        public void TheRestoreWindowRestoresACompleteBackup()
        {
            RestoreFromTheWindow(window => Field<LiteRadioButton>(window, "m_rbComplete").Checked = true);
        }

        /// <summary>
        /// The same restore, partial: this company and its employees' tables chosen in the window's
        /// lists and added, with the groups they depend on (the window's question answered Yes).
        /// </summary>
        [Fact]
        public void TheRestoreWindowRestoresTheEmployeesOfABackup()
        {
            RestoreFromTheWindow(window => Click(window, "m_lvSelection", global::BD.DbGroup.EmployeeTables, "m_cmdAdd"));
        }

        /// <summary>
        /// The same restore, partial, of this company's Company group (the profiles' settings,
        /// payroll and terminal keys) added with its dependencies, a queued employees' tables row
        /// then removed with its dependants: a deleted no-access range of a profile is back. Every
        /// group the window lists has a name.
        /// </summary>
        [Fact]
        public void TheRestoreWindowRestoresTheProfileSettingsOfABackup()
        {
            Sql("INSERT INTO PERFILES_SIN_ACCESO" + m_company + " (Indice, IdPerfil, Publico, IdTipoDia, Desde, Hasta) VALUES (1, '000000006', 1, 'L', '20260803', '20260814')");
            string[] names = null;
            global::BD.DbGroup[] queued = null;
            RestoreFromTheWindow(window =>
            {
                names = Field<LiteTable>(window, "m_lvSelection").TableModel.Rows.Cast<global::XPTable.Models.Row>().Select(row => row.Cells[0].Text).ToArray();
                Click(window, "m_lvSelection", global::BD.DbGroup.Company, "m_cmdAdd");
                Click(window, "m_lvSelection", global::BD.DbGroup.EmployeeTables, "m_cmdAdd");
                Click(window, "m_lvSelected", global::BD.DbGroup.EmployeeTables, "m_cmdRemove");
                queued = Field<LiteTable>(window, "m_lvSelected").TableModel.Rows.Cast<global::XPTable.Models.Row>().Select(row => (global::BD.DbGroup)row.Cells[0].Data).ToArray();
            }, "PERFILES_SIN_ACCESO" + m_company + " WHERE IdPerfil = '000000006'");

            Assert.Contains(global::DB.Texts.TableNames.Company, names);
            Assert.DoesNotContain("", names);
            Assert.Contains(global::BD.DbGroup.Terminals, queued);
            Assert.DoesNotContain(global::BD.DbGroup.EmployeeTables, queued);
            Assert.DoesNotContain(global::BD.DbGroup.Profiles, queued);
        }

        /// <summary>
        /// Settings > Backup > Manual, Partial and "Tables…": Yes to its question, this company's
        /// Employees added, Accept and the window closed as the user closes it. The backup window
        /// takes input again and Generate writes that group; every group listed has a name.
        /// </summary>
        [Fact]
        public void APartialBackupWritesTheGroupsChosenInItsTablesWindow()
        {
            string[] names = null;
            BackUpFromTheMenu(backup =>
            {
                Field<LiteRadioButton>(backup, "m_rbPartial").Checked = true;
                using (var user = new Timer { Interval = 300 })
                {
                    user.Tick += (sender, e) =>
                    {
                        var window = OpenForms().OfType<frmPartialBackup>().FirstOrDefault(f => f.Visible);
                        if (window == null || names != null)
                            return;
                        var rows = Field<LiteTable>(window, "m_lvCompanyTables").TableModel;
                        names = rows.Rows.Cast<global::XPTable.Models.Row>().Select(row => row.Cells[0].Text).ToArray();
                        rows.Selections.SelectRow(rows.Rows.Cast<global::XPTable.Models.Row>().ToList().FindIndex(row => (global::BD.DbGroup)row.Cells[0].Data == global::BD.DbGroup.Employees));
                        Field<LiteButton>(window, "m_cmdAdd").PerformClick();
                        window.BeginInvoke((Action)(() => { Field<LiteButton>(window, "m_cmdAccept").PerformClick(); window.Close(); }));
                    };
                    user.Start();
                    Answering(() => Field<LiteButton>(backup, "m_cmdPreferences").PerformClick());
                }
                Assert.True(backup.Enabled);
            });

            Assert.DoesNotContain("", names);
            Assert.Contains(global::BD.DbGroup.Employees, global::Backups.BackupManager.GetManualBackup(m_main.DbManager).LoadInfoFromBackFile(m_file)[m_company]);
        }

        /// <summary>This company's row of the group chosen in the window's list, and the button clicked.</summary>
        private void Click(frmRestoreBackup window, string list, global::BD.DbGroup group, string button)
        {
            Field<LiteComboBox>(window, "m_cmbCompany").SelectItem(m_company);
            var rows = Field<LiteTable>(window, list).TableModel;
            rows.Selections.SelectRow(rows.Rows.Cast<global::XPTable.Models.Row>().ToList().FindIndex(row => (global::BD.DbGroup)row.Cells[0].Data == group));
            Field<LiteButton>(window, button).PerformClick();
        }

        /// <summary>
        /// Two employees backed up from the menu, one deleted (or the rows given), and the file
        /// restored from Settings > Restore backup: the file typed in its file dialog, the restore
        /// chosen, Restore and Yes to the questions; the rows are back, no error shown, the company
        /// still chosen.
        /// </summary>
        private void RestoreFromTheWindow(Action<frmRestoreBackup> choose, string deleted = null)
        {
            deleted = deleted ?? "EMPLEADOS" + m_company + " WHERE Codigo = '000000002'";
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000001', 'Ann', 'Smith', '11', 1)");
            Sql("INSERT INTO EMPLEADOS" + m_company + " (Codigo, Nombre, Apellidos, Tarjeta, Activo) VALUES ('000000002', 'Bob', 'Jones', '12', 1)");
            BackUpFromTheMenu();
            Sql("DELETE FROM " + deleted);
            m_messages.Clear();

            bool restoring = false;
            using (var user = new Timer { Interval = 300 })
            {
                user.Tick += (sender, e) =>
                {
                    var window = OpenForms().OfType<frmRestoreBackup>().FirstOrDefault(f => f.Visible);
                    var files = window == null ? null : Field<OpenFileDialog>(window, "m_ofdFilePath");
                    if (files != null && Field<Form>(files, "form").Visible)
                    {
                        // The user types the file's path in the file dialog and opens it.
                        Field<System.Windows.Forms.ComboBox>(files, "fileNameComboBox").Text = m_file;
                        Field<System.Windows.Forms.Button>(files, "openSaveButton").PerformClick();
                    }
                    else if (window != null && Field<LiteTextBox>(window, "m_tbFilePath").Text == "")
                        window.BeginInvoke((Action)(() => Field<LiteButton>(window, "m_cmdFilePath").PerformClick()));
                    else if (window != null && !restoring)
                    {
                        restoring = true;
                        choose(window);
                        window.BeginInvoke((Action)(() => Field<LiteButton>(window, "m_cmdRestore").PerformClick()));
                    }
                };
                user.Start();
                Answering(() => Raise(m_main, "m_mnuRestoreBackup_Click"));
            }

            // No error is shown, nor the main window's request to choose a company.
            Assert.Equal(new[] { global::Backups.Texts.BackupTexts.ReferencialQuestion, global::LiteControls.Idioma.GeneralTexts.RestoreBackupWarning,
                global::Backups.Texts.BackupTexts.BackupFinished }, m_messages);
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM " + deleted));
            Assert.Equal(m_company, m_main.m_cmbCompanies.SelectedKey);
        }

        /// <summary>
        /// The main window as it comes up (its Load brings the database up to date and lists the
        /// companies), this company chosen, and Settings > Backup > Manual writing m_file; the
        /// backup window is shown, so that its closing lets the next one be made anew; choose makes
        /// the user's choices on it before Generate.
        /// </summary>
        private void BackUpFromTheMenu(Action<frmManualBackup> choose = null)
        {
            // The connection settings file, as the connection dialog leaves it.
            global::BD.ConnectionSettings.DatabasePassword = global::Utils.Encryption.Encrypt("root");
            global::Utils.IniFiles.WriteFile(global::BD.ConnectionSettings.ConnectionSettingsFilePath);
            Answering(() => Raise(m_main, "frmPrincipal_Load"));
            Answering(() => m_main.m_cmbCompanies.SelectedIndex = m_main.m_cmbCompanies.FindItem(m_company));

            using (var host = new global::Tests.ZallaTec.MenuHost())
            {
                Raise(m_main, "m_mnuManualBackup_Click");
                var backup = host.Take((frmManualBackup)typeof(frmManualBackup).GetField("m_instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
                Field<LiteTextBox>(backup, "m_tbPath").Text = m_file;
                choose?.Invoke(backup);
                // The progress window stays until the backup, on its own thread, is done.
                Answering(() => Raise(backup, "m_cmdGenerate_Click"));
            }
        }

        /// <summary>
        /// The automatic backups saved to run at the start and at the exit each write their file
        /// when Program.Main's RunBackups runs them, and the program goes on.
        /// </summary>
        [Fact]
        public void AutomaticBackupsOnStartAndExitWriteTheirFiles()
        {
            // The schedules' file, where the backup manager keeps it.
            string settings = ((string)typeof(global::Backups.BackupManager).GetField("DIRECTORY", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(new global::Backups.BackupManager(m_main.DbManager))).Replace('\\', Path.DirectorySeparatorChar);
            byte[] saved = File.Exists(settings) ? File.ReadAllBytes(settings) : null;
            string folder = Path.Combine(Path.GetTempPath(), "autobackup_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.CreateDirectory(Path.GetDirectoryName(settings));
            try
            {
                // The schedules as the automatic backup window saves them.
                var schedules = new global::Backups.BackupManager(m_main.DbManager);
                schedules.AutomaticBackups.Clear();
                var none = new System.Collections.Generic.List<DayOfWeek>();
                schedules.AddAutomaticBackup(m_main.DbManager, true, m_main.DbManager.LoadAllTables(), folder, "atstart", DB.Enums.BackupFrecuency.Daily, DB.Enums.ApplicationState.StartingApp, none, DB.Enums.MomentOfTheMonth.Begining);
                schedules.AddAutomaticBackup(m_main.DbManager, true, m_main.DbManager.LoadAllTables(), folder, "atexit", DB.Enums.BackupFrecuency.Daily, DB.Enums.ApplicationState.ClosingApp, none, DB.Enums.MomentOfTheMonth.Begining);
                schedules.SaveData();

                // The next start's backup manager, as Program.Main makes it.
                var program = typeof(global::ZallaTec.frmMain).Assembly.GetType("ZallaTec.Program");
                program.GetField("m_backupManager").SetValue(null, new global::Backups.BackupManager(m_main.DbManager));
                var runBackups = program.GetMethod("RunBackups", BindingFlags.Static | BindingFlags.NonPublic);
                Answering(() => runBackups.Invoke(null, new object[] { DB.Enums.ApplicationState.StartingApp }));
                Assert.Single(Directory.GetFiles(folder, "* - atstart *.bak"));
                Answering(() => runBackups.Invoke(null, new object[] { DB.Enums.ApplicationState.ClosingApp }));
                Assert.Single(Directory.GetFiles(folder, "* - atexit *.bak"));
            }
            finally
            {
                Directory.Delete(folder, true);
                if (saved != null) File.WriteAllBytes(settings, saved); else if (File.Exists(settings)) File.Delete(settings);
            }
        }

        /// <summary>
        /// Runs the action while message boxes, on any thread, are answered with their first button,
        /// their texts kept in m_messages; then lets the progress window end.
        /// </summary>
        private void Answering(Action action)
        {
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var shown in OpenForms().OfType<frmBackupProgress>().Where(f => f.Visible && !f.InvokeRequired).ToList())
                    {
                        m_progressHidden.AddRange(global::Tests.ZallaTec.WindowLayoutTests.HiddenFields(shown));
                        m_barsMoved = new[] { "m_pbCompany", "m_pbTables" }.All(bar => Field<System.Windows.Forms.ProgressBar>(shown, bar).Value > 0);
                    }
                    foreach (var box in OpenForms().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Action answer = () =>
                        {
                            m_messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                            box.DialogResult = box.Controls.OfType<System.Windows.Forms.Button>().Any(b => b.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                            box.Close();
                        };
                        if (box.InvokeRequired) box.BeginInvoke(answer); else answer();
                    }
                    // A backup that ends before its progress window shows leaves it open, its closing
                    // allowed: the user closes it.
                    foreach (var progress in OpenForms().OfType<frmBackupProgress>().Where(f => f.Visible && !f.InvokeRequired
                        && (bool)typeof(frmBackupProgress).GetField("allowClosing", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).ToList())
                        progress.Close();
                };
                timer.Start();
                action();
                for (int i = 0; i < 50 && Application.OpenForms.OfType<frmBackupProgress>().Any(); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>The open windows, none while a backup thread's message box is changing the list.</summary>
        private static System.Collections.Generic.List<Form> OpenForms()
        {
            try { return Application.OpenForms.Cast<Form>().ToList(); }
            catch (InvalidOperationException) { return new System.Collections.Generic.List<Form>(); }
        }

        public new void Dispose()
        {
            if (File.Exists(m_file))
                File.Delete(m_file);
            base.Dispose();
        }
    }
}
