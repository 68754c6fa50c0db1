/*
 * Schedule definition with two parallel groups of fields, suffixed 1 and 2. Each group holds entry
 * and exit window bounds, a theoretical entry and exit, a mandatory span as strings, and an int
 * total. Further flags, named for justifying incidences and handling time outside the schedule,
 * shape how the schedule is applied. Equality and the hash use Codigo alone, so edits to any
 * window or flag keep the same identity in sets and dictionaries.
 */
using System;

namespace CommonData.EnterpriseRepository
{
    public class Horarios : IEquatable<Horarios>
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public string InicioEntrada1 { get; set; }
        public string FinEntrada1 { get; set; }
        public string EntradaTeorica1 { get; set; }
        public string InicioSalida1 { get; set; }
        public string FinSalida1 { get; set; }
        public string SalidaTeorica1 { get; set; }
        public string ObligatorioDesde1 { get; set; }
        public string ObligatorioHasta1 { get; set; }
        /// <summary>
        /// TotalPrimera and TotalSegunda are ints stored apart from the string time fields. Nothing
        /// in this class keeps them in step with those windows.
        /// </summary>
        public int TotalPrimera { get; set; }
        public string InicioEntrada2 { get; set; }
        public string FinEntrada2 { get; set; }
        public string EntradaTeorica2 { get; set; }
        public string InicioSalida2 { get; set; }
        public string FinSalida2 { get; set; }
        public string SalidaTeorica2 { get; set; }
        public string ObligatorioDesde2 { get; set; }
        public string ObligatorioHasta2 { get; set; }
        public int TotalSegunda { get; set; }
        public int TipoHorario { get; set; }
        public string Desde { get; set; }
        public string Hasta { get; set; }
        public bool ControlVariante { get; set; }
        public bool JustificarIncidencias { get; set; }
        public string ObligatorioIdIncidencia { get; set; }
        public bool JustificarIncidenciaEntrada { get; set; }
        public bool JustificarRetrasoCalendario { get; set; }
        public bool JustificarFueraHorario { get; set; }
        public bool ModoInicioIncidenciaFuera { get; set; }
        public bool ModoFinIncidenciaFuera { get; set; }
        public int TiempoFinIncidenciaFuera { get; set; }
        public string IdInterrupcion { get; set; }
        public bool ForzarMinimoFestivo { get; set; }
        public bool JustificarSoloSesion { get; set; }
        public bool HorarioExtendido { get; set; }
        public bool JustificarTiempoSesion { get; set; }

        public bool Equals(Horarios y)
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
