/*
 * Maps Lite employee-per-terminal status rows to EmpleadosEstado. The employee code is normalised
 * through ToDatabaseField with the EmployeeId length, and the terminal ID is zero-padded.
 */
using System.Collections.Generic;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using ExtensionMethods;

namespace Parsers.LiteToEnterprise
{
    public class EmpleadosEstadoParser : IParser<LiteEmpleadosEstado, EmpleadosEstado>
    {
        public IEnumerable<EmpleadosEstado> ParseData(IEnumerable<LiteEmpleadosEstado> dataToParse)
        {
            List<EmpleadosEstado> module = new List<EmpleadosEstado>();

            foreach (LiteEmpleadosEstado item in dataToParse)
            {
                // Estado is copied unchanged. A null IdTerminal throws on PadLeft, while the
                // employee code takes a different path than plain padding.
                module.Add(new EmpleadosEstado()
                {
                    Codigo = item.Codigo.ToDatabaseField(CodeLengths.EmployeeId),
                    Estado = item.Estado,
                    IdTerminal = item.IdTerminal.PadLeft(CodeLengths.DeviceId, '0')
                });
            }

            return module;
        }
    }
}
