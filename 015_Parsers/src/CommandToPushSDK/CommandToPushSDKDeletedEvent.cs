using CommonData.EnterpriseRepository;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKDeletedEvent
        : IParser<Comandos, string>
    {
        /// <summary>
        /// The stored value is returned as is.
        /// </summary>
        public string ParseEntity(Comandos entityToParse)
        {
            return entityToParse.Valor;
        }
    }
}
