/*
 * Maps HorariosES time ranges to the per-company HORARIOS_E_S table for GeneralRepository. Each
 * range is a Desde to Hasta span with a type and a rounded value, for a schedule and day type.
 * Times are kept as strings, and only Tipo is numeric.
 */
using CommonData.EnterpriseRepository;
using TelneBex.Classes;

using BD;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class HorariosESRepository : GeneralRepository<HorariosES>
    {
        public HorariosESRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Order matches GetColumnNames index by index; Tipo is converted to text.
        /// </summary>
        protected override string[] GetValuesFromEntity(HorariosES entity)
        {
            return new string[]
            {
                entity.Desde,
                entity.Hasta,
                entity.IdHorario,
                entity.IdTipoDia,
                entity.Redondeada,
                entity.Tipo.ToString()
            };
        }

        /// <summary>
        /// Company "01" gives HORARIOS_E_S01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"HORARIOS_E_S{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Desde",
                "Hasta",
                "IdHorario",
                "IdTipoDia",
                "Redondeada",
                "Tipo"
            };
        }

        /// <summary>
        /// The key is the start Desde with the schedule and day type. Desde is compared as text, so
        /// it must match the stored string exactly.
        /// </summary>
        protected override string GetCondition(HorariosES entity)
        {
            return $"Desde='{EscapeLiteral(entity.Desde)}' AND IdHorario='{EscapeLiteral(entity.IdHorario)}' AND IdTipoDia='{EscapeLiteral(entity.IdTipoDia)}'";
        }

        /// <summary>
        /// Doubles single quotes; null interpolates as an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Tipo is read with GetInt; all other fields are read as strings.
        /// </summary>
        protected override HorariosES GetEntityFromDb(TELVORIA dr)
        {
            return new HorariosES
            {
                IdHorario = dr.GetString("IdHorario"),
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                Tipo = dr.GetInt("Tipo"),
                IdTipoDia = dr.GetString("IdTipoDia"),
                Redondeada = dr.GetString("Redondeada")
            };
        }
    }
}
