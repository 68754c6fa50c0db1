/*
 * Copies the punch configuration from the origin database into the enterprise database, using only
 * the first origin row. TransferFichajesConfiguracion builds the enterprise repository to read the
 * table model's key-value version, then compares it with the destination's current version. At or
 * above that version, the values go into a company configuration saved through the destination db
 * manager, and the repository is set to null. Below it, the first existing enterprise row is
 * overwritten through the repository. SaveData commits the repository only when it is still set,
 * so TransferData must run first.
 */
using System;
using System.Linq;
using BD;
using CommonData;
using CommonData.Class;
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using Database.Enterprise.Company;
using DBTransfer.Exceptions;
using IRepository;
using ProRepository.Classes;
using EnterpriseRepository.Classes.Repository;
using ExtensionMethods;
using DBTransfer.Language;
using CommonData.Punches;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    class FichajesConfiguracionTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        #region Enterprise Repositories

        /// <summary>
        /// Holds the enterprise repository only for the row-based path; it is set to null once the
        /// destination uses the key-value model, and SaveData checks for that null.
        /// </summary>
        FichajesConfiguracionRepository m_enterpriseFichajesConfiguracionRepository;

        #endregion

        #region Variables declaration

        /// <summary>
        /// Version from which the destination stores this configuration as key-value settings. It
        /// is read in TransferFichajesConfiguracion and compared again in
        /// UpdateEnterpriseWithProValues, so it must be set before that method runs.
        /// </summary>
        double m_tableModelKeyValuedInVersion;

        #endregion

        #region Constructor

        public FichajesConfiguracionTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) : base(dbManager, proDbSettings, enterpriseDbSettings)
        {
        }

        #endregion

        #region Methods

        #region Transfer

        /// <summary>
        /// Must be called before SaveData, because it is the only place the repository field is
        /// assigned.
        /// </summary>
        public void TransferData()
        {
            TransferFichajesConfiguracion();
        }

        private void TransferFichajesConfiguracion()
        {
            var originRepository = new ProFichajesConfiguracionRepository(m_originDbSettings);
            m_enterpriseFichajesConfiguracionRepository = new FichajesConfiguracionRepository(m_destinationDbManager, m_enterpriseDbSettings);
            // The threshold comes from the repository's table model, so the repository has to be
            // created before the version check, even when it is dropped right after.
            m_tableModelKeyValuedInVersion = m_enterpriseFichajesConfiguracionRepository.TableModel.KeyValueModelInVersion;

            // Example: with a current version of 5 and a threshold of 4, the repository is
            // discarded and the key-value branch is taken later. With a current version of 3, it
            // is kept and the row is updated.
            if (m_destinationDbManager.CurrentVersion >= m_tableModelKeyValuedInVersion)
                m_enterpriseFichajesConfiguracionRepository = null;

            originRepository.GetContext(null, null, null, null, true);
            var proDatas = originRepository.Select();

            // An empty origin table writes nothing, and the enterprise keeps its existing
            // configuration.
            if (proDatas.Any())
            {
                // Only the first origin row is used; any further rows are ignored.
                var config = proDatas.ElementAt(0);
                UpdateEnterpriseWithProValues(config);
            }
        }

        private void UpdateEnterpriseWithProValues(ProFichajesConfiguracion configToSave)
        {
            // Repeats the earlier comparison, so the else branch runs only when the repository was
            // kept.
            if (m_destinationDbManager.CurrentVersion >= m_tableModelKeyValuedInVersion)
            {
                // Keys the configuration by "Codigo" with the enterprise company id. It carries
                // the six origin values and an Indice fixed at 1.
                var companyConfig = CompanyConfiguration.Create(
                   "Codigo", m_enterpriseDbSettings.CompanyId,
                   new[] {
                            BaseConfiguration.Create("TiempoMaximo", configToSave.TiempoMaximo),
                            BaseConfiguration.Create("TiempoMinimo", configToSave.TiempoMinimo),
                            BaseConfiguration.Create("TiempoMinimoIncidencia", configToSave.TiempoMinimoIncidencia),
                            BaseConfiguration.Create("RedondearIncidencia", configToSave.RedondearIncidencia),
                            BaseConfiguration.Create("BorrarFichajes", configToSave.BorrarFichajes),
                            BaseConfiguration.Create("RedondearManual", configToSave.RedondearManual),
                            BaseConfiguration.Create("Indice", 1)
                   });

                // This path writes through the db manager typed as PunchesSettings, not through
                // the repository.
                m_destinationDbManager.SaveConfiguration<PunchesSettings>(m_enterpriseDbSettings, companyConfig);
            }
            else
            {
                /////// deprecated
                m_enterpriseFichajesConfiguracionRepository.GetContext(null, null, null, null, true);
                // Row-based path: the enterprise table is read so that its existing row can be
                // modified rather than a new one added.
                var entDatas = m_enterpriseFichajesConfiguracionRepository.Select();

                // Needs at least one enterprise row; if the table is empty, ElementAt throws
                // ArgumentOutOfRangeException.
                var config = entDatas.ElementAt(0);

                config.BorrarFichajes = configToSave.BorrarFichajes;
                config.RedondearIncidencia = configToSave.RedondearIncidencia;
                config.RedondearManual = configToSave.RedondearManual;
                config.TiempoMaximo = configToSave.TiempoMaximo;
                config.TiempoMinimo = configToSave.TiempoMinimo;
                config.TiempoMinimoIncidencia = configToSave.TiempoMinimoIncidencia;
                // Indice is forced to 1, matching the value written in the key-value branch.
                config.Indice = 1;

                // Update only marks the row; it is persisted when SaveData calls SaveChanges
                // inside the transaction.
                m_enterpriseFichajesConfiguracionRepository.Update(config);
            }
        }

        /// <summary>
        /// Builds the same company configuration, then fills a new enterprise row from company
        /// defaults combined with that configuration, and adds the row to the repository.
        /// </summary>
        private void UpdateEnterpriseWithProValuesNew(ProFichajesConfiguracion configToSave)
        {
            var companyConfig = CompanyConfiguration.Create(
               "Codigo", m_enterpriseDbSettings.CompanyId,
               new[] {
                    BaseConfiguration.Create("TiempoMaximo", configToSave.TiempoMaximo),
                    BaseConfiguration.Create("TiempoMinimo", configToSave.TiempoMinimo),
                    BaseConfiguration.Create("TiempoMinimoIncidencia", configToSave.TiempoMinimoIncidencia),
                    BaseConfiguration.Create("RedondearIncidencia", configToSave.RedondearIncidencia),
                    BaseConfiguration.Create("BorrarFichajes", configToSave.BorrarFichajes),
                    BaseConfiguration.Create("RedondearManual", configToSave.RedondearManual),
                    BaseConfiguration.Create("Indice", 1)
               });

            #region FIX Fichajes TimeBox   

            // Starts from the default punch settings for the company, keyed by "Codigo".
            var fichajesConfiguracion = PunchesSettingsInfo.DefaultsSELNOLIX(m_enterpriseDbSettings.CompanyId, "Codigo");
            // These fields are taken from the defaults before SetConfiguration runs. Most numeric
            // and flag values pass through ToStringExt().ToInt() to become the row's int columns.
            var newEnterpriseObject = new FichajesConfiguracion
            {
                Codigo = companyConfig.CompanyId,
                Indice = fichajesConfiguracion.Index.ToStringExt().ToInt(),
                AplicarCalendario = fichajesConfiguracion.ApplyCalendar.ToStringExt().ToInt(),
                AplicarPerfil = fichajesConfiguracion.ApplyProfile.ToStringExt().ToInt(),
                CierreAutomatico = fichajesConfiguracion.AutomaticClosure.ToStringExt().ToInt(),
                CierreFinSesion = fichajesConfiguracion.CloseWithEndOfSession.ToStringExt().ToInt(),
                Defaultbiokey = fichajesConfiguracion.DefaultBioKey,
                HoraCierre = fichajesConfiguracion.ClosureTime,
                LongitudPasswords = fichajesConfiguracion.PasswordLenght.ToStringExt().ToInt(),
                NumeroPeriodoBFB = fichajesConfiguracion.PeriodBFBNumber,
                NumeroPeriodoBFF = fichajesConfiguracion.PeriodBFFNumber,
                PeriodoBFB = fichajesConfiguracion.PeriodBFB,
                PeriodoBFF = fichajesConfiguracion.PeriodBFF,
                SobreescribirCierre = PunchesSettingsInfo.GetOverwriteClosure(fichajesConfiguracion.OverwriteClosure).ToBool(),
                SobreescribirHuellas = fichajesConfiguracion.OvewriteTemplates.ToStringExt().ToInt(),
            };

            // Passes the company configuration together with the defaults object, which is given
            // twice.
            PunchesSettingsInfo.SetConfiguration(fichajesConfiguracion, companyConfig, fichajesConfiguracion);

            // The deletion, rounding, time and index fields are read only after SetConfiguration,
            // so they hold whatever values that call left in fichajesConfiguracion.
            newEnterpriseObject.BorrarFichajes = fichajesConfiguracion.DeleteAfterDownload.ToStringExt().ToInt();
            newEnterpriseObject.RedondearIncidencia = fichajesConfiguracion.RoundEvents.ToStringExt().ToInt();
            newEnterpriseObject.RedondearManual = fichajesConfiguracion.ManualRounding.ToStringExt().ToInt();
            newEnterpriseObject.TiempoMaximo = fichajesConfiguracion.MaxTime;
            newEnterpriseObject.TiempoMinimo = fichajesConfiguracion.MinTime;
            newEnterpriseObject.TiempoMinimoIncidencia = fichajesConfiguracion.EventMinTime;
            newEnterpriseObject.Indice = fichajesConfiguracion.Index.ToStringExt().ToInt();

            #endregion

            m_enterpriseFichajesConfiguracionRepository.Add(newEnterpriseObject);
        }

        #endregion

        #region Save

        /// <summary>
        /// The null-conditional call makes this a no-op in the key-value case; unlike the other
        /// transfers, it never throws TransferNotDone.
        /// </summary>
        public void SaveData(TELVORIA transaction)
        {
            m_enterpriseFichajesConfiguracionRepository?.SaveChanges(transaction);
        }

        #endregion

        #endregion
    }
}
