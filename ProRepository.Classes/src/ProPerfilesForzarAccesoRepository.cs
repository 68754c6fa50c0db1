/*
 * Maps PerfilesForzarAcceso entities to the per-company PERFILES_FORZAR_ACCESO table for
 * GeneralRepository and exposes the class as IRepository<PerfilesForzarAcceso>. Five columns are
 * written, but rows are told apart by Indice, a number read from each row that this class never
 * writes.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPerfilesForzarAccesoRepository : GeneralRepository<PerfilesForzarAcceso>, IRepository<PerfilesForzarAcceso>
    {
        /// <summary>
        /// databaseSettings may be omitted, and null is then handed to the base constructor.
        /// </summary>
        public ProPerfilesForzarAccesoRepository(DbSettings databaseSettings = null)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesForzarAcceso entity)
        {
            return new[]
                       {
                           entity.Desde,
                           entity.Hasta,
                           entity.IdPerfil,
                           entity.IdTipoDia,
                           entity.Publico.ToStringExt()
                       };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES_FORZAR_ACCESO{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "Desde",
                           "Hasta",
                           "IdPerfil",
                           "IdTipoDia",
                           "Publico"
                       };
        }

        /// <summary>
        /// The condition uses only Indice, so an entity targets the row whose Indice it holds.
        /// Desde, Hasta, IdPerfil, IdTipoDia and Publico play no part in the match.
        /// </summary>
        protected override string GetCondition(PerfilesForzarAcceso entity)
        {
            return string.Format("Indice='{0}'", entity.Indice);
        }

        /// <summary>
        /// The Indice loaded here is the value GetCondition later quotes. IdPerfil is padded to
        /// CodeLengths.ProfileId and IdTipoDia to CodeLengths.DayTypeId.
        /// </summary>
        protected override PerfilesForzarAcceso GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesForzarAcceso
                       {
                           Desde = dr.GetString("Desde"),
                           Hasta = dr.GetString("Hasta"),
                           IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                           IdTipoDia = dr.GetString("IdTipoDia").PadLeft(CodeLengths.DayTypeId, '0'),
                           Indice = dr.GetInt("Indice"),
                           Publico = dr.GetBool("Publico")
                       };
        }
    }
}
