/*
 * Relates an employee id to an internal code and a serial number. Equality compares all three
 * strings, and the hash is taken from their joined text.
 */
using System;
using ExtensionMethods;

namespace CommonData.EnterpriseRepository
{
    public class EmpleadosRelacionInt : IEquatable<EmpleadosRelacionInt>
    {
        public string IdEmpleado { get; set; }
        public string CodigoInterno { get; set; }
        public string NumeroSerie { get; set; }

        public bool Equals(EmpleadosRelacionInt y)
        {
            return CodigoInterno == y.CodigoInterno
                && IdEmpleado == y.IdEmpleado
                && NumeroSerie == y.NumeroSerie;
        }

        public override int GetHashCode()
        {
            // Null parts interpolate as empty text, so the hash does not throw on unset fields.
            // Joined values can collide (for example "AB"+"C" and "A"+"BC"), and Equals then tells
            // them apart.
            return $"{CodigoInterno}{IdEmpleado}{NumeroSerie}".GetHashCode();
        }
    }
}
