/*
 * Writes company data to a CAB archive and restores it back into the database. On backup,
 * GenerateBackup calls BackupCompany for each company. Each company gets a temporary file where
 * BackupGroup and WriteData store every table as a "Tabla:" line followed by one line per row. In
 * each row, control character 2 joins a field to its value and control character 1 ends each pair.
 * SetHeader then writes an XML header and Compress packs all files. On restore, LoadHeader unpacks
 * the archive and RestoreCompanyFromBackup finds each table block; RestoreTableData parses its
 * rows into buffered clauses that RestoreData writes in one transaction per buffer. Subclasses
 * hook in through the protected delegate fields and virtual methods, and progress is reported
 * through the events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BD;
using CommonData.Class;
using Backups.Texts;
using Microsoft.Deployment.Compression;
using Microsoft.Deployment.Compression.Cab;
using System.Xml;
using Shared.Common;
using Shared.Common.Exceptions;
using System.Xml.Linq;
using System.Drawing;
using ExtensionMethods;
using Shared.Common.Extensions;
using System.Drawing.Imaging;
using Database.Enterprise.Company;
using DB.Clases;
using System.Linq;
using Company = TelneBex.Database.SystemTables.CompaniesTable;
using User = TelneBex.Database.SystemTables.UsersTable;
using UserPrivilegesCompanies = TelneBex.Database.SystemTables.UserPrivilegesCompaniesTable;
using UserPrivilegesTerminal = TelneBex.Database.SystemTables.UsersPrivilegesTerminalsTable;
using Backups.Model;

namespace Backups
{
    /// <summary>
    /// Classe interna que te la funcionalitat de <see cref="IBackup"/>.
    /// </summary>
    public abstract class Backup
    {
        #region File names 
        /// <summary>
        /// Working directory for the temporary files and for the unpacked archive. Paths are built
        /// by plain concatenation (DIRECTORYTMP + HEADER), so the value must end with a directory
        /// separator; Path.GetTempPath already returns one.
        /// </summary>
        private readonly string DIRECTORYTMP;
        /// <summary>
        /// Name of the XML header file. GenerateBackup adds it to the archive list first and
        /// SetHeader writes it once every company is done.
        /// </summary>
        private const string HEADER = "header.mel";        
        /// <summary>
        /// Each company's data file is named company code + this extension. The same name is
        /// written into the header's FileName attribute, and RestoreCompanyFromBackup looks the
        /// file up through that attribute.
        /// </summary>
        private const string TMP_EXTENSION = ".mel";
        #endregion

        private const bool FilterGroups = false;
        private const bool FilterTables = false;

        /// <summary>
        /// Ends each field/value pair, so each row line ends with it, and a line holding only this
        /// character closes a table block. Readers loop while Peek() &gt; 1, so they stop at that
        /// closing line (next char code 1) or at end of file (-1).
        /// </summary>
        private const char splitter = (char)1;
        /// <summary>
        /// Separates a field name from its value inside a pair; readers split each pair on it and
        /// skip pieces that do not give exactly two parts.
        /// </summary>
        private const char asignation = (char)2;

        /// <summary>
        /// Returns false for every table, so RestoreCompanyFromBackup never skips a requested group
        /// because of this predicate.
        /// </summary>
        private readonly static Func<DbTable, bool> IgnoreGroup = t => false;

        /// <summary>
        /// Returns false for every table; its result reaches RestoreTableData as ignoreTable, where
        /// true would make the rows be read and dropped.
        /// </summary>
        private readonly static Func<DbTable, bool> IgnoreTable = t => false;

        private readonly static DbGroup[] GroupsFilter = { DbGroup.ReportTemplates };
        private readonly static Type[] TablesFilter = { typeof(AttendancePhotosTable) };

        /// <summary>
        /// Constructor de la classe
        /// </summary>
        /// <param name="manager">Gestor de la base de dades</param>
        /// <param name="workingDirectory">Directori de treball</param>
        protected Backup(BD.DbManagerBase manager, string workingDirectory)
        {
            // The manager supplies table metadata, company configuration and the current and
            // client versions used throughout backup and restore.
            m_manager = manager;
            // A null working directory falls back to the system temp folder.
            DIRECTORYTMP = workingDirectory ?? Path.GetTempPath();
        }

        protected BD.DbManagerBase m_manager;
        /// <summary>
        /// Set by UnpackBackup after the first extraction and never cleared, so LoadHeader followed
        /// by RestoreBackUp unpacks the archive once per instance.
        /// </summary>
        private bool m_extractComplete;

        #region Events

        /// <summary>
        /// The three handler types carry progress, completion and failure payloads for the events
        /// below.
        /// </summary>
        public delegate void BackupFinishHandler(object sender, BackupFinishEventArgs e);

        public delegate void BackupFailedHandler(object sender, BackupFailedEventArgs e);

        public delegate void BackupProgressHandler(object sender, BackupProgressEventArgs e);

        /// <summary>
        /// Execute per cada pas de generació del backup 
        /// </summary>
        public event BackupProgressHandler BackupProgressCompany;

        /// <summary>
        /// Execute per cada pas de generació del backup 
        /// </summary>
        public event BackupProgressHandler BackupProgressGroup;

        /// <summary>
        /// Execute per cada pas de generació del backup 
        /// </summary>
        public event BackupProgressHandler BackupProgressTable;

        /// <summary>
        /// Execute per cada pas de generació del backup 
        /// </summary>
        public event BackupProgressHandler BackupProgress;

        /// <summary>
        /// Execute quan es finalitza el procés de generació del backup
        /// </summary>
        public event BackupFinishHandler BackupProgressFinished;

        /// <summary>
        /// Execute quan es produeix una excepció durant el procés de generació del backup
        /// </summary>
        public event BackupFailedHandler BackupProgressFatalError;

        #endregion

        #region Delegates

        /// <summary>
        /// The restore hooks: RestoreData calls them before saving a clause, and returning false
        /// skips that save. A null delegate counts as true.
        /// </summary>
        protected delegate bool GroupKeyValueAction(
            GroupKeyValueTable table,
            CompanyGroupConfiguration config);

        protected delegate bool GroupsKeysValueAction(
            GroupKeyValueTable table,
            List<CompanyGroupConfiguration> config);

        protected delegate bool KeyValueAction(
            KeyValueTable table,
            CompanyConfiguration config);

        protected delegate bool KeysValuesAction(
            KeyValueTable table,
            List<CompanyConfiguration> configs);

        protected delegate bool TableDataAction(
            DbTable table,
            DBColumn[] columns,
            object[] values);

        #endregion

        /// <summary>
        /// Hook fields read by RestoreData; a subclass sets them to veto or handle individual
        /// configurations or rows itself.
        /// </summary>
        protected GroupKeyValueAction m_groupKeyValueAction;
        protected GroupsKeysValueAction m_groupsKeysValueAction;
        protected KeyValueAction m_keyValueAction;
        protected KeysValuesAction m_keysValuesAction;
        /// <summary>
        /// When this returns false for a row, RestoreData counts the row as processed without
        /// writing it.
        /// </summary>
        protected TableDataAction m_tableDataAction;
        /// <summary>
        /// Filled by LoadHeader; Header, LoadSources, RestoreBackUp and RestoreCompanyFromBackup
        /// all read it, so LoadHeader must run before them.
        /// </summary>
        protected BackupHeader m_headerInfo;

        /// <summary>
        /// Retorna si la operació es complerta
        /// </summary>
        public bool IsComplete { get; set; }

        /// <summary>
        /// Header del backup
        /// </summary>
        public BackupHeader Header => m_headerInfo;

        /// <summary>
        /// Actualitza la versió d'una empresa.
        /// </summary>
        protected abstract bool UpdateVersion(
            string destCompanyId,
            string companyName,
            double backupVersion);

        /// <summary>
        /// Binary columns are left out of PrepareQuery inserts and out of the bulk insert column
        /// list.
        /// </summary>
        private bool Binary(DBColumn c)
        {
            return c.DataType == DbType.Binary;
        }

        private bool NotBinary(DBColumn c)
        {
            return !Binary(c);
        }

        /// <summary>
        /// Restored row values can hold Image objects; RestoreData writes these through
        /// DoImageFieldAction instead of as plain insert values.
        /// </summary>
        private bool IsImage(object o)
        {
            return o is Image;
        }

        /// <summary>
        /// Retorna un valor que indica si en <paramref name="o"/> hi ha alguna imatge.
        /// </summary>
        private bool IsAnyImage(IEnumerable<object> o)
        {
            // RestoreData applies this to every buffered row, so one image anywhere in the buffer
            // turns off the bulk insert for that whole buffer.
            return o.Any(IsImage);
        }

        #region Public Functions

        /// <summary>
        /// Retorna una llista amb tots els grups sense cap condició 
        /// </summary>
        private DbGroup[] NoneGroups = new DbGroup[0];
        /// <summary>
        /// Retorna una llista amb tots els grups excepte els que te la condició "BulkInsertInCopy"
        /// </summary>
        private DbGroup[] NotBulkInsertGroups = { DbGroup.Calendars };


        /// <summary>
        /// Integer division truncates: iteration 2 of total 3 gives 66, and 3 of 3 gives 100. A
        /// total of zero throws DivideByZeroException.
        /// </summary>
        private int CalculatePercentage(int iteration, int total)
        {
            return iteration * 100 / total;
        }

        /// <summary>
        /// Escapa un valor per a escriure'l dins d'un literal SQL entre cometes simples, com el llegeix el servidor actual.
        /// </summary>
        protected virtual string SqlLiteral(object value)
        {
            // The value is turned into text with ToString before escaping, and a null value gives
            // a null string. RestoreData uses this to build the WHERE clauses for image updates.
            // Subclasses can override it to escape for another server.
            return IDB.EscapeLiteral(value?.ToString());
        }

        /// <summary>
        /// Obté el nom de l'empresa a partir del codi de la mateixa
        /// </summary>
        /// <param name="code">Codi de la companyia a consultar</param>
        /// <param name="description">Descripció de la companyia</param>
        /// <returns>Retorna el nom de la companyia</returns>
        private bool LoadCompanyName(string code, out string description)
        {
            // Reads the company's Descripcion entry; description is null when the company has no
            // configuration or no such entry.
            var cfg = m_manager.GetCompanyConfiguration(code);
            description = cfg?["Descripcion", "Valor"]?.ToString();

            // Returns true in every case, and the description may still be null.
            return true;
        }

        /// <summary>
        /// Generació de la capçalera del backup.        
        /// </summary>
        /// <param name="bckpVersion">Versió del backup</param>
        /// <param name="path">path del fitxer de capçalera a generar</param>
        /// <param name="listBackuped">Estructura de dades amb la informació de les empreses i les taules backupejades.</param>
        /// <param name="isComplete">Ha de ser un backup complert?</param>
        private void SetHeader(
            double bckpVersion,
            string path,
            Dictionary<string, Dictionary<DbGroup, List<string>>> listBackuped,
            bool isComplete)
        {
            // Version text is formatted in the current culture, then commas become dots, so 3,125
            // in a comma-decimal culture is written as "3.125".
            string version = bckpVersion.ToString().Replace(',', '.');

            XmlDocument xmlDoc = new XmlDocument();

            XmlNode root = xmlDoc.CreateElement("header");

            XmlNode file;
            XmlNode companyNode;
            XmlNode groupNode;
            XmlNode tableNode;

            XmlAttribute v = xmlDoc.CreateAttribute("Version");
            v.Value = version ?? "";

            XmlAttribute date = xmlDoc.CreateAttribute("Date");
            // Current date in the current culture's long date format.
            date.Value = DateTime.Now.ToLongDateString() ?? "";

            XmlAttribute n = xmlDoc.CreateAttribute("nFiles");
            // Counts the companies in listBackuped only; the system file and the header itself are
            // not included.
            n.Value = listBackuped.Count.ToString() ?? "";

            XmlAttribute nc;
            XmlAttribute nr;

            XmlAttribute cp = xmlDoc.CreateAttribute("Complete");
            cp.Value = isComplete.ToString();

            root.Attributes.Append(v); //Versió
            root.Attributes.Append(date); //Data de creació
            root.Attributes.Append(n); //Número d'arxius backupejats
            root.Attributes.Append(cp);

            // Each company becomes a File element with FileName = code + .mel, holding a Company
            // element with Code and Name, then one child per group and one grandchild per table.
            foreach (KeyValuePair<string, Dictionary<DbGroup, List<string>>> fileEntry in listBackuped)
            {
                file = xmlDoc.CreateElement("File");
                XmlAttribute nm = xmlDoc.CreateAttribute("FileName");
                nm.Value = $"{fileEntry.Key}{TMP_EXTENSION}";
                file.Attributes.Append(nm);

                companyNode = xmlDoc.CreateElement("Company");
                XmlAttribute cod = xmlDoc.CreateAttribute("Code");
                cod.Value = fileEntry.Key;
                companyNode.Attributes.Append(cod);

                nr = xmlDoc.CreateAttribute("Name");
                // The description from LoadCompanyName becomes the Name attribute and may be null.
                if (!LoadCompanyName(cod.Value, out string descr))
                {
                    MessageBox.Show(BD.IDB.Err.Description, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                nr.Value = descr;
                companyNode.Attributes.Append(nr);

                foreach (KeyValuePair<DbGroup, List<string>> tables in fileEntry.Value)
                {
                    // The group element is named after the DbGroup enum member, and table elements
                    // after table names, so these names must be valid XML element names.
                    groupNode = xmlDoc.CreateElement(tables.Key.ToString());

                    XmlAttribute ntab = xmlDoc.CreateAttribute("nTables");
                    ntab.Value = tables.Value.Count.ToString();
                    groupNode.Attributes.Append(ntab);

                    // Entries come from BackupGroup as "name;count" strings and are sorted with
                    // the default string comparer. For example, "employees;120" becomes element
                    // employees with nRegs="120".
                    foreach (var tableEntry in tables.Value.OrderBy(t => t))
                    {
                        string[] tableCount = tableEntry.Split(';');
                        var tableName = tableCount.ElementAt(0);
                        var count = tableCount.ElementAt(1);

                        tableNode = xmlDoc.CreateElement(tableName);
                        nc = xmlDoc.CreateAttribute("nRegs");
                        nc.Value = count;
                        tableNode.Attributes.Append(nc);
                        groupNode.AppendChild(tableNode);
                    }

                    companyNode.AppendChild(groupNode);
                }
                file.AppendChild(companyNode);
                root.AppendChild(file);
            }

            // Only complete backups get a System element naming system.mel; RestoreBackUp restores
            // system data only when the header says complete.
            if (isComplete)
            {
                file = xmlDoc.CreateElement("System");
                XmlAttribute nm = xmlDoc.CreateAttribute("SystemFile");
                nm.Value = "system.mel";
                file.Attributes.Append(nm);
                root.AppendChild(file);
            }

            xmlDoc.AppendChild(root);
            // Written straight to the given path in the working directory, which GenerateBackup
            // has already placed in the archive list.
            xmlDoc.Save(path);
        }

        /// <summary>
        /// Genera un fitxer amb la informació de les dades d'administrador del sistema.
        /// </summary>
        private bool BackupSystemData(string tmpSystemData)
        {
            // Finds the "users" table in the System group. If no table has that name, usersTable
            // stays null and the query below throws; GenerateBackup's catch reports that as a
            // fatal error.
            DbTable usersTable = null;
            var tables = new List<DbTable>(m_manager.GetTablesByGroup(DbGroup.System));
            for (int i = 0; i < tables.Count; i++)
            {
                if (tables[i].TableName == "users")
                {
                    usersTable = tables[i];
                    break;
                }
            }

            var duplicates =
                from column in usersTable.Columns
                group column by column.Name into g
                where g.Count() > 1
                select g.First().Name;

            var countDups = duplicates.Count();
           
            // Boolean and obsolete columns of users are the candidates to leave out of system.mel.
            var ignoreColumns = from column in usersTable.Columns
                 where column.DataType == DbType.Boolean || column.IsObsolete
                 select column.Name;          

            ignoreColumns = ignoreColumns.TakeWhile(x => !duplicates.Contains(x)).ToArray();
           
            return WriteBackupSystemData(ignoreColumns.ToArray());
        }

        private bool WriteBackupSystemData(string[] columnsToIgnore)
        {
            // Same path that GenerateBackup adds to the archive list; the StreamWriter overwrites
            // any earlier file there.
            StreamWriter tmpFile = new StreamWriter(DIRECTORYTMP + "system.mel");
            // Only rows flagged root or template go to system.mel; WriteData leaves root rows out
            // of the company copies of users.
            var admin = IDB.Create("SELECT * FROM users WHERE root='1' OR template='1'");
            var currentField = string.Empty;
            bool hasWrote;
            string value;
            while (admin.Read())
            {
                value = string.Empty;
                hasWrote = false;
                // Each kept field is written as name, char 2, value, char 1. A row with id 5 and
                // name x gives "id<2>5<1>name<2>x<1>". Ignored fields and empty values are not
                // written at all, so restore sees those columns as absent.
                for (int i = 0; i < admin.FieldCount; i++)
                {    
                    var ignore = columnsToIgnore.ToArray();

                    currentField = admin.GetFieldName(i);

                    if (ignore.Contains(currentField))
                    {
                        continue;
                    }

                    value = ReadData(admin, currentField);
                    if (string.IsNullOrEmpty(value))
                    {
                        continue;
                    }

                    tmpFile.Write(currentField);
                    tmpFile.Write(asignation);
                    tmpFile.Write(value);
                    tmpFile.Write(splitter);
                    hasWrote = true;
                }
                // A row in which every field was skipped or empty produces no line.
                if (hasWrote)
                    tmpFile.WriteLine();
            }

            admin.CloseReader();

            // The closing line of char 1 is written only when the reader reported no errors.
            // Otherwise the method returns false, which GenerateBackup turns into an
            // ApplicationException.
            if (!admin.HasErrors)
            {
                tmpFile.WriteLine(splitter);
                tmpFile.Flush();
                tmpFile.Close();
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Maps a group to its localised display name for progress messages. Employees and
        /// EmployeeTables share one name, and any other group gives an empty string.
        /// </summary>
        public string GetGroupName(DbGroup group)
        {
            switch (group)
            {
                case DbGroup.AccessPunches:
                    return DB.Texts.TableNames.AccessPunches;
                case DbGroup.AttendancePunches:
                    return DB.Texts.TableNames.AttendancePunches;
                case DbGroup.Calendars:
                    return DB.Texts.TableNames.Calendars;
                case DbGroup.Center:
                    return DB.Texts.TableNames.Center;
                case DbGroup.Closure:
                    return DB.Texts.TableNames.Closure;
                case DbGroup.Department:
                    return DB.Texts.TableNames.Department;
                case DbGroup.Employees:
                case DbGroup.EmployeeTables:
                    return DB.Texts.TableNames.Employees;
                case DbGroup.Events:
                    return DB.Texts.TableNames.Events;
                case DbGroup.Logs:
                    return DB.Texts.TableNames.Logs;
                case DbGroup.Payroll:
                    return DB.Texts.TableNames.Payroll;
                case DbGroup.Petitions:
                    return DB.Texts.TableNames.Petitios;
                case DbGroup.Profiles:
                    return DB.Texts.TableNames.Profiles;
                case DbGroup.ReportTemplates:
                    return DB.Texts.TableNames.ReportTemplates;
                case DbGroup.Terminals:
                    return DB.Texts.TableNames.Terminals;
                case DbGroup.Workdays:
                    return DB.Texts.TableNames.Workdays;
                case DbGroup.System:
                    return DB.Texts.TableNames.System;
                case DbGroup.Visitors:
                    return DB.Texts.TableNames.Visitors;
                case DbGroup.AttendancePhotos:
                    return DB.Texts.TableNames.AttendancePhotos;
                case DbGroup.Company:
                    return DB.Texts.TableNames.Company;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Fa el backup de les dades amb l'estructura que existieix de la base de dades.                
        /// </summary>
        /// <param name="path">Path destí del backup</param>        
        /// <param name="tablesToBackup">Diccionari amb totes les empreses i les seves taules a restaurar.</param>
        /// <returns>Retorna un booleà amb el resultat de la operaó</returns>
        public bool GenerateBackup(string path, Dictionary<string, List<DbGroup>> tablesToBackup, bool complete)
        {
            // filePath is reused as a one-element array so the header path, and later each company
            // file, can be appended with AddRange.
            string[] filePath;
            var filesToCompress = new List<string>();
            var successTables = new Dictionary<string, Dictionary<DbGroup, List<string>>>();
            var failedTables = new Dictionary<string, Dictionary<DbGroup, List<string>>>();
            var successSystem = new List<string>();
            int percentage = 0;
            int companiesDone = 0;
            bool withErrors = false;
            // Starts at the application's current version and is lowered by each company's stored
            // version, so the header records the oldest version in the backup.
            double minVersion = m_manager.CurrentVersion;


            // The header path goes into the list first even though SetHeader writes the file only
            // after every company is done; packing happens later still, so the file exists by
            // then.
            string headerFilePath = DIRECTORYTMP + HEADER;
            filePath = new[] { headerFilePath };
            filesToCompress.AddRange(filePath);

            foreach (var entry in tablesToBackup)
            {
                // Reports the company as started with the percentage reached so far, 0 for the
                // first one.
                if (BackupProgressCompany != null) BackupProgressCompany(this,
                    new BackupProgressEventArgs(string.Format(BackupTexts.GeneratingCompanyBackup, entry.Key), percentage));

                // This is the same list object stored in tablesToBackup, so the groups
                // BackupCompany removes on failure also disappear from the caller's dictionary.
                var groups = entry.Value;

                string tmpFile = DIRECTORYTMP + entry.Key + TMP_EXTENSION;
                filePath = new[] { tmpFile };
                // Each company's lowest version is folded into minVersion, so the header gets the
                // minimum over all companies.
                bool companyBackedUp = BackupCompany(tmpFile, entry.Key, ref groups, out Dictionary<DbGroup, List<string>> companyBackupSuccess,
                                                                       out Dictionary<DbGroup, List<string>> companyBackupFailed, out double companyMinVersion);
                // Keeps the lower of the running minimum and this company's stored version.
                if (companyMinVersion < minVersion)
                    minVersion = companyMinVersion;

                // The company is recorded even when some groups failed; its dictionary holds only
                // the groups that succeeded.
                if (groups != null)
                    successTables.Add(entry.Key, companyBackupSuccess);

                // Any failed group marks the whole run as having errors and keeps that company's
                // failed tables for the finish event.
                if (companyBackupFailed.Count != 0)
                {
                    withErrors = true;
                    failedTables.Add(entry.Key, companyBackupFailed);
                }

                // The company file goes into the archive only when BackupCompany returned true,
                // meaning the file opened and at least one group succeeded.
                if (companyBackedUp)
                    filesToCompress.AddRange(filePath);

                companiesDone++;
                if (BackupProgressCompany != null)
                {
                    // Percentage after each finished company; with 3 companies this gives 33, 66
                    // and 100.
                    int donePercentage = CalculatePercentage(companiesDone, tablesToBackup.Count);
                    percentage = donePercentage;
                    BackupProgressCompany?.Invoke(this,
                        new BackupProgressEventArgs(string.Format(BackupTexts.GeneratingCompanyBackup, entry.Key), percentage));
                }
            }

            try
            {

                // Complete backups add the root and template users as system.mel. A failure throws
                // with the current database error text, and the catch below reports it.
                if (complete)
                {
                    var str = DIRECTORYTMP + "system.mel";
                    var filesP = new[] { str };
                    if (BackupSystemData(str))
                        filesToCompress.AddRange(filesP);
                    else
                        throw new ApplicationException(IDB.Err.Description);
                }
                // Written after the loop, so minVersion already covers every company.
                SetHeader(minVersion, headerFilePath, successTables, complete);
                // Packs the header, the company files and, if present, system.mel into the CAB at
                // path.
                Compress(filesToCompress, path, CompressionLevel.Min);

                // Still returns true when some groups failed; callers see those failures in the
                // finish event's dictionaries and withErrors flag.
                BackupProgressFinished?.Invoke(this,
                    new BackupFinishEventArgs(failedTables, successTables, withErrors));

                return true;
            }
            catch (Exception ex)
            {
                BackupProgressFatalError?.Invoke(this,
                    new BackupFailedEventArgs(ex.Message));

                withErrors = true;

                BackupProgressFinished?.Invoke(this,
                    new BackupFinishEventArgs(failedTables, successTables, withErrors));

                return false;

            }
        }

        /// <summary>
        /// Realitza el backup d'una empresa i guarda un fitxer com una taula d'un backup normal
        /// </summary>
        /// <param name="path">fitxer en el que es guardarà el backup de la taula</param>
        /// <param name="company">Identificador de la companyia</param>
        /// <param name="companyGroups">Grups de la companyia que s'han de backupejar</param>
        /// <param name="successGroups">Grups que s'han backupejat correctament i el número de taules que se li ha fet backup</param>
        /// <param name="failedGroups">Grups que no s'han pogut backupejar i les taules que no s'han backupejat correctament</param>
        /// <returns></returns>
        public virtual bool BackupCompany(string path, string company, ref List<DbGroup> companyGroups,
                                                        out Dictionary<DbGroup, List<string>> successGroups,
                                                            out Dictionary<DbGroup, List<string>> failedGroups, out double minVersion)
        {
            // The output dictionaries start empty, so callers can read them even when the file
            // cannot be opened.
            successGroups = new Dictionary<DbGroup, List<string>>();
            failedGroups = new Dictionary<DbGroup, List<string>>();
            StreamWriter file;
            // If the file cannot be opened, the method returns false with empty dictionaries and
            // minVersion left at the current version.
            bool res = FileManager.OpenFile(path, out file, false);
            int iterationIndex = 0;
            int iterationTotal = companyGroups.Count;
            int iterationInt = 0;
            minVersion = m_manager.CurrentVersion;
            if (res)
            {
                var cfg = m_manager.GetCompanyConfiguration(company);
                // Reads the company's stored version from its UltimaVersion entry. A missing
                // configuration or entry throws ArgumentNullException, which leaves
                // GenerateBackup's company loop unhandled.
                double version = cfg?["UltimaVersion", "Valor"]?.ToString().ToDouble() ??
                                 throw new ArgumentNullException(nameof(version));

                if (version < minVersion)
                    minVersion = version;

                // The first line names the company; restore looks only for "Tabla" lines, so this
                // line is passed over.
                file.WriteLine("Compañía:{0}", company);

                foreach (var entry in companyGroups)
                {
                    // The group start is reported with the percentage of groups done so far.
                    if (BackupProgressGroup != null)
                        BackupProgressGroup(this,
                            new BackupProgressEventArgs(string.Format(BackupTexts.GeneratingTableBackup, GetGroupName(entry)), iterationInt));

                    // The company's stored version chooses which table definitions BackupGroup
                    // writes.
                    if (!BackupGroup(file, company, version, entry,
                                    out List<string> tablesCounters))
                    {
                        failedGroups.Add(entry, tablesCounters);
                    }
                    else
                    {
                        successGroups.Add(entry, tablesCounters);
                    }
                    iterationIndex++;
                    if (BackupProgressGroup != null)
                    {
                        // Percentage of groups done; with 4 groups this gives 25, 50, 75 and 100.
                        iterationInt = CalculatePercentage(iterationIndex, iterationTotal);
                        BackupProgressGroup?.Invoke(this,
                            new BackupProgressEventArgs(string.Format(BackupTexts.GeneratingTableBackup, GetGroupName(entry)), iterationInt));
                    }
                }

                // Failed groups are removed from the caller's list. If none remain, the company
                // counts as not backed up and its file is left out of the archive.
                for (int j = 0; j < failedGroups.Count; j++)
                {
                    companyGroups.Remove(failedGroups.ElementAt(j).Key);
                }
                if (companyGroups.Count == 0) res = false;
                // The writer is closed only on the path where it was opened.
                file.Close();
                file.Dispose();
            }
            else
                res = false;
            return res;
        }

        /// <summary>
        /// Realitza el backup sobre totes les taules del grup passat com a paràmetre i les escriu en el fitxer tmp de destí del backup.
        /// </summary>
        /// <param name="sw">StreamWriter per a escriure en l'arxiu de destí del backup.</param>
        /// <param name="companyId">Nom de la companyia.</param>
        /// <param name="version">Versió del backup.</param>
        /// <param name="group">Grup de taules a realitzar el backup.</param>
        /// <param name="tablesCounters">llista de taules backupejades amb la quantitat de registres</param>
        /// <returns></returns>
        public virtual bool BackupGroup(StreamWriter sw, string companyId, double version,
            DbGroup group, out List<string> tablesCounters)
        {
            // Entries are added in table order as "name;count", and SetHeader later splits them on
            // ';'.
            tablesCounters = new List<string>();
            var result = true;
            // Tables of the group as defined at the company's version.
            var tables = m_manager.GetTablesByGroup(group, version).ToList();

            // The loop stops at the first table that fails, so later tables of the group are not
            // written. A table whose WriteData returned false still gets a counter entry; one that
            // threw does not.
            for (int i = 0; result && i < tables.Count; i++)
            {
                DbTable table = tables[i];
                if (BackupProgressTable != null)
                {
                    // Percentage reported before each table; 4 tables give 0, 25, 50 and 75, and
                    // the line after the loop reports 100.
                    var percentage = CalculatePercentage(i, tables.Count);
                    BackupProgressTable?.Invoke(this,
                        new BackupProgressEventArgs(GetGroupName(group), percentage));
                }
                try
                {
                    result = WriteData(sw, table, companyId, out string tableName, out long count);
                    tablesCounters.Add(string.Format("{0};{1}", tableName, count));
                }
                catch (Exception)
                {
                    result = false;
                }

            }

            BackupProgressTable?.Invoke(this,
                new BackupProgressEventArgs(GetGroupName(group), 100));
            if (result)
            {
                // Only a successful group flushes here; anything else still buffered is written
                // when BackupCompany closes the writer.
                sw.Flush();
            }
            return result;
        }

        /// <summary>
        /// Realitza el backup sobre una taula i ho guarda en el stream temporal del backup.
        /// </summary>
        /// <param name="file">Stream temporal on es guardaran les dades del backup</param>
        /// <param name="table">Taula a realitzar el backup</param>
        /// <param name="companyId">Identificador de la companyia</param>
        /// <param name="tableName">paràmtre sortida on es retorna el nom de la taula per a ficar en el header</param>
        /// <param name="count">paràmtre sortida amb la quantitat de registres que s'han guardat</param>
        /// <returns></returns>
        public virtual bool WriteData(StreamWriter file, DbTable table, string companyId, out string tableName, out long count)
        {
            var duplicates =
                from column in table.Columns
                group column by column.Name into g
                where g.Count() > 1
                select g.First().Name;

            var countDups = duplicates.Count();

            // Boolean and obsolete columns are the candidates to leave out of the data file; on
            // restore, RestoreTableData also drops Boolean columns from the expected set.
            var ignoreColumns =
                from column in table.Columns
                where column.DataType == DbType.Boolean || column.IsObsolete
                select column.Name;

            ignoreColumns = ignoreColumns.TakeWhile(x => !duplicates.Contains(x)).ToArray();

            // Builds the company-filtered, key-ordered SELECT and returns the table name it used.
            string selectQry = GetSqlQuery(table, companyId,
                out tableName);

            var db = IDB.Create(selectQry);

            // Reuses the query text from the first WHERE to the end, ORDER BY included, for the
            // count. For example, "... WHERE companyId = 'X' AND root = '0' ORDER BY id" becomes
            // "SELECT COUNT(*) FROM users WHERE ... ORDER BY id". Queries without WHERE count
            // every row.
            var whereIndex = selectQry.IndexOf("WHERE", StringComparison.Ordinal);
            var where = whereIndex != -1 ? $" {selectQry.Substring(whereIndex, selectQry.Length - whereIndex)}" : string.Empty;
            count = IDB.Scalar($"SELECT COUNT(*) FROM {tableName}{@where}");
            // Every occurrence of the company code is removed from the name, so "employees001" for
            // company "001" is stored as "employees". Restore matches this against the table name
            // at the backup version.
            tableName = tableName.Replace(companyId, string.Empty);
            // Marks the start of the table block that RestoreCompanyFromBackup searches for.
            file.WriteLine("Tabla:{0}", tableName);

            string val = null;
            var res = false;
            while (db.Read())
            {
                val = null;
                res = false;
                // Same row encoding as system.mel. The table is passed to ReadData so employee
                // photos can be re-encoded; empty values are not written.
                for (int j = 0; j < db.FieldCount; j++)
                {
                    var ignore = ignoreColumns.ToArray();

                    string currentField = db.GetFieldName(j);

                    if (ignore.Contains(currentField))
                    {
                        continue;
                    }

                    val = ReadData(db, currentField, table);
                    if (string.IsNullOrEmpty(val)) continue;

                    file.Write(currentField);
                    file.Write(asignation);
                    file.Write(val);
                    file.Write(splitter);
                    res = true;
                }
                if (res) file.WriteLine();
            }
            // The closing line is written even for an empty table, so restore always finds the end
            // of each block.
            file.WriteLine(splitter);
            db.CloseReader();
            // Success depends only on the reader's error flag; the count query's result does not
            // affect it.
            var result = !db.HasErrors;
            return result;
        }

        /// <summary>
        /// Comprimeix la llista d'arxius especificats a una ruta 
        /// </summary>
        /// <param name="files">Llista amb els arxius a comprimir</param>
        /// <param name="path">Path on es desarà l'arxiu comprimit</param>
        /// <param name="compressionLevel">Nivell de compressió</param>
        protected void Compress(IList<string> files, string path, CompressionLevel compressionLevel)
        {
            // Compression progress goes out on the company event at 0 at the start and 99 at the
            // end, with per-file byte progress sent to BackupProgress in between.
            BackupProgressCompany?.Invoke(this,
                    new BackupProgressEventArgs(BackupTexts.CompressingFiles, 0));

            // Creates the destination folder when it does not exist yet.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            // The source directory is null, so the file list holds full paths, which is how
            // GenerateBackup builds them.
            new CabInfo(path).PackFiles(null, files, null, compressionLevel, BackupProgressEventInternal);
            BackupProgressCompany?.Invoke(this,
                   new BackupProgressEventArgs(BackupTexts.CompressingFiles, 99));
        }

        /// <summary>
        /// Metode per gestionar el event de compressió dels arxius
        /// </summary>        
        /// <param name="u32_FolderPercent">percentatge de progres de la compressió</param>
        /// <returns></returns>
        int compression_evUpdateStatus(int u32_FolderPercent)
        {
            BackupProgressCompany?.Invoke(this,
                   new BackupProgressEventArgs(string.Empty, u32_FolderPercent));
            return 0;
        }

        /// <summary>
        /// Genera la consulta SELECT inicial a partir de l'última versió possible de la base de dades per a totes les taules.
        /// </summary>
        /// <param name="table">Taula a consultar.</param>
        /// <param name="companyId">Nom de la companyia.</param>
        /// <param name="tableName">Nom de la taula.</param>
        /// <returns>cadena de text amb la consulta sql que retornarà la informació de la taula</returns>
        private string GetSqlQuery(DbTable table, string companyId, out string tableName, bool isComplete = false)
        {
            // Full table name for the company at the client version, or version 0 when
            // ClientVersion is unset.
            tableName = table.GetVersionFullTableName(companyId, m_manager.ClientVersion ?? default);

            // The company code is escaped once and placed inside single quotes in every filtered
            // query below.
            string companyLiteral = IDB.EscapeLiteral(companyId);
            string where;

            switch (tableName)
            {
                // Privilege rows are limited to ids of users that belong to the company.
                case "privileges_terminals":
                case "privileges_companies":
                    where = $"SELECT * FROM {tableName} WHERE id IN (SELECT id FROM users WHERE companyId = '{companyLiteral}')";
                    break;
                // Here the privilege rows must match both the company code and a user id of that
                // company.
                case "privileges_users":
                    where = $"SELECT * FROM {tableName} WHERE Codigo = '{companyLiteral}' AND Grupo IN (SELECT id FROM users WHERE companyId = '{companyLiteral}')";
                    break;
                // Unless a complete copy is requested, users are limited to the company and root
                // users are left out; root users go to system.mel instead.
                case "users":
                    if (isComplete)
                        where = $"SELECT * FROM {tableName}";
                    else
                        where = $"SELECT * FROM {tableName} WHERE companyId = '{companyLiteral}' AND root = '0'";
                    break;
                // Company-level configuration tables are limited to the company's Codigo rows
                // unless a complete copy is requested.
                case "EMPRESAS":
                case "EMPRESA_CONFIGURACION":
                case "FICHAJES_CONFIGURACION":
                    if (isComplete)
                        where = $"SELECT * FROM {tableName}";
                    else
                        where = $"SELECT * FROM {tableName} WHERE Codigo = '{companyLiteral}'";
                    break;
                default:
                    where = $"SELECT * FROM {tableName}";
                    break;
            }

            // Primary key columns are taken at the current version. Ordering by them makes the row
            // order in the file repeatable; for example, keys Codigo and Fecha give " ORDER BY
            // Codigo,Fecha".
            var pkColumns = table.GetPkColumns(m_manager.CurrentVersion);
            if (pkColumns.Any())
            {
                string orderBy = string.Join(",",
                    from c in pkColumns
                    select c.Name
                );
                where = $"{where} ORDER BY {orderBy}";
            }

            return where;
        }

        /// <summary>
        /// Extreu el valor del camp de la consulta
        /// </summary>
        protected virtual string ReadData(IDB dr, string field, DbTable table = null)
        {
            string val;
            // The conversion is chosen from the runtime type of the value the reader returns.
            var typei = dr.GetData(field).GetType();
            // Strings are returned as read, and the writer then stores them as they are.
            if (typei == typeof(string))
                val = dr.GetString(field);
            else if (typei == typeof(bool))
                val = dr.GetBool(field).ToStringExt();
            else if (typei == typeof(double))
                val = dr.GetData(field).ToString().Replace(",", ".");
            else if (typei == typeof(byte))
                val = dr.GetInt(field).ToString();
            else if (typei == typeof(byte[]))
            {
                // Without a table, as for system.mel, binary data is written as plain base64 of
                // the raw bytes.
                if (table == null)
                {
                    val = Convert.ToBase64String((byte[])dr.GetData(field));
                }
                else
                {
                    switch (table)
                    {
                        // Employee photos are read as images and re-encoded as JPEG base64; every
                        // other table, faces included, stores the raw bytes in base64.
                        case EmployeeTable employeeTable:
                            val = dr.GetFoto(field).GetBase64(ImageFormat.Jpeg);
                            break;
                        case EmployeeFacesTable employeeFacesTable:
                        default:
                            val = Convert.ToBase64String((byte[])dr.GetData(field));
                            break;
                    }                    
                }
            }
            else
                val = dr.GetData(field).ToString();
            return val;
        }

        #endregion

        #region Extra

        /// <summary>
        /// Converteix una imatge a dada en base64 sense els errors que dona el mètode de la extensió.
        /// </summary>
        public string ImageToBase64(Image image, ImageFormat format)
        {
            // Gives an empty string, never null, when the image or its base64 result is null.
            string val = image?.GetBase64(format);
            if (val == null) val = string.Empty;
            return val;
        }

        /// <summary>
        /// Comprova si el fitxer passat com a paràmetre es un fitxer .bak.
        /// </summary>        
        /// <param name="sr">Reader del fitxer a comprobar.</param>
        ///  <returns>Retorna un booleà amb el resultat de la operació</returns>
        private bool ValidateHeader(StreamReader sr)
        {
            bool result = false;
            string line;

            try
            {
                // Rewinds the stream so the check always starts at the first line, whatever was
                // read before.
                sr.BaseStream.Position = 0;
                line = sr.ReadLine();
                result = true;
                // The first line must be exactly "<" + application name + " backup file>". If it
                // is not, a fatal error is raised and the result is false. An exception while
                // reading also raises the event and leaves the result false.
                if (string.IsNullOrEmpty(line) || line != $"<{m_manager.ApplicationName} backup file>")
                {
                    LaunchBackupProgressFatalError(BackupTexts.InvalidBackupFileFormat);
                    result = false;
                }
            }
            catch (Exception e)
            {
                LaunchBackupProgressFatalError(e.Message);
            }

            if (result)
            {
                line = sr.ReadLine();
                // A different database version only shows a message box; validation goes on.
                if (line != $"<Database version={m_manager.CurrentVersionString}>")
                {
                    MessageBox.Show(BackupTexts.DatabaseVersion);
                }
            }

            if (result)
            {
                line = sr.ReadLine();
                // The third line must start with "<Backup date=". A missing third line makes
                // StartsWith throw, and IsOldFile catches that.
                result = line.StartsWith("<Backup date=");
            }

            return result;
        }

        /// <summary>
        /// Retorna la quantitat d'elements amb codi de companyia diferent en una llista d'objectes BackupRestoreInfo
        /// </summary>
        /// <param name="list">Informació de restauració</param>
        /// <returns></returns>
        private int CountCompanies(List<BackupRestoreInfo> list)
        {
            // Counts distinct Source codes; for example, sources A, A, B give 2. RestoreBackUp
            // uses the result as the denominator for company progress.
            List<string> companyCodeList = new List<string>();
            bool exitLoop = false;

            for (int i = 0; i < list.Count; i++)
            {
                string codCompany = list[i].Source;

                for (int j = 0; j < companyCodeList.Count; j++)
                {
                    if (companyCodeList[j] == codCompany)
                    {
                        exitLoop = true;
                    }
                }
                if (!exitLoop)
                    companyCodeList.Add(codCompany);
                exitLoop = false;
            }
            return companyCodeList.Count;
        }

        #endregion

        /// <summary>
        /// Aplica filtrars en la llista de creació de la nova base de dades.
        /// </summary>
        protected virtual void ApplyFilters(List<BackupRestoreInfo> sources)
        {
        }

        #region Restore mehotds

        /// <summary>
        /// Handles both packing and unpacking. It reports the percentage of the current file
        /// processed, for example 512 of 2048 bytes gives 25.
        /// </summary>
        private void BackupProgressEventInternal(object sender, ArchiveProgressEventArgs e)
        {
            BackupProgress?.Invoke(this,
                   new BackupProgressEventArgs(string.Empty, (int)(e.FileBytesProcessed * 100 / e.TotalFileBytes)));
        }


        /// <summary>
        /// Restaura les dades del backup desde un fitxer .bak a la taula original
        /// </summary>
        /// <param name="path">Path del fitxer .bak que es vol restaurar</param>      
        public void RestoreBackUp(string path, params DbGroup[] groupsToProcess)
        {
            // Only valid CAB files are restored; any other file is ignored and no event is raised.
            if (IsBakFile(path))
            {
                // Loads the header and turns it into restore infos for the requested groups, then
                // restores using the version recorded in the header.
                var restoreSources = LoadSources(path, groupsToProcess);

                RestoreBackUp(restoreSources, path, m_headerInfo.Version);
            }
        }


        /// <summary>
        /// Retorna amb quines dades s'ha de restaurar cada una de les empreses del backup.
        /// </summary>
        /// 
        /// <returns></returns>
        protected virtual List<BackupRestoreInfo> LoadSources(string path, params DbGroup[] groupsToProcess)
        {
            // Unpacks the archive and reads the header, which sets m_headerInfo and IsComplete for
            // the restore that follows.
            LoadHeader(path);

            IsComplete = m_headerInfo.IsComplete;

            return m_headerInfo.ToRestoreInfos(groupsToProcess);
        }

        /// <summary>
        /// Restaura el backup d'una llista d'empreses passades en la llista de paràmetres. 
        /// </summary>
        /// <param name="path">Path del fitxer del backup</param>
        /// <param name="restoreSources">Sources de la restauració</param>
        /// <param name="backupVersion">Versió de base de dades del backup</param>
        public void RestoreBackUp(List<BackupRestoreInfo> restoreSources, string path, double backupVersion)
        {
            // Does nothing if LoadHeader already unpacked this archive.
            UnpackBackup(path);

            int iteration = 0;

            // Subclasses can change the list here, before the companies are counted for progress.
            ApplyFilters(restoreSources);

            int maxIteration = CountCompanies(restoreSources);

            bool hasErrors = false;

            if (restoreSources != null)
            {
                // Infos are grouped per source;destination pair, so each pair is restored once
                // with every group requested for it.
                Func<BackupRestoreInfo, string> key = r => $"{r.Source};{r.Destination}";
                var lookupSources = restoreSources.ToLookup(key);

                foreach (string tuple in (from r in restoreSources select key(r)).Distinct())
                {
                    var tables = lookupSources[tuple].ToList();

                    // Every info in a pair shares the same source, so the first one supplies the
                    // code used for the file lookup.
                    string source = tables.First().Source;
                    InitializeCompanyStuff(source);
                    // A failed company sets hasErrors but does not stop the companies after it.
                    if (!RestoreCompanyFromBackup(source, tables, backupVersion)) hasErrors = true;
                    BackupProgressCompany?.Invoke(this,
                        new BackupProgressEventArgs(string.Format(BackupTexts.RestoringCompanyBackup, source),
                            CalculatePercentage(iteration += 1, maxIteration)));
                }

                // System data is restored after all companies, and only for complete backups whose
                // header names a system file.
                if (IsComplete)
                {
                    var systemFile = m_headerInfo.GetCompanySystemInfo()?.FileName;
                    if (!string.IsNullOrEmpty(systemFile) && !RestoreSystemData(systemFile))
                    {
                        LaunchBackupProgressFatalError(IDB.Err.Description);
                    }
                }

                // Runs the finishing hook and raises the finish event with the overall error flag.
                BackupRestored(hasErrors);
            }
            else
            {
                // A null list raises a fatal error and a finish event with null dictionaries.
                LaunchBackupProgressFatalError(BackupTexts.EmptyTableList);
                BackupProgressFinished?.Invoke(this, new BackupFinishEventArgs(null, null, hasErrors));
            }
        }

        /// <summary>
        /// Reports the company at 0% and then calls the subclass hook, once per source;destination
        /// pair.
        /// </summary>
        private void InitializeCompanyStuff(string code)
        {
            BackupProgressCompany?.Invoke(this,
                new BackupProgressEventArgs(string.Format(BackupTexts.RestoringCompanyBackup, code), 0));

            InternalInitializeCompanyStuff(code);
        }

        /// <summary>
        /// Hook that runs before each company is restored; the base version does nothing.
        /// </summary>
        protected virtual void InternalInitializeCompanyStuff(string code)
        {
        }

        /// <summary>
        /// The finishing hook runs first. The error description is raised as a fatal error only
        /// when there were errors and a finish handler is subscribed.
        /// </summary>
        private void BackupRestored(bool errors)
        {
            BackupRestoredFinishedStuff();

            if (BackupProgressFinished != null)
            {
                if (errors) LaunchBackupProgressFatalError(IDB.Err.Description);
                BackupProgressFinished?.Invoke(this,
                    new BackupFinishEventArgs(null, null, errors));
            }
        }

        /// <summary>
        /// Hook that runs once after all companies and the system data have been restored; the base
        /// version does nothing.
        /// </summary>
        protected virtual void BackupRestoredFinishedStuff()
        {
        }

        private void UnpackBackup(string path)
        {
            if (m_extractComplete)
            {
                return;
            }

            // Extracts every file in the archive into the working directory, where the header and
            // the company files are then read.
            new CabInfo(path).Unpack(DIRECTORYTMP, BackupProgressEventInternal);
            m_extractComplete = true;
        }

        /// <summary>
        /// Restaura les dades del sistema.
        /// </summary>
        private bool RestoreSystemData(string nameFile)
        {
            // Reads system.mel from the working directory, as named in the header's System
            // element.
            StreamReader sr = new StreamReader(DIRECTORYTMP + nameFile);
            List<string> columns = new List<string>();
            List<string> data = new List<string>();
            var transaction = IDB.Create();
            var res = true;

            var user = m_manager.GetTable<User>();

            // Only names of users columns active at the current definition are accepted; the
            // comparison is case-insensitive.
            var validFields = user.GetActiveForVersionColumns()
                .Select(c => c.Name);

            // Stops at the closing line (next char 1) or at end of file.
            while (res && sr.Peek() > 1)
            {
                //Read the line in the stream, it will be a set of columns and values.
                var line = sr.ReadLine();

                // Compares the last character with code 1, which is the pair terminator. A value
                // with embedded line breaks spans several physical lines, and these are joined
                // back with CRLF until a line ends with the terminator.
                while (line.Last() != 1 && sr.Peek() > 1) //Suma tota las línies correctament.
                {
                    line = $"{line}\r\n{sr.ReadLine()}";
                }

                //Split the line by its column,value pairs.
                string[] columnValuePairs = line.Split(splitter);
                columns.Clear();
                data.Clear();

                //we iterate over the column,value pairs to read each value.
                for (int i = 0; i < columnValuePairs.Length; i++)
                {
                    // The empty piece after the final terminator, pairs without a value and
                    // unknown columns are all skipped.
                    string[] cv = columnValuePairs[i].Split(asignation);
                    var key = cv.ElementAt(0);
                    var val = cv.ElementAtOrDefault(1);

                    if (cv.Length != 2 || string.IsNullOrEmpty(val) || validFields == null || !validFields.Contains(key, StringComparer.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }

                    columns.Add(key);
                    // The "[line]" placeholder in stored values is turned back into CRLF.
                    val = val.Replace("[line]", "\r\n");
                    data.Add(val);
                }

                // Only rows that carry a companyId value are saved; other rows are read and
                // skipped.
                int index = columns.FindIndex(c => c.Equals("companyId", StringComparison.InvariantCultureIgnoreCase));
                if (index != -1)
                {
                    //Restore the values and save to the transaction.
                    DoCommonTableAction(
                        table: user,
                        tableName: user.TableName,
                        fields: columns.ToArray(),
                        values: data.ToArray(),
                        condition: null,
                        transaction: transaction,
                        res: ref res);
                }

                // Each row is committed on its own. The first failure rolls back and ends the
                // loop, and the method returns false.
                CommitOrRollback(transaction, doCommit: true, res: ref res);
            }

            sr.Close();
            return res;
        }

        /// <summary>
        /// Realitza el commit de la consulta o un rollback en cas de que l'estat de fet de la internal transaction sigui false
        /// i els indicats per parametre.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="doCommit"></param>
        /// <param name="res"></param>
        protected virtual void CommitOrRollback(IDB transaction, bool doCommit, ref bool res)
        {
            // With doCommit false, this only rolls back on failure. RestoreData uses it that way
            // after each row and commits once at the end of the buffer.
            if (res && doCommit)
            {
                res = transaction.CommitTransaction();
            }

            // Also rolls back when the commit itself reported failure.
            if (!res)
            {
                transaction.RollbackTransaction();
            }
        }

        private static string GetVersionTableName(DbTable tab, double version)
        {
            // Table name as defined at the given version, without a company suffix.
            return tab.GetTableName(version).Name;
        }

        private static bool IsTableNamed(DbTable tab, double version, string name)
        {
            return GetVersionTableName(tab, version) == name;
        }

        /// <summary>
        /// Restaura les dades d'una empresa desde un fitxer .bak.
        /// </summary>
        /// <param name="code">Identificador de l'empresa.</param>
        /// <param name="tables">Informació de les dades a restaurar.</param>
        /// <param name="backupVersion">Versió del backup.</param>
        /// <returns></returns>
        private bool RestoreCompanyFromBackup(string code, List<BackupRestoreInfo> tables, double backupVersion)
        {
            // Finds the company's data file and name in the loaded header by source code.
            string nameFile = m_headerInfo.GetCompanyFileInfo(code).FileName;
            string companyName = m_headerInfo.GetCompanyInfo(code).Name;
            string path = DIRECTORYTMP + nameFile;
            var tableManagerTables = m_manager.Tables;
            var systemTablesManagerTables = m_manager.SystemTables;
            StreamReader file;
            string entryName;
            string[] entry;
            DbGroup currentGroup = DbGroup.None;

            bool hasToProccessGroup = false;

            List<DbGroup> successGroups = new List<DbGroup>();

            // All infos here share the same destination, so the first one gives the target
            // company.
            string target = tables[0].Destination;
            int iteration = 0;
            int total = tables.Count;
            int totalInserted = 0;
            bool result = FileManager.OpenFile(path, out file);
            try
            {
                // The destination's tables are rebuilt to the backup's version before any data is
                // read.
                if (result) result = SetupDatabaseAccordingToVersion(tables, backupVersion);

                // Reads line by line; only "Tabla:" lines are acted on. Rows of tables that are
                // not restored are read and discarded here one line at a time.
                while (result && file.Peek() != -1)
                {
                    entryName = file.ReadLine();
                    entry = entryName?.Split(':');

                    if(entry?.ElementAt(0) == "Tabla")
                    {
                        DbTable table;
                        DbGroup group;
                        string tableEntryName = entry.ElementAt(1);
                        // Matches the stored generic name against each table's name at the backup
                        // version.
                        Func<DbTable, bool> predicateTable = x => IsTableNamed(x, backupVersion, tableEntryName);

                        if (tableManagerTables.Any(predicateTable))
                        {
                            // Exactly one company table active at the backup version must match.
                            // Zero or several matches throw DuplicatedValueException, which is not
                            // caught in this method.
                            var namedTables = tableManagerTables
                                .Where(x => predicateTable(x) && x.IsActiveAtVersion(backupVersion))
                                .ToList();

                            if (namedTables.Count != 1)
                                throw new DuplicatedValueException<string>(tableEntryName, namedTables.Count);

                            table = namedTables.Single();
                            group = table.DatabaseGroup;
                        }
                        else
                        {
                            // A name matching neither company nor system tables is skipped, and
                            // its rows are then passed over by the outer loop.
                            if (!systemTablesManagerTables.Any(predicateTable)) continue;

                            table = systemTablesManagerTables.Single(predicateTable);

                            group = table.DatabaseGroup;
                        }
                        var ignoreGroup = IgnoreGroup(table);

                        // The file holds groups in contiguous blocks, so a change of group marks
                        // the start of a new block.
                        if (group != currentGroup)
                        {
                            hasToProccessGroup = false;
                            currentGroup = group;

                            // A group is restored only when exactly one info requests it. An
                            // unrequested group, or one requested twice, is skipped for the rest
                            // of its block.
                            if (tables.Count(t => t.Group == currentGroup) == 1)
                            {
                                hasToProccessGroup = !ignoreGroup;
                                BackupProgressGroup?.Invoke(this,
                                    new BackupProgressEventArgs(string.Format(BackupTexts.RestoringTableBackup, GetGroupName(currentGroup)), CalculatePercentage(iteration, total)));
                            }
                        }

                        // iteration counts restored groups, so 3 requested groups report 33, 66
                        // and 100.
                        if (hasToProccessGroup)
                        {
                            if (!successGroups.Contains(group))
                            {
                                successGroups.Add(group);
                                iteration += 1;
                            }

                            int insertedRows;
                            var ignoreTable = IgnoreTable(table);
                            try
                            {
                                var txtRestoringTableBackup = $"{GetGroupName(currentGroup)} {table.TableName.IfNullAndQuoted(quoted: true)}";
                                BackupProgressGroup?.Invoke(this,
                                    new BackupProgressEventArgs(txtRestoringTableBackup, CalculatePercentage(iteration, total)));

                                // Consumes the table's rows up to its closing line and returns the
                                // number of operations, or -1 on failure.
                                insertedRows = RestoreTableData(backupVersion, ref file, table, target, ignoreTable);
                                if (insertedRows == -1)
                                {
                                    // The table name is added in front of the database error text
                                    // before the company is marked as failed.
                                    IDB.Err.Description = $"Error processing table {table.TableName}.\n\r{IDB.Err.Description.IfNullAndQuoted(quoted: false)}";
                                    result = false;
                                }
                                else
                                    totalInserted += insertedRows;
                            }
                            catch (Exception ex)
                            {
                                // Exceptions are caught per table; the message becomes the error
                                // description and the loop stops.
                                IDB.Err.Description = ex.Message;
                                result = false;
                            }
                        }
                    }
                }

                // The destination's version is updated only when every table succeeded.
                if (result) result = UpdateVersion(target, companyName, backupVersion);//Actualitzar versió del backup restaurat, amb la versió de l'aplicació;

                file.Close();
            }
            finally
            {
                file?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Prepara una transacció en la qual s'enviaran les consultes donades.
        /// </summary>
        /// <returns></returns>
        protected virtual IDB GetTransaction()
        {
            // Subclasses can return another transaction object; each RestoreData buffer uses a new
            // one.
            return IDB.Create();
        }

        /// <summary>
        /// Desa a la base de dades les clàusules acumulades d'una taula.
        /// </summary>
        /// <param name="backupVersion">Versió del backup.</param>
        /// <param name="currentTable">Taula a restaurar.</param>
        /// <param name="tableClauses">Configuracions i files a restaurar.</param>
        /// <param name="companyId">Codi de la companyia.</param>
        /// <param name="numOperations">Nombre d'operacions realitzades.</param>
        /// <returns>Retorna un booleà amb el resultat de la operació.</returns>
        private bool RestoreData(
            double backupVersion,
            DbTable currentTable,
            ref Tuple<List<CompanyGroupConfiguration>, List<CompanyConfiguration>, Tuple<DBColumn[], List<object[]>>> tableClauses,
            string companyId,
            out int numOperations)
        {
            var transaction = GetTransaction();

            // Empty, so no group is excluded from the bulk path.
            DbGroup[] excludedBulkInsertGroups = NoneGroups;

            (List<CompanyGroupConfiguration> companyGroupCollection, List<CompanyConfiguration> companyCollection, Tuple<DBColumn[], List<object[]>> commonCollection) = tableClauses;
            // The casts treat each configuration as a list of entries. For example, 2 group
            // configs of 3 entries, no company configs and 5 rows give 11 expected operations.
            int expectedOperations =
                    (companyGroupCollection?.Where(c => c != null).Sum(c => ((List<CommonData.Class.GroupConfiguration>)c).Count) ?? 0) +
                    (companyCollection?.Where(c => c != null).Sum(c => ((List<BaseConfiguration>)c).Count) ?? 0) +
                    (commonCollection?.Item2?.Count(c => c != null) ?? 0);
            numOperations = 0;

            bool res = true;

            bool hasToApplyBulk = false;
            bool currentIsSystemTable = currentTable.IsSystemTable;

            // The list-level hook can veto every group configuration at once; a null hook lets
            // them through.
            if (companyGroupCollection != null && companyGroupCollection.Any() &&
                    (m_groupsKeysValueAction?.Invoke((GroupKeyValueTable)currentTable, companyGroupCollection) ?? true))
            {
                for (int i = 0; res && i < companyGroupCollection.Count; i++)
                {
                    CompanyGroupConfiguration config = companyGroupCollection.ElementAt(i);
                    if (config == null) continue;

                    ApplyClearTableCriteria(companyId, (GroupKeyValueTable)currentTable, config);

                    // A vetoed configuration is not saved, but its entries are still counted in
                    // numOperations below.
                    if ((m_groupKeyValueAction?.Invoke((GroupKeyValueTable)currentTable, config) ?? true))
                    {
                        DoGroupKeyValueTableAction(
                            (GroupKeyValueTable)currentTable,
                            config,
                            transaction,
                            ref res);
                    }
                    // A failed save stops the loop before its entries are counted.
                    if (!res) break;

                    numOperations += config.Count;
                }
            }

            // Key/value configurations run only when the group configurations succeeded, with the
            // same veto and counting rules.
            if (res && companyCollection != null && companyCollection.Any() &&
                (m_keysValuesAction?.Invoke((KeyValueTable)currentTable, companyCollection) ?? true))
            {
                for (int i = 0; res && i < companyCollection.Count; i++)
                {
                    CompanyConfiguration config = companyCollection.ElementAt(i);
                    if (config == null) continue;

                    ApplyClearTableCriteria(companyId, (KeyValueTable)currentTable, config);

                    if (m_keyValueAction?.Invoke((KeyValueTable)currentTable, config) ?? true)
                    {
                        DoKeyValueTableAction(
                            (KeyValueTable)currentTable,
                            config,
                            transaction,
                            ref res);
                    }
                    if (!res) break;

                    numOperations += config.Count;
                }
            }


            // Plain rows are handled by one of two paths. On MySQL, when no buffered row holds an
            // image, they are bulk inserted after the loop. Otherwise each row is saved on its own
            // inside the same transaction.
            if (res && commonCollection?.Item2 != null && commonCollection.Item2.Any())
            {
                // System tables are named at the current version; company tables at the backup
                // version, with the company suffix.
                var versionTableName = currentTable.GetTableName(companyId, currentIsSystemTable ? m_manager.CurrentVersion : backupVersion);

                // Table names are lower-cased on every server except MySQL.
                versionTableName = BD.IDB.CurrentServer != ServerType.MySql ? versionTableName.ToLowerInvariant() : versionTableName;

                // Si la taula és bulkinsertable i conté imatges s'ha de fer el bulk abans d'escriure les imatges.
                // Si no té imatges només s'ha de fer el bulk.
                hasToApplyBulk = BD.IDB.CurrentServer == ServerType.MySql &&
                    !excludedBulkInsertGroups.Contains(currentTable.DatabaseGroup) &&
                        !commonCollection.Item2.Any(IsAnyImage);

                // A missing column array, a null row or a row whose length differs from the
                // columns throws and ends the restore of this table.
                DBColumn[] columns = commonCollection.Item1 ?? throw new ArgumentNullException(nameof(columns));
                for (int i = 0; res && i < commonCollection.Item2.Count; i++)
                {
                    object[] rawValues = commonCollection.Item2.ElementAtOrDefault(i) ?? throw new ArgumentNullException(nameof(rawValues));

                    if (columns.Length != rawValues.Length) throw new ArgumentException($"Inconsistent arguments lenght. Columns : {columns.Length}. Values : {rawValues.Length}");

                    string condition = null;

                    // Subclass hook called with each row before it is written.
                    ApplyClearTableCriteria(companyId, currentTable, columns, rawValues);

                    // A vetoed row counts as done without being written.
                    if (!(m_tableDataAction?.Invoke(currentTable, columns, rawValues) ?? true))
                    {
                        numOperations += 1;
                    }
                    else if (rawValues.Count(IsImage) == 1)
                    {
                        Image image = (Image)rawValues.Single(IsImage);
                        var indexImage = Array.IndexOf(rawValues, image);

                        var imageField = columns.ElementAt(indexImage).Name;

                        switch (currentTable)
                        {
                            case AttendancePhotosTable attendancePhotos:

                                // The photo is written by an update keyed on the employee,
                                // original date and original time.
                                var validFieldsAPT = new string[]
                                {
                                    "IdEmpleado",
                                    "FechaOriginal",
                                    "HoraOriginal",
                                };

                                var photoProperties = columns
                                    .Where(field => validFieldsAPT.Contains(field.Name, StringComparer.InvariantCultureIgnoreCase))
                                    .Select(field =>
                                    {
                                        int currentIndex = Array.FindIndex(columns, c => c.Name.Equals(field.Name, StringComparison.InvariantCultureIgnoreCase));

                                        return new { Field = field.Name, Value = rawValues[currentIndex] };
                                    });

                                // For example, IdEmpleado 7, FechaOriginal F and HoraOriginal H
                                // give "WHERE IdEmpleado='7' AND FechaOriginal='F' AND
                                // HoraOriginal='H'", each value escaped by SqlLiteral.
                                var fieldsWhereClause = photoProperties == null ?
                                        string.Empty :
                                        $"WHERE {string.Join(" AND ", photoProperties.Select(fv => $"{fv.Field}='{SqlLiteral(fv.Value)}'"))}";

                                DoImageFieldAction(
                                    currentTable,
                                    versionTableName,
                                    image,
                                    imageField,
                                    fieldsWhereClause,
                                    transaction,
                                    ref res);

                                // A second save passes condition "IdEmpleado is null" with an
                                // empty IdEmpleado value.
                                DoCommonTableAction(
                                    currentTable,
                                    versionTableName,
                                    new string[] { "IdEmpleado" },
                                    new string[] { string.Empty },
                                    "IdEmpleado is null",
                                    transaction,
                                    ref res);

                                // Counted once, only when res is still true after both actions.
                                if (res)
                                {
                                    numOperations += 1;
                                }
                            break;
                        case EmployeeTable employeeTable:


                            // Employees are inserted without their photo first; the photo then
                            // goes into the row that has the same Codigo.
                            PrepareQuery(
                                version: backupVersion,
                                columns: columns,
                                vals: rawValues,
                                fields: out string[] fieldsToInsert,
                                values: out string[] valuesToInsert);

                            DoCommonTableAction(
                                currentTable,
                                versionTableName,
                                fieldsToInsert,
                                valuesToInsert,
                                null,
                                transaction,
                                ref res);

                            // The insert is counted before the photo update; a failed photo update
                            // still leaves res false.
                            if (res)
                            {
                                numOperations += 1;
                            }

                            var validFieldsET = new string[]
                            {
                                "Codigo"
                            };

                            var employeeProperties = columns
                                .Where(field => validFieldsET.Contains(field.Name, StringComparer.InvariantCultureIgnoreCase))
                                .Select(field =>
                                {
                                    int currentIndex = Array.FindIndex(columns, c => c.Name.Equals(field.Name, StringComparison.InvariantCultureIgnoreCase));

                                    return new { Field = field.Name, Value = rawValues[currentIndex] };
                                });

                            // For example, Codigo E01 gives "WHERE Codigo='E01'".
                            var empFieldsWhereClause = employeeProperties == null ?
                                    string.Empty :
                                    $"WHERE {string.Join(" AND ", employeeProperties.Select(fv => $"{fv.Field}='{SqlLiteral(fv.Value)}'"))}";

                            DoImageFieldAction(
                                currentTable,
                                versionTableName,
                                image,
                                imageField,
                                empFieldsWhereClause,
                                transaction,
                                ref res);
                            break;
                        }                        
                    }
                    else if (!hasToApplyBulk)
                    {                        
                        PrepareQuery(
                            version: backupVersion,
                            columns: columns,
                            vals: rawValues,
                            fields: out string[] fieldsToInsert,
                            values: out string[] valuesToInsert);

                        DoCommonTableAction(
                            currentTable,
                            versionTableName,
                            fieldsToInsert,
                            valuesToInsert,
                            condition,
                            transaction,
                            ref res);

                        if (res)
                        {
                            numOperations += 1;
                        }
                    }
                    // A duplicate-key error on attendance punches is not treated as a failure
                    // here, so the loop goes on.
                    if (!res && currentTable is AttendancePunchesTable && IDB.Err.Description.Contains("Duplicate"))
                    {
                        res = true;
                    }

                    // Rolls back only on failure and then breaks; the successful rows stay pending
                    // for the single commit at the end.
                    CommitOrRollback(
                        transaction,
                        doCommit: false,
                        res: ref res);

                    if (!res)
                    {
                        break;
                    }
                }

                // When the bulk path is taken, plain rows are not counted in the loop, so this
                // comparison fails. DoBulkInsertAction then assigns res from the bulk save alone.
                // Bulk runs only when everything before it succeeded.
                res = res && expectedOperations == numOperations;
            }

            if (hasToApplyBulk)
            {
                // Adds the number of bulk-inserted rows, or 0 when the bulk save failed.
                numOperations += DoBulkInsertAction(
                    table: currentTable,
                    commonClauses: commonCollection,
                    companyId: companyId,
                    backupVersion: backupVersion,
                    transaction: transaction,
                    res: ref res);
            }

            // One commit covers the whole buffer; any earlier failure rolls everything in this
            // buffer back.
            CommitOrRollback(transaction, true, ref res);

            return res;
        }

        /// <summary>
        /// Executes the grouped actions over the specified configuration.
        /// </summary>
        protected virtual void DoGroupKeyValueTableAction(
            GroupKeyValueTable table,
            CompanyGroupConfiguration groupKeyValueClause,
            IDB transaction,
            ref bool res)
        {
            // Saves the whole group configuration inside the caller's transaction; res becomes the
            // manager's result.
            res = m_manager.SaveConfiguration(
                table: table,
                companyConfig: groupKeyValueClause,
                transaction: transaction);
        }

        /// <summary>
        /// Executes the key,value actions over the specified configuration.
        /// </summary>
        protected virtual void DoKeyValueTableAction(
            KeyValueTable table,
            CompanyConfiguration keyValueClause,
            IDB transaction,
            ref bool res)
        {
            // Same as the grouped save, but for a single key/value configuration.
            res = m_manager.SaveConfiguration(
                table: table,
                companyConfig: keyValueClause,
                transaction: transaction);
        }

        protected virtual void DoCommonTableAction(
            DbTable table,
            string tableName,
            string[] fields,
            string[] values,
            string condition,
            IDB transaction,
            ref bool res)
        {
            // Without a condition this is a plain save; with one, the condition is passed as the
            // save's key.
            if (string.IsNullOrEmpty(condition))
            {
                res = transaction.TransactionSave(
                    table: tableName,
                    columns: fields,
                    values: values,
                    ignore: false);
                return;
            }
            res = transaction.TransactionSave(
                table: tableName,
                columns: fields,
                values: values,
                key: condition,
                ignore: false);
        }

        protected virtual int DoBulkInsertAction(
            DbTable table,
            Tuple<DBColumn[], List<object[]>> commonClauses,
            string companyId,
            double backupVersion,
            IDB transaction,
            ref bool res)
        {
            // Named like the per-row path, but never lower-cased, because bulk insert runs only on
            // MySQL.
            var versionTableName = table.GetTableName(companyId, table.IsSystemTable ? m_manager.CurrentVersion : backupVersion);

            // Keeps each non-binary column with its original index.
            var columnTuples = commonClauses?.Item1?
                .Select((c, i) => new { Index = i, Column = c, })
                .Where(a => NotBinary(a.Column))
                .ToArray();

            int[] indexColumns = 
                columnTuples?.Select(a => a.Index)?
                .ToArray();

            DBColumn[] columns =
                columnTuples?.Select(a => a.Column)?
                .ToArray();

            // Each row is reduced to the kept indexes. For example, columns id, foto (binary),
            // name give indexes {0,2}, so row [1, bytes, "a"] becomes [1, "a"].
            var rawValues =
                commonClauses?.Item2?.Select(vo => vo.Where((o, i) => indexColumns.Contains(i)).Select(vi => vi).ToArray())?
                .ToList();

            if (columns == null || rawValues == null) throw new ArgumentNullException(nameof(rawValues));

            res = transaction.TransactionBulkSave(versionTableName, columns, rawValues);

            // Returns the row count on success and 0 on failure, and res carries the same outcome.
            return !res ? 
                0 : 
                rawValues.Count;
        }

        protected virtual void DoImageFieldAction(
            DbTable table,
            string tableName,
            Image image,
            string imageField,
            string whereClause,
            IDB transaction,
            ref bool res)
        {
            // Writes the image into imageField of the rows selected by whereClause, inside the
            // caller's transaction.
            res = transaction.TransactionalPictureBoxToBD(image, tableName, imageField, whereClause);
        }

        /// <summary>
        /// Prepara la consulta per ficar les dades del fitxer temporal en la taula de la base de dades.
        /// </summary>
        /// <param name="version">Versió del backup.</param>
        /// <param name="columns">Columnes de la fila.</param>
        /// <param name="vals">Valors de la fila.</param>
        /// <param name="fields">Camps a inserir.</param>
        /// <param name="values">Valors a inserir.</param>
        private void PrepareQuery(double version, IReadOnlyList<DBColumn> columns,
            IReadOnlyList<object> vals, out string[] fields, out string[] values)
        {
            // Builds parallel name and value arrays; a column is left out whenever its final value
            // is null.
            var fieldsInsert = new List<string>();
            var allValues = new List<string>();

            for (int y = 0; y < columns.Count; y++)
            {
                var column = columns[y];
                var value = vals[y];

                // Binary columns and Image values are always left to the image path or dropped.
                if (Binary(column) || IsImage(value))
                {
                    continue;
                }

                if (value == null)
                {
                    // A column's own correction routine gets the first chance to supply a missing
                    // value for the backup version.
                    if (column.CorrectData != null)
                    {
                        column.CorrectData(version, ref value);
                    }
                    else
                    {
                        // Primary keys, and NOT NULL columns without a default, get a type zero:
                        // an Int32 key with no value becomes "0", and a string becomes "".
                        if (column.IsPrimaryKey || (column.IsNotNull && column.DefaultValue == null))
                        {
                            value = GetDefaultForColumnType(column.DataType);
                        }
                        else if (column.DefaultValue != null)
                        {
                            value = column.DefaultValue;
                        }
                    }
                }
                else
                {
                    var dataType = column.DataType;
                    // Decimal and Single values get commas turned into dots, so 2,5 becomes "2.5".
                    if (dataType == DbType.Decimal || dataType == DbType.Single)
                    {
                        value = value.ToString().Replace(",", ".");
                    }
                }

                if (value != null)
                {
                    fieldsInsert.Add(column.Name);
                    // Every kept value is sent as text from ToString.
                    allValues.Add(value.ToString());
                }
            }

            fields = fieldsInsert.ToArray();
            values = allValues.ToArray();
        }

        private void Validate(DBColumn col, ref object val)
        {
            switch (col.DataType)
            {
                case DbType.Decimal:
                    if (decimal.TryParse(val.ToString(), out decimal _)) val = val.ToString().Replace(",", ".");
                    break;
                case DbType.Single:
                    if (float.TryParse(val.ToString(), out float _)) val = val.ToString().Replace(",", ".");
                    break;
                case DbType.Int16:
                    if (!short.TryParse(val.ToString(), out short _)) val = null;
                    break;
                case DbType.Int32:
                    if (!int.TryParse(val.ToString(), out int _)) val = null;
                    break;
                case DbType.Int64:
                    if (!long.TryParse(val.ToString(), out long _)) val = null;
                    break;
                case DbType.String:
                    if (val.ToString().Length > col.Length) val = col.DefaultValue;
                    break;
            }
        }

        private object GetDefaultForColumnType(DbType dataType)
        {
            // Types not listed stay null, so PrepareQuery leaves such a column out of the insert.
            object result = null;

            switch (dataType)
            {
                case DbType.String:
                    result = string.Empty;
                    break;
                case DbType.Binary:
                    result = (byte)0; //Zero byte.
                    break;
                case DbType.Int16:
                    result = (short)0;
                    break;
                case DbType.Int32:
                    result = (int)0;
                    break;
                case DbType.Int64:
                    result = (long)0;
                    break;
                case DbType.Single:
                    result = (float)0;
                    break;
                case DbType.Boolean:
                    // Boolean columns get 1, which the insert sends as "1".
                    result = 1;
                    break;
                case DbType.Decimal:
                    result = decimal.Zero;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Realitza els canvis de versió per restaurar el backup en la nova estructura.
        /// </summary>        
        /// <param name="tables">Informació de les dades a reestaurar</param>
        /// <param name="backupVersion">Versió del backup</param>
        /// <returns></returns>
        protected virtual bool SetupDatabaseAccordingToVersion(List<BackupRestoreInfo> tables, double backupVersion)
        {
            // Every info in the list shares the same source;destination pair, so the first one
            // stands for all.
            var source = tables[0].Source;
            var destination = tables[0].Destination;
            bool allFinishedOk = true;
            bool toRefreshTerminals;
            double dbVersion = 0;
            var transaction = IDB.Create();

            // The destination's stored version is read from UltimaVersion, or left at 0 when it
            // has none.
            CompanyConfiguration companyConfiguration = m_manager.GetCompanyConfiguration(destination);
            if (companyConfiguration != null &&
                companyConfiguration["UltimaVersion", "Valor"] != null)
            {
                dbVersion = companyConfiguration["UltimaVersion", "Valor"].ToString().ToDouble();
            }

            // Versions are compared rounded to three decimals; 3.12 and 3.1200 both give "3.120",
            // and nothing is changed when they match.
            if (string.Equals(backupVersion.ToString("#0.000"), dbVersion.ToString("#0.000"))) return allFinishedOk;

            toRefreshTerminals = false;

            // Each distinct group is rebuilt once. Its tables are deleted as defined at the
            // destination's version, then created as defined at the backup version, all in one
            // transaction.
            var groups = tables
                .Select(t => t.Group)
                .Distinct()
                .ToList();

            for (int i = 0; allFinishedOk && i < groups.Count; i++)
            {
                DbGroup group = groups[i];

                allFinishedOk = m_manager.DeleteGroupTablesFromVersion(destination, group, transaction, dbVersion);
                if (allFinishedOk) allFinishedOk = m_manager.CreateGroupTablesFromVersion(destination, group, transaction, backupVersion);

                // Restoring the System group triggers an extra DropTables call on the destination
                // once every group is rebuilt.
                if (group == DbGroup.System) toRefreshTerminals = true;
            }

            if (allFinishedOk && toRefreshTerminals)
                allFinishedOk = m_manager.DropTables(destination, transaction, false, false, true);

            // Commits only when every step succeeded; otherwise the whole rebuild is rolled back.
            if (allFinishedOk)
                allFinishedOk = transaction.CommitTransaction();
            else
                transaction.RollbackTransaction();

            if (allFinishedOk)
            {
                // On success, ClientVersion is set to the backup version; GetSqlQuery uses
                // ClientVersion when naming tables.
                m_manager.ClientVersion = backupVersion;
            }
            return allFinishedOk;
        }

        /// <summary>
        /// Elimina les dades de la companyia de les taules de sistema.
        /// </summary>
        /// <param name="companyId">Codi de la companyia</param>
        private bool DeleteDataFromSystemTables(string companyId, IDB transaction)
        {
            var companyGroups = m_manager.GetGroupConfiguration<UserPrivilegesCompanies>(companyId, null, transaction);
            var usersGroup = companyGroups?.Select(c => BaseConfiguration.ParseValue(c.Grupo).ToLong()).ToList() ?? new List<long>();
            bool ok = true;
            for (int i = 0; ok && i < usersGroup.Count; i++)
            {
                long userId = usersGroup[i];
                m_manager.TryGetTableName<User>(companyId, out string usersTable);
                ok = transaction.TransactionDelete(usersTable, $"id={userId}");
                if (ok)
                {
                    var privilege = companyGroups?[userId, true].FirstOrDefault();
                    if (privilege != null)
                    {
                        var privilegeFilter = CompanyGroupConfiguration.Create(
                            m_manager.GetTable<UserPrivilegesCompanies>().CompanyField,
                            companyId,
                            new[] { privilege });
                        ok = m_manager.DeleteConfiguration<UserPrivilegesCompanies>(privilegeFilter, transaction) || !transaction.HasErrors;
                    }
                }
                if (ok)
                {
                    m_manager.TryGetTableName<UserPrivilegesTerminal>(companyId, out string terminalsTable);
                    ok = transaction.TransactionDelete(terminalsTable, $"id={userId}");
                }
            }

            ok = m_manager.DeleteConfiguration<Company>(CompanyConfiguration.CreateFilter(companyId), transaction);

            return ok;
        }

        #endregion

        /// <summary>
        /// Indica si el fitxer especificat es un fitxer de backup de la versió 2.0
        /// </summary>
        /// <param name="path">Ruta del fitxer</param>
        /// <returns></returns>
        public bool IsOldFile(string path)
        {
            bool result = false;
            try
            {
                // A file that is not a valid CAB is checked as the older plain-text format. Any
                // exception raises a fatal error and gives false.
                if (!new CabInfo(path).IsValid())
                {
                    StreamReader sr = new StreamReader(path);
                    result = ValidateHeader(sr);
                    sr.Close();
                }
            }
            catch (Exception)
            {
                LaunchBackupProgressFatalError(BackupTexts.InvalidBackupFileFormat);
            }
            return result;
        }

        /// <summary>
        /// Indica si el fitxer especificat és de backup
        /// </summary>
        /// <param name="path">Ruta del fitxer</param>
        /// <returns></returns>
        public bool IsBakFile(string path)
        {
            // Current-format backups are recognised only by being a valid CAB archive.
            return new CabInfo(path).IsValid();
        }

        /// <summary>
        /// Carrega la informació del fitxer indicat de la versió actual
        /// </summary>
        /// <param name="path">Ruta del fitxer</param>
        public void LoadHeader(string path)
        {
            // Unpacks the archive, then lets BackupHeader read the header from the working
            // directory; load errors go to the fatal error event.
            UnpackBackup(path);
            m_headerInfo = new BackupHeader(path, DIRECTORYTMP, BackupProgressFatalError);
            m_headerInfo.Load();
        }

        /// <summary>
        /// Retorna un llista de noms de companyia i per cada una crea una llista amb el Grups que conté.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public Dictionary<string, List<DbGroup>> LoadInfoFromBackFile(string path)
        {
            // Loads the header and returns, per company code, the groups it contains.
            LoadSources(path);
            return m_headerInfo.GetCompanyGroups();
        }

        /// <summary>
        /// Diccionari que conté els grups del backup i el nom que té aquest grup a la base de dades
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, DbGroup> GetNamedGroups()
        {
            var groups = typeof(DbGroup).ToEnumerable<DbGroup>();

            return groups
                .SelectMany(g =>
                {
                    List<KeyValuePair<string, DbGroup>> list = new List<KeyValuePair<string, DbGroup>>
                    {
                        new KeyValuePair<string, DbGroup>(g.ToString(), g)
                    };

                    if (g.HasLabel())
                    {
                        g.Labeled().Label.Split(',').ForEach(v => list.Add(new KeyValuePair<string, DbGroup>(v, g)));
                    }

                    return list;
                })
                .ToDictionary(k => k.Key, v => v.Value);
        }

        private double StringToDouble(string value)
        {
            // An empty string gives 0. Text without exactly one dot goes to double.Parse in the
            // current culture.
            if (value == string.Empty) return 0;
            var parts = value.Split('.');
            if (parts.Length != 2) return double.Parse(value);

            // Builds the number from the digits around the dot, whatever the culture: "2.05" gives
            // 2 + 10^-2 * 5 = 2.05.
            return double.Parse(parts[0]) + Math.Pow(10, -parts[1].Length) * Convert.ToInt32(parts[1]);
        }
        /// <summary>
        /// Restaura les dades del fitxer temporal a la taula.
        /// </summary>
        /// <param name="backupVersion">Versió del backup.</param>
        /// <param name="file">Reader del fitxer temporal.</param>
        /// <param name="table">Taula a restaurar.</param>
        /// <param name="companyId">Destí de la restauració.</param>
        /// <param name="ignoreTable">Indica si s'han de llegir les dades sense restaurar-les.</param>
        /// <returns>Retorna el nombre d'operacions realitzades, o -1 si hi ha hagut errors.</returns>
        public int RestoreTableData(double backupVersion, ref StreamReader file, DbTable table, string companyId, bool ignoreTable = false)
        {
            int rowsInserted = 0;
            // Generic name at the backup version; company tables get the company code appended
            // below.
            string tableName = table.GetTableName(backupVersion).Name;
            DBColumn[] incomingColumns;

            if (table.IsSystemTable)
            {
                // Boolean columns are dropped from the expected set, as WriteData drops them from
                // the file.
                incomingColumns = table.GetActiveForVersionColumns(backupVersion, c => c.DataType != DbType.Boolean).ToArray();
            }
            else
            {
                tableName = $"{tableName}{companyId}";
                // The base hook deletes every row of the company table and commits at once, before
                // any row is read. A later failure does not bring those rows back.
                ApplyClearTableCriteria(companyId, table, backupVersion);

                incomingColumns = table.GetActiveForVersionColumns(backupVersion, c => c.DataType != DbType.Boolean).ToArray();
            }

            // Leaves out columns that do not exist in the database table.
            ValidateTableColumns(tableName, ref incomingColumns);

            Tuple<List<CompanyGroupConfiguration>, List<CompanyConfiguration>, Tuple<DBColumn[], List<object[]>>> tableClauses = null;
            bool res = true;
            int counter = 0;
            // Stops at the table's closing line or at end of file.
            while (res && file.Peek() > 1)
            {
                string[] tuple = GetLineTuple(ref file);
                // An ignored table still has its rows read, so the reader ends up past the block.
                if (ignoreTable) continue;

                Tuple<CompanyGroupConfiguration, CompanyConfiguration, Tuple<DBColumn[], object[]>> rowClause =
                            GetTupleClauses(companyId, tuple, table, backupVersion, incomingColumns);

                // Rows that give no usable clause are skipped and are not counted toward the
                // buffer size.
                if (rowClause == null) continue;

                // When the buffer reaches 30000 rows it is flushed, and the row that triggered the
                // flush then starts the new buffer.
                if (counter == 30000) //Number of statements by bulk: 30000
                {
                    // With 30001 usable rows, the first flush writes 30000 rows and the final
                    // flush writes 1. A failed flush sets -1 and ends the loop without adding the
                    // current row.
                    res = RestoreData(backupVersion, table, ref tableClauses, companyId, out int numOps);
                    if (res) rowsInserted += numOps;
                    else rowsInserted = -1;

                    tableClauses = null;
                    counter = 0;
                }
                if (res)
                {
                    // The buffer is created on first need with empty configuration lists and an
                    // empty data tuple.
                    if (rowClause.Item1 != null && rowClause.Item1.Any())
                    {
                        tableClauses = tableClauses ??
                                       new Tuple<List<CompanyGroupConfiguration>, List<CompanyConfiguration>, Tuple<DBColumn[], List<object[]>>>
                                          (new List<CompanyGroupConfiguration>(), new List<CompanyConfiguration>(), Tuple.Create<DBColumn[], List<object[]>>(null, null));

                        tableClauses.Item1.Add(rowClause.Item1);
                    }

                    if (rowClause.Item2 != null && rowClause.Item2.Any())
                    {
                        tableClauses = tableClauses ??
                                       new Tuple<List<CompanyGroupConfiguration>, List<CompanyConfiguration>, Tuple<DBColumn[], List<object[]>>>
                                          (new List<CompanyGroupConfiguration>(), new List<CompanyConfiguration>(), Tuple.Create<DBColumn[], List<object[]>>(null, null));

                        tableClauses.Item2.Add(rowClause.Item2);
                    }

                    if (rowClause.Item3 != null)
                    {
                        // When the first row only has plain data, the buffer takes that row's
                        // column array. The configuration lists are filled only when this row has
                        // any.
                        if (tableClauses == null)
                        {
                            tableClauses = Tuple.Create(
                                (rowClause.Item1 != null && rowClause.Item1.Any() == true) ? new List<CompanyGroupConfiguration> { rowClause.Item1 } : null,
                                (rowClause.Item2 != null && rowClause.Item2.Any() == true) ? new List<CompanyConfiguration> { rowClause.Item2 } : null,
                                item3: Tuple.Create(rowClause.Item3.Item1, new List<object[]>()));
                        }

                        // Every later plain row is added under the column array of the first row.
                        tableClauses.Item3?.Item2.Add(rowClause.Item3.Item2);
                    }

                    counter++;
                }
            }

            // Writes whatever is left after the last flush; when an earlier flush failed the
            // buffer is null, so -1 stays.
            if (tableClauses != null)
            {
                res = RestoreData(backupVersion, table, ref tableClauses, companyId, out int numOps);
                if (res) rowsInserted += numOps;
                else rowsInserted = -1;
            }

            // Total operations written, or -1 if any flush failed.
            return rowsInserted;
        }

        protected virtual void ValidateTableColumns(string versionTableName, ref DBColumn[] tupleColumns)
        {
            IDB db = IDB.Create();
            // Each column is checked against the database one query at a time; only columns
            // reported as existing are kept.
            tupleColumns = tupleColumns.Where(c => db.TransactionFieldExist(versionTableName, c.Name) == FieldExists.Exist).ToArray();
            db.CloseTransaction();
        }

        private Tuple<CompanyGroupConfiguration, CompanyConfiguration, Tuple<DBColumn[], object[]>> GetTupleClauses(string companyId, string[] tuple,
            DbTable table, double backupVersion, DBColumn[] incomingCols)
        {
            // A row yields a group key/value configuration, a key/value configuration or a plain
            // row, depending on the table type. It yields null when nothing usable is found.
            Tuple<CompanyGroupConfiguration, CompanyConfiguration, Tuple<DBColumn[], object[]>> result = null;
            CompanyGroupConfiguration groupKeyValueClause = null;
            CompanyConfiguration keyValueClause = null;
            Tuple<DBColumn[], object[]> commonClause = null;

            bool isGroupKeyValueTable = table.IsTableType<GroupKeyValueTable>();
            bool isKeyValueTable = table.IsTableType<KeyValueTable>();

            object[] currentRow = null;
            object groupId = null;
            string key = null;
            object val = null;
            string description = null;
            // The last well-formed pair marks the end of the row, where a collected Nombre/Valor
            // entry is added. A row with no well-formed pair makes Last throw.
            var lastKeyValuePair = tuple.Last(t => t.Split(asignation).Length == 2);

            for (int i = 0; i < tuple.Length; i++)
            {
                string[] cv = tuple[i].Split(asignation);

                if (cv.Length != 2)
                {
                    continue;
                }

                var field = cv.ElementAt(0);
                var data = cv.ElementAt(1);

                if (string.IsNullOrEmpty(data))
                {
                    continue;
                }

                if (table.IsTableType<GroupKeyValueTable>())
                {
                    // The company field is dropped because the clause is created for the target
                    // companyId.
                    if (IsCompanyField(isGroupKeyValueTable, table, field))
                    {
                        continue;
                    }

                    if (IsGroupField(
                        isGroupKeyValueTable: isGroupKeyValueTable,
                        groupKeyValueTable: (GroupKeyValueTable)table,
                        field: field))
                    {
                        // The group id applies to fields read after it; fields that come before
                        // the group field in the line get a null group id.
                        groupId = data;
                        continue;
                    }

                    groupKeyValueClause = groupKeyValueClause ??
                               CompanyGroupConfiguration.Create(table.CompanyField, companyId);

                    // Older layouts store each entry as Nombre, Valor and Descripcion columns.
                    // These are collected and added as one entry at the end of the row; other
                    // known columns are added one by one. Newer layouts turn each field into its
                    // own entry.
                    if (table.VersionLowerThan(VersionableExtensions.KeyValuedInVersionSelector, backupVersion, orEquals: true))
                    {
                        if (IsKeyValueField(field, "Nombre")) key = data;
                        else if (IsKeyValueField(field, "Valor")) val = data;
                        else if (IsKeyValueField(field, "Descripcion")) description = data;
                        else if (HasColumn(incomingCols, field)) groupKeyValueClause.Add(CommonData.Class.GroupConfiguration.CreateWithDbColumn(groupId, field, data, description));

                        // For example, "Grupo=3, Nombre=Color, Valor=red" adds one entry (3,
                        // Color, red) when the Valor pair, the last one, is reached.
                        if (groupId != null && (!string.IsNullOrEmpty(key) && val != null && tuple[i] == lastKeyValuePair))
                        {
                            groupKeyValueClause.Add(CommonData.Class.GroupConfiguration.Create(groupId, key, val, description));
                        }
                    }
                    else
                    {
                        groupKeyValueClause.Add(CommonData.Class.GroupConfiguration.Create(groupId, field, data));
                    }
                }
                else if (table.IsTableType<KeyValueTable>())
                {
                    if (IsCompanyField(isKeyValueTable, table, field)) continue;

                    keyValueClause = keyValueClause ??
                                    CompanyConfiguration.Create(table.CompanyField, companyId);

                    if (table.VersionLowerThan(VersionableExtensions.KeyValuedInVersionSelector, backupVersion, orEquals: true))
                    {
                        if (IsKeyValueField(field, "Nombre")) key = data;
                        else if (IsKeyValueField(field, "Valor")) val = data;
                        else if (IsKeyValueField(field, "Descripcion")) description = data;
                        else if (HasColumn(incomingCols, field)) keyValueClause.Add(BaseConfiguration.CreateWithDbColumn(field, data, description));

                        // Same rule without a group: one entry made from Nombre and Valor, added
                        // at the row's last pair.
                        if (!string.IsNullOrEmpty(key) && val != null && tuple[i] == lastKeyValuePair)
                        {
                            keyValueClause.Add(BaseConfiguration.Create(key, val, description));
                        }
                    }
                    else
                    {
                        keyValueClause.Add(BaseConfiguration.Create(field, data));
                    }
                }
                else if (HasColumn(incomingCols, field))
                {
                    // The value is placed at the column's position in the expected set; GetColumn
                    // throws if the name matches no column or several.
                    DBColumn col = GetColumn(incomingCols, field);
                    int rowIndex = incomingCols.IndexOf(col);
                    object newVal;

                    if (IsCompanyField(isKeyValueTable, table, field))
                    {
                        newVal = companyId;
                    }
                    else if (col.Transform == null)
                    {
                        // The "[line]" placeholder is turned back into CRLF for fields without a
                        // transform.
                        newVal = data.Replace("[line]", "\r\n");
                    }
                    else if (col.Transform(backupVersion, data, out newVal)) continue;

                    // The row array is sized to the expected columns; columns missing from the
                    // line stay null, and PrepareQuery later fills defaults or leaves them out.
                    currentRow = currentRow ?? new object[incomingCols.Length];
                    currentRow[rowIndex] = newVal;
                }
            }

            // A row is kept only when it has columns and values of equal length.
            if (IsValid(table, incomingCols, currentRow))
            {
                commonClause = Tuple.Create(incomingCols, currentRow);
            }

            if ((groupKeyValueClause != null && groupKeyValueClause.Any()) || (keyValueClause != null && keyValueClause.Any()) || commonClause != null)
            {
                result = Tuple.Create(groupKeyValueClause, keyValueClause, commonClause);
            }

            return result;
        }

        private bool IsValid(DbTable table, DBColumn[] columns, object[] values)
        {
            // Both arrays must be non-null and non-empty, and their lengths must match.
            bool validCols = columns != null && columns.Any();
            bool validVals = values != null && values.Any();

            return validCols & validVals && columns.Length == values.Length;
        }

        private string[] GetLineTuple(ref StreamReader file)
        {
            string line = file.ReadLine();
            // Joins physical lines with CRLF until one ends with the terminator. For example,
            // "a<2>1<1>b<2>x" followed by "y<1>" gives pairs a=1 and b="x\r\ny", plus an empty
            // last piece that callers skip.
            for (; line.Last() != splitter && file.Peek() > 1; line = $"{line}\r\n{file.ReadLine()}") ;
            return line.Split(splitter);
        }

        #region old backups

        /// <summary>
        /// Llegeix la versió i la data d'un fitxer de backup antic.
        /// </summary>
        /// <param name="path"></param>
        public void LoadInfoFromOldFile(string path, out string date, out double version)
        {
            // Skips the first line, reads the version from the second line and the date from the
            // third.
            var file = new StreamReader(path) { BaseStream = { Position = 0 } };

            var line = file.ReadLine();
            line = file.ReadLine();
            // Takes the four characters at offset 18 of the second line and converts them with
            // StringToDouble.
            string versionStr = line.Substring(18, 4);
            version = StringToDouble(versionStr);


            //Read the date of a restored backup.                
            line = file.ReadLine(); //Read the date of the backup.
            date = line.Substring(13);

            file.Close();
        }

        /// <summary>
        /// Restaura el backup d'una versió de backup anterior.
        /// </summary>
        /// <param name="path">Paht del fitxer de backup</param>
        /// <param name="companyId">Company code.</param>
        /// <returns></returns>
        public bool RestoreOldBackup(string path, string companyId)
        {
            StreamReader file = null;
            string entryName;
            string[] entry;
            var result = FileManager.OpenFile(path, out file);
            double version;
            DbGroup curGroup = DbGroup.None;
            // One transaction is shared by every table, but RestoreOldTable commits or rolls it
            // back at the end of each table.
            var transaction = IDB.Create();
            LoadInfoFromOldFile(path, out string date, out version);

            // Tables are matched by their old name at the file's version; Single throws if two
            // tables share that name.
            var tables = m_manager.GetAllTables();
            while (result && file.Peek() != -1)
            {
                entryName = file.ReadLine();
                entry = entryName?.Split(':');
                if (entry?[0] == "Tabla")
                {
                    if (tables.Exists(x => x.GetOldTableName(version) == entry[1]))
                    {
                        var dBTable = tables.Single(x => x.GetOldTableName(version) == entry[1]);
                        var group = tables.First(x => x.GetOldTableName(version) == entry[1]).DatabaseGroup;
                        if (group != curGroup && BackupProgress != null)
                        {
                            curGroup = group;
                        }

                        // Keeps non-Boolean columns that exist at the file's version: introduced
                        // at or before it, and either not obsolete or made obsolete after it. With
                        // none, rows are restored without a column filter.
                        var incomingCols = dBTable.Columns.Where(column => column.DataType != DbType.Boolean && column.VersionLowerThan(c => c.CurrentVersion, version, true) &&
                                                                (!column.IsObsolete || column.VersionUpperThan(c => c.ObsoletedInVersion, version, false))).Select(column => column.Name);
                        if (incomingCols.Count() == 0)
                            result = RestoreOldTable(ref file, dBTable, companyId, version, transaction);
                        else
                            result = RestoreOldTable(ref file, dBTable, incomingCols.ToArray(), companyId, version, transaction);
                    }
                }
            }
            file.Close();
            file.Dispose();
            return result;
        }

        /// <summary>
        /// Restaura una empresa d'un backup desde la versió 2.0.-.      
        /// </summary>
        /// <param name="file">Stream reader del fitxer temporal amb les dades.</param>
        /// <param name="table">Taula de la que s'han d'escriure les dades.</param>
        /// <param name="companyId">Codi de la companyia.</param>
        /// <param name="version">Versió original del backup.</param>
        /// <param name="transaction">Transacción de escritura de les dades</param>
        /// <returns></returns>
        public bool RestoreOldTable(ref StreamReader file, DbTable table, string companyId, double version, IDB transaction)
        {
            // Same restore without a column filter.
            return RestoreOldTable(ref file, table, null, companyId, version, transaction);
        }

        /// <summary>
        /// Restaura una empresa d'un backup desde la versió 2.0.-.      
        /// </summary>
        /// <param name="file">Stream reader del fitxer temporal amb les dades.</param>
        /// <param name="table">Taula de la que s'han d'escriure les dades.</param>
        /// <param name="validColumns">Columnes a escriure en la taula</param>
        /// <param name="companyId">Codi de la companyia.</param>
        /// <param name="version">Versió original del backup.</param>
        /// <param name="transaction">Transacción de escritura de les dades</param>
        /// <returns></returns>
        public bool RestoreOldTable(ref StreamReader file, DbTable table, string[] validColumns, string companyId, double version, IDB transaction)
        {
            string line = string.Empty;
            string[] tuple;
            List<string> columns = new List<string>();
            List<string> data = new List<string>();
            int count;
            bool skip;
            string entryKeyValue = string.Empty;
            string entryFieldValuePhoto = "Foto";
            Image image = null;
            bool ignoreRow = false;
            // The company code is appended to the current table name for the target.
            string tableName = $"{table.TableName}{companyId}";
            var res = true;
            //Delete the table data or the client will not be able to create the table later.                
            res = table.DropTable(companyId, transaction, table.GetTableSchemas(m_manager.Software));

            // The table is dropped and then created as defined at the file's version, inside the
            // transaction, before any row is inserted.
            if (res)
            {
                table.InsertDefaultsMethod = null;
                //Create the table to ensure that the latest version columns are available.
                string[] tableSchemas = table.GetTableSchemas(m_manager.Software);
                // InsertDefaultsMethod is cleared just before this creation call.
                res = table.CreateFromVersionTable(companyId, version, true, transaction, tableSchemas);
            }

            while (res && file.Peek() > 1)
            {
                ignoreRow = false;
                //Read the line in the stream, it will be a set of columns and values.
                line = file.ReadLine();

                // Rejoins values that span several lines, using the same terminator rule as
                // GetLineTuple.
                while (line[line.Length - 1] != splitter && file.Peek() > 1) //Suma tota las línies correctament.
                {
                    line = $"{line}\r\n{file.ReadLine()}";
                }

                //Split the line by its column,value pairs.
                tuple = line.Split(splitter);

                count = 0;
                columns.Clear();
                data.Clear();
                image = null;

                //we iterate over the column,value pairs to read each value.
                for (int i = 0; !ignoreRow && i < tuple.Length; i++)
                {
                    var cv = tuple[i].Split(asignation);
                    // Pairs without a value and columns outside the filter are skipped.
                    if (cv.Length != 2 || string.IsNullOrEmpty(cv[1]))
                        continue;

                    if (validColumns != null && !validColumns.Contains(cv[0]))
                        continue;

                    // The photo is decoded into an image and written separately after the row
                    // insert, using the field name as it appears in the file.
                    if (cv[0].ToUpperInvariant() == "FOTO")
                    {
                        entryFieldValuePhoto = cv[0];
                        image = Base64ToImage(cv[1]);
                        continue;
                    }

                    if (cv[0].ToUpper() == "TIPOMENSAJE")
                    {
                        // Rows whose TIPOMENSAJE is neither 13 nor 14 are ignored.
                        if (int.Parse(cv[1]) != 13 && int.Parse(cv[1]) != 14)
                        {
                            // The rest of the row is skipped, but fields already collected are
                            // still inserted below. A value that is not numeric makes int.Parse
                            // throw.
                            ignoreRow = true;
                            continue;
                        }
                    }

                    //Check if it is the WPA login.
                    if (cv[0].ToUpperInvariant() == "CODIGO")
                        entryKeyValue = cv[1];

                    if (image == null && cv[0].ToUpper() == "FOTO")
                        continue;

                    columns.Add(cv[0]);
                    //Parse the String.
                    var value = cv[1].Replace("[line]", "\r\n");

                    data.Add(value);

                    count++;
                }

                // A row is inserted only when at least one field was kept.
                if (count != 0) //We have set of data to insert.
                {
                    res = transaction.TransactionSave(
                        table: tableName,
                        columns: columns.ToArray(),
                        values: data.ToArray(),
                        ignore: false);
                }
                // The photo is written into the row whose Codigo matches the value kept above.
                if (res && image != null)
                {
                    res = transaction.TransactionalPictureBoxToBD(
                        image: image,
                        table: tableName,
                        field: entryFieldValuePhoto,
                        condition: "WHERE Codigo = '" + IDB.EscapeLiteral(entryKeyValue) + "'"
                    );
                }
            }

            // One commit per table; any failure rolls back the shared transaction.
            if (res)
                res = transaction.CommitTransaction();

            if (!res)
                transaction.RollbackTransaction();

            return res;
        }

        /// <summary>
        /// Converteig el string en base 64 a una imatge.
        /// </summary>
        /// <param name="base64String">String en base 64.</param>
        public Image Base64ToImage(string base64String)
        {
            Image image;
            try
            {
                // Invalid base64 or unreadable image data gives null instead of an exception.
                byte[] imageBytes = Convert.FromBase64String(base64String); //Convert the string to an array of byte.
                //Create a memory stream with the image in base 64.
                MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
                ms.Write(imageBytes, 0, imageBytes.Length);
                // The stream is not disposed; Image.FromStream needs it to stay open while the
                // image is in use.
                image = Image.FromStream(ms, true);
            }
            catch
            {
                image = null;
            }
            return image;
        }
        #endregion

        #region Methods for the user
        /// <summary>
        /// Base clearing step for a company or system table at the given version. It deletes every
        /// row in its own transaction, which is committed at once.
        /// </summary>
        protected virtual void ApplyClearTableCriteria(string companyId, DbTable table, double version)
        {
            string tableName = table.GetTableName(version).Name;
            if (!table.IsSystemTable) tableName += companyId;
            var transaction = IDB.Create();
            transaction.TransactionDelete(tableName);
            transaction.CommitTransaction();
        }

        /// <summary>
        /// Called for each group configuration before it is saved; the base version does nothing.
        /// </summary>
        protected virtual void ApplyClearTableCriteria(string companyId, GroupKeyValueTable table, CompanyGroupConfiguration groupConfiguration)
        { }

        /// <summary>
        /// Called for each key/value configuration before it is saved; the base version does
        /// nothing.
        /// </summary>
        protected virtual void ApplyClearTableCriteria(string companyId, KeyValueTable table, CompanyConfiguration companyConfiguration)
        { }

        /// <summary>
        /// Called for each plain row before it is written; the base version does nothing.
        /// </summary>
        protected virtual void ApplyClearTableCriteria(string companyId, DbTable table, DBColumn[] columns, object[] values)
        { }

        #region Helper methods

        protected bool HasColumnName(DBColumn column, string fieldName)
        {
            // Names are compared case-insensitively with the invariant culture.
            return column.Name.Equals(fieldName, StringComparison.InvariantCultureIgnoreCase);
        }

        protected bool HasColumn(IEnumerable<DBColumn> columns, string fieldName)
        {
            // A null column list gives false instead of throwing.
            return columns != null && columns.Any(c => HasColumnName(c, fieldName));
        }

        protected DBColumn GetColumn(IEnumerable<DBColumn> columns, string fieldName)
        {
            // Throws when no column, or more than one, matches the name.
            return columns.Single(c => HasColumnName(c, fieldName));
        }

        protected bool IsGroupField(bool isGroupKeyValueTable, GroupKeyValueTable groupKeyValueTable, string field)
        {
            // The group field is the table's GroupField or "Grupo", and is recognised only for
            // group key/value tables.
            return isGroupKeyValueTable &&
                (field.Equals(groupKeyValueTable?.GroupField, StringComparison.InvariantCultureIgnoreCase) ||
                field.Equals("Grupo", StringComparison.InvariantCultureIgnoreCase));
        }

        protected bool IsCompanyField(bool isKeyValueTable, DbTable table, string field)
        {
            // The company field is the table's CompanyField or "Codigo", and is recognised only
            // when the flag passed in is true.
            return isKeyValueTable &&
                (field.Equals(table.CompanyField, StringComparison.InvariantCultureIgnoreCase) ||
                field.Equals("Codigo", StringComparison.InvariantCultureIgnoreCase));
        }

        protected bool IsKeyValueField(string field, string name)
        {
            // Case-insensitive check for the Nombre, Valor and Descripcion columns of the older
            // layouts.
            return field.Equals(name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #endregion

        private void LaunchBackupProgressFatalError(string message)
        {
            // Raised only when a handler is subscribed; otherwise the message is dropped.
            if (BackupProgressFatalError != null)
                BackupProgressFatalError(this,
                    new BackupFailedEventArgs(message));
        }
    }
}
