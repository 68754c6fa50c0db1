/*
 * Wraps a Punch in a new GLOBAL_ATT_LOG command: Valor holds the punch serialized to JSON, the Id
 * is derived from the current time, and StampComando copies the punch's TimeStamp.
 */
using System;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using Newtonsoft.Json;

namespace Parsers.CommandToPushSDK
{
    public partial class CommandToPushSDKPunch : IParser<Comandos, Punch>
    {
        public Comandos ParseEntity(Punch entityToParse)
        {
            var toRet = new Comandos();

            long idComando = DateTime.Now.UnixTimeStampTicks() * 10000;

            toRet.Accion = CommandTaskType.GLOBAL_ATT_LOG;
            toRet.Id = idComando;
            toRet.Valor = JsonConvert.SerializeObject(entityToParse);
            toRet.StampComando = entityToParse.TimeStamp;

            return toRet;
        }
    }
}
