/*
 * Maps HuellasEstado status rows to the per-company HUELLAS_ESTADO table for GeneralRepository.
 * Each row records a fingerprint per algorithm, terminal and employee, with an integer state. The
 * class has no access modifier, so it is internal to its assembly.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;
using TelneBex.Classes;

namespace EnterpriseRepository.Classes.Repository
{
    class HuellasEstadoRepository : GeneralRepository<HuellasEstado>
    {
        public HuellasEstadoRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Order matches GetColumnNames; Estado is written as text and read back with GetInt.
        /// </summary>
        protected override string[] GetValuesFromEntity(HuellasEstado entity)
        {
            return new string[] 
            { 
                entity.Algoritmo,
                entity.Estado.ToString(),
                entity.IdEmpleado,
                entity.IdHuella,
                entity.IdTerminal
            };
        }

        /// <summary>
        /// Company "01" gives HUELLAS_ESTADO01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"HUELLAS_ESTADO{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[] 
            { 
                "Algoritmo",
                "Estado",
                "IdEmpleado",
                "IdHuella",
                "IdTerminal"
            };
        }

        /// <summary>
        /// All four string fields form the key, each one escaped. Estado is left out, so a row is
        /// found whatever its current state.
        /// </summary>
        protected override string GetCondition(HuellasEstado entity)
        {
            return $"Algoritmo='{EscapeLiteral(entity.Algoritmo)}' AND IdTerminal='{EscapeLiteral(entity.IdTerminal)}' AND IdHuella='{EscapeLiteral(entity.IdHuella)}' AND IdEmpleado='{EscapeLiteral(entity.IdEmpleado)}'";
        }

        /// <summary>
        /// Doubles single quotes, so a'b becomes a''b; null interpolates as empty.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override HuellasEstado GetEntityFromDb(TELVORIA dr)
        {
            return new HuellasEstado
            {
                Algoritmo = dr.GetString("Algoritmo"),
                Estado = dr.GetInt("Estado"),
                IdEmpleado = dr.GetString("IdEmpleado"),
                IdHuella = dr.GetString("IdHuella"),
                IdTerminal = dr.GetString("IdTerminal")
            };
        }
    }
}
