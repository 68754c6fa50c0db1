/*
 * Interruption definition with two slots, each a start time, end time and incidence held as
 * strings. Equality and the hash use Codigo alone.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class Interrupciones : IEquatable<Interrupciones>
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public string HoraInicio1 { get; set; }
        public string HoraFin1 { get; set; }
        public string Incidencia1 { get; set; }
        public string HoraInicio2 { get; set; }
        public string HoraFin2 { get; set; }
        public string Incidencia2 { get; set; }

        public bool Equals(Interrupciones y)
        {
            return Codigo == y.Codigo;
        }

        public override int GetHashCode()
        {
            // Codigo must be set before hashing, because the call is made on the string itself.
            return Codigo.GetHashCode();
        }
    }
}
