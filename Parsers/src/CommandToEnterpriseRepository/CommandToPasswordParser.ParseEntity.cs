/*
 * Implements IParser between TerminalesComandos and EmpleadosPasswords. The two ParseEntity
 * overloads differ only in parameter type, so the argument's static type chooses the direction.
 */
using CommonData.EnterpriseRepository;
using System;

namespace Parsers.CommandToEnterpriseRepository
{
    /// <summary>
    /// Both directions throw NotImplementedException for every input.
    /// </summary>
    public partial class CommandToPasswordParser : IParser<TerminalesComandos, EmpleadosPasswords>
    {
        public EmpleadosPasswords ParseEntity(TerminalesComandos entityToParse)
        {
            throw new NotImplementedException();
        }

        public TerminalesComandos ParseEntity(EmpleadosPasswords entityToParse)
        {
            throw new NotImplementedException();
        }
    }
}
