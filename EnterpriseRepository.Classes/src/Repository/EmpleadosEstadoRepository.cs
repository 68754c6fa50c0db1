/*
 * Stores EmpleadosEstado rows, each a code with an integer Estado for a terminal, in a
 * company-specific EMPLEADOS_ESTADO table through GeneralRepository overrides. A row is identified
 * by Codigo and IdTerminal, so the same code can have a separate state on each terminal.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class EmpleadosEstadoRepository : GeneralRepository<EmpleadosEstado>
    {
        public EmpleadosEstadoRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(EmpleadosEstado entity)
        {
            string[] valores =
            {
                entity.Codigo,
                entity.Estado.ToString(),
                entity.IdTerminal
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_ESTADO{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Codigo",
                "Estado",
                "IdTerminal"
            };

            return columnas;
        }
        protected override string GetCondition(EmpleadosEstado entity)
        {
            // Both key strings have their single quotes doubled. A null value becomes an empty
            // literal, so a null Codigo gives Codigo=''.
            string condition =
            $"Codigo='{entity.Codigo?.Replace("'", "''")}' AND IdTerminal='{entity.IdTerminal?.Replace("'", "''")}'";

            return condition;
        }
        protected override EmpleadosEstado GetEntityFromDb(TELVORIA dr)
        {
            // Estado is written as text by ToString and read back with GetInt.
            EmpleadosEstado empleadosEstado = new EmpleadosEstado()
            {
                Codigo = dr.GetString("Codigo"),
                Estado = dr.GetInt("Estado"),
                IdTerminal = dr.GetString("IdTerminal")
            };

            return empleadosEstado;
        }
    }
}
