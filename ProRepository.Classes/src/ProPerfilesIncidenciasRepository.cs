/*
 * Maps PerfilesIncidencias entities to the per-company PERFILES_INCIDENCIAS table for
 * GeneralRepository and exposes the class as IRepository<PerfilesIncidencias>. Each of the seven
 * columns is both written and compared in the row condition, so a row is identified only by its
 * full content.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPerfilesIncidenciasRepository : GeneralRepository<PerfilesIncidencias>, IRepository<PerfilesIncidencias>
    {
        /// <summary>
        /// databaseSettings may be omitted, and null is then handed to the base constructor.
        /// </summary>
        public ProPerfilesIncidenciasRepository(DbSettings databaseSettings = null)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// IdIncidencia sits sixth, after Publico, in both this list and GetColumnNames. Publico
        /// goes through ToStringExt and Tipo through ToString.
        /// </summary>
        protected override string[] GetValuesFromEntity(PerfilesIncidencias entity)
        {
            return new[]
                       {
                           entity.Desde, 
                           entity.Hasta,
                           entity.IdPerfil, 
                           entity.IdTipoDia,
                           entity.Publico.ToStringExt(),
                           entity.IdIncidencia, 
                           entity.Tipo.ToString()
                }; 
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES_INCIDENCIAS{0}", companyId);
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
                           "IdIncidencia",
                           "Tipo"
                       };
        }

        /// <summary>
        /// Publico uses ToStringExt here too, so the condition compares the same text that
        /// GetValuesFromEntity writes.
        /// </summary>
        protected override string GetCondition(PerfilesIncidencias entity)
        {
            return string.Format("Desde='{0}' AND Hasta='{1}' AND IdPerfil='{2}' AND IdTipoDia='{3}' AND Publico='{4}' AND IdIncidencia='{5}' AND Tipo='{6}'",
                entity.Desde,
                entity.Hasta,
                entity.IdPerfil,
                entity.IdTipoDia,
                entity.Publico.ToStringExt(),
                entity.IdIncidencia,
                entity.Tipo);
        }

        /// <summary>
        /// IdIncidencia is only passed through PadLeft to CodeLengths.EventId, so the rewrite that
        /// ProHorarioIncidenciasRepository applies to event codes is not done here and a stored
        /// "0005" never becomes "S005". IdPerfil and IdTipoDia are padded to CodeLengths.ProfileId
        /// and CodeLengths.DayTypeId.
        /// </summary>
        protected override PerfilesIncidencias GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesIncidencias
                       {
                           Desde = dr.GetString("Desde"),
                           Hasta = dr.GetString("Hasta"),
                           IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                           IdTipoDia = dr.GetString("IdTipoDia").PadLeft(CodeLengths.DayTypeId, '0'),
                           Publico = dr.GetBool("Publico"),
                           IdIncidencia = dr.GetString("IdIncidencia").PadLeft(CodeLengths.EventId, '0'),
                           Tipo = dr.GetInt("Tipo")
                       };
        }
    }
}
