/*
 * Persists EmpleadosCombLogin pairs of an integer Combinacion and an employee id in a
 * company-specific EMPLEADOS_COMB_LOGIN table through GeneralRepository overrides. Both fields
 * together identify a row, so one employee can hold several combinations.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class EmpleadosCombLoginRepository : GeneralRepository<EmpleadosCombLogin>
    {
        public EmpleadosCombLoginRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(EmpleadosCombLogin entity)
        {
            string[] valores =
            {
                entity.Combinacion.ToString(),
                entity.IdEmpleado
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_COMB_LOGIN{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Combinacion",
                "IdEmpleado",
            };

            return columnas;
        }
        protected override string GetCondition(EmpleadosCombLogin entity)
        {
            // Combinacion is an int and goes in without escaping. Combination 5 for employee E1
            // gives Combinacion='5' AND IdEmpleado='E1'.
            string condition =
            $"Combinacion='{entity.Combinacion}' AND IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}'";

            return condition;
        }
        protected override EmpleadosCombLogin GetEntityFromDb(TELVORIA dr)
        {
            // Combinacion is read with GetInt, reversing the ToString used on write.
            EmpleadosCombLogin empleadosCombLogin = new EmpleadosCombLogin()
            {
                Combinacion = dr.GetInt("Combinacion"),
                IdEmpleado = dr.GetString("IdEmpleado")
            };

            return empleadosCombLogin;
        }
    }
}
