/*
 * Maps PerfilesCostes entities to the per-company PERFILES_COSTES table for GeneralRepository. All
 * four columns, including the Publico flag, form the row condition. Publico is turned into text
 * through ToStringExt both when it is written and when it is compared, so the two use the same
 * form.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPerfilesCostesRepository : GeneralRepository<PerfilesCostes>
    {
        /// <summary>
        /// databaseSettings may be omitted, and null is then handed to the base constructor.
        /// </summary>
        public ProPerfilesCostesRepository(DbSettings databaseSettings = null)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesCostes entity)
        {
            return new[]
                       {
                           entity.IdCoste,
                           entity.IdPerfil,
                           entity.IdTipoDia,
                           entity.Publico.ToStringExt()
                       };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES_COSTES{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "IdCoste",
                           "IdPerfil",
                           "IdTipoDia",
                           "Publico"
                       };
        }

        /// <summary>
        /// Changing any one of the four fields, Publico included, makes the entity match a
        /// different row.
        /// </summary>
        protected override string GetCondition(PerfilesCostes entity)
        {
            return string.Format("IdCoste='{0}' AND IdPerfil='{1}' AND IdTipoDia='{2}' AND Publico='{3}'",
                entity.IdCoste,
                entity.IdPerfil,
                entity.IdTipoDia,
                entity.Publico.ToStringExt());
        }

        /// <summary>
        /// IdPerfil is padded to CodeLengths.ProfileId, IdCoste to CodeLengths.PayrollId and
        /// IdTipoDia to CodeLengths.DayTypeId, and Publico comes from GetBool.
        /// </summary>
        protected override PerfilesCostes GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesCostes
                       {
                           IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                           IdCoste = dr.GetString("IdCoste").PadLeft(CodeLengths.PayrollId, '0'),
                           Publico = dr.GetBool("Publico"),
                           IdTipoDia = dr.GetString("IdTipoDia").PadLeft(CodeLengths.DayTypeId, '0')
                       };
        }
    }
}
