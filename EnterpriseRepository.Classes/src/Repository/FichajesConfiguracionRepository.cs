/*
 * Maps punch settings (FichajesConfiguracion) to the PunchesSettings table, whose layout depends
 * on the database version. Below KeyValueModelInVersion the table has one column per setting and
 * rows are matched on Indice. From that version on, each setting is its own row, produced by
 * ProjectEntity through m_entityProjector, and rows are matched on Codigo. Each override checks
 * the same version comparison, so all of them follow one layout at a time.
 */
using BD;
using CommonData.Class;
using CommonData.EnterpriseRepository;
using CommonData.Punches;
using Database.Enterprise.Company;
using ExtensionMethods;
using IRepository;
using IRepository.Exceptions;
using IRepository.Language;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EnterpriseRepository.Classes.Repository
{
    public class FichajesConfiguracionRepository : GeneralRepository<FichajesConfiguracion>, IRepository<FichajesConfiguracion>
    {
        /// <summary>
        /// Supplies CurrentVersion, the table model and the company table name.
        /// </summary>
        private readonly DbManagerBase m_dbManager;

        public FichajesConfiguracionRepository(DbManagerBase dbManager, DbSettings databaseSettings = null) : base(databaseSettings)
        {
            m_dbManager = dbManager;
            // m_tableModel must be assigned before the version check just below, which reads
            // KeyValueModelInVersion from it.
            m_tableModel = m_dbManager.GetTable<PunchesSettings>();

            if (m_dbManager.CurrentVersion >= m_tableModel.KeyValueModelInVersion)
            {
                m_entityProjector = ProjectEntity;
            }
        }

        /// <summary>
        /// Builds one row per setting: company code, description, name and value. Fields not set on
        /// the entity come from the ALDENOR defaults.
        /// </summary>
        private IEnumerable<string[]> ProjectEntity(FichajesConfiguracion entity)
        {
            // This also writes the default company code back into the entity, so GetCondition
            // later matches rows on that same code.
            entity.Codigo = !string.IsNullOrEmpty(entity.Codigo) ? entity.Codigo : m_databaseSettings.CompanyId;
            // Only these eleven fields are carried into config; CierreAutomatico, CierreFinSesion,
            // Defaultbiokey, the BFB/BFF fields and the Sobreescribir fields are not.
            var config = CompanyConfiguration.Create(m_tableModel.CompanyField, entity.Codigo,
                BaseConfiguration.Create(nameof(entity.TiempoMaximo), entity.TiempoMaximo),
                BaseConfiguration.Create(nameof(entity.TiempoMinimo), entity.TiempoMinimo),
                BaseConfiguration.Create(nameof(entity.TiempoMinimoIncidencia), entity.TiempoMinimoIncidencia),
                BaseConfiguration.Create(nameof(entity.RedondearIncidencia), entity.RedondearIncidencia),
                BaseConfiguration.Create(nameof(entity.BorrarFichajes), entity.BorrarFichajes),
                BaseConfiguration.Create(nameof(entity.RedondearManual), entity.RedondearManual),
                BaseConfiguration.Create(nameof(entity.AplicarCalendario), entity.AplicarCalendario),
                BaseConfiguration.Create(nameof(entity.AplicarPerfil), entity.AplicarPerfil),
                BaseConfiguration.Create(nameof(entity.HoraCierre), entity.HoraCierre),
                BaseConfiguration.Create(nameof(entity.LongitudPasswords), entity.LongitudPasswords),
                BaseConfiguration.Create(nameof(entity.Indice), entity.Indice)
            );

            var resultSetting = PunchesSettingsInfo.DefaultsALDENOR(entity.Codigo, m_tableModel.CompanyField);
            // The ALDENOR defaults are both the base and the target here, so resultSetting ends up
            // holding the defaults combined with config.
            PunchesSettingsInfo.SetConfiguration(resultSetting, config, resultSetting);
            var listSettings = new List<string[]>();
            foreach (BaseConfiguration setting in resultSetting.Configuration)
            {
                // Each row is code, description, name and value, in that order; GetColumnNames
                // orders the key-value columns by name, so a row's positions must follow that same
                // order.
                string[] customer = { entity.Codigo, setting.Descripcion, setting.Nombre, BaseConfiguration.ParseValue(setting.Valor)};
                listSettings.Add(customer);
            }

            return listSettings;
        }

        protected override string[] GetValuesFromEntity(FichajesConfiguracion entity)
        {
            // From KeyValueModelInVersion on, null is returned because the rows come from
            // ProjectEntity instead.
            string[] keys = null;
            if (m_dbManager.CurrentVersion < m_tableModel.KeyValueModelInVersion)
            {
                // These nineteen values follow the same order as the legacy branch of
                // GetColumnNames; Indice is not written, although GetCondition matches on it.
                keys = new string[]
                    {
                       entity.AplicarCalendario.ToString(),
                       entity.AplicarPerfil.ToString(),
                       entity.BorrarFichajes.ToString(),
                       entity.CierreAutomatico.ToString(),
                       entity.CierreFinSesion.ToString(),
                       entity.Defaultbiokey,
                       entity.HoraCierre,
                       entity.LongitudPasswords.ToString(),
                       entity.NumeroPeriodoBFB,
                       entity.NumeroPeriodoBFF,
                       entity.PeriodoBFB,
                       entity.PeriodoBFF,
                       entity.RedondearIncidencia.ToString(),
                       entity.RedondearManual.ToString(),
                       entity.SobreescribirCierre.ToStringExt(),
                       entity.SobreescribirHuellas.ToString(),
                       entity.TiempoMaximo.ToString(),
                       entity.TiempoMinimo.ToString(),
                       entity.TiempoMinimoIncidencia.ToString(),
                    };
            }

            return keys;
        }

        protected override string GetTableName(string companyId)
        {
            string tableName = null;
            // If the table model gives no name for this company, the failure is raised as a
            // RepositoryException carrying IDB.Err.Description.
            if (!m_dbManager.TryGetTableName<PunchesSettings>(companyId, out tableName))
            {
                throw new RepositoryException(IDB.Err.Description);
            }

            return tableName;
        }

        protected override string[] GetColumnNames()
        {
            string[] columns = null;

            if (m_dbManager.CurrentVersion < m_tableModel.KeyValueModelInVersion)
            {
                columns = new string[]
                    {
                        "AplicarCalendario",
                        "AplicarPerfil",
                        "BorrarFichajes",
                        "CierreAutomatico",
                        "CierreFinSesion",
                        "Defaultbiokey",
                        "HoraCierre",
                        "LongitudPasswords",
                        "NumeroPeriodoBFB",
                        "NumeroPeriodoBFF",
                        "PeriodoBFB",
                        "PeriodoBFF",
                        "RedondearIncidencia",
                        "RedondearManual",
                        "SobreescribirCierre",
                        "SobreescribirHuellas",
                        "TiempoMaximo",
                        "TiempoMinimo",
                        "TiempoMinimoIncidencia"
                    };
            }
            else
            {
                // Only the columns active for the current version are used, sorted by name, so the
                // row layout from ProjectEntity has to follow that order.
                columns = m_tableModel.GetActiveForVersionColumns(m_dbManager.CurrentVersion).OrderBy(c => c.Name).Select(c => c.Name).ToArray();
            }

            return columns;
        }

        protected override string GetCondition(FichajesConfiguracion entity)
        {
            string condition;
            if (m_dbManager.CurrentVersion < m_tableModel.KeyValueModelInVersion)
            {
                // Legacy rows are matched on Indice, written quoted, so Indice 3 gives Indice='3'.
                condition = $"Indice='{entity.Indice}'";
            }
            else
            {
                // Key-value rows are matched on Codigo, with quotes doubled.
                condition = $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
            }

            return condition;
        }

        protected override FichajesConfiguracion GetEntityFromDb(TELVORIA dr)
        {
            // Reads the column-per-setting layout by name, with Indice added to the nineteen
            // written columns.
            return new FichajesConfiguracion
            {
                AplicarCalendario = dr.GetInt("AplicarCalendario"),
                AplicarPerfil = dr.GetInt("AplicarPerfil"),
                BorrarFichajes = dr.GetInt("BorrarFichajes"),
                CierreAutomatico = dr.GetInt("CierreAutomatico"),
                CierreFinSesion = dr.GetInt("CierreFinSesion"),
                Defaultbiokey = dr.GetString("Defaultbiokey"),
                HoraCierre = dr.GetString("HoraCierre"),
                LongitudPasswords = dr.GetInt("LongitudPasswords"),
                NumeroPeriodoBFB = dr.GetString("NumeroPeriodoBFB"),
                NumeroPeriodoBFF = dr.GetString("NumeroPeriodoBFF"),
                PeriodoBFB = dr.GetString("PeriodoBFB"),
                PeriodoBFF = dr.GetString("PeriodoBFF"),
                RedondearIncidencia = dr.GetInt("RedondearIncidencia"),
                RedondearManual = dr.GetInt("RedondearManual"),
                SobreescribirCierre = dr.GetBool("SobreescribirCierre"),
                SobreescribirHuellas = dr.GetInt("SobreescribirHuellas"),
                TiempoMaximo = dr.GetInt("TiempoMaximo"),
                TiempoMinimo = dr.GetInt("TiempoMinimo"),
                TiempoMinimoIncidencia = dr.GetInt("TiempoMinimoIncidencia"),
                Indice = dr.GetInt("Indice")
            };
        }

    }
}
