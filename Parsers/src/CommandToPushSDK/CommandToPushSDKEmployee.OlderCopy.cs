/*
 * Converts between commands and Employee objects: the JSON in Valor is bound to an Employee, and
 * an Employee is serialized into a new DATA_QUERY command.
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
    public class CommandToPushSDKEmployee : IParser<Comandos, Employee>
    {
        public Employee ParseEntity(Comandos entityToParse)
        {
            return JObject.Parse(entityToParse.Valor).ToObject<Employee>();
        }

        public Comandos ParseEntity(Employee entityToParse)
        {
            var toRet = new Comandos();

            long idComando = DateTime.Now.UnixTimeStampTicks() * 10000;

            toRet.Accion = CommandTaskType.DATA_QUERY;
            toRet.Id = idComando;
            // DateTime.Now is read again here, so this stamp and the Id can come from slightly
            // different instants.
            toRet.StampComando = DateTime.Now.UnixTimeStampTicks();
            toRet.Valor = JsonConvert.SerializeObject(entityToParse);

            return toRet;
        }
    }
}
