using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;

namespace Parsers.LiteToEnterprise
{
    /// <summary>
    /// Class to parse LiteEmpresas -> Empresas
    /// </summary>
    public class EmpresasParser : GeneralParser<LiteEmpresas, Empresas>
    {
        #region Constructors

        /// <summary>
        /// Initialize instance of <see cref="EmpresasParser"/>
        /// </summary>
        public EmpresasParser()
        {

        }

        #endregion Constructors

        #region Protected Methods

        /// <summary>
        /// Parse <see cref="LiteEmpresas"/> to <see cref="Empresas"/>
        /// </summary>
        /// <param name="entity"><see cref="LiteEmpresas"/> to parse</param>
        /// <returns>Parsed entity</returns>
        protected override Empresas ParseEntity(LiteEmpresas entity)
        {
            // The version string and the name format are fixed for every converted company,
            // whatever the source holds.
            return new Empresas()
            {
                Codigo = entity.Codigo,
                Descripcion = entity.Descripcion,
                EtiquetaCentro = entity.EtiquetaCentro,
                EtiquetaUbicacion = entity.EtiquetaUbicacion,
                UltimaVersion = "1.784",
                FormatoNombre = 0
            };
        }

        #endregion Protected Methods
    }
}
