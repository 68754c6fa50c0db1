/*
 * Entry/exit rule of a profile: public flag, int type, range, rounding value and day type. All
 * seven fields define equality, the hash and the sort key, each built the same way from
 * interpolated text.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class PerfilesES : IEquatable<PerfilesES>, IComparable<PerfilesES>, IComparable
    {

        public bool Publico { get; set; }
        public int Tipo { get; set; }
        public string Desde { get; set; }
        public string Hasta { get; set; }
        public string Redondeada { get; set; }
        public string IdTipoDia { get; set; }
        public string IdPerfil { get; set; }

        public bool Equals(PerfilesES y)
        {
            return Publico == y.Publico
                && Tipo == y.Tipo
                && Desde == y.Desde
                && Hasta == y.Hasta
                && Redondeada == y.Redondeada
                && IdTipoDia == y.IdTipoDia
                && IdPerfil == y.IdPerfil;
        }

        /// <summary>
        /// This takes an argument that it never uses; the GetHashCode override below calls it.
        /// </summary>
        public int GetHashCode(PerfilesES obj)
        {
            // Null strings become empty text, so the hash does not throw on unset fields.
            return $"{Publico}{Tipo}{Desde}{Hasta}{Redondeada}{IdTipoDia}{IdPerfil}".GetHashCode();
        }

        public override int GetHashCode()
        {
            return GetHashCode(this);
        }

        /// <summary>
        /// The type check fails for null too, so null throws ArgumentException like any other type.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PerfilesES)

            {
                PerfilesES temp = (PerfilesES)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not PerfilesES");
            }
        }

        public int CompareTo(PerfilesES other)
        {
            // Order follows the joined text: Publico first ("False" before "True"), then Tipo as
            // unpadded digits, so Tipo 10 sorts before Tipo 2.
            return string.Compare($"{Publico}{Tipo}{Desde}{Hasta}{Redondeada}{IdTipoDia}{IdPerfil}", $"{other.Publico}{other.Tipo}{other.Desde}{other.Hasta}{other.Redondeada}{other.IdTipoDia}{other.IdPerfil}", StringComparison.Ordinal);
        }
    }
}
