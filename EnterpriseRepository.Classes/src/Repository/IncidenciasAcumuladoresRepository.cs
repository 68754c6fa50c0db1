/*
 * Maps IncidenciasAcumuladores links to the per-company INCIDENCIAS_ACUMULADORES table for
 * GeneralRepository. Each link ties an incidence to an accumulator with an integer operation. The
 * overrides provide the name, columns, values in column order, a key condition and a reader
 * mapping.
 */
using BD;
using IRepository;
using CommonData.EnterpriseRepository;
using TelneBex.Classes;

namespace EnterpriseRepository.Classes.Repository
{
    public class IncidenciasAcumuladoresRepository : GeneralRepository<IncidenciasAcumuladores>
    {
        /// <summary>
        /// Settings default to null and are passed unchanged to the base.
        /// </summary>
        public IncidenciasAcumuladoresRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(IncidenciasAcumuladores entity)
        {
            return new string[]
            {
                entity.IdAcumulador,
                entity.IdIncidencia,
                entity.Operacion.ToString()
            };
        }

        /// <summary>
        /// Company "01" gives INCIDENCIAS_ACUMULADORES01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"INCIDENCIAS_ACUMULADORES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "IdAcumulador",
                "IdIncidencia",
                "Operacion"
            };
        }

        /// <summary>
        /// The accumulator and incidence pair is the key; Operacion is not part of the match.
        /// </summary>
        protected override string GetCondition(IncidenciasAcumuladores entity)
        {
            return $"IdAcumulador='{EscapeLiteral(entity.IdAcumulador)}' AND IdIncidencia='{EscapeLiteral(entity.IdIncidencia)}'";
        }

        /// <summary>
        /// Doubles single quotes; null interpolates as an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Operacion is read with GetInt, matching its ToString on write.
        /// </summary>
        protected override IncidenciasAcumuladores GetEntityFromDb(TELVORIA dr)
        {
            return new IncidenciasAcumuladores
            {
                IdAcumulador = dr.GetString("IdAcumulador"),
                IdIncidencia = dr.GetString("IdIncidencia"),
                Operacion = dr.GetInt("Operacion")
            };
        }
    }
}
