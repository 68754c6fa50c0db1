/*
 * Copies Pro incident definitions into Enterprise Incidencias through GeneralParser, passing most
 * fields across unchanged and dropping a fixed block of reserved codes.
 */
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using Parsers.LiteToEnterprise;

namespace Parsers.Database.ProToEnterprise
{
    public class IncidenciasParser : GeneralParser<ProIncidencias, Incidencias>
    {
        protected override Incidencias ParseEntity(ProIncidencias entity)
        {
            // Codigo is copied without padding, unlike the Lite incident parser, and Icono is
            // always set to 0.
            return new Incidencias()
            {
                Apertura = entity.Apertura,
                Codigo = entity.Codigo,
                Descripcion = entity.Descripcion,
                DescuentaHorasEstandar = entity.DescuentaHorasEstandar,
                Extensible = entity.Extensible,
                GeneraHistorico = entity.GeneraHistorico,
                Icono = 0,
                MaximoDias = entity.MaximoDias,
                PermiteFichaje = entity.PermiteFichaje,
                Tipo = entity.Tipo,
                Valorada = entity.Valorada,
                VecesPermitidas = entity.VecesPermitidas
            };
        }

        protected override bool IgnoreEntity(ProIncidencias entity)
        {
            // Skips only exact matches of the four-character codes 0000 through 0009. For example,
            // 0005 is dropped, while 0010, 5 or 005 pass through and are parsed.
            return entity.Codigo == "0000" ||
                   entity.Codigo == "0001" ||
                   entity.Codigo == "0002" ||
                   entity.Codigo == "0002" ||
                   entity.Codigo == "0003" ||
                   entity.Codigo == "0004" ||
                   entity.Codigo == "0005" ||
                   entity.Codigo == "0006" ||
                   entity.Codigo == "0007" ||
                   entity.Codigo == "0008" ||
                   entity.Codigo == "0009";
        }
    }
}
