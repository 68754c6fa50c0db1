/*
 * Turns a command's JSON Valor text into an EmpleadosTarjetas object by parsing it with JObject
 * and binding its properties.
 */
using CommonData.EnterpriseRepository;
using Newtonsoft.Json.Linq;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToCardParser : IParser<Comandos, EmpleadosTarjetas>
    {
        public EmpleadosTarjetas ParseEntity(Comandos entityToParse)
        {
            return JObject.Parse(entityToParse.Valor).ToObject<EmpleadosTarjetas>();
        }
    }
}
