/*
 * Converts between a Comandos record and a Fingerprint. Reading maps Valor's JSON object onto the
 * fingerprint. Writing serializes it into Valor under the send-fingerprint action.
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
    public class CommandToPushSDKFingerprint : IParser<Comandos, Fingerprint>
    {

        public Fingerprint ParseEntity(Comandos entityToParse)
        {
            return JObject.Parse(entityToParse.Valor).ToObject<Fingerprint>();
        }

        public Comandos ParseEntity(Fingerprint entityToParse)
        {
            // Id is the current clock stamp times 10000. StampComando is taken from the
            // fingerprint's Stamp, so it reflects the source data rather than the moment of
            // sending.
            return new Comandos
            {
                Accion = CommandTaskType.PushSDKSendFingerprint,
                Id = DateTime.Now.UnixTimeStampTicks() * 10000,
                StampComando = entityToParse.Stamp,
                Valor = JsonConvert.SerializeObject(entityToParse)
            };
        }
    }
}
