/*
 * Converts Lite fingerprint templates to EmpleadosHuellas via GeneralParser. Algorithm, template
 * string and finger are copied as they are, and only the employee ID is normalised with
 * ToDatabaseField.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepositorys;
using ExtensionMethods;

namespace Parsers.LiteToEnterprise
{
    public class EmpleadosHuellasParser : GeneralParser<LiteEmpleadosHuellas, EmpleadosHuellas>
    {
        protected override EmpleadosHuellas ParseEntity(LiteEmpleadosHuellas entity)
        {
            return new EmpleadosHuellas()
            {
                Algoritmo = entity.Algoritmo,
                Cadena = entity.Cadena,
                Dedo = entity.Dedo,
                IdEmpleado = entity.IdEmpleado.ToDatabaseField(CodeLengths.EmployeeId)
            };
        }
    }
}
