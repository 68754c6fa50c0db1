/*
 * Maps HorarioCostes links between a cost, a schedule and a day type to the per-company
 * HORARIO_COSTES table. It supplies names, columns, values, a key condition and a reader mapping
 * to GeneralRepository.
 */
using CommonData.EnterpriseRepository;
using TelneBex.Classes;

using BD;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class HorarioCostesRepository : GeneralRepository<HorarioCostes>
    {
        public HorarioCostesRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(HorarioCostes entity)
        {
            return new string[]
            {
                entity.IdCoste,
                entity.IdHorario,
                entity.IdTipoDia
            };
        }

        /// <summary>
        /// Company "01" gives HORARIO_COSTES01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"HORARIO_COSTES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "IdCoste",
                "IdHorario",
                "IdTipoDia"
            };
        }

        /// <summary>
        /// All three stored columns form the key, so every field of the entity takes part in the
        /// match.
        /// </summary>
        protected override string GetCondition(HorarioCostes entity)
        {
            return $"IdCoste='{EscapeLiteral(entity.IdCoste)}' AND IdHorario='{EscapeLiteral(entity.IdHorario)}' AND IdTipoDia='{EscapeLiteral(entity.IdTipoDia)}'";
        }

        /// <summary>
        /// Doubles single quotes, so a'b becomes a''b; null interpolates as empty.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override HorarioCostes GetEntityFromDb(TELVORIA dr)
        {
            return new HorarioCostes
            {
                IdCoste = dr.GetString("IdCoste"),
                IdHorario = dr.GetString("IdHorario"),
                IdTipoDia = dr.GetString("IdTipoDia")
            };
        }
    }
}
