/*
 * Round-trips Event values through Comandos as JSON in Valor under the EnviarEvento action,
 * stamping each new command with an Id and a StampComando taken from the current time.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKEvent
        : IParser<Comandos, Event>
    {
        public Event ParseEntity(Comandos entityToParse)
        {
            // JObject.Parse throws when Valor is not well-formed JSON or is not an object;
            // ToObject then builds the Event from that object's properties.
            return JObject.Parse(entityToParse.Valor).ToObject<Event>();
        }

        public Comandos ParseEntity(Event entityToParse)
        {
            long epoch = DateExtension.UnixTimeStampTicks(DateTime.Now) * 10000L;

            return new Comandos()
            {
                Accion = CommonData.FENVOVIO.CommandTaskType.EnviarEvento,
                Id = epoch,
                StampComando = DateExtension.UnixTimeStampTicks(DateTime.Now),
                Valor = JsonConvert.SerializeObject(entityToParse),
            };
        }
    }
}
