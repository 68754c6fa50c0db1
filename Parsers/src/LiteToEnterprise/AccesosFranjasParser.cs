/*
 * Turns Lite time-slot rows into Enterprise TerminalesFranjas. The slot code and terminal ID are
 * zero-padded to their CodeLengths widths, and the numbered Desde, Hasta and Sin fields are copied
 * one to one by position.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public class AccesosFranjasParser : IParser<LiteAccesosFranjas, TerminalesFranjas>
    {
        public IEnumerable<TerminalesFranjas> ParseData(IEnumerable<LiteAccesosFranjas> dataToParse)
        {
            List<TerminalesFranjas> module = new List<TerminalesFranjas>();

            // The input is enumerated once and the list is filled eagerly, so it is complete
            // before being returned.
            foreach (LiteAccesosFranjas item in dataToParse)
            {
                // PadLeft only adds leading zeros up to the target width. A code already at or
                // beyond that width is kept unchanged, never truncated, and a null Codigo or
                // IdTerminal throws.
                module.Add(new TerminalesFranjas()
                {
                    Codigo = item.Codigo.PadLeft(CodeLengths.TimeSlotId, '0'),
                    Descripcion = item.Descripcion,
                    Desde1 = item.Desde1,
                    Desde2 = item.Desde2,
                    Desde3 = item.Desde3,
                    Desde4 = item.Desde4,
                    Desde5 = item.Desde5,
                    Desde6 = item.Desde6,
                    Desde7 = item.Desde7,
                    Hasta1 = item.Hasta1,
                    Hasta2 = item.Hasta2,
                    Hasta3 = item.Hasta3,
                    Hasta4 = item.Hasta4,
                    Hasta5 = item.Hasta5,
                    Hasta6 = item.Hasta6,
                    Hasta7 = item.Hasta7,
                    IdTerminal = item.IdTerminal.PadLeft(CodeLengths.DeviceId, '0'),
                    Sin1 = item.Sin1,
                    Sin2 = item.Sin2,
                    Sin3 = item.Sin3,
                    Sin4 = item.Sin4,
                    Sin5 = item.Sin5,
                    Sin6 = item.Sin6,
                    Sin7 = item.Sin7
                });
            }

            return module;
        }
    }
}
