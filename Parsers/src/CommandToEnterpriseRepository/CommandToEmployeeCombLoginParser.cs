using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToEmployeeCombLoginParser : IParser<TerminalesComandos, EmpleadosCombLogin>
    {
    }
}
