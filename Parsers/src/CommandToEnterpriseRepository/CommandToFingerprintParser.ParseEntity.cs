/*
 * Implements IParser between Comandos and EmpleadosHuellas. The two ParseEntity overloads differ
 * only in parameter type, so the argument's static type chooses the direction.
 */
using CommonData.EnterpriseRepository;
using System;

namespace Parsers.CommandToEnterpriseRepository
{
    /// <summary>
    /// Both directions throw NotImplementedException for every input.
    /// </summary>
    public partial class CommandToFingerprintParser : IParser<Comandos, EmpleadosHuellas>
    {
        public EmpleadosHuellas ParseEntity(Comandos entityToParse)
        {
            throw new NotImplementedException();
        }

        public Comandos ParseEntity(EmpleadosHuellas entityToParse)
        {
            throw new NotImplementedException();
        }
    }
}
