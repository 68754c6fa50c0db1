/*
 * Keeps EmpleadosHorasEstandar rows, each a total for an employee, year and month, in a
 * company-specific EMPLEADOS_HORAS_ESTANDAR table through GeneralRepository overrides. Anho is
 * handled as text throughout. Mes and Total are ints stored with ToString and read with GetInt.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;

    public class EmpleadosHorasEstandarRepository : GeneralRepository<EmpleadosHorasEstandar>
    {
        public EmpleadosHorasEstandarRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(EmpleadosHorasEstandar entity)
        {
            string[] valores =
            {
                entity.Anho,
                entity.IdEmpleado,
                entity.Mes.ToString(),
                entity.Total.ToString()
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_HORAS_ESTANDAR{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Anho",
                "IdEmpleado",
                "Mes",
                "Total"
            };

            return columnas;
        }
        protected override string GetCondition(EmpleadosHorasEstandar entity)
        {
            // Year, employee and month together form the key, and Mes 3 gives Mes='3'. Total is
            // not part of the key, so updating the total keeps the same condition.
            string condition =
            $"Anho='{entity.Anho?.Replace("'", "''")}' AND IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}' AND Mes='{entity.Mes}'";

            return condition;
        }
        protected override EmpleadosHorasEstandar GetEntityFromDb(TELVORIA dr)
        {
            // Anho is read back as a string, matching how it is written. Mes and Total use GetInt.
            EmpleadosHorasEstandar empleadosHorasEstandar = new EmpleadosHorasEstandar()
            {
                Anho = dr.GetString("Anho"),
                IdEmpleado = dr.GetString("IdEmpleado"),
                Mes = dr.GetInt("Mes"),
                Total = dr.GetInt("Total"),
            };

            return empleadosHorasEstandar;
        }
    }
}
