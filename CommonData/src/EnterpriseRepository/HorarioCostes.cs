/*
 * Maps a schedule and a day type to a cost id. All three ids take part in equality and in the
 * concatenated hash.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class HorarioCostes : IEquatable<HorarioCostes>
    {

        public string IdTipoDia { get; set; }
        public string IdCoste { get; set; }
        public string IdHorario { get; set; }

        public bool Equals(HorarioCostes y)
        {
            return IdCoste == y.IdCoste
                && IdHorario == y.IdHorario
                && IdTipoDia == y.IdTipoDia;
        }

        public override int GetHashCode()
        {
            // Null ids become empty text in the hash, so it does not throw on unset fields.
            return $"{IdCoste}{IdHorario}{IdTipoDia}".GetHashCode();
        }
    }
}
