/*
 * Wraps an attendance Punch in a Comandos record under the send-attendance action. The punch is
 * serialized to JSON in Valor, and its TimeStamp becomes the command stamp.
 */
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKPunch : IParser<Comandos, Punch>
    {
        public Punch ParseEntity(Comandos entityToParse)
        {
            throw new NotImplementedException();
        }

        public Comandos ParseEntity(Punch entityToParse)
        {
            // Id is the current clock stamp times 10000. A stamp of 7 gives Id 70000.
            return new Comandos
            {
                Accion = CommandTaskType.PushSDKSendAttendance,
                Id = DateTime.Now.UnixTimeStampTicks() * 10000,
                Valor = JsonConvert.SerializeObject(entityToParse),
                StampComando = entityToParse.TimeStamp
            };
        }
    }
}
