/*
 * Entry/exit rule for a schedule and a day type, with a range and a rounding value. Every field
 * takes part in both Equals and the hash, so the record acts as a pure value.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class HorariosES : IEquatable<HorariosES>
    {
        public string IdHorario { get; set; }
        public int Tipo { get; set; }
        public string Desde { get; set; }
        public string Hasta { get; set; }
        public string Redondeada { get; set; }
        public string IdTipoDia { get; set; }


        public bool Equals(HorariosES y)
        {
            return Desde == y.Desde
                && Hasta == y.Hasta
                && IdHorario == y.IdHorario
                && IdTipoDia == y.IdTipoDia
                && Redondeada == y.Redondeada
                && Tipo == y.Tipo;
        }

        public override int GetHashCode()
        {
            // Tipo, the only int, prints as digits at the end of the key; null strings become
            // empty text.
            return $"{Desde}{Hasta}{IdHorario}{IdTipoDia}{Redondeada}{Tipo}".GetHashCode();
        }
    }
}
