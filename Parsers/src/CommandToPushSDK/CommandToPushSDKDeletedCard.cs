/*
 * Converts between queued Comandos records and card-deletion requests. Reading parses the JSON in
 * Valor into a DeletedCard. Writing builds a DeleteCard command whose Valor holds userId, deviceSN
 * and deviceIp.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKDeletedCard
        : IParser<Comandos, DeletedCard>
    {
        public DeletedCard ParseEntity(Comandos entityToParse)
        {
            // JObject.Parse throws when Valor is not well-formed JSON or is not a JSON object.
            return JObject.Parse(entityToParse.Valor).ToObject<DeletedCard>();
        }

        /// <summary>
        /// Id is the timestamp value times 10000, taken from a separate DateTime.Now read than
        /// StampComando, which stays unscaled.
        /// </summary>
        public Comandos ParseEntity(DeletedCard entityToParse)
        {
            // Written under the constructor's parameter names, which the parse above matches.
            return new Comandos()
            {
                Accion = CommonData.FENVOVIO.CommandTaskType.DeleteCard,
                Id = DateExtension.UnixTimeStampTicks(DateTime.Now) * 10000L,
                StampComando = DateExtension.UnixTimeStampTicks(DateTime.Now),
                Valor = JsonConvert.SerializeObject(new { userId = entityToParse.EmployeeID, deviceSN = entityToParse.DeviceSN, deviceIp = entityToParse.DeviceIP }),
            };
        }
    }
}
