/*
 * Maps Lite fingerprint-state rows to HuellasEstado, normalising the employee and terminal IDs and
 * copying Estado and IdHuella.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using ExtensionMethods;

namespace Parsers.LiteToEnterprise
{
    public class HuellasEstadoParser : GeneralParser<LiteHuellasEstado, HuellasEstado>
    {
        #region Protected Methods

        protected override HuellasEstado ParseEntity(LiteHuellasEstado entity)
        {
            // Algoritmo is always the fixed string 10, regardless of input.
            return new HuellasEstado()
            {
                Algoritmo = "10",
                Estado = entity.Estado,
                IdEmpleado = entity.IdEmpleado.ToDatabaseField(CodeLengths.EmployeeId),
                IdHuella = entity.IdHuella,
                IdTerminal = entity.IdTerminal.PadLeft(CodeLengths.DeviceId, '0')
            };
        }

        #endregion Protected Methods
    }
}
