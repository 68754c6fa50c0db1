/*
 * Converts between commands and EmployeePhoto objects, either reading the photo from Valor's JSON
 * or serializing it into a new UPLOAD_USER_PHOTO command.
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
    public class CommandToPushSDKEmployeePhoto : IParser<Comandos, EmployeePhoto>
    {
        public EmployeePhoto ParseEntity(Comandos entityToParse)
        {
            return JObject.Parse(entityToParse.Valor).ToObject<EmployeePhoto>();
        }

        public Comandos ParseEntity(EmployeePhoto entityToParse)
        {
            var toRet = new Comandos();

            // The Id comes from the current time scaled by 10000, while the stamp below is copied
            // from the photo's own TimeStamp.
            long idComando = DateTime.Now.UnixTimeStampTicks() * 10000;

            toRet.Accion = CommandTaskType.UPLOAD_USER_PHOTO;
            toRet.Id = idComando;
            toRet.StampComando = entityToParse.TimeStamp;
            toRet.Valor = JsonConvert.SerializeObject(entityToParse);

            return toRet;
        }
    }
}
