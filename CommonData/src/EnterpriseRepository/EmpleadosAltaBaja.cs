/*
 * Pairs a date with an employee id. Equality needs the same full Fecha and IdEmpleado, while
 * ordering compares the id text followed by the date as yyyyMMdd.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class EmpleadosAltaBaja : IEquatable<EmpleadosAltaBaja>, IComparable<EmpleadosAltaBaja>, IComparable
    {
        public DateTime Fecha { get; set; }
        public string IdEmpleado { get; set; }
        
        public bool Equals(EmpleadosAltaBaja y)
        {
            return Fecha == y.Fecha && IdEmpleado == y.IdEmpleado;
        }

        public override int GetHashCode()
        {
            // Builds the hash from the formatted date and the id, consistent with Equals.
            return string.Format("{0}{1}", Fecha, IdEmpleado).GetHashCode();
        }

        public int CompareTo(object obj)
        {
            if (!(obj is EmpleadosAltaBaja))
                throw new ArgumentException("Compared Object is not EmpleadosAltaBaja");

            return CompareTo((EmpleadosAltaBaja)obj);
        }

        public int CompareTo(EmpleadosAltaBaja other)
        {
            // Time of day is dropped, so two records on the same day compare as 0 even when Equals
            // is false.
            return string.Compare($"{IdEmpleado}{Fecha:yyyyMMdd}", $"{other.IdEmpleado}{other.Fecha:yyyyMMdd}", StringComparison.Ordinal);
        }
        
    }
}
