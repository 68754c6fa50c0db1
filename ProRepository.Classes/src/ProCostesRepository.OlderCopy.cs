/*
 * Maps cost entries between Costes entities and the per-company COSTES table for
 * GeneralRepository. Codigo, Descripcion, Metodo and Redondeo appear in the same order as both
 * columns and values, and rows are matched by Codigo alone.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Library.IDB;
using System.Linq.Expressions;
using System.Text;

namespace ProRepository.Classes
{
    public class ProCostesRepository : GeneralRepository<Costes>
    {
        public ProCostesRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Costes entity)
        {
            return new string[]
            {
                entity.Codigo,
                entity.Descripcion,
                entity.Metodo.ToString(),
                entity.Redondeo.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("COSTES{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Codigo",
                "Descripcion",
                "Metodo",
                "Redondeo"
            };
        }

        /// <summary>
        /// Only Codigo identifies a row, and its quotes are doubled before it is placed between
        /// single quotes.
        /// </summary>
        protected override string GetCondition(Costes entity)
        {
            return string.Format("Codigo='{0}'", QuoteLiteral(entity.Codigo));
        }

        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Codigo is zero-padded to CodeLengths.PayrollId, so a shorter stored code gains leading
        /// zeros. Metodo and Redondeo are read as integers unchanged.
        /// </summary>
        protected override Costes GetEntityFromDb(TELVORIA dr)
        {
            return new Costes()
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.PayrollId, '0'),
                Descripcion = dr.GetString("Descripcion"),
                Metodo = dr.GetInt("Metodo"),
                Redondeo = dr.GetInt("Redondeo")
            };
        }
    }
}
