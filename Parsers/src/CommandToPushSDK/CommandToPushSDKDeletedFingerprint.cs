/*
 * Round-trips DeletedFingerprint values through Comandos: the whole object is serialized to JSON
 * in Valor under the EliminarHuella action, then read back with JObject.Parse and ToObject.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKDeletedFingerprint
        : IParser<Comandos, DeletedFingerprint>
    {
        public DeletedFingerprint ParseEntity(Comandos entityToParse)
        {
            return JObject.Parse(entityToParse.Valor).ToObject<DeletedFingerprint>();
        }

        public Comandos ParseEntity(DeletedFingerprint entityToParse)
        {
            // Id scales the timestamp by 10000, while StampComando below reads the clock again and
            // keeps the unscaled value.
            long epoch = DateExtension.UnixTimeStampTicks(DateTime.Now) * 10000L;

            return new Comandos()
            {
                Accion = CommonData.FENVOVIO.CommandTaskType.EliminarHuella,
                Id = epoch,
                StampComando = DateExtension.UnixTimeStampTicks(DateTime.Now),
                Valor = JsonConvert.SerializeObject(entityToParse),
            };
        }
    }
}
