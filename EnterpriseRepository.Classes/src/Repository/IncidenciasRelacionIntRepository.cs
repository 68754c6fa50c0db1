/*
 * Maps IncidenciasRelacionInt pairs to the per-company INCIDENCIAS_RELACION_INT table for
 * GeneralRepository. Each pair links an incidence id to an internal code. Rows are matched by
 * incidence id alone.
 */
using TelneBex.Database.SystemTables;
using CommonData.EnterpriseRepository;
using Shared.Exceptions;
using TelneBex.Classes;

using BD;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class IncidenciasRelacionIntRepository : GeneralRepository<IncidenciasRelacionInt>
    {
        public IncidenciasRelacionIntRepository(DbSettings dbSettings) : base(dbSettings)
        {
        }

        /// <summary>
        /// Order matches GetColumnNames: CodigoInterno first, then IdIncidencia.
        /// </summary>
        protected override string[] GetValuesFromEntity(IncidenciasRelacionInt entity)
        {
            return new string[]
            {
                entity.CodigoInterno,
                entity.IdIncidencia,
            };
        }

        /// <summary>
        /// Company "01" gives INCIDENCIAS_RELACION_INT01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"INCIDENCIAS_RELACION_INT{ companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "CodigoInterno",
                "IdIncidencia"
            };
        }

        /// <summary>
        /// Only IdIncidencia is in the key, so CodigoInterno does not affect which row matches.
        /// </summary>
        protected override string GetCondition(IncidenciasRelacionInt entity)
        {
            return $"IdIncidencia='{EscapeLiteral(entity.IdIncidencia)}'";
        }

        /// <summary>
        /// Doubles single quotes, so a'b becomes a''b; null interpolates as an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override IncidenciasRelacionInt GetEntityFromDb(TELVORIA dr)
        {
            return new IncidenciasRelacionInt
            {
                CodigoInterno = dr.GetString("CodigoInterno"),
                IdIncidencia = dr.GetString("IdIncidencia")
            };
        }
    }
}
