/*
 * Reads EmpleadosAltaBaja entities, each holding a date and an employee id, from the
 * company-suffixed EMPLEADOS_ALTABAJA table.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using System;
using System.Text;

namespace ProRepository.Classes
{
    public class ProEmpleadosAltabajaRepository : IRepository.GeneralRepository<EmpleadosAltaBaja>
    {
        public ProEmpleadosAltabajaRepository(DbSettings databaseSettings):base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(EmpleadosAltaBaja entity)
        {
            throw new NotImplementedException();
        }

        protected override string[] GetColumnNames()
        {
            throw new NotImplementedException();
        }

        protected override string GetTableName(string companyId)
        {
            return $"EMPLEADOS_ALTABAJA{companyId}";
        }

        protected override string GetCondition(EmpleadosAltaBaja entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The stored Fecha text is turned into a date by ToDate. IdEmpleado is zero-padded to
        /// CodeLengths.EmployeeId, the same width used for employee codes in
        /// ProEmpleadosRepository.
        /// </summary>
        protected override EmpleadosAltaBaja GetEntityFromDb(TELVORIA dr)
        {
            return new EmpleadosAltaBaja
            {
                Fecha = dr.GetString("Fecha").ToDate(),
                IdEmpleado = dr.GetString("IdEmpleado").PadLeft(CodeLengths.EmployeeId, '0')
            };
        }
    }
}
