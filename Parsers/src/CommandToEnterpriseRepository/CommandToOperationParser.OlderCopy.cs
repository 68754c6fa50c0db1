/*
 * Rebuilds an operation record from a command: the JSON in Valor is bound to an Operation, and its
 * fields are then copied one by one into a new TerminalesOperaciones row.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using ExtensionMethods;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToOperationParser : IParser<TerminalesOperaciones, Comandos>
    {
        public TerminalesOperaciones ParseEntity(Comandos entityToParse)
        {
            Operation toParse = JObject.Parse(entityToParse.Valor).ToObject<Operation>();

            var toRet = new TerminalesOperaciones();

            toRet.IdAdmin = toParse.AdminId;
            toRet.Fecha = toParse.Date.ToDatabaseString();
            // Date is split in two: Fecha holds the date formatted by ToDatabaseString, and Hora
            // holds only its time of day.
            toRet.Hora = toParse.Date.TimeOfDay.ToDatabaseString();
            toRet.IdTerminal = "###";
            toRet.TipoOperacion = (int)toParse.OpType;
            toRet.Valor1 = toParse.Field1;
            toRet.Valor2 = toParse.Field2;
            toRet.Valor3 = toParse.Field3;
            toRet.Valor4 = toParse.Field4;

            return toRet;
        }
    }
}
