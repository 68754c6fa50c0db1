/*
 * Turns Lite access-group rows into Enterprise TerminalesGrupos. The group code is kept as it is,
 * while slot and terminal IDs are zero-padded.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public class AccesosGruposParser : IParser<LiteAccesosGrupos, TerminalesGrupos>
    {
        public IEnumerable<TerminalesGrupos> ParseData(IEnumerable<LiteAccesosGrupos> dataToParse)
        {
            List<TerminalesGrupos> module = new List<TerminalesGrupos>();

            foreach (LiteAccesosGrupos item in dataToParse)
            {
                // A null or empty slot ID becomes an empty string instead of a run of zeros, so an
                // unused slot stays blank. IdTerminal is padded unconditionally and throws if
                // null.
                module.Add(new TerminalesGrupos()
                {
                    Codigo = item.Codigo,
                    Descripcion = item.Descripcion,
                    IdFranja1 = !string.IsNullOrEmpty(item.IdFranja1) ? item.IdFranja1.PadLeft(CodeLengths.TimeSlotId, '0') : string.Empty,
                    IdFranja2 = !string.IsNullOrEmpty(item.IdFranja2) ? item.IdFranja2.PadLeft(CodeLengths.TimeSlotId, '0') : string.Empty,
                    IdFranja3 = !string.IsNullOrEmpty(item.IdFranja3) ? item.IdFranja3.PadLeft(CodeLengths.TimeSlotId, '0') : string.Empty,
                    IdTerminal = item.IdTerminal.PadLeft(CodeLengths.DeviceId, '0')
                });
            }

            return module;
        }
    }
}
