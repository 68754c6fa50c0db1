/*
 * Keeps EmpleadosAltaBaja rows, each an employee id with a date, in a company-specific
 * EMPLEADOS_ALTABAJA table through GeneralRepository overrides. Both fields together identify a
 * row, so one employee can have a separate row per date. Fecha is written with ToDatabaseString
 * and read back with ToDate.
 */
namespace EnterpriseRepository.Classes.Repository
{
    using BD;
    using IRepository;
    using CommonData.EnterpriseRepository;
    using ExtensionMethods;
    using Shared.Common;

    public class EmpleadosAltaBajaRepository : GeneralRepository<EmpleadosAltaBaja>
    {
        public EmpleadosAltaBajaRepository(DbSettings databaseSettings) : base(databaseSettings) { }
        protected override string[] GetValuesFromEntity(EmpleadosAltaBaja entity)
        {
            string[] valores =
            {
                entity.Fecha.ToDatabaseString(),
                entity.IdEmpleado
            };

            return valores;
        }
        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_ALTABAJA{companyId}";
        }
        protected override string[] GetColumnNames()
        {
            string[] columnas =
            {
                "Fecha",
                "IdEmpleado",
            };

            return columnas;
        }
        protected override string GetCondition(EmpleadosAltaBaja entity)
        {
            // The date uses the same ToDatabaseString text as the stored value, and quotes in
            // IdEmpleado are doubled, so E'1 becomes IdEmpleado='E''1'.
            string condition =
            $"Fecha='{entity.Fecha.ToDatabaseString()}' AND IdEmpleado='{entity.IdEmpleado?.Replace("'", "''")}'";

            return condition;
        }
        protected override EmpleadosAltaBaja GetEntityFromDb(TELVORIA dr)
        {
            // Fecha is stored as text, so it is read with GetString and parsed by ToDate.
            EmpleadosAltaBaja empleadosAltaBaja = new EmpleadosAltaBaja()
            {
                Fecha = dr.GetString("Fecha").ToDate(),
                IdEmpleado = dr.GetString("IdEmpleado")
            };

            return empleadosAltaBaja;
        }
    }
}
