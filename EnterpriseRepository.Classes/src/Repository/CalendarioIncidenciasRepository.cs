/*
 * Keeps CalendarioIncidencias rows in a company-specific CALENDARIO_INCIDENCIAS table through
 * GeneralRepository overrides. Each row is a date range with an incidence id and an AplicarDias
 * number for a calendar. A row is found by its start date and calendar. Both dates are written
 * with ToDatabaseString and parsed back with ToDate.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;
    using Shared.Common;
    using ExtensionMethods;

    public class CalendarioIncidenciasRepository : GeneralRepository<CalendarioIncidencias>
    {
        public CalendarioIncidenciasRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(CalendarioIncidencias entity)
        {
            // FechaFin comes before FechaInicio to match the column list. Swapping one array
            // without the other would store each date in the other's column.
            string[] valores =
            {
                entity.AplicarDias.ToString(),
                entity.FechaFin.ToDatabaseString(),
                entity.FechaInicio.ToDatabaseString(),
                entity.IdCalendario,
                entity.IdIncidencia
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"CALENDARIO_INCIDENCIAS{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "AplicarDias",
                "FechaFin",
                "FechaInicio",
                "IdCalendario",
                "IdIncidencia"
            };

            return columnas;
        }
        protected override string GetCondition(CalendarioIncidencias entity)
        {
            // Only FechaInicio and IdCalendario identify the range. FechaFin, AplicarDias and
            // IdIncidencia can change under the same condition.
            string condition =
            $"FechaInicio='{entity.FechaInicio.ToDatabaseString()}' AND IdCalendario='{entity.IdCalendario?.Replace("'", "''")}'";

            return condition;
        }
        protected override CalendarioIncidencias GetEntityFromDb(TELVORIA dr)
        {
            // Both dates are read as strings and converted with ToDate. AplicarDias uses GetInt.
            CalendarioIncidencias calendarioIncidencias = new CalendarioIncidencias()
            {
                AplicarDias = dr.GetInt("AplicarDias"),
                FechaFin = dr.GetString("FechaFin").ToDate(),
                FechaInicio = dr.GetString("FechaInicio").ToDate(),
                IdCalendario = dr.GetString("IdCalendario"),
                IdIncidencia = dr.GetString("IdIncidencia")
            };

            return calendarioIncidencias;
        }
    }
}
