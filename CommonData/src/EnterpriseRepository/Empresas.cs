/*
 * Company record keyed by Codigo alone. The label, version and name-format fields play no part in
 * equality or hashing.
 */
using System;
using ExtensionMethods;

namespace CommonData.EnterpriseRepository
{
    public class Empresas : IEquatable<Empresas>
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public string EtiquetaCentro { get; set; }
        public string EtiquetaUbicacion { get; set; }
        public string UltimaVersion { get; set; }
        public int FormatoNombre { get; set; }

        public bool Equals(Empresas y)
        {
            return Codigo == y.Codigo;
        }

        public override int GetHashCode()
        {
            // Codigo must be set before the object is hashed, because the call is made on the
            // string itself.
            return Codigo.GetHashCode();
        }
    }
}
