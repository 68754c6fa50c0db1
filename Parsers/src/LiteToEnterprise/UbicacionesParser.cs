/*
 * Maps Lite locations to Enterprise Ubicaciones, zero-padding each code to
 * CodeLengths.DepartmentId and copying the description; a null code throws on PadLeft.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;

namespace Parsers.LiteToEnterprise
{
    public class UbicacionesParser : GeneralParser<LiteUbicaciones, Ubicaciones>
    {
        protected override Ubicaciones ParseEntity(LiteUbicaciones entity)
        {
            return new Ubicaciones()
            {
                Codigo = entity.Codigo.PadLeft(CodeLengths.DepartmentId, '0'),
                Descripcion = entity.Descripcion
            };
        }
    }
}
