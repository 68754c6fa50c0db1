using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    /// <summary>
    /// Adds column loading by type and formula checking to IGeneralController. Models are attached
    /// through the inherited AddModel.
    /// </summary>
    public interface IColumnController : IGeneralController
    {
        /// <summary>
        /// <para>Carga las variables de la base de datos para un tipo concreto en los modelos.</para>
        /// </summary>
        /// <param name="type">Tipo de variable</param>
        void LoadColumnsFromType(string type);

        /// <summary>
        /// <para>Comprueba si una fórmula compile en C#. Únicamente valida que no existan errores de compilación.</para>
        /// </summary>
        /// <param name="formula">Fórmula a comprobar</param>
        /// <param name="pattern">Patrón necesario.</param>
        /// <returns>True si la fórmula es válida</returns>
        bool ParseFormula(string formula, string pattern);
    }
}
