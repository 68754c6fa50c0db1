/*
 * Wraps an Operation in a new QUERY_LOGIN command: Valor holds the operation serialized to JSON,
 * the Id is derived from the current time scaled by 10000, and StampComando copies the operation's
 * Stamp.
 */
using System;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using Newtonsoft.Json;

namespace Parsers.CommandToPushSDK
{
    public partial class CommandToPushSDKOPeration : IParser<Comandos, Operation>
    {
        public Comandos ParseEntity(Operation entityToParse)
        {
            var toRet = new Comandos();

            long idComando = DateTime.Now.UnixTimeStampTicks() * 10000;

            toRet.Accion = CommandTaskType.QUERY_LOGIN;
            toRet.Id = idComando;
            toRet.Valor = JsonConvert.SerializeObject(entityToParse);
            toRet.StampComando = entityToParse.Stamp;

            return toRet;
        }
    }
}
