/*
 * Converts a delete-event command to and from its plain string payload, storing the string
 * unchanged as the command value with no JSON wrapping.
 */
using CommonData.EnterpriseRepository;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKDeletedEvent
        : IParser<Comandos, string>
    {
        /// <summary>
        /// The stored value is returned as is.
        /// </summary>
        public string ParseEntity(Comandos entityToParse)
        {
            return entityToParse.Valor;
        }

        /// <summary>
        /// Id and StampComando each read DateTime.Now separately, so Id need not equal StampComando
        /// times 10000 exactly.
        /// </summary>
        public Comandos ParseEntity(string entityToParse)
        {
            return new Comandos()
            {
                Accion = CommonData.FENVOVIO.CommandTaskType.DeleteEvent,
                Id = DateExtension.UnixTimeStampTicks(DateTime.Now) * 10000L,
                StampComando = DateExtension.UnixTimeStampTicks(DateTime.Now),
                Valor = entityToParse,
            };
        }
    }
}
