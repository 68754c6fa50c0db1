using CommonData.EnterpriseRepository;
using Newtonsoft.Json.Linq;

namespace Parsers.CommandToEnterpriseRepository
{
    public partial class CommandToFingerprintParser : IParser<Comandos, EmpleadosHuellas>
    {
    }
}
