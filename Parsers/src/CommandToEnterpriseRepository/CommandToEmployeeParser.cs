/*
 * Converts a command into an Empleados record by parsing the JSON held in Valor and binding it
 * with Newtonsoft's ToObject; malformed JSON makes JObject.Parse throw.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Newtonsoft.Json.Linq;
using System;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToEmployeeParser :
        IParser<Comandos, Empleados>
    {
        public Empleados ParseEntity(Comandos command)
        {
            return JObject.Parse(command.Valor).ToObject<Empleados>();
        }

        public Comandos ParseEntity(Empleados entityToParse)
        {
            throw new NotImplementedException();
        }
    }
}
