/*
 * Converts between commands and Fingerprint objects: Valor's JSON is bound to a Fingerprint, and a
 * Fingerprint is serialized into a new MODIFY_BIONWEB_TEMPLATE command.
 */
using System;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using ExtensionMethods;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKFingerprint : IParser<Comandos, Fingerprint>
    {
        public Fingerprint ParseEntity(Comandos entityToParse)
        {
            return JObject.Parse(entityToParse.Valor).ToObject<Fingerprint>();
        }

        public Comandos ParseEntity(Fingerprint entityToParse)
        {
            var toRet = new Comandos();

            long idComando = DateTime.Now.UnixTimeStampTicks() * 10000;

            toRet.Accion = CommandTaskType.MODIFY_BIONWEB_TEMPLATE;
            toRet.Id = idComando;
            // The command stamp is taken from the fingerprint rather than the clock, so only the
            // Id depends on the current time.
            toRet.StampComando = entityToParse.Stamp;
            toRet.Valor = JsonConvert.SerializeObject(entityToParse);

            return toRet;
        }
    }
}
