/*
 * Rule tying a schedule to an incidence to update, with a time, a maximum and flags. Identity is
 * the schedule, Maximo and the updated incidence. Tiempo, the flags and IdIncidenciaControlar are
 * ignored by Equals and by the hash.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class HorarioIncidencias : IEquatable<HorarioIncidencias>
    {

        public string IdHorario { get; set; }
        public string IdIncidenciaActualizar { get; set; }
        public string Tiempo { get; set; }
        public int Maximo { get; set; }
        public bool TiempoReal { get; set; }
        public bool ForzarMinimo { get; set; }
        public string IdIncidenciaControlar { get; set; }

        public bool Equals(HorarioIncidencias y)
        {
            return IdHorario == y.IdHorario
                && Maximo == y.Maximo
                && IdIncidenciaActualizar == y.IdIncidenciaActualizar;
        }

        public override int GetHashCode()
        {
            // Maximo prints as decimal digits between the two ids.
            return $"{IdHorario}{Maximo}{IdIncidenciaActualizar}".GetHashCode();
        }


    }
}
