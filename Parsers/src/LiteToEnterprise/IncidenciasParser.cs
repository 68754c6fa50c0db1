/*
 * Converts Lite incidents to Enterprise Incidencias. The Lite type collapses to one of two
 * Enterprise types, and the remaining fields are filled with fixed defaults.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;

namespace Parsers.LiteToEnterprise
{
    public class IncidenciasParser : GeneralParser<LiteIncidencias, Incidencias>
    {
        protected override Incidencias ParseEntity(LiteIncidencias entity)
        {
            // Type 0 becomes 3 and any other value becomes 2, written back into the input. Parsing
            // the same object twice therefore gives 2 even if it started at 0.
            if (entity.TipoIncidencia == 0)
            {
                entity.TipoIncidencia = 3;
            }
            else
            {
                entity.TipoIncidencia = 2;
            }

            return new Incidencias()
            {
                Apertura = entity.Apertura,
                Codigo = entity.Codigo.PadLeft(CodeLengths.EventId, '0'),
                Descripcion = entity.Descripcion,
                DescuentaHorasEstandar = false,
                Extensible = false,
                GeneraHistorico = true,
                Icono = 0,
                MaximoDias = 0,
                PermiteFichaje = true,
                Tipo = entity.TipoIncidencia,
                Valorada = entity.Valorada,
                VecesPermitidas = 0
            };
        }

        protected override bool IgnoreEntity(LiteIncidencias entity)
        {
            // Checked before padding, so only the exact code 000 is skipped; 0 or 00 are parsed.
            return entity.Codigo == "000";
        }
    }
}
