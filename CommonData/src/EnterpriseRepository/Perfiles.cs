/*
 * Profile with a code and a description. Equality, hashing and ordering all go by Codigo.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class Perfiles : IEquatable<Perfiles>, IComparable<Perfiles>, IComparable
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }

        public bool Equals(Perfiles y)
        {
            return Codigo == y.Codigo;
        }

        public override int GetHashCode()
        {
            return Codigo.GetHashCode();
        }
        /// <summary>
        /// Null and other types fail the type check and throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Perfiles)
            {
                Perfiles temp = (Perfiles)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not Perfiles");
            }
        }

        public int CompareTo(Perfiles other)
        {
            // A null code is read as empty text. A profile without a code sorts first and compares
            // as 0 with one whose code is empty.
            return string.Compare(Codigo ?? "", other.Codigo ?? "", StringComparison.Ordinal);
        }
    }
}
