/*
 * Flattens a PushSDK Operation into a TerminalesOperaciones row by splitting its Date into
 * separate date and time database strings. It copies the admin id, the operation type and the four
 * value fields across unchanged.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using ExtensionMethods;
using Shared.Common;
using System;

namespace Parsers.CommandToEnterpriseRepository
{
    public class OperationToTerminalesOperacionesParser : IParser<Operation, TerminalesOperaciones>
    {
        public TerminalesOperaciones ParseEntity(Operation entityToParse)
        {
            // TipoOperacion stores the enum's integer value. Hora uses only the time-of-day part
            // of Date, written in ShortFormat.
            return new TerminalesOperaciones
            {
                IdAdmin = entityToParse.AdminId,
                Fecha = entityToParse.Date.ToDatabaseString(),
                Hora = entityToParse.Date.TimeOfDay.ToDatabaseString(TimeStringFormat.ShortFormat),
                IdTerminal = "###",
                TipoOperacion = (int)entityToParse.OpType,
                Valor1 = entityToParse.Field1,
                Valor2 = entityToParse.Field2,
                Valor3 = entityToParse.Field3,
                Valor4 = entityToParse.Field4
            };
        }

        public Operation ParseEntity(TerminalesOperaciones entityToParse)
        {
            throw new NotImplementedException();
        }
    }
}
