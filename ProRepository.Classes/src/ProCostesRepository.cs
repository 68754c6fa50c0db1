/*
 * Maps cost entries of the company-suffixed COSTES table, one entity per row keyed by Codigo.
 * Values are written in the order of GetColumnNames. On reading, Codigo is left-padded with '0' to
 * CodeLengths.PayrollId, and Metodo and Redondeo are read as integers.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProCostesRepository : GeneralRepository<Costes>
    {
        public ProCostesRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
          
        }

        protected override string[] GetValuesFromEntity(Costes entity)
        {
            return new[]
            {
                entity.Codigo,entity.Descripcion, entity.Metodo.ToString(),
                entity.Redondeo.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"COSTES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "Codigo", "Descripcion", "Metodo", "Redondeo"
            };
        }

        protected override string GetCondition(Costes entity)
        {
            return $"Codigo='{entity.Codigo}'";
        }

        protected override Costes GetEntityFromDb(TELVORIA dr)
        {
            return new Costes
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.PayrollId, '0'),
                Descripcion = dr.GetString("Descripcion"),
                Metodo = dr.GetInt("Metodo"),
                Redondeo = dr.GetInt("Redondeo")
            };
        }
    }
}
