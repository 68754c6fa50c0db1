/*
 * Access-control punch whose date, time and card are kept as raw strings. Equality, hashing and
 * ordering all use the employee, date and time. The denial flag, card, terminal, incidence and
 * location do not affect identity.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class FichajesAcceso : IEquatable<FichajesAcceso>, IComparable<FichajesAcceso>, IComparable
    {
        public string Fecha { get; set; }
        public string Hora { get; set; }
        public string Tarjeta { get; set; }
        public string IdIncidencia { get; set; }
        public string IdTerminal { get; set; }
        public bool Denegado { get; set; }
        public string IdEmpleado { get; set; }
        public string IdUbicacion { get; set; }
        public string IdCentro { get; set; }

        public bool Equals(FichajesAcceso y)
        {
            return Fecha == y.Fecha
                && Hora == y.Hora
                && IdEmpleado == y.IdEmpleado;
        }

        public override int GetHashCode()
        {
            return $"{Fecha}{Hora}{IdEmpleado}".GetHashCode();
        }

        /// <summary>
        /// Null or any other type fails the type check and throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is FichajesAcceso)
            {
                FichajesAcceso temp = (FichajesAcceso)obj;
                return CompareTo(temp);
            }
            else
            {
                throw new ArgumentException("Compared Object is not FichajesAcceso");
            }
        }

        public int CompareTo(FichajesAcceso other)
        {
            // Employee, date and time are joined with no separator and compared ordinally, so the
            // order follows the stored text. Employee "10" sorts before employee "9" because '1' <
            // '9'.
            return string.Compare(IdEmpleado + Fecha + Hora, other.IdEmpleado + other.Fecha + other.Hora, StringComparison.Ordinal);
        }
    }
}
