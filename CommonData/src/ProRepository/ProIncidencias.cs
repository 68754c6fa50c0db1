/*
 * Full incidence definition keyed by Codigo. Equality, hashing and ordering use Codigo alone. The
 * other fields hold behaviour flags, day and usage limits, an icon and accumulator links.
 */
using CommonData;
using Shared;
using System;

namespace CommonData.ProRepository
{
    public class ProIncidencias : IEquatable<ProIncidencias>, IComparable<ProIncidencias>, IComparable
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
        /// <summary>
        /// Five accumulator codes and five integer operations, numbered 1 to 5 in step. Nothing in
        /// this class links or checks them against each other.
        /// </summary>
        public string Acumulador1 { get; set; }
        public string Acumulador2 { get; set; }
        public string Acumulador3 { get; set; }
        public string Acumulador4 { get; set; }
        public string Acumulador5 { get; set; }
        public int Operacion1 { get; set; }
        public int Operacion2 { get; set; }
        public int Operacion3 { get; set; }
        public int Operacion4 { get; set; }
        public int Operacion5 { get; set; }

        public bool Equals(ProIncidencias y)
        {
            return Codigo == y.Codigo;
        }
        
        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }
        
        public int CompareTo(object obj)
        {
            // A null argument also fails this type test and throws ArgumentException.
            if (!(obj is ProIncidencias))
            {
                throw new ArgumentException("Compared Object is not ProIncidencias");
            }

            return CompareTo((ProIncidencias)obj);
        }

        public int CompareTo(ProIncidencias other)
        {
            // Null codes compare as empty and so sort first. The ordinal comparison is
            // case-sensitive, so "Z" sorts before "a".
            return string.Compare(Codigo ?? "" , other.Codigo ?? "", StringComparison.Ordinal);
        }
    }
}
