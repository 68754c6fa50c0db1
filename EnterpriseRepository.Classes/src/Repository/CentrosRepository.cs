/*
 * Maps Centros entities to and from the CENTROS{companyId} table through the hooks of
 * GeneralRepository. The value and column arrays match position by position, and rows are matched
 * on Codigo alone.
 */
using BD;
using CommonData.EnterpriseRepository;
using Database.Enterprise.Company;
using IRepository;
using System.Data;

namespace EnterpriseRepository.Classes.Repository
{
    public class CentrosRepository : GeneralRepository<Centros>
    {
        public CentrosRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Centros entity)
        {
            // Order must match GetColumnNames: Codigo, then Descripcion.
            return new string[]
                    {
                        entity.Codigo,
                        entity.Descripcion
                    };
        }

        protected override string GetTableName(string companyId) => $"CENTROS{companyId}";

        protected override string[] GetColumnNames()
        {
                return new string[]
                    {
                        "Codigo",
                        "Descripcion",
                    };
        }

        protected override string GetCondition(Centros entity)
        {
            // Quotes in Codigo are doubled, so O'B becomes 'O''B'; a null Codigo interpolates as
            // empty, giving Codigo=''.
            return $"Codigo='{entity.Codigo?.Replace("'", "''")}'";
        }

        protected override Centros GetEntityFromDb(TELVORIA dr)
        {
            return new Centros
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion")
            };
        }
    }
}
