/*
 * Holds the state that the wizard pages share: the origin and destination database settings, the
 * origin and destination software types, the origin company selection and the conflict handler.
 * The constructor passes the destination manager and settings into an enterprise company model,
 * and the conflict handler reads destination company codes through that model. Setting the origin
 * software type rebuilds the origin settings, so a later OriginDbSettings assignment overrides
 * them. TestDBConnection registers the given settings and reports whether they work and whether
 * the database exists.
 */
using System.Collections.Generic;
using CommonData.DbTransfer;
using EnterpriseRepository.Classes.Database;
using BD;
using System.Data;
using DbTransferUserInterface.Classes.View;
using Shared.Common;
using TelneBex.Database;

namespace DbTransferUserInterface
{
    public class DBTransferModelProvider
    {
        private DbManagerBase m_destinationDbManager;

        private SoftwareType m_destinationSoftware;

        private Software m_originSoftware;

        private DbGenerator m_dbGenerator;

        private DbSettings m_originDbSettings;

        private DbSettings m_destinationDbSettings;

        private OriginCompanySelector m_originCompanySelector;

        private ICompanyModel m_companyModel;

        private CompanyCodeConflictHandler m_companyCodeConflictHandler;

        /// <summary>
        /// Replaced as a whole, either by the OriginSoftwareType setter or by the connection page
        /// once its settings pass the test.
        /// </summary>
        public BD.DbSettings OriginDbSettings
        {
            get
            {
                return m_originDbSettings;
            }
            set
            {
                m_originDbSettings = value;
            }
        }

        public DbSettings EnterpriseDbSettings
        {
            get { return m_destinationDbSettings; }
        }

        public Software OriginSoftwareType
        {
            get
            {
                return m_originSoftware;
            }
            set
            {
                m_originSoftware = value;
                // Any earlier origin settings are discarded here, including values the user has
                // entered.
                SetOriginDbSettings(value);
            }
        }

        private void SetOriginDbSettings(Software value)
        {
            var databaseName = GetDatabaseNameBasedOnSoftware(value);
            // Builds SQL Server settings for the local host with database login authentication;
            // only the database name depends on the software.
            m_originDbSettings = new DbSettings("OriginDbId", ServerType.SqlServer,"localhost", "sa", string.Empty, databaseName, AuthentificationSystem.DatabaseLogin,"1",false, false);
        }

        private string GetDatabaseNameBasedOnSoftware(Software value)
        {
            // Only Pro maps to "secutime"; every other product uses "DortatorWin".
            if(value == Software.ZKTimePro)
            {
                return "secutime";
            }
            else
            {
                return "DortatorWin";
            }
        }

        public SoftwareType DestinationSoftwareType
        {
            get { return m_destinationSoftware; }
            set { m_destinationSoftware = value; }
        }

        public DbManagerBase DestinationDbManager
        {
            get { return m_destinationDbManager; }
            set { m_destinationDbManager = value; }
        }

        public DBTransferModelProvider(DbManagerBase destinationDbManager, SoftwareType softwareType, DbSettings destinationDbSettings)
        {
            m_destinationDbManager = destinationDbManager;
            m_originCompanySelector = new OriginCompanySelector();
            m_destinationSoftware = softwareType;
            m_destinationDbSettings = destinationDbSettings;
            // The company model and the conflict handler both use the destination manager and
            // settings passed in, so they read the same destination database.
            m_companyModel = new EnterpriseCompanyModel(m_destinationDbManager,destinationDbSettings);
            m_companyCodeConflictHandler = new CompanyCodeConflictHandler(m_companyModel);
            m_dbGenerator = new DbGenerator(m_destinationDbSettings, m_destinationDbManager);
        }

        public ICompanyModel GetCompanyModel()
        {
            return m_companyModel;
        }

        public CompanyCodeConflictHandler GetCompanyCodeConflictHandler()
        {
            return m_companyCodeConflictHandler;
        }

        /// <summary>
        /// Returns the same selector instance as GetLiteCompaniesSelector.
        /// </summary>
        public OriginCompanySelector GetLiteCompanySelector()
        {
            return m_originCompanySelector;
        }

        internal DatabaseTestResult TestDBConnection(DbSettings settings)
        {
            // The provider opens connections only for settings it holds.
            TELVORIAProvider.AddTELVORIAConfig(settings);
            // The connection object is disposed by the using block after the result has been
            // built.
            using (TELVORIA db = TELVORIAProvider.GetTELVORIA(settings, IsolationLevel.Snapshot, false, true, "TestDBConnection"))
            {
                bool state = db.TestConnection();
                // On success the message is the localized success text; on failure it is the
                // provider's error description.
                string description = state ?
                    Language.Texts.ConnectionSuccessful :
                    db.Err.Description;
                // DatabaseExists is false only when the error code is the string "6".
                bool databaseExists = db.Err.Code != "6";
                // The settings count as valid when the connection works or when the database is
                // missing. For example, a failure with code "6" gives IsValidConfig true and
                // DatabaseExists false, while a failure with any other code gives IsValidConfig
                // false and DatabaseExists true.
                state = state || (!state && !databaseExists);
                return new DatabaseTestResult() { DatabaseExists= databaseExists, Message = description, IsValidConfig = state };
            }
        }

        internal void AddOriginCompaniesToSelection(List<CompanyNode> companies)
        {
            // The selection is cleared first, so afterwards it holds only the passed nodes. A
            // duplicate code is kept once, and a blank code makes the selector throw
            // ArgumentException partway through the list.
            m_originCompanySelector.ResetSelection();
            foreach (var company in companies)
            {
                m_originCompanySelector.AddCompanyToSelection(company.Code);
            }
        }

        internal OriginCompanySelector GetLiteCompaniesSelector()
        {
            return m_originCompanySelector;
        }
    }

    /// <summary>
    /// Supplies destination company codes through the destination manager's LoadCompanies, which is
    /// called with a null IDB argument.
    /// </summary>
    class EnterpriseCompanyModel : ICompanyModel
    {
        DbManagerBase m_dbManager;
        DbSettings m_dbSettings;

        public EnterpriseCompanyModel(DbManagerBase dbManager, DbSettings settings)
        {
            m_dbManager = dbManager;
            m_dbSettings = settings;
        }

        public List<string> GetCompaniesCodesFromDB()
        {            
            return m_dbManager.LoadCompanies((IDB)null);
        }
    }
}
