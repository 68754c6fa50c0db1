/*
 * Wraps a PushSDK Operation in a Comandos record under the send-operation action. The operation is
 * serialized to JSON in Valor, and its own Stamp is carried as the command stamp.
 */
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKOPeration : IParser<Comandos, Operation>
    {
        public Operation ParseEntity(Comandos entityToParse)
        {
            throw new NotImplementedException();
        }

        public Comandos ParseEntity(Operation entityToParse)
        {
            // Only Id reads the clock, as the current stamp times 10000. StampComando copies the
            // operation's Stamp.
            return new Comandos
            {
                Accion = CommandTaskType.PushSDKSendOperation,
                Id = DateTime.Now.UnixTimeStampTicks() * 10000,
                Valor = JsonConvert.SerializeObject(entityToParse),
                StampComando = entityToParse.Stamp
            };
        }
    }
}
