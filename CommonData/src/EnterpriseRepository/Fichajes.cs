/*
 * Punch record holding the current and the original date and time, the terminal, the incidence and
 * state flags. Identity and ordering rest only on the employee and the original date and time,
 * each formatted through ToDatabaseString. Edits to Fecha, Hora, IdIncidencia or the flags
 * therefore leave equality, hashing and sort position unchanged.
 */
using System;
using ExtensionMethods;
using Shared.Common;

namespace CommonData.EnterpriseRepository
{
    public class Fichajes : IEquatable<Fichajes>, IComparable<Fichajes>, IComparable
    {
        public DateTime Fecha { get; set; }
        public TimeSpan Hora { get; set; }
        public string IdTerminal { get; set; }
        public string IdIncidencia { get; set; }
        public TimeSpan HoraOriginal { get; set; }
        public DateTime FechaOriginal { get; set; }
        public string IdIncidenciaOriginal { get; set; }
        public bool Cerrado { get; set; }
        public bool Virtual { get; set; }
        public int Estado { get; set; }
        public DateTime FechaValor { get; set; }
        public string IdEmpleado { get; set; }

        public bool Equals(Fichajes y)
        {
            // The original time is compared in its HHmmss database form and the original date in
            // its default form, both as strings.
            return HoraOriginal.ToDatabaseString(TimeStringFormat.HHmmss) == y.HoraOriginal.ToDatabaseString(TimeStringFormat.HHmmss)
                && FechaOriginal.ToDatabaseString() == y.FechaOriginal.ToDatabaseString()
                && IdEmpleado == y.IdEmpleado;
        }

        public override int GetHashCode()
        {
            return $"{IdEmpleado}{FechaOriginal.ToDatabaseString()}{HoraOriginal.ToDatabaseString(TimeStringFormat.HHmmss)}".GetHashCode();
        }

        /// <summary>
        /// Any argument that is not a Fichajes, null included, fails the type check and throws
        /// ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Fichajes)
            {
                Fichajes temp = (Fichajes)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not Fichajes");
            }
        }

        /// <summary>
        /// Sorts by employee, then original date, then original time, as one ordinal string. The
        /// time here uses the parameterless ToDatabaseString overload, not the HHmmss form that
        /// Equals and GetHashCode use.
        /// </summary>
        public int CompareTo(Fichajes other)
        {
            return string.Compare(IdEmpleado + FechaOriginal.ToDatabaseString() + HoraOriginal.ToDatabaseString(), other.IdEmpleado + other.FechaOriginal.ToDatabaseString() + other.HoraOriginal.ToDatabaseString(), StringComparison.Ordinal);
        }
    }
}
