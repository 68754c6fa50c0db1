/*
 * Maps EmpleadosHorasEstandar entities, holding a monthly Total per employee and year, to and from
 * the company-suffixed EMPLEADOS_HORAS_ESTANDAR table. One row is picked out by year, employee and
 * month together.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using System.Text;

namespace ProRepository.Classes
{
    public class ProEmpleadosHorasEstandarRepository : GeneralRepository<EmpleadosHorasEstandar>
    {
        public ProEmpleadosHorasEstandarRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Values follow the order of GetColumnNames: Anho, IdEmpleado, Mes, Total. Mes and Total
        /// are ints and are written as their decimal text.
        /// </summary>
        protected override string[] GetValuesFromEntity(EmpleadosHorasEstandar entity)
        {
            return new string[]
            {
                entity.Anho,
                entity.IdEmpleado,
                entity.Mes.ToString(),
                entity.Total.ToString(),
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_HORAS_ESTANDAR{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Anho",
                "IdEmpleado",
                "Mes",
                "Total",
            };
        }

        /// <summary>
        /// Mes is an int, so its text is only digits and a possible minus sign and needs no
        /// escaping. The string fields go through EscapeLiteral. Example: Anho "2020", IdEmpleado
        /// "05", Mes 3 gives Anho='2020' AND IdEmpleado='05' AND Mes='3'.
        /// </summary>
        protected override string GetCondition(EmpleadosHorasEstandar entity)
        {
            return $"Anho='{EscapeLiteral(entity.Anho)}' AND IdEmpleado='{EscapeLiteral(entity.IdEmpleado)}' AND Mes='{entity.Mes}'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Only IdEmpleado is padded, to CodeLengths.EmployeeId. Anho is kept as read.
        /// </summary>
        protected override EmpleadosHorasEstandar GetEntityFromDb(TELVORIA dr)
        {
            return new EmpleadosHorasEstandar
            {
                Anho = dr.GetString("Anho"),
                IdEmpleado = dr.GetString("IdEmpleado").PadLeft(CodeLengths.EmployeeId, '0'),
                Mes = dr.GetInt("Mes"),
                Total = dr.GetInt("Total")
            };
        }
    }
}
