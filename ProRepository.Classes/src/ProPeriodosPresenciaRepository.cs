/*
 * Maps attendance periods of the company-suffixed PERIODOS_PRESENCIA table, one row per Mes with a
 * Desde and a Hasta value. Mes alone is the key. All three fields are written and read as plain
 * strings with no padding or date conversion, so their format is whatever the table holds.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPeriodosPresenciaRepository : GeneralRepository<PeriodosPresencia>
    {
        public ProPeriodosPresenciaRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
           
        }

        protected override string[] GetValuesFromEntity(PeriodosPresencia entity)
        {
            return new[]
            {
                entity.Desde, entity.Hasta, entity.Mes
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"PERIODOS_PRESENCIA{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "Desde", "Hasta", "Mes"
            };
        }

        protected override string GetCondition(PeriodosPresencia entity)
        {
            return $"Mes='{entity.Mes}'";
        }

        protected override PeriodosPresencia GetEntityFromDb(TELVORIA dr)
        {
            return new PeriodosPresencia
            {
                Desde = dr.GetString("Desde"),
                Hasta= dr.GetString("Hasta"),
                Mes= dr.GetString("Mes")
            };
        }
    }
}
