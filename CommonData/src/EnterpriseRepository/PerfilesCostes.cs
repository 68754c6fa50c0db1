/*
 * Cost assigned to a profile for a day type, with a public flag. All four fields define equality,
 * the hash and the order.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class PerfilesCostes : IEquatable<PerfilesCostes>, IComparable<PerfilesCostes>, IComparable
    {

        public bool Publico { get; set; }
        public string IdTipoDia { get; set; }
        public string IdCoste { get; set; }
        public string IdPerfil { get; set; }

        public bool Equals(PerfilesCostes y)
        {
            return Publico == y.Publico
                && IdTipoDia == y.IdTipoDia
                && IdCoste == y.IdCoste
                && IdPerfil == y.IdPerfil;
        }

        public override int GetHashCode()
        {
            return $"{Publico}{IdTipoDia}{IdCoste}{IdPerfil}".GetHashCode();
        }

        /// <summary>
        /// Null and other types fail the type check and throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PerfilesCostes)
            {
                PerfilesCostes temp = (PerfilesCostes)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not PerfilesCostes");
            }
        }

        public int CompareTo(PerfilesCostes other)
        {
            // Publico prints as "False" or "True". Since 'F' < 'T' ordinally, non-public rows sort
            // before public ones, then by day type, cost and profile text.
            return string.Compare($"{Publico}{IdTipoDia}{IdCoste}{IdPerfil}", $"{other.Publico}{other.IdTipoDia}{other.IdCoste}{other.IdPerfil}", StringComparison.Ordinal);
        }
    }
}
