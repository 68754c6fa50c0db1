/*
 * Turns a Comandos record into EmpleadosTarjetas by parsing its Valor text as a JSON object and
 * mapping properties with Json.NET.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Newtonsoft.Json.Linq;
using System;

namespace Parsers.CommandToEnterpriseRepository
{
    public class CommandToCardParser : IParser<Comandos, EmpleadosTarjetas>
    {
        public EmpleadosTarjetas ParseEntity(Comandos entityToParse)
        {
            // Valor must hold JSON object text, or JObject.Parse throws.
            return JObject.Parse(entityToParse.Valor).ToObject<EmpleadosTarjetas>();
        }

        public Comandos ParseEntity(EmpleadosTarjetas entityToParse)
        {
            throw new NotImplementedException();
        }
    }
}
