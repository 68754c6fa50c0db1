/*
 * Copies an Operation field by field into a new TerminalesOperaciones row, using the same mapping
 * as the command-based operation parser but without the JSON step.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using ExtensionMethods;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class OperationToTerminalesOperacionesParser : IParser<Operation, TerminalesOperaciones>
    {
        public TerminalesOperaciones ParseEntity(Operation entityToParse)
        {
            var toRet = new TerminalesOperaciones();

            toRet.IdAdmin = entityToParse.AdminId;
            toRet.Fecha = entityToParse.Date.ToDatabaseString();
            toRet.Hora = entityToParse.Date.TimeOfDay.ToDatabaseString();
            // The terminal id is always this fixed literal and is never taken from the operation.
            toRet.IdTerminal = "###";
            // The enum is stored as its underlying integer value.
            toRet.TipoOperacion = (int) entityToParse.OpType;
            toRet.Valor1 = entityToParse.Field1;
            toRet.Valor2 = entityToParse.Field2;
            toRet.Valor3 = entityToParse.Field3;
            toRet.Valor4 = entityToParse.Field4;

            return toRet;
        }
    }
}
