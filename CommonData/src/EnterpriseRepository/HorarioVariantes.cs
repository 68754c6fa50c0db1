/*
 * Names a variant under a parent schedule and points at the schedule it uses. Identity is the
 * parent and variant ids, so IdHorario and Descripcion can change without affecting equality.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class HorarioVariantes : IEquatable<HorarioVariantes>
    {

        public string IdHorarioPadre { get; set; }
        public string IdVariante { get; set; }
        public string IdHorario { get; set; }
        public string Descripcion { get; set; }

        public bool Equals(HorarioVariantes y)
        {
            return IdHorarioPadre == y.IdHorarioPadre
                && IdVariante == y.IdVariante;
        }

        public override int GetHashCode()
        {
            // The field order here differs from Equals; for a hash only the set of fields matters.
            return $"{IdVariante}{IdHorarioPadre}".GetHashCode();
        }
    }
}
