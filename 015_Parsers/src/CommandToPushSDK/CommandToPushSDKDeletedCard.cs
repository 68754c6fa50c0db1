using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Newtonsoft.Json.Linq;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKDeletedCard
        : IParser<Comandos, DeletedCard>
    {
        public DeletedCard ParseEntity(Comandos entityToParse)
        {
            // The stored value must be a JSON object; anything else makes JObject.Parse throw.
            return JObject.Parse(entityToParse.Valor).ToObject<DeletedCard>();
        }
    }
}
