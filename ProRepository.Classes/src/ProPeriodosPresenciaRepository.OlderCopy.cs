/*
 * Maps presence periods between PeriodosPresencia entities and the per-company PERIODOS_PRESENCIA
 * table. Desde, Hasta and Mes are written in column order, and rows are matched by Mes alone.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;
using Library.IDB;
using System.Linq.Expressions;
using System.Text;

namespace ProRepository.Classes
{
    public class ProPeriodosPresenciaRepository : GeneralRepository<PeriodosPresencia>
    {
        public ProPeriodosPresenciaRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PeriodosPresencia entity)
        {
            return new string[]
            {
                entity.Desde,
                entity.Hasta,
                entity.Mes
            };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERIODOS_PRESENCIA{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Desde",
                "Hasta",
                "Mes"
            };
        }

        /// <summary>
        /// Only Mes is used, so the condition matches every row that shares that Mes value.
        /// </summary>
        protected override string GetCondition(PeriodosPresencia entity)
        {
            return string.Format("Mes='{0}'", QuoteLiteral(entity.Mes));
        }

        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// All three fields are copied as stored, with no padding or date conversion.
        /// </summary>
        protected override PeriodosPresencia GetEntityFromDb(TELVORIA dr)
        {
            return new PeriodosPresencia()
            {
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                Mes = dr.GetString("Mes")
            };
        }
    }
}
