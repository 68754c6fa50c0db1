using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;

namespace Parsers.LiteToEnterprise
{
    public class TerminalesSinAccesoParser : GeneralParser<LiteTerminalesSinAcceso, TerminalesSinAcceso>
    {
        protected override TerminalesSinAcceso ParseEntity(LiteTerminalesSinAcceso entity)
        {
            return new TerminalesSinAcceso()
            {
                Desde = entity.Desde,
                Hasta = entity.Hasta,
                IdTerminal = entity.IdTerminal.PadLeft(CodeLengths.DeviceId, '0')
            };
        }
    }
}
