/*
 * Links an incidence to an accumulator with an int Operacion. Equality, the hash and the order use
 * only the two ids, so Operacion does not distinguish entries.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class IncidenciasAcumuladores : IEquatable<IncidenciasAcumuladores>, IComparable<IncidenciasAcumuladores>, IComparable
    {

        public string IdIncidencia { get; set; }
        public int Operacion { get; set; }
        public string IdAcumulador { get; set; }

        public bool Equals(IncidenciasAcumuladores y)
        {
            return IdAcumulador == y.IdAcumulador
                && IdIncidencia == y.IdIncidencia;
        }

        public override int GetHashCode()
        {
            return $"{IdIncidencia}{IdAcumulador}".GetHashCode();
        }

        /// <summary>
        /// Null and other types fail the type check and throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is IncidenciasAcumuladores)
            {
                IncidenciasAcumuladores temp = (IncidenciasAcumuladores)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not IncidenciasAcumuladores");
            }
        }

        public int CompareTo(IncidenciasAcumuladores other)
        {
            // The accumulator comes first in the joined key, so entries group by accumulator, then
            // incidence. For example, accumulator "01" with incidence "X" sorts before "02" with
            // "A".
            return string.Compare(IdAcumulador + IdIncidencia, other.IdAcumulador + other.IdIncidencia, StringComparison.Ordinal);
        }
    }
}
