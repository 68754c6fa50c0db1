/*
 * Holds the Estado of a fingerprint on a terminal for an employee and an algorithm. Identity is
 * the terminal, print, employee and algorithm. Estado is left out, so records that differ only in
 * Estado are equal.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class HuellasEstado : IEquatable<HuellasEstado>
    {
        public string IdTerminal { get; set; }
        public string IdHuella { get; set; }
        public int Estado { get; set; }
        public string IdEmpleado { get; set; }
        public string Algoritmo { get; set; }

        public bool Equals(HuellasEstado y)
        {
            return IdTerminal == y.IdTerminal
                   && IdHuella == y.IdHuella
                   && IdEmpleado == y.IdEmpleado
                   && Algoritmo == y.Algoritmo;
        }

        public override int GetHashCode()
        {
            return $"{Algoritmo}{IdEmpleado}{IdHuella}{IdTerminal}".GetHashCode();
        }
    }
}
