using CommonData.EnterpriseRepository;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToPunchParser : IParser<TerminalesComandos, Fichajes>
    {
    }
}
