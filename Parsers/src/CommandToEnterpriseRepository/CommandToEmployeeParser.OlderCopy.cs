/*
 * Reads a command's Valor as JSON and binds it onto an Empleados object through JObject.ToObject.
 */
using CommonData.EnterpriseRepository;
using Newtonsoft.Json.Linq;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToEmployeeParser : IParser<Comandos, Empleados>
    {
        public Empleados ParseEntity(Comandos command)
        {
            return JObject.Parse(command.Valor).ToObject<Empleados>();
        }
    }
}
