/*
 * Partial parser between TerminalesComandos and EmpleadosCombLogin, meeting both IParser
 * directions through two ParseEntity overloads chosen by argument type.
 */
using CommonData.EnterpriseRepository;
using System;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToEmployeeCombLoginParser : IParser<TerminalesComandos, EmpleadosCombLogin>
    {
        public EmpleadosCombLogin ParseEntity(TerminalesComandos entityToParse)
        {
            throw new NotImplementedException();
        }

        public TerminalesComandos ParseEntity(EmpleadosCombLogin entityToParse)
        {
            throw new NotImplementedException();
        }
    }

}
