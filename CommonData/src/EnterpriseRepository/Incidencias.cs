/*
 * Incidence type with behaviour flags and limits, identified by Codigo. Equality and the hash
 * compare Codigo exactly, and sorting also goes by Codigo.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class Incidencias : IEquatable<Incidencias>, IComparable<Incidencias>
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public bool Apertura { get; set; }
        public int Tipo { get; set; }
        public bool Valorada { get; set; }
        public bool GeneraHistorico { get; set; }
        public bool PermiteFichaje { get; set; }
        public bool Extensible { get; set; }
        public bool DescuentaHorasEstandar { get; set; }
        public int MaximoDias { get; set; }
        public int VecesPermitidas { get; set; }
        public int Icono { get; set; }

        public bool Equals(Incidencias y)
        {
            return Codigo == y.Codigo;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }

        public int CompareTo(Incidencias incidencia)
        { return string.Compare(Codigo, incidencia.Codigo, StringComparison.InvariantCultureIgnoreCase); }
    }
}
