/*
 * Maps EmpleadosRelacionInt entities to a per-company EMPLEADOS_RELACION_INT table through
 * GeneralRepository, with three text columns mapped one to one.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;
using System;
using System.Data;

namespace EnterpriseRepository.Classes.Repository
{
    public class EmpleadosRelacionIntRepository : GeneralRepository<EmpleadosRelacionInt>
    {
        public EmpleadosRelacionIntRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(EmpleadosRelacionInt entity)
        {
            // Same order as GetColumnNames: IdEmpleado, CodigoInterno, NumeroSerie.
            return new[]
            {
                entity.IdEmpleado,
                entity.CodigoInterno,
                entity.NumeroSerie
            };
        }

        protected override string GetTableName(string companyId)
        {
            // For example, companyId "01" gives EMPLEADOS_RELACION_INT01.
            return $"EMPLEADOS_RELACION_INT{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "IdEmpleado",
                "CodigoInterno",
                "NumeroSerie"
            };
        }

        protected override string GetCondition(EmpleadosRelacionInt entity)
        {
            // IdEmpleado and NumeroSerie identify the row, and CodigoInterno is not in the
            // condition. Both parts are text, so both have their single quotes doubled. A null
            // value interpolates as an empty string between the quotes.
            return $"IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}' AND NumeroSerie='{entity.NumeroSerie?.Replace("'", "''")}'";
        }

        protected override EmpleadosRelacionInt GetEntityFromDb(TELVORIA dr)
        {
            return new EmpleadosRelacionInt
            {
                IdEmpleado = dr.GetString("IdEmpleado"),
                CodigoInterno = dr.GetString("CodigoInterno"),
                NumeroSerie = dr.GetString("NumeroSerie")
            };
        }
    }
}
