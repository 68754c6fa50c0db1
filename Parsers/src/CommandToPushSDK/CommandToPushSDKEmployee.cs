/*
 * Converts between a Comandos record and a PushSDK Employee. Reading parses Valor as a JSON
 * object. Writing serializes the employee into Valor and tags the command with the send-employee
 * action.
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
    public class CommandToPushSDKEmployee : IParser<Comandos, Employee>
    {
        public Employee ParseEntity(Comandos entityToParse)
        {
            return JObject.Parse(entityToParse.Valor).ToObject<Employee>();
        }

        public Comandos ParseEntity(Employee entityToParse)
        {
            // Id and StampComando each read DateTime.Now separately, so they can differ slightly.
            // Id is that stamp times 10000, so a stamp of 5 gives Id 50000.
            return new Comandos
            {
                Accion = CommandTaskType.PushSDKSendUserEmployee,
                Id = DateTime.Now.UnixTimeStampTicks() * 10000,
                StampComando = DateTime.Now.UnixTimeStampTicks(),
                Valor = JsonConvert.SerializeObject(entityToParse)
            };
        }
    }
}
