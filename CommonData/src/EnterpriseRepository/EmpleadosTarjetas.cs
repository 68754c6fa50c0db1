/*
 * Links an employee to a card id and a value. Identity is the employee and card pair, so Valor can
 * change without changing equality or the hash.
 */
using System;
using ExtensionMethods;

namespace CommonData.EnterpriseRepository
{
    public class EmpleadosTarjetas : IEquatable<EmpleadosTarjetas>
    {
        public string IdEmpleado { get; set; }
        public int IdTarjeta { get; set; }
        public string Valor { get; set; }

        public bool Equals(EmpleadosTarjetas y)
        {
            return IdEmpleado == y.IdEmpleado
                && IdTarjeta == y.IdTarjeta;
        }

        public override int GetHashCode()
        {
            // IdTarjeta 1 with employee "23" hashes the same as IdTarjeta 12 with employee "3";
            // Equals separates them.
            return $"{IdTarjeta}{IdEmpleado}".GetHashCode();
        }
    }
}
