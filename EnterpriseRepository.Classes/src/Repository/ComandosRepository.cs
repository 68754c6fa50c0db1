/*
 * Stores Comandos in a company-specific COMANDOS table through the GeneralRepository overrides,
 * keyed by the numeric Id. The Accion enum is saved as its integer value under the column
 * TipoComando and cast back to CommandTaskType on read.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class ComandosRepository : GeneralRepository<Comandos>
    {
        public ComandosRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(Comandos entity)
        {
            // The cast to int stores the enum's number rather than its name, which is what the
            // GetInt read in GetEntityFromDb expects.
            string[] valores =
            {
                ((int)entity.Accion).ToString(),
                entity.Id.ToString(),
                entity.StampComando.ToString(),
                entity.Valor
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"COMANDOS{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "TipoComando",
                "Id",
                "StampComando",
                "Valor"
            };

            return columnas;
        }
        protected override string GetCondition(Comandos entity)
        {
            // Id is a number, so it is interpolated without escaping. Id 42 gives Id='42'.
            string condition =
            $"Id='{entity.Id}'";

            return condition;
        }
        protected override Comandos GetEntityFromDb(TELVORIA dr)
        {
            // Id and StampComando are read with GetLong. TipoComando becomes the Accion enum
            // again.
            Comandos comandos = new Comandos()
            {
                Accion = (CommonData.FENVOVIO.CommandTaskType)dr.GetInt("TipoComando"),
                Id = dr.GetLong("Id"),
                StampComando = dr.GetLong("StampComando"),
                Valor = dr.GetString("Valor")
            };

            return comandos;
        }
    }
}
