/*
 * Assigns an interruption to a profile for a day type, with a public flag. All four fields form
 * the identity and the order.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class PerfilesInterrupciones : IEquatable<PerfilesInterrupciones>, IComparable<PerfilesInterrupciones>, IComparable
    {
        public bool Publico { get; set; }
        public string IdInterrupcion { get; set; }
        public string IdTipoDia { get; set; }
        public string IdPerfil { get; set; }

        public bool Equals(PerfilesInterrupciones other)
        {
            return Publico == other.Publico
                   && IdInterrupcion == other.IdInterrupcion
                   && IdTipoDia == other.IdTipoDia
                   && IdPerfil == other.IdPerfil;
        }

        public override int GetHashCode()
        {
            return $"{Publico}{IdInterrupcion}{IdTipoDia}{IdPerfil}".GetHashCode();
        }

        /// <summary>
        /// Null and other types fail the type check and throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PerfilesInterrupciones)
            {
                PerfilesInterrupciones temp = (PerfilesInterrupciones)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not PerfilesInterrupciones");
            }
        }

        public int CompareTo(PerfilesInterrupciones other)
        {
            // Publico leads, so non-public ("False") rows sort before public ("True") ones. Rows
            // then order by interruption, day type and profile text, joined without separators.
            return string.Compare($"{Publico}{IdInterrupcion}{IdTipoDia}{IdPerfil}", $"{other.Publico}{other.IdInterrupcion}{other.IdTipoDia}{other.IdPerfil}", StringComparison.Ordinal);
        }
    }
}
