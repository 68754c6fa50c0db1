/*
 * Stores rows of a date, a calendar id and a day type in a company-specific CALENDARIO_FESTIVOS
 * table through the GeneralRepository overrides. A row is keyed by date plus calendar. The date is
 * written with ToDatabaseString and read back as text through ToDate.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;
    using Shared.Common;
    using ExtensionMethods;

    public class CalendarioFestivosRepository : GeneralRepository<CalendarioFestivos>
    {
        public CalendarioFestivosRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(CalendarioFestivos entity)
        {
            // Fecha goes through ToDatabaseString, the same conversion GetCondition uses, so a
            // saved row and its lookup condition compare the same text.
            string[] valores =
            {
                entity.Fecha.ToDatabaseString(),
                entity.IdCalendario,
                entity.IdTipoDia
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"CALENDARIO_FESTIVOS{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Fecha",
                "IdCalendario",
                "IdTipoDia",
            };

            return columnas;
        }
        protected override string GetCondition(CalendarioFestivos entity)
        {
            // The key is the date and the calendar id together. IdTipoDia is not part of it, so
            // changing the day type keeps the same condition.
            string condition =
            $"Fecha='{entity.Fecha.ToDatabaseString()}' AND IdCalendario='{entity.IdCalendario?.Replace("'", "''")}'";

            return condition;
        }
        protected override CalendarioFestivos GetEntityFromDb(TELVORIA dr)
        {
            CalendarioFestivos calendarioFestivos = new CalendarioFestivos()
            {
                Fecha = dr.GetString("Fecha").ToDate(),
                IdCalendario = dr.GetString("IdCalendario"),
                IdTipoDia = dr.GetString("IdTipoDia")
            };

            return calendarioFestivos;
        }
    }
}
