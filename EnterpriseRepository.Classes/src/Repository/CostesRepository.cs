/*
 * Maps Costes entities to and from the COSTES{companyId} table through the hooks of
 * GeneralRepository. The four values and four column names align by position, and rows are matched
 * on Codigo alone.
 */
using BD;
using CommonData.EnterpriseRepository;
using Database.Enterprise.Company;
using IRepository;
using System.Data;

namespace EnterpriseRepository.Classes.Repository
{
    public class CostesRepository : GeneralRepository<Costes>
    {
        public CostesRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Costes entity)
        {
            // Metodo and Redondeo are ints written with ToString; the order must match
            // GetColumnNames.
            return new string[]
                    {
                        entity.Codigo,
                        entity.Descripcion,
                        entity.Metodo.ToString(),
                        entity.Redondeo.ToString()
                    };
        }

        protected override string GetTableName(string companyId) => $"COSTES{companyId}";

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

        protected override string GetCondition(Costes entity)
        {
            // A null Codigo interpolates as empty, giving Codigo=''; quotes are doubled, so O'B
            // becomes 'O''B'.
            return $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
        }

        protected override Costes GetEntityFromDb(TELVORIA dr)
        {
            return new Costes
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion"),
                Metodo = dr.GetInt("Metodo"),
                Redondeo = dr.GetInt("Redondeo")
            };
        }
    }
}
