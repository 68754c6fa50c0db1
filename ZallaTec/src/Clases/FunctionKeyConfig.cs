/*
 * Reads and writes the eight function-key settings (F1 to F8) held as database rows whose terminal
 * id is the "###" marker. FunctionKeyConfig is a plain holder of one value per key.
 * LoadConfiguration builds a new holder, fills it row by row and keeps it in m_currentConfig. The
 * caller edits that same object, then calls SaveConfiguration, which updates the matching rows and
 * commits them in one transaction. Save does nothing until Load has run at least once.
 */
using BD;
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using EnterpriseRepository.Classes.Repository;
using IRepository;
using System.Data;
using System.Windows.Forms;

namespace ZallaTec.Clases
{
    /// <summary>
    /// Model for function key configuration
    /// </summary>
    public class FunctionKeyConfig
    {
        /// <summary>
        /// Incidence for F1 key
        /// </summary>
        public string F1 { get;  set; }

        /// <summary>
        /// Incidence for F2 key
        /// </summary>
        public string F2 { get; set; }

        /// <summary>
        /// Incidence for F3 key
        /// </summary>
        public string F3 { get; set; }

        /// <summary>
        /// Incidence for F4 key
        /// </summary>
        public string F4 { get; set; }

        /// <summary>
        /// Incidence for F5 key
        /// </summary>
        public string F5 { get; set; }

        /// <summary>
        /// Incidence for F6 key
        /// </summary>
        public string F6 { get; set; }

        /// <summary>
        /// Incidence for F7 key
        /// </summary>
        public string F7 { get; set; }

        /// <summary>
        /// Incidence for F8 key
        /// </summary>
        public string F8 { get; set; }
    }

    /// <summary>
    /// Model to service function key configuration
    /// </summary>
    class FunctionKeyConfigModel
    {
        /// <summary>
        /// Passed to every repository and connection this model opens, so reads and writes go to
        /// the same database.
        /// </summary>
        private DbSettings m_dbSettings;

        /// <summary>
        /// Does two jobs: rows whose IdTerminal equals this marker are the only ones read and
        /// written, and it is also the value loaded for a key whose lookup throws.
        /// </summary>
        private const string m_undefined = "###";

        /// <summary>
        /// Null until LoadConfiguration runs; Load returns this very object, so changes the caller
        /// makes to it are what SaveConfiguration writes.
        /// </summary>
        FunctionKeyConfig m_currentConfig = null;

        public FunctionKeyConfigModel(DbSettings dbSettings)
        {
            m_dbSettings = dbSettings;
        }

        /// <summary>
        /// Save configuration
        /// </summary>
        public void SaveConfiguration()
        {
            // Without a prior load there is nothing to write, so no repository or connection is
            // opened.
            if(m_currentConfig != null)
            {
                using (var configRepository = new TerminalesTeclasFuncionRepository(m_dbSettings))
                {
                    // Prepares the repository context the same way LoadConfiguration does before
                    // any FindOne lookup.
                    configRepository.GetContext(selectFieldsOverride: true);

                    // Each call only stages an update in the repository; nothing reaches the
                    // database until SaveChanges below.
                    SaveFKeyConfigInDb(m_currentConfig.F1, configRepository, "F1");
                    SaveFKeyConfigInDb(m_currentConfig.F2, configRepository, "F2");
                    SaveFKeyConfigInDb(m_currentConfig.F3, configRepository, "F3");
                    SaveFKeyConfigInDb(m_currentConfig.F4, configRepository, "F4");
                    SaveFKeyConfigInDb(m_currentConfig.F5, configRepository, "F5");
                    SaveFKeyConfigInDb(m_currentConfig.F6, configRepository, "F6");
                    SaveFKeyConfigInDb(m_currentConfig.F7, configRepository, "F7");
                    SaveFKeyConfigInDb(m_currentConfig.F8, configRepository, "F8");

                    using(var dbConnection = TELVORIAProvider.GetTELVORIA(m_dbSettings))
                    {
                        // Set before SaveChanges so all eight updates run in one transaction at
                        // this isolation level.
                        dbConnection.TransactionIsolationLevel = IsolationLevel.ReadCommitted;
                        try
                        {
                            // Commit runs only after every staged update has been applied.
                            configRepository.SaveChanges(dbConnection, RelatedOperationOrder.FirstCheckForeignKeysLater);
                            dbConnection.CommitTransaction();
                        }
                        catch
                        {
                            // Undoes any partial writes, then rethrows so the caller still sees
                            // the failure.
                            dbConnection.RollbackTransaction();
                            throw;
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Finds the shared row for one key and overwrites its IdIncidencia; there is no catch
        /// here, so a failing lookup ends SaveConfiguration before the transaction opens.
        /// </summary>
        private void SaveFKeyConfigInDb(string value, TerminalesTeclasFuncionRepository configRepository, string key)
        {
            var inDbSetting = configRepository.FindOne(x => x.IdTerminal == m_undefined && x.TeclaFuncion == key);

            inDbSetting.IdIncidencia = value;

            configRepository.Update(inDbSetting);
        }

        public FunctionKeyConfig LoadConfiguration()
        {
            using (var configRepository = new TerminalesTeclasFuncionRepository(m_dbSettings))
            {
                // Each load replaces the held configuration, so edits made to an earlier returned
                // object are no longer saved.
                m_currentConfig = new FunctionKeyConfig();
                //Load database configurations
                configRepository.GetContext(selectFieldsOverride: true);

                m_currentConfig.F1 = GetConfigurationFromRepository(configRepository, "F1");
                m_currentConfig.F2 = GetConfigurationFromRepository(configRepository, "F2");
                m_currentConfig.F3 = GetConfigurationFromRepository(configRepository, "F3");
                m_currentConfig.F4 = GetConfigurationFromRepository(configRepository, "F4");
                m_currentConfig.F5 = GetConfigurationFromRepository(configRepository, "F5");
                m_currentConfig.F6 = GetConfigurationFromRepository(configRepository, "F6");
                m_currentConfig.F7 = GetConfigurationFromRepository(configRepository, "F7");
                m_currentConfig.F8 = GetConfigurationFromRepository(configRepository, "F8");
            }

            return m_currentConfig;
        }

        /// <summary>
        /// Returns the row's IdIncidencia, or the marker if the lookup throws. For example, if F3's
        /// row cannot be read, F3 becomes "###" while the other keys still load.
        /// </summary>
        private string GetConfigurationFromRepository(TerminalesTeclasFuncionRepository configRepository, string functionKey)
        {
            try
            {
                return configRepository.FindOne(x => x.IdTerminal == m_undefined && x.TeclaFuncion == functionKey).IdIncidencia;
            }
            catch
            {
                return m_undefined;
            }
        }
    }
}
