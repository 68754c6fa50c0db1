/*
 * Reads a backup's XML header file into a tree of file entries, companies, database groups and
 * tables, each with the counts recorded in the XML. Load must run before the query methods,
 * because Files starts empty and only Load fills it. Malformed XML is reported through the failure
 * handler instead of thrown, while an unknown group name throws out of Load. The query methods
 * flatten the tree into dictionaries keyed by company code, single lookups, or a list of restore
 * entries.
 */
using BD;
using ExtensionMethods;
using Shared.Common;
using Shared.Common.Extensions;
using Shared.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Backups.Model {
    public class BackupHeader {
        /// <summary>
        /// File name appended to the header folder to form HeaderPath.
        /// </summary>
        private const string HEADER = "header.mel";

        string m_path;
        string m_headerPath;
        string m_date;
        /// <summary>
        /// Stays at 1.0 when the Version attribute is absent or cannot be parsed.
        /// </summary>
        double m_version;
        int m_countCompanies;
        bool m_isComplete;
        List<BackupFile> m_files;
        /// <summary>
        /// Invoked only when Load meets an XmlException.
        /// </summary>
        Backup.BackupFailedHandler m_failedHandler;

        private BackupHeader() {
            m_version = 1.0;
            m_files = new List<BackupFile>();
        }

        public BackupHeader(string path, string headerPath, Backup.BackupFailedHandler failedHandler) 
            :this() {
            m_path = path;
            m_headerPath = System.IO.Path.Combine(headerPath, HEADER);
            m_failedHandler = failedHandler;
        }

        #region Properties
        /// <summary>
        /// Path to the backup file where header was in
        /// </summary>
        public string Path {
            get { return m_path; }
        }

        /// <summary>
        /// Path to the backup file where header was once unpacked.
        /// </summary>
        public string HeaderPath {
            get { return m_headerPath; }
        }
        
        public string Date {
            get { return m_date; }
        }
        
        public double Version {
            get { return m_version; }
        }

        /// <summary>
        /// How many companies were backed up in this backup
        /// </summary>
        public int CountCompanies {
            get { return m_countCompanies; }
        }

        public bool IsComplete {
            get { return m_isComplete; }
        }

        /// <summary>
        /// List of files backed up.
        /// </summary>
        /// <remarks>
        /// When an entry is a system backup it will have an empty <see cref="BackupFile.Companies">Companies</see> property.
        /// </remarks>
        public List<BackupFile> Files {
            get { return m_files; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The root element's Version, Date, nFiles and Complete attributes fill the main fields.
        /// Each File child holds company elements, which hold group elements named by DbGroup name
        /// or label, which hold table elements named by table. Each System child becomes a file
        /// entry without companies. Other attributes and elements are skipped. Calling Load again
        /// appends to Files.
        /// </summary>
        public void Load() {
            // The name-to-group lookup is built once, before parsing, and is used to resolve every
            // group element.
            var groups = GetNamedGroups();


            var doc = new XmlDocument();
            try {
                doc.Load(m_headerPath);

                //get main data
                foreach (XmlAttribute attr in doc.DocumentElement.Attributes) {
                    string name = attr.Name;
                    switch (name) {
                        case "Version":
                            try {
                                // StringToDouble reads "1.25" as 1.25 whatever the current
                                // culture's decimal separator is.
                                m_version = StringToDouble(attr.Value);
                            }
                            catch { } //leave the version to the default (1.0)
                            break;
                        case "Date":
                            m_date = attr.Value;
                            break;
                        case "nFiles":
                            // The nFiles attribute is what CountCompanies reports.
                            m_countCompanies = attr.Value.ToInt();
                            break;
                        case "Complete":
                            m_isComplete = Boolean.Parse(attr.Value);
                            break;
                    }
                }
                    
                //get backup files data
                foreach (XmlNode node in doc.DocumentElement.ChildNodes) {
                    string name = node.Name;
                    if (name == "File") {
                        var file = new BackupFile();
                        foreach (XmlAttribute attr in node.Attributes) {
                            if (attr.Name == "FileName") file.m_fileName = attr.Value;
                        }

                        foreach (XmlNode company in node.ChildNodes) {
                            var c = new BackupCompany();
                            foreach (XmlAttribute attr in company.Attributes) {
                                switch (attr.Name) {
                                    case "Code":
                                        c.m_code = attr.Value;
                                        break;
                                    case "Name":
                                        c.m_name = attr.Value;
                                        break;
                                }
                            }

                            foreach (XmlNode grp in company.ChildNodes) {
                                DbGroup db;
                                if (!groups.TryGetValue(grp.Name, out db)) {
                                    // This is not an XmlException, so it escapes Load instead of
                                    // reaching the failure handler.
                                    throw new System.ComponentModel.InvalidEnumArgumentException("Invalid group name " + grp.Name + " at enum " + typeof(DbGroup).Name + ".");
                                }
                                var g = new BackupGroup(db);
                                foreach (XmlAttribute attr in grp.Attributes) {
                                    if (attr.Name == "nTables") g.m_countTables = attr.Value.ToInt();
                                }

                                foreach (XmlNode tab in grp.ChildNodes) {
                                    var t = new BackupTable(tab.Name);
                                    foreach (XmlAttribute attr in tab.Attributes) {
                                        if (attr.Name == "nRegs") t.m_countRegs = attr.Value.ToInt();
                                    }

                                    g.Tables.Add(t);
                                }

                                c.Groups.Add(g);
                            }

                            file.Companies.Add(c);
                            // The file is added with its first company, so it appears once in Files.
                            if (file.Companies.Count == 1) m_files.Add(file);
                        }
                        continue; //this is a company file, go to next one
                    }
                    else if (name == "System") {
                        var file = new BackupFile();
                        foreach (XmlAttribute attr in node.Attributes) {
                            if (attr.Name == "SystemFile") file.m_fileName = attr.Value;
                        }
                        
                        m_files.Add(file);
                    }
                }
            }
            catch (XmlException) {
                // XmlDocument.Load parses the whole file before any reading starts, so malformed
                // XML leaves every field as it was.
                m_failedHandler?.Invoke(this, new BackupFailedEventArgs(Texts.BackupTexts.InvalidBackupFileFormat));
            }
        }

        /// <summary>
        /// Groups come out in header order, and system entries add nothing because they have no
        /// companies.
        /// </summary>
        public Dictionary<string, List<DbGroup>> GetCompanyGroups() {
            // Throws if one company code appears in two files.
            return Files.SelectMany(f => f.Companies).ToDictionary(c => c.Code, c => c.Groups.Select(g => g.Group).ToList());
        }

        public Dictionary<string, string> GetCompanyNames() {
            // Distinct compares both Code and Name, so a company repeated with the same name
            // collapses to one entry, while one code with two different names still throws in
            // ToDictionary.
            return Files.SelectMany(f => f.Companies).Select(c => new { c.Code, c.Name }).Distinct().ToDictionary(c => c.Code, c => c.Name);
        }

        /// <summary>
        /// Returns null when no file holds the code.
        /// </summary>
        public BackupFile GetCompanyFileInfo(string code) {
            // Throws when more than one entry matches.
            return m_files.SingleOrDefault(f => f.Companies.Any(c => c.Code == code));
        }

        public BackupFile GetCompanySystemInfo() {
            // Any entry whose FileName begins with "system" matches, whether it is a company or a
            // system entry; it returns null for none and throws for several.
            return m_files.SingleOrDefault(f => f.FileName.StartsWith("system"));
        }

        public BackupCompany GetCompanyInfo(string code) {
            // The code must exist in some file; otherwise GetCompanyFileInfo returns null and the
            // call on it throws NullReferenceException.
            return GetCompanyFileInfo(code).Companies.SingleOrDefault(c => c.Code == code);
        }

        /// <summary>
        /// A null or empty filter selects every group. For example, two companies with three groups
        /// each yield six entries unfiltered. Each entry passes the company code as both of
        /// Create's first two arguments and null for the last two.
        /// </summary>
        public List<BackupRestoreInfo> ToRestoreInfos(params DbGroup[] groupsToProcess) {
            List<BackupRestoreInfo> backupRestoreInfos = new List<BackupRestoreInfo>();

            foreach (var file in this.Files) {
                foreach (var company in file.Companies) {
                    foreach (var group in company.Groups.Where(g => groupsToProcess == null || !groupsToProcess.Any() || groupsToProcess.Contains(g.Group))) {
                        var info = BackupRestoreInfo.Create(company.Code, company.Code, group.Group, null, null);
                        backupRestoreInfos.Add(info);
                    }
                }
            }

            return backupRestoreInfos;
        }

        /// <summary>
        /// Empty text gives 0.0 and text without exactly one dot goes to double.Parse. Otherwise
        /// the result is the integer part plus the fraction digits scaled by their count, so "1.05"
        /// gives 1 + 5 × 10^-2 = 1.05. Failures throw, and Load's catch keeps the default.
        /// </summary>
        double StringToDouble(string value) {
            if (value == string.Empty) return 0.0;

            var parts = value.Split('.');
            if (parts.Length != 2) return double.Parse(value);

            return double.Parse(parts[0]) + (Math.Pow(10, -parts[1].Length) * Convert.ToInt32(parts[1]));
        }

        //associate group enum with xml node names
        static Dictionary<string, DbGroup> GetNamedGroups() {
            // Every enum value is keyed by its ToString name and by each comma-separated piece of
            // its label, which is not trimmed, so a label "a, b" adds the keys "a" and " b". Two
            // values sharing a key make ToDictionary throw.
            return EnumExtensions.ToEnumerable<DbGroup>().Distinct().SelectMany(g => {
                var values = new List<KeyValuePair<string, DbGroup>> {
                    new KeyValuePair<string, DbGroup>(g.ToString(), g)
                };

                if (g.HasLabel()) {
                    g.Labeled().Label.Split(',').ForEach(v => values.Add(new KeyValuePair<string, DbGroup>(v, g)));
                }

                return values;
            }).ToDictionary(k => k.Key, v => v.Value);
        }
        #endregion
    }

    /// <summary>
    /// One File or System element; FileName comes from the FileName or SystemFile attribute and is
    /// set by Load through the internal field.
    /// </summary>
    public class BackupFile {
        internal string m_fileName;
        List<BackupCompany> m_companies;

        public BackupFile() {
            m_companies = new List<BackupCompany>();
        }
        public string FileName {
            get { return m_fileName; }
        }
        public List<BackupCompany> Companies {
            get { return m_companies; }
        }
    }

    /// <summary>
    /// One company element; Code and Name come from its attributes, and Groups holds its group
    /// children in order.
    /// </summary>
    public class BackupCompany {
        internal string m_code;
        internal string m_name;
        List<BackupGroup> m_groups;

        public BackupCompany() {
            m_groups = new List<BackupGroup>();
        }
        public string Code {
            get { return m_code; }
        }
        public string Name {
            get { return m_name; }
        }
        public List<BackupGroup> Groups {
            get { return m_groups; }
        }
    }

    /// <summary>
    /// CountTables is the nTables attribute as stored, independent of Tables.Count, and stays 0
    /// when absent.
    /// </summary>
    public class BackupGroup {
        internal DbGroup m_group;
        internal int m_countTables;
        List<BackupTable> m_tables;

        public BackupGroup(DbGroup dbGroup) {
            m_group = dbGroup;
            m_tables = new List<BackupTable>();
        }
        public DbGroup Group {
            get { return m_group; }
        }
        public int CountTables {
            get { return m_countTables; }
        }
        public List<BackupTable> Tables {
            get { return m_tables; }
        }
    }

    /// <summary>
    /// TableName is the XML element's own name, and CountRegs comes from nRegs, staying 0 when that
    /// attribute is absent.
    /// </summary>
    public class BackupTable {
        internal string m_tableName;
        internal int m_countRegs;

        public BackupTable(string tableName) {
            m_tableName = tableName;
        }
        public string TableName {
            get { return m_tableName; }
        }
        public int CountRegs {
            get { return m_countRegs; }
        }
    }
}
