/*
 * Persists CalendarioGeneracion rows in a company-specific CALENDARIO_GENERACION table through the
 * GeneralRepository overrides. Rows are identified by Posicion inside a calendar. Posicion and
 * TipoVariante are stored as text from integers and read back with GetInt.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class CalendarioGeneracionRepository : GeneralRepository<CalendarioGeneracion>
    {
        public CalendarioGeneracionRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(CalendarioGeneracion entity)
        {
            // Same order as GetColumnNames. Posicion and TipoVariante are ints converted with
            // ToString.
            string[] valores =
            {
                entity.IdCalendario,
                entity.IdTipoDia,
                entity.IdVariante,
                entity.Posicion.ToString(),
                entity.TipoVariante.ToString()
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"CALENDARIO_GENERACION{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "IdCalendario",
                "IdTipoDia",
                "IdVariante",
                "Posicion",
                "TipoVariante"
            };

            return columnas;
        }
        protected override string GetCondition(CalendarioGeneracion entity)
        {
            // Posicion 2 in calendar C1 gives Posicion='2' AND IdCalendario='C1'. Only
            // IdCalendario has its quotes doubled, as Posicion is an int.
            string condition =
            $"Posicion='{entity.Posicion.ToString()}' AND IdCalendario='{entity.IdCalendario?.Replace("'", "''")}'";

            return condition;
        }
        protected override CalendarioGeneracion GetEntityFromDb(TELVORIA dr)
        {
            // Properties are set in a different order from the columns. This does not matter,
            // because each one reads its column by name.
            CalendarioGeneracion calendarioGeneracion = new CalendarioGeneracion()
            {
                IdVariante = dr.GetString("IdVariante"),
                IdCalendario = dr.GetString("IdCalendario"),
                IdTipoDia = dr.GetString("IdTipoDia"),
                Posicion = dr.GetInt("Posicion"),
                TipoVariante = dr.GetInt("TipoVariante")
            };

            return calendarioGeneracion;
        }
    }
}
