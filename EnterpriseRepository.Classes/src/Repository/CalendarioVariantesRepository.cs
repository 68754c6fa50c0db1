/*
 * Persists CalendarioVariantes date ranges for a calendar, each with a variant id and type, in a
 * company-specific CALENDARIO_VARIANTES table through GeneralRepository overrides. GetCondition
 * finds a range by its start date and calendar. Both dates use ToDatabaseString on write and
 * ToDate on read. TipoVariante goes out as text and comes back through GetInt.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;
    using Shared.Common;
    using ExtensionMethods;

    public class CalendarioVariantesRepository : GeneralRepository<CalendarioVariantes>
    {
        public CalendarioVariantesRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(CalendarioVariantes entity)
        {
            // Index order follows GetColumnNames: FechaFin, FechaInicio, IdCalendario, IdVariante,
            // TipoVariante.
            string[] valores =
            {
                entity.FechaFin.ToDatabaseString(),
                entity.FechaInicio.ToDatabaseString(),
                entity.IdCalendario,
                entity.IdVariante,
                entity.TipoVariante.ToString()
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"CALENDARIO_VARIANTES{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "FechaFin",
                "FechaInicio",
                "IdCalendario",
                "IdVariante",
                "TipoVariante"
            };

            return columnas;
        }
        protected override string GetCondition(CalendarioVariantes entity)
        {
            // IdVariante and FechaFin are not part of the key, so changing them keeps the same
            // condition. Changing FechaInicio points at a different row.
            string condition =
            $"FechaInicio='{entity.FechaInicio.ToDatabaseString()}' AND IdCalendario='{entity.IdCalendario?.Replace("'", "''")}'";

            return condition;
        }
        protected override CalendarioVariantes GetEntityFromDb(TELVORIA dr)
        {
            // Dates come back as strings parsed by ToDate, and TipoVariante is read as an int.
            CalendarioVariantes calendarioVariantes = new CalendarioVariantes()
            {
                FechaFin = dr.GetString("FechaFin").ToDate(),
                FechaInicio = dr.GetString("FechaInicio").ToDate(),
                IdCalendario = dr.GetString("IdCalendario"),
                IdVariante = dr.GetString("IdVariante"),
                TipoVariante = dr.GetInt("TipoVariante")
            };

            return calendarioVariantes;
        }
    }
}
