/*
 * Reads and writes Acumuladores entries, keyed by Codigo, in a company-specific ACUMULADORES table
 * through the GeneralRepository overrides. The column and value arrays pair by position.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class AcumuladoresRepository : GeneralRepository<Acumuladores>
    {
        /// <summary>
        /// databaseSettings defaults to null, so the repository can be built with no arguments, and
        /// that null is passed on to the base constructor.
        /// </summary>
        public AcumuladoresRepository(DbSettings databaseSettings = null) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(Acumuladores entity)
        {
            string[] valores =
            {
                entity.Codigo,
                entity.Descripcion
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"ACUMULADORES{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Codigo",
                "Descripcion"
            };

            return columnas;
        }
        protected override string GetCondition(Acumuladores entity)
        {
            // Quotes in Codigo are doubled, so A'1 becomes Codigo='A''1'. A null Codigo yields
            // Codigo=''.
            string condition =
            $"Codigo='{entity.Codigo?.Replace("'", "''")}'";

            return condition;
        }
        protected override Acumuladores GetEntityFromDb(TELVORIA dr)
        {
            // Both columns are read back as strings, matching how they are written.
            Acumuladores acumuladores = new Acumuladores()
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion")
            };

            return acumuladores;
        }
    }
}
