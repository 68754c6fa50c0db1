/*
 * Balance allowance for a profile and an accumulator: allowed count and time, period, year and
 * number. Equality and the hash use all eight fields.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class PerfilesSaldos : IEquatable<PerfilesSaldos>, IComparable<PerfilesSaldos>, IComparable
    {

        public bool Publico { get; set; }
        public int VecesPermitidas { get; set; }
        public int TiempoPermitido { get; set; }
        public int Periodo { get; set; }
        public string IdPerfil { get; set; }
        public string IdAcumulador { get; set; }
        public string Anho { get; set; }
        public int Numero { get; set; }

        public bool Equals(PerfilesSaldos other)
        {
            return Publico == other.Publico
                   && VecesPermitidas == other.VecesPermitidas
                   && TiempoPermitido == other.TiempoPermitido
                   && Periodo == other.Periodo
                   && IdPerfil == other.IdPerfil
                   && IdAcumulador == other.IdAcumulador
                   && Anho == other.Anho
                   && Numero == other.Numero;
        }

        public override int GetHashCode()
        {
            return $"{Publico}{VecesPermitidas}{TiempoPermitido}{Periodo}{IdPerfil}{IdAcumulador}{Anho}{Numero}".GetHashCode();
        }

        /// <summary>
        /// Null and other types fail the type check and throw ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PerfilesSaldos)
            {
                PerfilesSaldos temp = (PerfilesSaldos)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not PerfilesSaldos");
            }
        }

        public int CompareTo(PerfilesSaldos other)
        {
            // Numero is not in the sort key, so rows that differ only in Numero compare as 0 even
            // though Equals reports them different. Ints are unpadded, so VecesPermitidas 10 sorts
            // before 9.
            return string.Compare($"{Publico}{VecesPermitidas}{TiempoPermitido}{Periodo}{IdPerfil}{IdAcumulador}{Anho}", $"{other.Publico}{other.VecesPermitidas}{other.TiempoPermitido}{other.Periodo}{other.IdPerfil}{other.IdAcumulador}{other.Anho}", StringComparison.Ordinal);
        }
    }
}
