/*
 * Maps EmpleadosHuellas entities to and from the company-suffixed EMPLEADOS_HUELLAS table. A row
 * is identified by Algoritmo, IdEmpleado and Dedo, so one employee can hold one Cadena for each
 * pair of algorithm and finger.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using System.Text;

namespace ProRepository.Classes
{
    public class ProEmpleadosHuellasRepository : GeneralRepository<EmpleadosHuellas>
    {
        public ProEmpleadosHuellasRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        /// <summary>
        /// The order Algoritmo, Cadena, Dedo, IdEmpleado matches GetColumnNames position by
        /// position. The two ints are written as decimal text.
        /// </summary>
        protected override string[] GetValuesFromEntity(EmpleadosHuellas entity)
        {
            return new string[] { entity.Algoritmo.ToString(), entity.Cadena, entity.Dedo.ToString(), entity.IdEmpleado };
        }

        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_HUELLAS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Algoritmo",
                "Cadena",
                "Dedo",
                "IdEmpleado"
            };
        }

        /// <summary>
        /// Algoritmo and Dedo are ints, so they are quoted without escaping. Only IdEmpleado passes
        /// through EscapeLiteral.
        /// </summary>
        protected override string GetCondition(EmpleadosHuellas entity)
        {
            return $"Algoritmo='{entity.Algoritmo}' AND IdEmpleado='{EscapeLiteral(entity.IdEmpleado)}' AND Dedo='{entity.Dedo}'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Cadena is copied unchanged, and IdEmpleado is zero-padded to CodeLengths.EmployeeId.
        /// </summary>
        protected override EmpleadosHuellas GetEntityFromDb(TELVORIA dr)
        {
            return new EmpleadosHuellas
            {
                Algoritmo = dr.GetInt("Algoritmo"),
                IdEmpleado = dr.GetString("IdEmpleado").PadLeft(CodeLengths.EmployeeId, '0'),
                Cadena = dr.GetString("Cadena"),
                Dedo = dr.GetInt("Dedo")
            };
        }
    }
}
