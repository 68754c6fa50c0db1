/*
 * Writes the records loaded from a backup as SQL script files instead of executing them, and
 * adapts them for the target software chosen at construction. The constructor plugs filter methods
 * into the delegates inherited from Backup, which can drop or amend each row and configuration.
 * The Do...Action overrides turn what passes into query text appended to a ScriptBuilder. The
 * ApplyClearTableCriteria overrides decide which tables are emptied, once each. The builder is
 * created per company in InternalInitializeCompanyStuff and is finished, disposed and optionally
 * compressed in BackupRestoredFinishedStuff.
 */
using BD;
using CommonData;
using CommonData.CodeLenghts;
using CommonData.Class;
using CommonData.Punches;
using CommonData.PushSDK.BioData;
using ExtensionMethods;
using Microsoft.Deployment.Compression;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelneBex.Database.SystemTables;
using _BD_ = BD;
using _CommonData_ = CommonData;
using _SystemType = Shared.Common.SoftwareType;
using _DbGroup = BD.DbGroup;

namespace Backups
{
    public partial class ScriptBackup : Backup
    {
        /// <summary>
        /// Decides which adaptations the hooks apply and which default punches settings are loaded.
        /// Only Enterprise gets filtering, and only ElsafenHR and Enterprise are accepted.
        /// </summary>
        private SoftwareType m_targetSoftware;
        /// <summary>
        /// When set, ClearTable deletes directly in the database. When null, clearing is written
        /// into the script as a delete statement.
        /// </summary>
        private BD.DbSettings m_settings;
        private string m_companyId;
        private Backups.Classes.ScriptBuilder m_scriptBuilder;
        private bool m_checkVersions;
        private bool m_mustCompress;
        /// <summary>
        /// Tables cleared so far in this run, so that each table is cleared at most once however
        /// many rows or configurations reach ApplyClearTableCriteria.
        /// </summary>
        private List<_BD_.DbTable> m_clearedTables;
        /// <summary>
        /// Terminal codes recorded from TerminalsTable rows; a TerminalsLogTable row passes only if
        /// its code is in this list.
        /// </summary>
        private List<string> m_devices;
        private List<string> m_employees;
        /// <summary>
        /// Default punches settings for the target software, merged into incoming PunchesSettings
        /// configurations.
        /// </summary>
        private _CommonData_.Punches.PunchesSettingsInfo m_punchesSettings;

        /// <summary>
        /// A companyId argument takes precedence over settings.CompanyId, and with both null the id
        /// stays null. GetPunchesSettingsForTargetSoftware runs last because it reads m_companyId.
        /// It throws for any target other than ElsafenHR or Enterprise, so no instance can be built
        /// for other targets.
        /// </summary>
        private ScriptBackup(SoftwareType targetSoftware, string companyId, BD.DbSettings settings, BD.DbManagerBase manager, string workingDirectory = null, bool checkVersions = true, bool mustCompress = false)
            : base(manager, workingDirectory)
        {
            this.m_targetSoftware = targetSoftware;
            this.m_settings = settings;
            m_companyId = companyId ?? m_settings?.CompanyId;
            m_checkVersions = checkVersions;
            m_mustCompress = mustCompress;
            // Hooks the filtering and amending methods below into the inherited delegates.
            m_groupKeyValueAction = ApplyGroupKeyValueActions;
            m_groupsKeysValueAction = ApplyGroupsKeysValueActions;
            m_keyValueAction = ApplyKeyValueActions;
            m_keysValuesAction = ApplyKeysValuesActions;
            m_tableDataAction = ApplyTableDataAction;
            m_clearedTables = new List<_BD_.DbTable>();
            m_devices = new List<string>();
            m_employees = new List<string>();
            m_punchesSettings = GetPunchesSettingsForTargetSoftware();
        }

        /// <summary>
        /// Overload for callers with database settings; the company id is taken from them.
        /// </summary>
        public ScriptBackup(SoftwareType targetSoftware, BD.DbSettings settings, BD.DbManagerBase manager, string workingDirectory = null, bool checkVersions = true, bool mustCompress = false)
            : this(targetSoftware, null, settings, manager, workingDirectory, checkVersions, mustCompress) { /* Empty */ }

        /// <summary>
        /// Overload without settings: clearing goes into the script, and LoadSources passes null
        /// settings to GetCompanyConfiguration.
        /// </summary>
        public ScriptBackup(SoftwareType targetSoftware, string companyId, BD.DbManagerBase manager, string workingDirectory = null, bool checkVersions = true, bool mustCompress = false)
            : this(targetSoftware, companyId, null, manager, workingDirectory, checkVersions, mustCompress) { /* Empty */ }

        /// <summary>
        /// Accepts every single group configuration unchanged.
        /// </summary>
        private bool ApplyGroupKeyValueActions(GroupKeyValueTable table, CompanyGroupConfiguration config)
        {
            return true;
        }

        /// <summary>
        /// For Enterprise, lower-cases every entry's Nombre. For the user privileges table it also
        /// adds default auto_lines_emp, auto_lines_inc and geoloc_except entries for each group
        /// where MustAddGroup asks for them. The list is changed in place, and the result is always
        /// true.
        /// </summary>
        private bool ApplyGroupsKeysValueActions(GroupKeyValueTable table, List<CompanyGroupConfiguration> configs)
        {
            bool res = true;

            if (m_targetSoftware == SoftwareType.Enterprise)
            {
                configs.ForEach(c => c.ForEach(p => p.Nombre = p.Nombre.ToLower()));
                if (table is UserPrivilegesCompaniesTable)
                {
                    // ToList takes a snapshot of the distinct group keys, so inserting into
                    // configs inside the loop does not disturb this enumeration.
                    foreach (var group in configs.SelectMany(c => c.Select(p => p.Grupo)).Distinct().ToList())
                    {
                        // groups is a deferred query over configs, so each later MustAddGroup call
                        // and groups.Last() also sees entries inserted by earlier steps for the
                        // same group.
                        var groups = configs.Where(c => c.Any(p => p.Grupo == group));
                        if (MustAddGroup(groups, group, "auto_lines_emp", string.Empty))
                        {
                            // configs.First() cannot fail here, because the loop only runs when
                            // configs has at least one entry.
                            var config = CompanyGroupConfiguration.Create(table.CompanyField, configs.First().CompanyId, CommonData.Class.GroupConfiguration.Create(group, "auto_lines_emp", string.Empty));
                            // The new entry is inserted at the index of the group's last
                            // configuration, that is, just before it. For example, with that
                            // group's entries at indexes 2 and 5, the new one lands at 5 and the
                            // old one moves to 6.
                            configs.Insert(configs.IndexOf(groups.Last()), config);
                        }
                        if (MustAddGroup(groups, group, "auto_lines_inc", string.Empty))
                        {
                            var config = CompanyGroupConfiguration.Create(table.CompanyField, configs.First().CompanyId, CommonData.Class.GroupConfiguration.Create(group, "auto_lines_inc", string.Empty));
                            configs.Insert(configs.IndexOf(groups.Last()), config);
                        }
                        if (MustAddGroup(groups, group, "geoloc_except", false.ToStringExt()))
                        {
                            var config = CompanyGroupConfiguration.Create(table.CompanyField, configs.First().CompanyId, CommonData.Class.GroupConfiguration.Create(@group, "geoloc_except", false.ToStringExt()));
                            configs.Insert(configs.IndexOf(groups.Last()), config);
                        }
                    }
                }
            }

            bool MustAddGroup(IEnumerable<CompanyGroupConfiguration> groups, object k, string name, string value)
            {
                // SingleOrDefault throws InvalidOperationException when more than one
                // configuration of the group contains the name, so a name may appear at most once
                // per group.
                CompanyGroupConfiguration g = groups.SingleOrDefault(c => c.ContainsGroupName(k, name));
                return g == null ||
                        (g[k, name, "Valor"] == null && (string)g[k, name, "Valor"] != value);
            }

            return res;
        }

        /// <summary>
        /// Accepts every single company configuration unchanged.
        /// </summary>
        private bool ApplyKeyValueActions(KeyValueTable table, CompanyConfiguration config)
        {
            return true;
        }
        
        /// <summary>
        /// For Enterprise, returns false for the companies table and tops up punches settings with
        /// the defaults from m_punchesSettings. Every other table and target returns true.
        /// </summary>
        private bool ApplyKeysValuesActions(KeyValueTable table, List<CompanyConfiguration> configs)
        {
            bool res = true;
            if (m_targetSoftware == SoftwareType.Enterprise)
            {
                if (table is TelneBex.Database.SystemTables.CompaniesTable)
                {
                    res = false;
                }
                else if (table is Database.Enterprise.Company.PunchesSettings)
                {
                    // Entries are compared by their ToString text, so a default is added only when
                    // no incoming entry has the same text.
                    var configStr = configs.SelectMany(c => c.Select(b => b.ToString()));
                    var toInsert = m_punchesSettings.Configuration.Where(c => !configStr.Contains(c.ToString()));
                    // Added defaults take the company field and id of m_punchesSettings, not those
                    // of the incoming configurations.
                    if (toInsert.Any())
                        configs.AddRange(toInsert.Select(c =>
                                                     CompanyConfiguration.Create(m_punchesSettings.Configuration.CompanyField,
                                                                                 m_punchesSettings.Configuration.CompanyId, c)));
                }
            }
            return res;
        }

        /// <summary>
        /// For Enterprise, returns false for rows filtered out by table and code, rewrites terminal
        /// protocol values in place, and records terminal and employee codes. Any other target
        /// returns true for every row.
        /// </summary>
        private bool ApplyTableDataAction(DbTable table, DBColumn[] columns, object[] values)
        {
            bool res = true;
            if (m_targetSoftware == SoftwareType.Enterprise)
            {
                if (table is Database.Enterprise.Company.EventsTable || table is Database.Enterprise.Company.AccrualsTable)
                {
                    var codigoField = GetColumn(columns, "Codigo");
                    var code = (string)values[columns.IndexOf(codigoField)];
                    // A row passes only if its Codigo does not start with S or s, parses as an
                    // integer, and falls outside the 0..8 range checked by IsBetween. For example,
                    // "12" passes, while "5", "S01" and "A1" do not.
                    if (!(!code.StartsWith("S", StringComparison.InvariantCultureIgnoreCase) && 
                        int.TryParse(code, out int eventCode) && !eventCode.IsBetween(0, 8, true, true)))
                        res = false;
                }
                else if (table is Database.Enterprise.Company.EventsAccrualsTable)
                {
                    // The same rule as for events, applied to the IdIncidencia column.
                    var incidence = GetColumn(columns, "IdIncidencia");
                    var code = (string)values[columns.IndexOf(incidence)];
                    if (!(!code.StartsWith("S", StringComparison.InvariantCultureIgnoreCase) &&
                        int.TryParse(code, out int eventCode) && !eventCode.IsBetween(0, 8, true, true)))
                        res = false;
                }
                else if (table is Database.Enterprise.Company.EmployeeBioDataTable)
                {
                    var typeField = GetColumn(columns, "Tipo");
                    // Tipo is stored as text, so it is converted to int and then to BioDataType.
                    // Rows of any type other than UserPhoto pass at once.
                    var type = ((string)values[columns.IndexOf(typeField)]).ToInt().ParseEnum<BioDataType>();
                    if (type != BioDataType.UserPhoto) return true;
                    var algorithm = GetColumn(columns, "Algoritmo");
                    // Zkemkeeper no admite fotos
                    if ((string)values[columns.IndexOf(algorithm)] == "9")
                        res = false;
                }
                else if (table is Database.Enterprise.Company.TerminalsTable)
                {
                    var serialNumberField = GetColumn(columns, "NumeroSerie");
                    var serialNumber = (string)values[columns.IndexOf(serialNumberField)];
                    var enablePushField = GetColumn(columns, "EnablePush");
                    var protocolField = GetColumn(columns, "Protocolo");
                    if (string.IsNullOrEmpty(serialNumber))
                    {
                        // Si el número de serie es un campo vacío poner el campo False y 0
                        values[columns.IndexOf(enablePushField)] = false.ToStringExt();
                        values[columns.IndexOf(protocolField)] = 0.ToString();
                    }
                    else
                    {
                        // Según el valor del EnablePush en el destino, asignar el protocolo correspondiente
                        bool enablePush = ((string)values[columns.IndexOf(enablePushField)]).ToBool();
                        if (enablePush)
                        {
                            // Indicar modo Push (1)
                            values[columns.IndexOf(protocolField)] = 1.ToString();
                        }
                        else
                        {
                            // Indicar modo Polling (0)
                            values[columns.IndexOf(protocolField)] = 0.ToString();
                        }
                    }
                    // Every terminal row, whichever branch set its protocol, records its Codigo so
                    // that later log rows for that terminal pass.
                    var codeField = GetColumn(columns, "Codigo");
                    var code = (string)values[columns.IndexOf(codeField)];
                    m_devices.Add(code);
                }
                else if (table is Database.Enterprise.Company.TerminalsLogTable)
                {
                    var codeField = GetColumn(columns, "Codigo");
                    var code = (string)values[columns.IndexOf(codeField)];
                    // Log rows for terminals not seen earlier in this run return false. If the log
                    // table is handled before the terminals table, none of its rows pass.
                    if (!m_devices.Contains(code))
                        res = false;
                }
                else if (table is Database.Enterprise.Company.EmployeeTable)
                {
                    var codeField = GetColumn(columns, "Codigo");
                    var code = (string)values[columns.IndexOf(codeField)];
                    m_employees.Add(code);
                }
                else if (table is Database.Enterprise.Company.AttendancePeriodsTable ||
                         table is Database.Enterprise.Company.EmployeeStateTable ||
                         table is Database.Enterprise.Company.BiometryStateTable ||
                         table is Database.Enterprise.Company.TerminalsStateTable)
                {
                    // Rows of these period and state tables always return false.
                    res = false;
                }
            }
            return res;
        }

        /// <summary>
        /// Picks the default punches settings for the target. The company field comes from a
        /// PunchesSettings table built for the same target.
        /// </summary>
        private _CommonData_.Punches.PunchesSettingsInfo GetPunchesSettingsForTargetSoftware()
        {
            switch (m_targetSoftware)
            {
                case SoftwareType.ElsafenHR:
                    return PunchesSettingsInfo.DefaultsSELNOLIX(m_companyId, new Database.Enterprise.Company.PunchesSettings(m_targetSoftware).CompanyField);
                case _SystemType.Enterprise:
                    return PunchesSettingsInfo.DefaultsALDENOR(m_companyId, new Database.Enterprise.Company.PunchesSettings(m_targetSoftware).CompanyField);
                default:
                    throw new ArgumentException("Invalid target software", nameof(m_targetSoftware));
            }
        }

        /// <summary>
        /// Nothing is executed, so no transaction exists. The overrides below receive this null and
        /// do not use it.
        /// </summary>
        protected override IDB GetTransaction() { return null; /* not required */ }

        protected override bool SetupDatabaseAccordingToVersion(List<BackupRestoreInfo> tables, double backupVersion) { return true; /* not required */}

        protected override void InternalInitializeCompanyStuff(string code) { CreateScriptBuilder(code); }

        /// <summary>
        /// Finish is called before GetScripts so that the script set is complete, and the using
        /// block disposes the builder even if compression or deletion throws. With compression on,
        /// the scripts are packed into &lt;Name&gt;.zsf in BasePath, and the FullPath folder is
        /// then deleted recursively.
        /// </summary>
        protected override void BackupRestoredFinishedStuff()
        {
            using (m_scriptBuilder)
            {
                m_scriptBuilder.Finish();
                if (m_mustCompress)
                {
                    IList<string> files = m_scriptBuilder.GetScripts().ToList();
                    var fi = new DirectoryInfo(m_scriptBuilder.FullPath);
                    string filePath = Path.Combine(m_scriptBuilder.BasePath, m_scriptBuilder.Name + ".zsf");
                    Compress(files, filePath, CompressionLevel.Max);
                    Directory.Delete(m_scriptBuilder.FullPath, true);
                }
            }
        }

        /// <summary>
        /// Appends the insert-or-update statements for the group configuration to the script
        /// instead of running them; res is left untouched.
        /// </summary>
        protected override void DoGroupKeyValueTableAction(GroupKeyValueTable table, CompanyGroupConfiguration groupKeyValueClause, IDB transaction, ref bool res)
        {
            m_manager.GetInsertOrUpdateSQL(table, groupKeyValueClause).ForEach(query => m_scriptBuilder.AddScript(table, query));
        }

        /// <summary>
        /// Same as above, for key-value configurations.
        /// </summary>
        protected override void DoKeyValueTableAction(BD.KeyValueTable table, CompanyConfiguration keyValueClause, IDB transaction, ref bool res)
        {
            m_manager.GetInsertOrUpdateSQL(table, keyValueClause).ForEach(query => m_scriptBuilder.AddScript(table, query));
        }

        /// <summary>
        /// Scripts one insert-or-update statement per row.
        /// </summary>
        protected override void DoCommonTableAction(DbTable table, string tableName, string[] fields, string[] values, string condition, IDB transaction, ref bool res)
        {
            string query = IDB.GetInsertOrUpdateQuery(tableName, fields, values, condition);
            m_scriptBuilder.AddScript(table, query);

            // For employees, a second statement adds the employee to group all in the
            // employees-groups table, named for m_companyId and the manager's current version. It
            // uses the value of the field named Codigo, matched case-insensitively, and is added
            // under the employee table.
            if (table is Database.Enterprise.Company.EmployeeTable)
            {
                // Insertar siempre en grupo 'todos' a los empleados en script
                var empGroupTable = m_manager.GetTable<Database.Enterprise.Company.EmployeesGroupsTable>().GetVersionFullTableName(m_companyId, m_manager.CurrentVersion);
                var empGroupFields = new string[] { "IdEmpleado", "IdGrupo" };
                var empGroupValues = new string[] { values[fields.FindIndex(c=> c.Equals("Codigo", StringComparison.InvariantCultureIgnoreCase))], "all" };
                query = IDB.GetInsertOrUpdateQuery(empGroupTable, empGroupFields, empGroupValues);
                m_scriptBuilder.AddScript(table, query);
            }
        }

        /// <summary>
        /// Bulk inserts produce no script and report zero rows.
        /// </summary>
        protected override int DoBulkInsertAction(DbTable table, Tuple<DBColumn[], List<object[]>> commonClauses, string companyId, double backupVersion, IDB transaction, ref bool res)
        { return 0; }

        /// <summary>
        /// Image fields are scripted through IDB.GetImageQuery with the given where clause.
        /// </summary>
        protected override void DoImageFieldAction(DbTable table, string tableName, Image image, string imageField, string whereClause, IDB transaction, ref bool res)
        {
            string query = IDB.GetImageQuery(image, tableName, imageField, whereClause);
            m_scriptBuilder.AddScript(table, query);
        }

        // The script's key values are quoted as IDB.GetInsertOrUpdateQuery writes its values.
        protected override string SqlLiteral(object value) { return value?.ToString().Replace("'", "''"); }

        /// <summary>
        /// Reports success without recording any version.
        /// </summary>
        protected override bool UpdateVersion(string destCompanyId, string companyName, double backupVersion) { return true; }

        /// <summary>
        /// Filters run before the optional version check, which compares the backup header with the
        /// version stored for the company in the database.
        /// </summary>
        protected override List<BackupRestoreInfo> LoadSources(string path, params BD.DbGroup[] groupsToProcess)
        {
            var sources = base.LoadSources(path, groupsToProcess);

            ApplyFilters(sources);

            if (m_checkVersions)
            {
                var companyConfiguration = m_manager.GetCompanyConfiguration(m_settings);
                // The current version comes from the Valor of the UltimaVersion entry. A missing
                // configuration, entry or value yields null and throws ArgumentNullException.
                double? currentVersion = companyConfiguration?["UltimaVersion", "Valor"]?.ToString()?.ToDouble();
                if (!currentVersion.HasValue)
                    throw new ArgumentNullException(nameof(currentVersion));

                // Both versions are compared as text with three decimals, so tiny differences
                // vanish. For example, 3.2 and 3.2004 both give "3.200" and pass, while 3.2 and
                // 3.21 fail.
                string headerVersion = m_headerInfo.Version.ToString("#0.000");
                string backupVersion = currentVersion.Value.ToString("#0.000");

                if (!string.Equals(headerVersion, backupVersion))
                    throw new InvalidOperationException($"Backup   Version: '{headerVersion}'{Environment.NewLine}Expected Version: '{backupVersion}'");

                // On a match, the manager's client version is set to the database's current
                // version.
                m_manager.ClientVersion = currentVersion.Value;
            }

            return sources;
        }

        /// <summary>
        /// Plain tables by version and group configurations are never cleared by this class.
        /// </summary>
        protected override void ApplyClearTableCriteria(string companyId, DbTable table, double version) { return; /* not required */ }

        protected override void ApplyClearTableCriteria(string companyId, GroupKeyValueTable table, _CommonData_.Class.CompanyGroupConfiguration groupConfiguration) { return; /* not required */ }

        /// <summary>
        /// Only the Enterprise PunchesSettings table is cleared, and only on the first
        /// configuration that reaches it.
        /// </summary>
        protected override void ApplyClearTableCriteria(string companyId, KeyValueTable table, CompanyConfiguration companyConfiguration)
        {
            if (IsClearedTable(table)) return;

            bool clearTable = false;
            if (m_targetSoftware == SoftwareType.Enterprise)
            {
                if (table is Database.Enterprise.Company.PunchesSettings)
                {
                    clearTable = true;
                }
            }

            if (clearTable) ClearTable(companyId, table);
        }

        /// <summary>
        /// For Enterprise, clears a table either unconditionally (day types, internal event codes,
        /// terminal function keys, users) or when the row's key column holds the all-zero default
        /// code. Either way, each table is cleared at most once.
        /// </summary>
        protected override void ApplyClearTableCriteria(string companyId, DbTable table, DBColumn[] columns, object[] values)
        {
            if (IsClearedTable(table)) return;

            bool clearTable = false;
            if (m_targetSoftware == SoftwareType.Enterprise)
            {
                DBColumn? code = null;
                object defaultValue = null;
                if (table is Database.Enterprise.Company.CalendarTable ||
                    table is Database.Enterprise.Company.CalendarGenerationTable ||
                    table is Database.Enterprise.Company.CalendarHolidaysTable)
                {
                    code = GetColumn(columns, "IdCalendario");
                    // The default code is an empty string padded with '0' to the key length; for
                    // example, a length of 4 gives "0000".
                    defaultValue = string.Empty.PadLeft(CodeLengths.CalendarId, '0');
                }
                else if (table is Database.Enterprise.Company.WorkdaysTable)
                {
                    code = GetColumn(columns, "Codigo");
                    defaultValue = string.Empty.PadLeft(CodeLengths.WorkdayId, '0');
                }
                else if (table is Database.Enterprise.Company.WorkdayRotative)
                {
                    code = GetColumn(columns, "IdHorarioPadre");
                    defaultValue = string.Empty.PadLeft(CodeLengths.WorkdayId, '0'); ;
                }
                else if (table is Database.Enterprise.Company.ProfilesTable ||
                    table is Database.Enterprise.Company.CalendarProfilesTable)
                {
                    code = GetColumn(columns, "Codigo");
                    defaultValue = string.Empty.PadLeft(CodeLengths.ProfileId, '0'); ;
                }
                else if (table is Database.Enterprise.Company.ProfilesAccessTable ||
                         table is Database.Enterprise.Company.PayrollCompensationTable ||
                         table is Database.Enterprise.Company.ProfilesMiscTable)
                {
                    code = GetColumn(columns, "IdPerfil");
                    defaultValue = string.Empty.PadLeft(CodeLengths.ProfileId, '0'); ;
                }
                else if (table is Database.Enterprise.Company.Departments)
                {
                    code = GetColumn(columns, "Codigo");
                    defaultValue = string.Empty.PadLeft(CodeLengths.DepartmentId, '0'); ;
                }
                else if (table is Database.Enterprise.Company.DayTypeTable ||
                         table is Database.Enterprise.Company.EventInternalCode ||
                         table is Database.Enterprise.Company.TerminalsFunctionKeysTable ||
                         table is UsersTable)
                {
                    clearTable = true;
                }
                // Equals(object, object) matches only when the row value is a string equal to the
                // padded default. Any other type or length leaves the table alone.
                if (code.HasValue && defaultValue != null && Equals(values[columns.IndexOf(code.Value)], defaultValue))
                {
                    clearTable = true;
                }
            }

            if (clearTable) ClearTable(companyId, table);
        }

        private bool IsClearedTable(DbTable table)
        {
            return m_clearedTables.Any(t => t == table);
        }

        /// <summary>
        /// With settings, deletes all rows of the versioned table directly under a snapshot
        /// transaction. It commits on success and rolls back if the delete or the commit fails.
        /// Without settings, it writes a delete statement into the script instead. In both cases
        /// the table is recorded as cleared, whatever res is, so it is not tried again.
        /// </summary>
        private void ClearTable(string companyId, DbTable table)
        {
            bool res;
            string tableName = table.GetVersionFullTableName(companyId, m_manager.CurrentVersion);
            if (m_settings != null)
            {
                using (TELVORIA transaction = TELVORIAProvider.GetTELVORIA(m_settings, IsolationLevel.Snapshot, false, true, "ClearTable"))
                {
                    res = transaction.TransactionDelete(tableName);
                    if (res) res = transaction.CommitTransaction();
                    if (!res) transaction.RollbackTransaction();
                }
            }
            else
            {
                var query = IDB.GetDeleteQuery(tableName);
                m_scriptBuilder.AddScript(table, query);
            }
            m_clearedTables.Add(table);
        }

        protected override void CommitOrRollback(IDB transaction, bool doCommit, ref bool res) { return; /* not required */ }

        protected override void ValidateTableColumns(string versionTableName, ref DBColumn[] tupleColumns) { return; /* not required */ }

        /// <summary>
        /// Names the builder "&lt;Code&gt;-&lt;Name&gt;" from the header's company info and roots
        /// it in the folder that contains the header's Path.
        /// </summary>
        private void CreateScriptBuilder(string code)
        {
            var bc = m_headerInfo.GetCompanyInfo(code);
            string companyIdAndName = $"{bc.Code}-{bc.Name}";
            this.m_scriptBuilder = new Backups.Classes.ScriptBuilder(companyIdAndName, Path.GetDirectoryName(m_headerInfo.Path));
        }
    }
}
