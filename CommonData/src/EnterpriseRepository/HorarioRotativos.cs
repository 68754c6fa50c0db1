/*
 * Links a schedule to its parent schedule with a turn number and an interruption. Equality and the
 * hash use only the two schedule ids, so Turno and Interrupcion do not distinguish entries.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class HorarioRotativos : IEquatable<HorarioRotativos>
    {
        public string IdHorario { get; set; }
        public string IdHorarioPadre { get; set; }
        public string Interrupcion { get; set; }
        public int Turno { get; set; }

        public bool Equals(HorarioRotativos y)
        {
            return IdHorario == y.IdHorario
                && IdHorarioPadre == y.IdHorarioPadre;
        }

        public override int GetHashCode()
        {
            return $"{IdHorario}{IdHorarioPadre}".GetHashCode();
        }
    }
}
