/*
 * Turns a command whose Valor holds JSON into a terminal operation row for the enterprise
 * repository; the reverse conversion throws.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using ExtensionMethods;
using Newtonsoft.Json.Linq;
using Shared.Common;
using System;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToOperationParser : IParser<TerminalesOperaciones, Comandos>
    {
        /// <summary>
        /// JObject.Parse throws if Valor is not a JSON object, so no row is built.
        /// </summary>
        public TerminalesOperaciones ParseEntity(Comandos entityToParse)
        {
            // The command JSON is read as a terminal Operation, then reshaped into the repository
            // row below.
            var operation = (JObject.Parse(entityToParse.Valor)).ToObject<Operation>();

            // Date is split in two: Fecha from the full date, Hora from its time of day in short
            // format. OpType is stored as its integer value.
            return new TerminalesOperaciones
            {
                IdAdmin = operation.AdminId,
                Fecha = operation.Date.ToDatabaseString(),
                Hora = operation.Date.TimeOfDay.ToDatabaseString(TimeStringFormat.ShortFormat),
                IdTerminal = "###",
                TipoOperacion = (int)operation.OpType,
                Valor1 = operation.Field1,
                Valor2 = operation.Field2,
                Valor3 = operation.Field3,
                Valor4 = operation.Field4
            };
        }

        public Comandos ParseEntity(TerminalesOperaciones entityToParse)
        {
            // Callers must use only the command-to-row overload.
            throw new NotImplementedException();
        }
    }
}
