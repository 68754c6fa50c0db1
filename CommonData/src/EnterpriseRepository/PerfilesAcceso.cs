/*
 * Access rule for a profile: public flag, terminal, access and type ints, and three option
 * strings. Every field takes part in equality, the hash and the order. Two helpers turn the type
 * and options into strings: a four-part zone key and a group value.
 */
using System;
using ExtensionMethods;

namespace CommonData.EnterpriseRepository
{
    public class PerfilesAcceso : IEquatable<PerfilesAcceso>, IComparable<PerfilesAcceso>, IComparable
    {
        public int Publico { get; set; }
        public string IdTerminal { get; set; }
        public int Acceso { get; set; }
        public int Tipo { get; set; }
        public string Opcion1 { get; set; }
        public string Opcion2 { get; set; }
        public string Opcion3 { get; set; }
        public string IdPerfil { get; set; }

        public bool Equals(PerfilesAcceso y)
        {
            return Publico == y.Publico
                && IdTerminal == y.IdTerminal
                && Acceso == y.Acceso
                && Tipo == y.Tipo
                && Opcion1 == y.Opcion1
                && Opcion2 == y.Opcion2
                && Opcion3 == y.Opcion3
                && IdPerfil == y.IdPerfil;
        }

        public override int GetHashCode()
        {
            return $"{Publico}{IdTerminal}{Acceso}{Tipo}{Opcion1}{Opcion2}{Opcion3}{IdPerfil}".GetHashCode();
        }

        /// <summary>
        /// Null and other types fail the type check and throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PerfilesAcceso)
            {
                PerfilesAcceso temp = (PerfilesAcceso)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not PerfilesAcceso");
            }
        }

        public int CompareTo(PerfilesAcceso other)
        {
            // Ints and strings are joined unpadded and compared ordinally. Publico 10 sorts before
            // Publico 9 because '1' < '9'.
            return string.Compare($"{Publico}{IdTerminal}{Acceso}{Tipo}{Opcion1}{Opcion2}{Opcion3}{IdPerfil}", $"{other.Publico}{other.IdTerminal}{other.Acceso}{other.Tipo}{other.Opcion1}{other.Opcion2}{other.Opcion3}{other.IdPerfil}", StringComparison.Ordinal);
        }

        /// <summary>
        /// Builds zona, centro, ubicacion and terminal in that order, each passed through
        /// ToDatabaseField(4).
        /// </summary>
        public string GetEmployeeTimeZone()
        {
            // Tipo 1 yields "0"; every other Tipo yields "1".
            var opcion = Tipo == 1 ? "0" : "1";
            var zona = opcion.ToDatabaseField(4);
            var centro = Opcion1.ToDatabaseField(4);
            // An empty or null Opcion2 falls back to "0", and Opcion3 below does the same. Opcion1
            // is used as it is.
            var ubicacion = (!string.IsNullOrEmpty(Opcion2) ? Opcion2 : "0").ToDatabaseField(4);
            var terminal = (!string.IsNullOrEmpty(Opcion3) ? Opcion3 : "0").ToDatabaseField(4);
            return $"{zona}{centro}{ubicacion}{terminal}";
        }

        public string GetEmployeeGroup()
        {
            // Tipo 1 returns Opcion1 through ToIntString; every other Tipo returns the fixed "1".
            return Tipo == 1 ? Opcion1.ToIntString() : "1";
        }
    }
}
