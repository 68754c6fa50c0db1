/*
 * Declares the operations a backup implementation provides: generating and restoring backups,
 * adding and deleting named automatic backups, and a boolean check tied to an application state.
 * Tables are passed as a string-keyed map of DbGroup lists, the shape
 * BackupHeader.GetCompanyGroups returns.
 */
using System;
using System.Collections.Generic;

using BD;
using DB;
using DB.Enums;

namespace Backups {
    interface DbBackup {
        void GenerateBackup(string path, Dictionary<string, List<DbGroup>> tables);

        void RestoreBackup(string path, Dictionary<string, List<DbGroup>> tables);

        void AddNewAutomaticBackup(string name, Dictionary<string, List<DbGroup>> tables, string path, ApplicationState atStart, BackupFrecuency frecuency, List<System.DayOfWeek> days, MomentOfTheMonth momentOfMonth);

        void DelAutomaticBackup(string name);

        bool checkIfBackup(ApplicationState atStart);
    }
}
