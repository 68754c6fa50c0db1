/*
 * Converts between a Comandos record and an EmployeePhoto. Reading maps Valor's JSON object onto
 * the photo. Writing serializes the photo into Valor under the send-photo action.
 */
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKEmployeePhoto : IParser<Comandos, EmployeePhoto>
    {

        public EmployeePhoto ParseEntity(Comandos entityToParse)
        {
            return JObject.Parse(entityToParse.Valor).ToObject<EmployeePhoto>();
        }

        public Comandos ParseEntity(EmployeePhoto entityToParse)
        {
            // Id comes from the current clock times 10000. StampComando keeps the photo's own
            // TimeStamp rather than the time the command is built.
            return new Comandos
            {
                Accion = CommandTaskType.PushSDKSendEmployeePhoto,
                Id = DateTime.Now.UnixTimeStampTicks() * 10000,
                StampComando = entityToParse.TimeStamp,
                Valor = JsonConvert.SerializeObject(entityToParse)
            };
        }
    }
}
