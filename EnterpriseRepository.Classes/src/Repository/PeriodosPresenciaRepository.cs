/*
 * Maps PeriodosPresencia entities to and from the PERIODOS_PRESENCIA{companyId} table through the
 * hooks of GeneralRepository. Desde, Hasta and Mes are written and read as plain strings in the
 * same order, and rows are identified by Mes alone.
 */
using BD;
using CommonData.EnterpriseRepository;
using Database.Enterprise.Company;
using IRepository;
using System.Data;

namespace EnterpriseRepository.Classes.Repository
{
    public class PeriodosPresenciaRepository : GeneralRepository<PeriodosPresencia>
    {
        public PeriodosPresenciaRepository(DbSettings databaseSettings):base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PeriodosPresencia entity)
        {
            // Order must match GetColumnNames: Desde, Hasta, then Mes.
            return new string[]
                    {
                        entity.Desde,
                        entity.Hasta,
                        entity.Mes
                    };
        }

        protected override string GetTableName(string companyId) => $"PERIODOS_PRESENCIA{companyId}";

        protected override string[] GetColumnNames()
        {
                return new string[]
                    {
                        "Desde",
                        "Hasta",
                        "Mes"
                    };
        }

        protected override string GetCondition(PeriodosPresencia entity)
        {
            // Only Mes identifies a row, so two periods with the same Mes are matched by the same
            // condition; a null Mes gives Mes=''.
            return $"Mes='{entity.Mes?.Replace("'", "''")}'";
        }

        protected override PeriodosPresencia GetEntityFromDb(TELVORIA dr)
        {
            return new PeriodosPresencia
            {
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                Mes = dr.GetString("Mes")
            };
        }

    }
}
