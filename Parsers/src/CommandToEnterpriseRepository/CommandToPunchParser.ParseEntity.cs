/*
 * Implements IParser between TerminalesComandos and Fichajes. The two ParseEntity overloads differ
 * only in parameter type, so the argument's static type chooses the direction.
 */
using CommonData.EnterpriseRepository;
using System;

namespace Parsers.CommandToEnterpriseRepository
{
    /// <summary>
    /// Both directions throw NotImplementedException for every input.
    /// </summary>
    public partial class CommandToPunchParser : IParser<TerminalesComandos, Fichajes>
    {
        public Fichajes ParseEntity(TerminalesComandos entityToParse)
        {
            throw new System.NotImplementedException();
        }

        public TerminalesComandos ParseEntity(Fichajes entityToParse)
        {
            throw new System.NotImplementedException();
        }
    }
}
