/*
 * Maps TipoDia entries, each a code with a description and a Laborable flag, to a company-specific
 * TIPO_DIA table through GeneralRepository overrides, keyed by Codigo.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;
    using ExtensionMethods;

    public class TipoDiaRepository : GeneralRepository<TipoDia>
    {
        public TipoDiaRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(TipoDia entity)
        {
            // Laborable is a bool turned into text by ToStringExt. GetEntityFromDb reads it back
            // with GetBool.
            string[] valores =
            {
                entity.Codigo,
                entity.Descripcion,
                entity.Laborable.ToStringExt()
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"TIPO_DIA{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Codigo",
                "Descripcion",
                "Laborable"
            };

            return columnas;
        }
        protected override string GetCondition(TipoDia entity)
        {
            // Only Codigo identifies a row. Quotes are doubled, so code X'Y gives Codigo='X''Y'.
            string condition =
            $"Codigo='{entity.Codigo?.Replace("'", "''")}'";

            return condition;
        }
        protected override TipoDia GetEntityFromDb(TELVORIA dr)
        {
            TipoDia tipoDia = new TipoDia()
            {
                Codigo = dr.GetString("Codigo"),
                Descripcion = dr.GetString("Descripcion"),
                Laborable = dr.GetBool("Laborable")
            };

            return tipoDia;
        }
    }
}
