/*
 * Clock-in configuration with time limits, rounding and deletion settings. Any two instances are
 * equal and share one hash, so a set or dictionary keeps at most one of them.
 */
using System;

namespace CommonData.ProRepository
{
    public class ProFichajesConfiguracion : IEquatable<ProFichajesConfiguracion>
    {
        public int TiempoMaximo { get; set; }
        public int TiempoMinimo { get; set; }
        public int TiempoMinimoIncidencia { get; set; }
        public int RedondearIncidencia { get; set; }
        public int BorrarFichajes { get; set; }
        public int RedondearManual { get; set; }

        public bool Equals(ProFichajesConfiguracion y)
        {
            return true;
        }

        public override int GetHashCode()
        {
            return 1.GetHashCode();
        }
    }
}
