/*
 * Maps PerfilesES entities to the per-company PERFILES_E_S table for GeneralRepository and exposes
 * the class as IRepository<PerfilesES>. The same seven columns serve as both the written values
 * and the row condition, so a row is identified only by its complete content.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPerfilesESRepository : GeneralRepository<PerfilesES>, IRepository<PerfilesES>
    {
        public ProPerfilesESRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// Publico is the only value passed through ToStringExt and Tipo the only one through
        /// ToString. Desde, Hasta, Redondeada and the codes are written as held.
        /// </summary>
        protected override string[] GetValuesFromEntity(PerfilesES entity)
        {
            return new[]
                       {
                           entity.Desde, 
                           entity.Hasta, 
                           entity.IdPerfil, 
                           entity.IdTipoDia, 
                           entity.Publico.ToStringExt(),
                           entity.Redondeada,
                           entity.Tipo.ToString()
                       };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES_E_S{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "Desde", 
                           "Hasta", 
                           "IdPerfil",
                           "IdTipoDia", 
                           "Publico",
                           "Redondeada",
                           "Tipo"
                       };
        }

        /// <summary>
        /// Publico is formatted with ToStringExt here, as in GetValuesFromEntity, and Tipo by
        /// string.Format. The compared text therefore matches the written text.
        /// </summary>
        protected override string GetCondition(PerfilesES entity)
        {
            return string.Format("Desde='{0}' AND Hasta='{1}' AND IdPerfil='{2}' AND IdTipoDia='{3}' AND Publico='{4}' AND Redondeada='{5}' AND Tipo='{6}'",
                entity.Desde,
                entity.Hasta,
                entity.IdPerfil,
                entity.IdTipoDia,
                entity.Publico.ToStringExt(),
                entity.Redondeada,
                entity.Tipo);
        }
        /// <summary>
        /// IdPerfil is padded to CodeLengths.ProfileId and IdTipoDia to CodeLengths.DayTypeId,
        /// while Desde, Hasta and Redondeada are kept as read.
        /// </summary>
        protected override PerfilesES GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesES
                       {
                           Desde = dr.GetString("Desde"),
                           Hasta = dr.GetString("Hasta"),
                           IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                           IdTipoDia = dr.GetString("IdTipoDia").PadLeft(CodeLengths.DayTypeId, '0'),
                           Publico = dr.GetBool("Publico"),
                           Redondeada = dr.GetString("Redondeada"),
                           Tipo = dr.GetInt("Tipo")
                       };
        }
    }
}
