using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BD;
using Backups;
using DB.Enums;
using Xunit;

namespace Tests.Backups
{
    /// <summary>
    /// The automatic backups as ZallaTec.Program runs them: the schedules the automatic backup
    /// form saved are loaded by the BackupManager that the start creates, and GetAutomaticToProcess
    /// picks the ones due when the program starts and when it closes.
    /// </summary>
    [Collection("BD.IDB")]
    public class AutomaticBackupTests : IDisposable
    {
        // The schedules' file, where the backup manager keeps it.
        private static readonly string SettingsFile = (string)typeof(BackupManager)
            .GetField("DIRECTORY", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(new BackupManager(null));
        // A settings file already on this machine is put back afterwards.
        private readonly byte[] m_saved = File.Exists(SettingsFile) ? File.ReadAllBytes(SettingsFile) : null;

        [Fact]
        public void SavedSchedulesAreDueAtStartOrAtExitOnTheirDays()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(SettingsFile.Replace('\\', Path.DirectorySeparatorChar))));
            var tables = new Dictionary<string, List<DbGroup>> { { "001", new List<DbGroup> { DbGroup.Employees, DbGroup.Calendars } } };
            var none = new List<DayOfWeek>();
            var writer = new BackupManager(null);
            writer.AutomaticBackups.Clear();
            writer.AddAutomaticBackup(null, true, tables, "/tmp", "daily", BackupFrecuency.Daily, ApplicationState.StartingApp, none, MomentOfTheMonth.Begining);
            writer.AddAutomaticBackup(null, false, tables, "/tmp", "weekly", BackupFrecuency.Weekly, ApplicationState.ClosingApp,
                new List<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Friday }, MomentOfTheMonth.Begining);
            writer.AddAutomaticBackup(null, false, tables, "/tmp", "first", BackupFrecuency.Monthly, ApplicationState.StartingApp, none, MomentOfTheMonth.Begining);
            writer.AddAutomaticBackup(null, false, tables, "/tmp", "middle", BackupFrecuency.Monthly, ApplicationState.StartingApp, none, MomentOfTheMonth.Middle);
            writer.AddAutomaticBackup(null, false, tables, "/tmp", "last", BackupFrecuency.Monthly, ApplicationState.ClosingApp, none, MomentOfTheMonth.End);
            writer.SaveData();

            // The next start reads them back from the file.
            var manager = new BackupManager(null);
            Func<ApplicationState, DateTime, string[]> due = (state, day) =>
                manager.GetAutomaticToProcess(state, day).Select(b => b.Name).ToArray();

            // Monday 1 June 2026.
            Assert.Equal(new[] { "daily", "first" }, due(ApplicationState.StartingApp, new DateTime(2026, 6, 1)));
            Assert.Equal(new[] { "weekly" }, due(ApplicationState.ClosingApp, new DateTime(2026, 6, 1)));
            // Monday 15 June, Tuesday 16 June, Friday 19 June; Tuesday 23 June below.
            Assert.Equal(new[] { "daily", "middle" }, due(ApplicationState.StartingApp, new DateTime(2026, 6, 15)));
            Assert.Empty(due(ApplicationState.ClosingApp, new DateTime(2026, 6, 16)));
            Assert.Equal(new[] { "weekly" }, due(ApplicationState.ClosingApp, new DateTime(2026, 6, 19)));
            // The last day of the month, whatever its length.
            Assert.Equal(new[] { "last" }, due(ApplicationState.ClosingApp, new DateTime(2026, 6, 30)));
            Assert.Equal(new[] { "last" }, due(ApplicationState.ClosingApp, new DateTime(2028, 2, 29)));
            Assert.Empty(due(ApplicationState.ClosingApp, new DateTime(2026, 6, 23)));

            // What each schedule backs up comes back with it.
            var daily = manager.GetAutomaticBackup("daily");
            Assert.True(daily.Complete);
            Assert.Equal(new List<DbGroup> { DbGroup.Employees, DbGroup.Calendars }, daily.Tables["001"]);
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Friday }, manager.GetAutomaticBackup("weekly").DaysOfWeek);
            Assert.True(manager.CheckIfExistsName("middle"));
            Assert.False(manager.CheckIfExistsName("yearly"));
        }

        public void Dispose()
        {
            string file = SettingsFile.Replace('\\', Path.DirectorySeparatorChar);
            if (m_saved != null)
                File.WriteAllBytes(file, m_saved);
            else if (File.Exists(file))
                File.Delete(file);
        }
    }
}
