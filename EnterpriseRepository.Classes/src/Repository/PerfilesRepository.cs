/*
 * Maps profile headers to per-company PERFILES tables for GeneralRepository. Each profile is a
 * code and a description, and Codigo identifies the row.
 */
using BD;
using CommonData.EnterpriseRepository;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesRepository : GeneralRepository<Perfiles>
    {
        public PerfilesRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Perfiles entity)
        {
            // The code and description are written unchanged, in the order given by
            // GetColumnNames.
            return new string[] { entity.Codigo, entity.Descripcion };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            return new string[] { "Codigo", "Descripcion" };
        }

        protected override string GetCondition(Perfiles entity)
        {
            // Single quotes in Codigo are doubled, and a null code gives Codigo=''.
            return $@"Codigo='{entity.Codigo?.Replace("'", "''")}'";
        }

        protected override Perfiles GetEntityFromDb(TELVORIA dr)
        {
            return new Perfiles()
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion")
            };
        }
    }
}
