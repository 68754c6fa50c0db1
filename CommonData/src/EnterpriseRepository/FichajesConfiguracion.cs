/*
 * Settings row for punch handling: time limits, rounding, closing, fingerprint options, password
 * length and period values, mostly ints with some strings. Equality and the hash use Indice alone.
 * Two rows with the same Indice are treated as the same entry even if Codigo or any setting
 * differs.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class FichajesConfiguracion : IEquatable<FichajesConfiguracion>
    {
        public int TiempoMaximo { get; set; }
        public int TiempoMinimo { get; set; }
        public int TiempoMinimoIncidencia { get; set; }
        public int RedondearIncidencia { get; set; }
        public int BorrarFichajes { get; set; }
        public bool SobreescribirCierre { get; set; }
        public int CierreAutomatico { get; set; }
        public int CierreFinSesion { get; set; }
        public int SobreescribirHuellas { get; set; }
        public int AplicarPerfil { get; set; }
        public int AplicarCalendario { get; set; }
        public int LongitudPasswords { get; set; }
        public string NumeroPeriodoBFF { get; set; }
        public string PeriodoBFF { get; set; }
        public string NumeroPeriodoBFB { get; set; }
        public string PeriodoBFB { get; set; }
        public string Defaultbiokey { get; set; }
        public int RedondearManual { get; set; }
        public string HoraCierre { get; set; }
        public int Indice { get; set; }
        public string Codigo { get; set; }

        public bool Equals(FichajesConfiguracion y)
        {
            return Indice == y.Indice;
        }

        public override int GetHashCode()
        {
            // Hashes the int directly, which matches Equals comparing only Indice.
            return Indice.GetHashCode();
        }
    }
}
