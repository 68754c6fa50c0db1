/*
 * Maps HorarioCostes entities to and from the per-company HORARIO_COSTES table by giving
 * GeneralRepository the pieces it asks for: the table name, the column list, the value list, the
 * row condition and the row reader. Values and column names are listed in the same order, and all
 * three columns together identify a row.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProHorarioCostesRepository : GeneralRepository<HorarioCostes>
    {
        public ProHorarioCostesRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(HorarioCostes entity)
        {
            return new[]{
                    entity.IdCoste,
                    entity.IdHorario,
                    entity.IdTipoDia
                };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("HORARIO_COSTES{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "IdCoste",
                           "IdHorario",
                           "IdTipoDia"
                       };
        }

        protected override string GetCondition(HorarioCostes entity)
        {
            return string.Format("IdCoste='{0}' AND IdHorario='{1}' AND IdTipoDia='{2}'",
                entity.IdCoste,
                entity.IdHorario,
                entity.IdTipoDia);
        }

        /// <summary>
        /// Codes read back are left-padded with zeros to fixed widths from CodeLengths. With a
        /// width of 4, "12" becomes "0012", and a value that is already that long is kept
        /// unchanged.
        /// </summary>
        protected override HorarioCostes GetEntityFromDb(TELVORIA dr)
        {
            return new HorarioCostes
                       {
                           IdCoste = dr.GetString("IdCoste").PadLeft(CodeLengths.PayrollId, '0'),
                           IdHorario = dr.GetString("IdHorario").PadLeft(CodeLengths.WorkdayId, '0'),
                           IdTipoDia = dr.GetString("IdTipoDia").PadLeft(CodeLengths.DayTypeId, '0')
                       };
        }
    }
}
