/*
 * Maps Lite centres to Enterprise Centros one to one, left-padding each code with zeros to
 * CodeLengths.CenterId and copying the description.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using System.Collections.Generic;

namespace Parsers.LiteToEnterprise
{
    public class CentrosParser : IParser<LiteCentros, Centros>
    {
        public IEnumerable<Centros> ParseData(IEnumerable<LiteCentros> dataToParse)
        {
            List<Centros> module = new List<Centros>();

            foreach (LiteCentros item in dataToParse)
            {
                // A code longer than CenterId is left unchanged, and a null code throws on
                // PadLeft.
                module.Add(new Centros()
                {
                    Codigo = item.Codigo.PadLeft(CodeLengths.CenterId, '0'),
                    Descripcion = item.Descripcion,
                });
            }

            return module;
        }
    }
}
