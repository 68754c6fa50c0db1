/*
 * Maps Calendario day entries to a company-specific CALENDARIO table through the GeneralRepository
 * overrides. Each row is identified by date, the Publico value and the calendar id, so one
 * calendar can hold the same date once for each Publico value. Dates go out through
 * ToDatabaseString and return through ToDate. Integer fields go out as text and come back with
 * GetInt.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;
    using Shared.Common;
    using ExtensionMethods;

    public class CalendarioRepository : GeneralRepository<Calendario>
    {
        public CalendarioRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(Calendario entity)
        {
            // TipoVariante is nullable. When it has no value, ?.ToString() puts null in the array
            // instead of text.
            string[] valores =
            {
                entity.Fecha.ToDatabaseString(),
                entity.IdCalendario,
                entity.IdHorario,
                entity.IdIncidencia,
                entity.IdTipoDia,
                entity.IdVariante,
                entity.Observaciones,
                entity.Publico.ToString(),
                entity.TipoVariante?.ToString(),
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"CALENDARIO{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Fecha",
                "IdCalendario",
                "IdHorario",
                "IdIncidencia",
                "IdTipoDia",
                "IdVariante",
                "Observaciones",
                "Publico",
                "TipoVariante"
            };

            return columnas;
        }
        protected override string GetCondition(Calendario entity)
        {
            // Publico 1 in calendar C1 adds Publico='1' AND IdCalendario='C1' after the date.
            // Publico is an int, so it is not escaped.
            string condition =
            $"Fecha='{entity.Fecha.ToDatabaseString()}' AND Publico='{entity.Publico.ToString()}' AND IdCalendario='{entity.IdCalendario?.Replace("'", "''")}'";

            return condition;
        }
        protected override Calendario GetEntityFromDb(TELVORIA dr)
        {
            // Every column is read by name, so the initializer order need not follow
            // GetColumnNames.
            Calendario calendario = new Calendario()
            {
                Fecha = dr.GetString("Fecha").ToDate(),
                IdCalendario = dr.GetString("IdCalendario"),
                IdHorario = dr.GetString("IdHorario"),
                IdIncidencia = dr.GetString("IdIncidencia"),
                IdTipoDia= dr.GetString("IdTipoDia"),
                IdVariante = dr.GetString("IdVariante"),
                Observaciones = dr.GetString("Observaciones"),
                Publico = dr.GetInt("Publico"),
                TipoVariante = dr.GetInt("TipoVariante")
            };

            return calendario;
        }
    }
}
