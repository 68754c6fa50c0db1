/*
 * Incidence allowed for a profile within a range and a day type. Tipo is left out of equality, the
 * hash and the order, so rows that differ only in Tipo are equal.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class PerfilesIncidencias : IEquatable<PerfilesIncidencias>, IComparable<PerfilesIncidencias>, IComparable
    {
        public string IdPerfil { get; set; }
        public bool Publico { get; set; }
        public string IdIncidencia { get; set; }
        public string Desde { get; set; }
        public string Hasta { get; set; }
        public string IdTipoDia { get; set; }
        public int Tipo { get; set; }

        public bool Equals(PerfilesIncidencias other)
        {
            return IdPerfil == other.IdPerfil
                   && Publico == other.Publico
                   && IdIncidencia == other.IdIncidencia
                   && Desde == other.Desde
                   && Hasta == other.Hasta
                   && IdTipoDia == other.IdTipoDia;
        }

        public override int GetHashCode()
        {
            return $"{IdPerfil}{Publico}{IdIncidencia}{Desde}{Hasta}{IdTipoDia}".GetHashCode();
        }

        /// <summary>
        /// Null and other types fail the type check and throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PerfilesIncidencias)
            {
                PerfilesIncidencias temp = (PerfilesIncidencias)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not PerfilesIncidencias");
            }
        }

        public int CompareTo(PerfilesIncidencias other)
        {
            // The profile id leads the joined key, so rows group by profile text. The flag follows
            // as "False" or "True", placing non-public rows before public ones within the same
            // profile.
            return string.Compare($"{IdPerfil}{Publico}{IdIncidencia}{Desde}{Hasta}{IdTipoDia}", $"{other.IdPerfil}{other.Publico}{other.IdIncidencia}{other.Desde}{other.Hasta}{other.IdTipoDia}", StringComparison.Ordinal);
        }
    }
}
