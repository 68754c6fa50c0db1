/*
 * Records FichajesAcceso entries in a company-specific FICHAJES_ACCESO table through
 * GeneralRepository overrides. Each entry holds terminal, centre, location, card, incidence and a
 * Denegado flag for an employee at a date and time. Fecha and Hora are plain strings, not
 * converted dates. Denegado is a bool written with ToStringExt and read with GetBool. A row is
 * identified by employee, time and date.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;
    using ExtensionMethods;

    public class FichajesAccesoRepository : GeneralRepository<FichajesAcceso>
    {
        /// <summary>
        /// databaseSettings may be omitted, in which case null is passed to the base constructor.
        /// </summary>
        public FichajesAccesoRepository(DbSettings databaseSettings = null) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(FichajesAcceso entity)
        {
            // Fecha and Hora are stored exactly as the entity holds them, so their format is
            // whatever the caller supplies.
            string[] valores =
            {
                entity.Denegado.ToStringExt(),
                entity.Fecha,
                entity.Hora,
                entity.IdCentro,
                entity.IdEmpleado,
                entity.IdIncidencia,
                entity.IdTerminal,
                entity.IdUbicacion,
                entity.Tarjeta
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"FICHAJES_ACCESO{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Denegado",
                "Fecha",
                "Hora",
                "IdCentro",
                "IdEmpleado",
                "IdIncidencia",
                "IdTerminal",
                "IdUbicacion",
                "Tarjeta"
            };

            return columnas;
        }
        protected override string GetCondition(FichajesAcceso entity)
        {
            // All three key parts are strings, so each has its quotes doubled. A null Hora becomes
            // Hora=''.
            string condition =
            $"IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}' AND Hora='{entity.Hora?.Replace("'", "''")}' AND Fecha='{entity.Fecha?.Replace("'", "''")}'";

            return condition;
        }
        protected override FichajesAcceso GetEntityFromDb(TELVORIA dr)
        {
            // Denegado goes through GetBool, the read side of the ToStringExt conversion. Every
            // other column is read as a string.
            FichajesAcceso fichajesAcceso = new FichajesAcceso()
            {
                Denegado = dr.GetBool("Denegado"),
                Fecha = dr.GetString("Fecha"),
                Hora = dr.GetString("Hora"),
                IdCentro = dr.GetString("IdCentro"),
                IdEmpleado = dr.GetString("IdEmpleado"),
                IdIncidencia = dr.GetString("IdIncidencia"),
                IdTerminal = dr.GetString("IdTerminal"),
                IdUbicacion = dr.GetString("IdUbicacion"),
                Tarjeta = dr.GetString("Tarjeta"),
            };

            return fichajesAcceso;
        }
    }
}
