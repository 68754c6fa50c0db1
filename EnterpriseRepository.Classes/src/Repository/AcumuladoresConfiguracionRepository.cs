/*
 * Maps AcumuladoresConfiguracion objects to and from a company-specific ACUMULADORES_CONFIGURACION
 * table by overriding the GeneralRepository hooks. GetColumnNames and GetValuesFromEntity return
 * parallel arrays for writing. GetCondition picks a row by IdEmpleadoGeneraAviso and Periodo.
 * GetEntityFromDb rebuilds an entity from a TELVORIA row, reading each column by name.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class AcumuladoresConfiguracionRepository : GeneralRepository<AcumuladoresConfiguracion>
    {
        public AcumuladoresConfiguracionRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(AcumuladoresConfiguracion entity)
        {
            // Integer fields become text through ToString. The order must match GetColumnNames,
            // because position i of both arrays refers to the same column.
            string[] valores =
            {
                entity.AvisoAutomatico.ToString(),
                entity.AvisoMensual.ToString(),
                entity.AvisoSemanal.ToString(),
                entity.IdEmpleadoGeneraAviso,
                entity.IdEmpleadoRecibeAviso,
                entity.MomentoEnvio,
                entity.Periodo.ToString()
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            // The company id is appended with no separator, so company 01 gives
            // ACUMULADORES_CONFIGURACION01.
            return $"ACUMULADORES_CONFIGURACION{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "AvisoAutomatico",
                "AvisoMensual",
                "AvisoSemanal",
                "IdEmpleadoGeneraAviso",
                "IdEmpleadoRecibeAviso",
                "MomentoEnvio",
                "Periodo"
            };

            return columnas;
        }
        protected override string GetCondition(AcumuladoresConfiguracion entity)
        {
            // Doubling single quotes keeps an id such as O'Neil inside the literal as O''Neil. A
            // null id interpolates as empty text, giving IdEmpleadoGeneraAviso=''. Periodo 3 gives
            // Periodo='3'.
            string condition =
            $"IdEmpleadoGeneraAviso='{entity.IdEmpleadoGeneraAviso?.Replace("'", "''")}' AND Periodo='{entity.Periodo}'";

            return condition;
        }
        protected override AcumuladoresConfiguracion GetEntityFromDb(TELVORIA dr)
        {
            // AvisoAutomatico, AvisoMensual, AvisoSemanal and Periodo come back through GetInt,
            // reversing the ToString used on write.
            AcumuladoresConfiguracion acumuladoresConfiguracion = new AcumuladoresConfiguracion()
            {
                AvisoAutomatico = dr.GetInt("AvisoAutomatico"),
                AvisoMensual = dr.GetInt("AvisoMensual"),
                AvisoSemanal = dr.GetInt("AvisoSemanal"),
                IdEmpleadoGeneraAviso = dr.GetString("IdEmpleadoGeneraAviso"),
                IdEmpleadoRecibeAviso = dr.GetString("IdEmpleadoRecibeAviso"),
                MomentoEnvio = dr.GetString("MomentoEnvio"),
                Periodo = dr.GetInt("Periodo"),
            };

            return acumuladoresConfiguracion;
        }
    }
}
