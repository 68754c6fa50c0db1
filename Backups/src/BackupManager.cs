/*
 * Holds the in-memory list of scheduled backups and persists it as XML in a Backup.mel file under
 * the user's application-data folder. Static factories hand out manual and script backup objects.
 * The constructor loads the file and ignores any error. Callers then find, add and remove
 * schedules on the shared list, and call SaveData to write the whole list back, because adding and
 * deleting do not touch the file. GetAutomaticToProcess leaves the timing decision to each
 * schedule's own ShouldExecuteNow.
 */
using System;

using System.IO;

using System.Xml;

using System.Linq;


using System.Collections.Generic;

using System.Windows.Forms;




using DB;

using DB.Enums;



using BD;



using Shared.Common;

using CommonData;






using TelneBex.Database;

namespace Backups
{
    public class BackupManager
    {
        /// <summary>
        /// Periodic backups list
        /// </summary>
        private List<AutomaticBackup> m_automaticBackups;

        /// <summary>
        /// Returns the live list, so changes made through it are what SaveData later writes.
        /// </summary>
        public List<AutomaticBackup> AutomaticBackups
        {
            get { return m_automaticBackups; }
        }


        private DbManagerBase m_manager;

        /// <summary>
        /// Despite its name this is the full path of the file itself, not a folder; SaveData
        /// creates its parent folder before saving.
        /// </summary>
        private readonly string DIRECTORY = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Application.ProductName + "\\Backup.mel";

        public BackupManager(DbManagerBase manager)
        {
            this.m_manager = manager;
            this.m_automaticBackups = new List<AutomaticBackup>();

            // A missing or malformed file makes Load throw before any schedule is added, leaving
            // the list empty.
            try
            {
                this.LoadAutomaticBackups();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Get a manual backup
        /// </summary>
        public static Backup GetManualBackup(DbManagerBase manager)
        {
            return new ManualBackup(manager);
        }





        /// <summary>
        /// The final ScriptBackup argument is fixed at false here, while the other overload takes
        /// it from ConditionalBehaviours.SELNOLIX.Backup.CompressRestoredBackup.
        /// </summary>
        public static Backup GetScriptBackup(SoftwareType targetSoftware, DbSettings targetDatabase, DbManagerBase manager, bool checkVersions, string workingDirectory = null)
        {
            return new ScriptBackup(targetSoftware, targetDatabase, manager, workingDirectory, checkVersions, false);
        }

        public static Backup GetScriptBackup( SoftwareType targetSoftware, DbManagerBase manager, bool checkVersions, string workingDirectory = null)
        {
            // A null manager is replaced by a new EnterpriseDbManager for the target software, so
            // callers may pass null.
            if (manager == null)
            {
                manager = new EnterpriseDbManager(targetSoftware,true);
            }
            return new ScriptBackup(targetSoftware, "001", manager, workingDirectory, checkVersions, ConditionalBehaviours.SELNOLIX.Backup.CompressRestoredBackup);
        }

        /// <summary>
        /// Get a specific periodic backup
        /// </summary>
        /// <param name="name"></param>
        public AutomaticBackup GetAutomaticBackup(string name)
        {
            // Exact, case-sensitive match; the first schedule with the name wins, or null when
            // none has it.
            foreach (AutomaticBackup backup in this.m_automaticBackups)
            {
                if (name == backup.Name)
                {
                    return backup;
                }
            }

            return null;
        }

        /// <summary>
        /// Get the list of periodic backups that could be executing now
        /// </summary>
        public List<AutomaticBackup> GetAutomaticToProcess(ApplicationState state, DateTime day)
        {
            // Returns a new list, so removing items from the result leaves the stored schedules
            // untouched.
            return this.m_automaticBackups.Where(backup => backup.ShouldExecuteNow(state, day)).ToList();
        }



        /// <summary>
        /// Save all data about periodic backups into backup.mel file
        /// </summary>
        public void SaveData()
        {
            // Writes one AutomaticBackup element per schedule, with its scalar values as
            // attributes and two child elements: DaysOfBackup, with one attribute per day, and
            // Tables, with one Company element per key whose children are named after each
            // DbGroup. LoadAutomaticBackups reads back this same shape.
            XmlDocument dom = new XmlDocument();
            XmlNode autoBackups = dom.CreateElement("AutomaticBackups");

            // A null list writes nothing at all; an empty list still writes an empty root,
            // replacing any saved schedules.
            if (m_automaticBackups != null)
            {
                foreach (AutomaticBackup backup in this.m_automaticBackups)
                {
                    XmlNode autoBackup = dom.CreateElement("AutomaticBackup");
                    XmlAttribute backupName = dom.CreateAttribute("Name");
                    backupName.Value = backup.Name;
                    XmlAttribute backupPath = dom.CreateAttribute("Path");
                    backupPath.Value = backup.Path;
                    XmlAttribute backupFrecuency = dom.CreateAttribute("Frecuency");
                    backupFrecuency.Value = backup.BackupFrecuency.ToString();
                    XmlAttribute backupState = dom.CreateAttribute("State");
                    backupState.Value = backup.ApplicationState.ToString();
                    XmlAttribute momemt = dom.CreateAttribute("MomentOfMonth");
                    momemt.Value = backup.MomentOfMonth.ToString();
                    XmlAttribute complete = dom.CreateAttribute("Complete");
                    complete.Value = backup.Complete.ToString();

                    XmlNode days = dom.CreateElement("DaysOfBackup");
                    if (backup.DaysOfWeek != null)
                    {
                        for (int j = 0; j < backup.DaysOfWeek.Count; j++)
                        {
                            // The day name is both the attribute name and its value, and an
                            // attribute appended under an existing name replaces it, so days
                            // [Monday, Monday, Friday] are saved as two attributes.
                            XmlAttribute day = dom.CreateAttribute(backup.DaysOfWeek[j].ToString());
                            day.Value = backup.DaysOfWeek[j].ToString();
                            days.Attributes.Append(day);
                        }
                    }


                    XmlNode tables = dom.CreateElement("Tables");
                    foreach (KeyValuePair<string, List<DbGroup>> tableCompanies in backup.Tables)
                    {
                        XmlNode companyCodes = dom.CreateElement("Company");
                        var att = dom.CreateAttribute("Code");
                        att.Value = tableCompanies.Key;
                        companyCodes.Attributes.Append(att);

                        foreach (DbGroup tableCompany in tableCompanies.Value)
                        {
                            // The group's enum name becomes the element name; loading parses that
                            // name back with Enum.Parse.
                            XmlNode table = dom.CreateElement(tableCompany.ToString());
                            companyCodes.AppendChild(table);

                        }
                        tables.AppendChild(companyCodes);
                    }

                    autoBackup.Attributes.Append(backupName);
                    autoBackup.Attributes.Append(backupPath);
                    autoBackup.Attributes.Append(backupFrecuency);
                    autoBackup.Attributes.Append(backupState);
                    autoBackup.Attributes.Append(momemt);
                    autoBackup.Attributes.Append(complete);
                    autoBackup.AppendChild(days);
                    autoBackup.AppendChild(tables);
                    autoBackups.AppendChild(autoBackup);
                }

                dom.AppendChild(autoBackups);
                // CreateDirectory does nothing if the folder exists; Save then overwrites the
                // whole file.
                Directory.CreateDirectory(Path.GetDirectoryName(DIRECTORY));
                dom.Save(DIRECTORY);
            }
        }

        /// <summary>
        /// Appends to m_automaticBackups without clearing it, so calling it again adds every saved
        /// schedule a second time. It is public and lets a failing Load throw to its caller.
        /// </summary>
        public void LoadAutomaticBackups()
        {
            XmlDocument dom = new XmlDocument();
            // Only days and the table map are reset for each schedule. A node missing the Path
            // attribute, for example, keeps the previous node's Path, and the same holds for the
            // other scalar values.
            string bName = null, bPath = null;
            BackupFrecuency bFrecuency = default(BackupFrecuency);
            ApplicationState aState = default(ApplicationState);
            List<DayOfWeek> days = new List<DayOfWeek>();
            MomentOfTheMonth bMoment = default(MomentOfTheMonth);
            bool complete = false;

            //Load & read all saved automatic backups
            dom.Load(DIRECTORY);
            // Each child of the root element is one saved schedule.
            foreach (XmlNode automaticNode in dom.DocumentElement.ChildNodes)
            {
                try
                {
                Dictionary<string, List<DbGroup>> c = new Dictionary<string, List<DbGroup>>();
                days = new List<DayOfWeek>();
                // Unknown attribute names are ignored. A Complete, Frecuency or State value that
                // fails to parse throws and skips the whole schedule, while a bad MomentOfMonth
                // only keeps the prior value.
                foreach (XmlAttribute att in automaticNode.Attributes)
                {
                    switch (att.Name)
                    {
                        case "Name":
                            bName = att.Value;
                            break;
                        case "Complete":
                            complete = Boolean.Parse(att.Value);
                            break;
                        case "Path":
                            bPath = att.Value;
                            break;
                        case "Frecuency":
                            bFrecuency = (BackupFrecuency)Enum.Parse(typeof(BackupFrecuency), att.Value);
                            break;
                        case "State":
                            aState = (ApplicationState)Enum.Parse(typeof(ApplicationState), att.Value);
                            break;
                        case "MomentOfMonth":
                            try
                            {
                                bMoment = (MomentOfTheMonth)Enum.Parse(typeof(MomentOfTheMonth), att.Value);
                            }
                            catch (Exception)
                            {
                                //Can be a null value
                            }
                            break;
                    }
                }

                foreach (XmlNode node in automaticNode.ChildNodes)
                {
                    switch (node.Name) //Look for Tables & Days
                    {
                        case "DaysOfBackup":
                            // Only the attribute values are parsed; a value that is not a day name
                            // is dropped and the rest are kept.
                            foreach (XmlAttribute day in node.Attributes)
                            {
                                try
                                {
                                    days.Add((DayOfWeek)Enum.Parse(typeof(DayOfWeek), day.Value));
                                }
                                catch (Exception) { }
                            }
                            break;
                        case "Tables":
                            foreach (XmlNode companyCodes in node.ChildNodes)
                            {
                                List<DbGroup> tables = new List<DbGroup>();
                                foreach (XmlNode tableCompany in companyCodes.ChildNodes)
                                {
                                    // An unknown group name throws and skips this schedule; the
                                    // remaining schedules still load.
                                    tables.Add((DbGroup)Enum.Parse(typeof(DbGroup), tableCompany.Name));
                                }

                                // The company code is read from the first attribute whatever its
                                // name; a repeated code makes Add throw, which skips the schedule.
                                c.Add(companyCodes.Attributes[0].Value, tables);
                            }

                            break;
                    }
                }

                // Every loaded schedule shares this manager's m_manager; the file stores no
                // manager.
                AutomaticBackup automatic = new AutomaticBackup(this.m_manager, complete, c, bPath, bName, bFrecuency, aState, days, bMoment);
                this.m_automaticBackups.Add(automatic);
                }
                catch (Exception)
                {
                    // A schedule that cannot be read is skipped so the others still load.
                }
            }
        }

        /// <summary>
        /// Returns false for a null or empty list. The do-while stops at the first match, so for
        /// names [A, B] and "B" it checks index 0 (false), then index 1 (true), and returns true.
        /// </summary>
        public bool CheckIfExistsName(string name)
        {
            bool res = false;
            int i = 0;
            if (m_automaticBackups != null && m_automaticBackups.Count != 0)
            {
                do
                {
                    res = m_automaticBackups[i].Name == name;
                    i++;
                } while (!res && i < m_automaticBackups.Count);
            }
            return res;
        }

        /// <summary>
        /// Does not check for duplicate names; with two schedules of one name, GetAutomaticBackup
        /// returns only the earlier one.
        /// </summary>
        public void AddAutomaticBackup(DbManagerBase manager, bool complete, Dictionary<string, List<DbGroup>> tables, string path, string name, BackupFrecuency frecuency, ApplicationState state, List<DayOfWeek> daysofweek, MomentOfTheMonth momentOfMonth)
        {
            this.m_automaticBackups.Add(new AutomaticBackup(manager, complete, tables, path, name, frecuency, state, daysofweek, momentOfMonth));
        }

        /// <summary>
        /// Removes the first entry equal to backup by AutomaticBackup's equality and returns false
        /// when none matches; the file changes only on SaveData.
        /// </summary>
        public bool DelAutomaticBackup(AutomaticBackup backup)
        {
            return this.m_automaticBackups.Remove(backup);
        }




    }
}
