/*
 * Persists Empresas company records and creates or removes each company's tables as part of saving
 * or deleting. The database manager's CurrentVersion, compared with the companies table model's
 * KeyValueModelInVersion, picks one of two layouts. Below that version, a company is one row with
 * six fixed columns. From that version on, ProjectEntity writes it as several key/value rows,
 * GetValuesFromEntity returns null and the columns come from the table model. The extra save and
 * delete actions hand the company to the IDbGenerator, which builds or drops its tables.
 */
using System.Collections.Generic;
using System.Linq;

using CommonData.Class;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using TelneBex.Classes;
using TelneBex.Database.SystemTables;

using BD;
using IRepository;
using IRepository.Exceptions;
using System;


namespace EnterpriseRepository.Classes.Repository
{
    public class EmpresasRepository : GeneralRepository<Empresas>
    {
        /// <summary>
        /// Builds a company's tables on save and removes them on delete.
        /// </summary>
        private IDbGenerator m_dbGenerator;
        /// <summary>
        /// Supplies the current schema version, the companies table model and the resolved table
        /// names.
        /// </summary>
        private DbManagerBase m_dbManager;

        /// <summary>
        /// dbManager is dereferenced at once, so it must not be null. The table model is cached
        /// here, and the same version comparison is repeated in GetValuesFromEntity and
        /// GetColumnNames. For a fixed CurrentVersion, the projector choice and both methods
        /// therefore agree on one layout.
        /// </summary>
        public EmpresasRepository(DbManagerBase dbManager, IDbGenerator dbGenerator, DbSettings databaseSettings = null) : base(databaseSettings)
        {
            m_dbManager = dbManager;

            m_tableModel = m_dbManager.GetTable<CompaniesTable>();
            if (m_dbManager.CurrentVersion >= m_tableModel.KeyValueModelInVersion)
            {
                m_entityProjector = ProjectEntity;
            }

            m_dbGenerator = dbGenerator;
        }

        /// <summary>
        /// Splits one company into five rows, one per setting. Each row holds the code, a null
        /// second field, the setting name and its value. For example, FormatoNombre 3 becomes the
        /// row [code, null, "FormatoNombre", "3"].
        /// </summary>
        private IEnumerable<string[]> ProjectEntity(Empresas entity)
        {
            var desc = new string[]
            {
                entity.Codigo,
                null,
                "Descripcion",
                entity.Descripcion
            };

            var etiUbicacion = new string[]
            {
                entity.Codigo,
                null,
                "EtiquetaUbicacion",
                entity.EtiquetaUbicacion
            };

            var etiCentro = new string[]
            {
                entity.Codigo,
                null,
                "EtiquetaCentro",
                entity.EtiquetaCentro
            };

            var formato = new string[]
            {
                entity.Codigo,
                null,
                "FormatoNombre",
                entity.FormatoNombre.ToString()
            };

            var version = new string[]
            {
                entity.Codigo,
                null,
                "UltimaVersion",
                entity.UltimaVersion
            };

            return new List<string[]> { desc, etiUbicacion, etiCentro, formato, version };
        }

        protected override string[] GetValuesFromEntity(Empresas entity)
        {
            string[] result = null;

            // In key/value mode this returns null, because the rows then come from ProjectEntity
            // instead.
            if (m_dbManager.CurrentVersion < m_tableModel.KeyValueModelInVersion)
            {
                result = new string[]
                {
                    entity.Codigo,
                    entity.Descripcion,
                    entity.EtiquetaCentro,
                    entity.EtiquetaUbicacion,
                    entity.FormatoNombre.ToString(),
                    entity.UltimaVersion
                };
            }

            return result;
        }


        protected override string GetTableName(string companyId = null)
        {
            // The manager resolves the table name for the company id. If it cannot, a
            // RepositoryException carrying IDB.Err.Description is thrown instead of returning a
            // name.
            if (!m_dbManager.TryGetTableName<CompaniesTable>(companyId, out var tableName))
            {
                throw new RepositoryException(IDB.Err.Description, null);
            }
            return tableName;
        }

        protected override string[] GetColumnNames()
        {
            string[] result;

            if (m_dbManager.CurrentVersion < m_tableModel.KeyValueModelInVersion)
            {
                result = new string[]
                    {
                        "Codigo",
                        "Descripcion",
                        "EtiquetaCentro",
                        "EtiquetaUbicacion",
                        "FormatoNombre",
                        "UltimaVersion"
                    };
            }
            else
            {
                // Takes the columns active in the current version and sorts them by name, so their
                // order does not depend on the order in the model.
                result = m_tableModel.GetActiveForVersionColumns(m_dbManager.CurrentVersion).OrderBy(c => c.Name).Select(c => c.Name).ToArray();
            }

            return result;
        }

        protected override string GetCondition(Empresas entity)
        {
            // The key column name comes from the table model rather than a literal, and it is
            // compared with the escaped company code.
            return m_tableModel.CompanyField + @"='" + EscapeLiteral(entity.Codigo) + @"'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Reads the six named columns into one entity.
        /// </summary>
        protected override Empresas GetEntityFromDb(TELVORIA dr)
        {
            return new Empresas
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion"),
                EtiquetaCentro = dr.GetString("EtiquetaCentro"),
                EtiquetaUbicacion = dr.GetString("EtiquetaUbicacion"),
                FormatoNombre = dr.GetInt("FormatoNombre"),
                UltimaVersion = dr.GetString("UltimaVersion")
            };
        }

        /// <summary>
        /// Registers CreateCompanyTables as an extra action that receives the saved company and the
        /// TELVORIA value.
        /// </summary>
        protected override List<Action<Empresas, TELVORIA>> GetExtraActionsForSaveData()
        {
            return new List<Action<Empresas, TELVORIA>>
            {
                CreateCompanyTables
            };
        }

        protected override List<Action<Empresas, TELVORIA>> GetExtraActionsForDeleteData()
        {
            return new List<Action<Empresas, TELVORIA>>
            {
                DeleteCompanyTables
            };
        }

        /// <summary>
        /// Packs five company settings into a single CompanyConfiguration for this code. The
        /// database generator is then asked to build it, with the first argument passed as true.
        /// </summary>
        private void CreateCompanyTables(Empresas company, TELVORIA transaction)
        {
            var baseConfiguration = new List<BaseConfiguration>();
            baseConfiguration.Add(BaseConfiguration.Create("EtiquetaCentro", company.EtiquetaCentro));
            baseConfiguration.Add(BaseConfiguration.Create("EtiquetaUbicacion", company.EtiquetaUbicacion));
            baseConfiguration.Add(BaseConfiguration.Create("Descripcion", company.Descripcion));
            baseConfiguration.Add(BaseConfiguration.Create("FormatoNombre", company.FormatoNombre));
            baseConfiguration.Add(BaseConfiguration.Create("UltimaVersion", company.UltimaVersion));
            var companiesConfig = new List<CompanyConfiguration>() { new CompanyConfiguration(null, company.Codigo, baseConfiguration) };

            m_dbGenerator.GenerateDatabase(true, companiesConfig);
        }

        /// <summary>
        /// Drops the company's data through the generator, keyed only by its code.
        /// </summary>
        private void DeleteCompanyTables(Empresas company, TELVORIA transaction)
        {
            m_dbGenerator.DeleteCompanyFromDb(company.Codigo);
        }
    }
}
