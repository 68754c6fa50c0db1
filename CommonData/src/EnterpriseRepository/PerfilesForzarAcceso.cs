/*
 * Forced-access window for a profile and a day type, with Desde and Hasta as strings. Indice is
 * not part of equality, the hash or the order. Two rows that differ only in Indice are equal and
 * compare as 0.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class PerfilesForzarAcceso : IEquatable<PerfilesForzarAcceso>, IComparable<PerfilesForzarAcceso>, IComparable
    {
        public int Indice { get; set; }
        public bool Publico { get; set; }
        public string IdTipoDia { get; set; }
        public string Desde { get; set; }
        public string Hasta { get; set; }
        public string IdPerfil { get; set; }

        public bool Equals(PerfilesForzarAcceso other)
        {
            return Publico == other.Publico
                && IdTipoDia == other.IdTipoDia
                && Desde == other.Desde
                && Hasta == other.Hasta
                && IdPerfil == other.IdPerfil;
        }

        public override int GetHashCode()
        {
            return $"{Publico}{IdTipoDia}{Desde}{Hasta}{IdPerfil}".GetHashCode();
        }

        /// <summary>
        /// Null and other types fail the type check and throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PerfilesForzarAcceso)
            {
                PerfilesForzarAcceso temp = (PerfilesForzarAcceso)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not PerfilesForzarAcceso");
            }
        }

        public int CompareTo(PerfilesForzarAcceso other)
        {
            // The key runs public flag, day type, range, then profile. Every row with Publico
            // false sorts before every row with Publico true, since "False" < "True".
            return string.Compare($"{Publico}{IdTipoDia}{Desde}{Hasta}{IdPerfil}", $"{other.Publico}{other.IdTipoDia}{other.Desde}{other.Hasta}{other.IdPerfil}", StringComparison.Ordinal);
        }
    }
}
