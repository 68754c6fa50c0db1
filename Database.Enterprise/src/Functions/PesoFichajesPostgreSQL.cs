using BD;
using DB.Clases;

namespace Database.Enterprise.Functions
{
    /// <summary>
    /// Calcula el peso de fichajes Validos y/o Borrados
    /// </summary>
    public class PesoFichajesPostgreSQL : DBScript
    {
        /// <summary>
        /// Establece el nombre de la subcarpeta
        /// </summary>
        public override string scriptFolder => "Functions";

        /// <summary>
        /// Establece el nombre del archivo
        /// </summary>
        public override string scriptFile => "PesoFichajesPostgreSQL.sql";

        /// <summary>
        /// Uses the default CreateScript of DBScript, unlike DBLinkPostgreSQL; the version is
        /// 1.807.
        /// </summary>
        public PesoFichajesPostgreSQL() :
            base("PesoFichajes", 1.807, false)
        { }
    }
}
