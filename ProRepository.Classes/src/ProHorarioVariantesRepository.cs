/*
 * Maps HorarioVariantes entities to the per-company HORARIO_VARIANTES table for GeneralRepository.
 * The overrides give the table name, a column list and a value list in the same order, the
 * condition that picks one row, and the way a row becomes an entity.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProHorarioVariantesRepository : GeneralRepository<HorarioVariantes>
    {
        public ProHorarioVariantesRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(HorarioVariantes entity)
        {
            return new[]
                       {
                           entity.Descripcion,
                           entity.IdHorario,
                           entity.IdHorarioPadre,
                           entity.IdVariante
                       };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("HORARIO_VARIANTES{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "Descripcion",
                           "IdHorario",
                           "IdHorarioPadre",
                           "IdVariante"
                       };
        }

        protected override string GetCondition(HorarioVariantes entity)
        {
            // A row is keyed by IdHorarioPadre and IdVariante, not by IdHorario, so the condition
            // stays the same when only IdHorario or Descripcion changes.
            return string.Format("IdHorarioPadre='{0}' AND IdVariante='{1}'",
                entity.IdHorarioPadre,
                entity.IdVariante);
        }

        /// <summary>
        /// Only the two Horario codes are zero-padded, to CodeLengths.WorkdayId. Descripcion and
        /// IdVariante are kept exactly as read.
        /// </summary>
        protected override HorarioVariantes GetEntityFromDb(TELVORIA dr)
        {
            return new HorarioVariantes
                       {
                           IdHorario = dr.GetString("IdHorario").PadLeft(CodeLengths.WorkdayId, '0'),
                           IdHorarioPadre = dr.GetString("IdHorarioPadre").PadLeft(CodeLengths.WorkdayId, '0'),
                           Descripcion = dr.GetString("Descripcion"),
                           IdVariante = dr.GetString("IdVariante")
                       };
        }
    }
}
