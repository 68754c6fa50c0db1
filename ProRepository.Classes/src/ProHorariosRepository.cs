/*
 * Maps Horarios entities, one per Codigo, to the per-company HORARIOS table for GeneralRepository.
 * GetColumnNames and GetValuesFromEntity list the same 37 columns in alphabetical order, with
 * flags written through ToStringExt and integers through ToString. Reading a row fills only part
 * of the entity from the database. The remaining flags, the Obligatorio texts and
 * TiempoFinIncidenciaFuera are set to fixed defaults.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProHorariosRepository : GeneralRepository<Horarios>
    {
        /// <summary>
        /// databaseSettings goes straight to the base constructor. Unlike several of the profile
        /// repositories, it has no default value, so every caller must pass it.
        /// </summary>
        public ProHorariosRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// Position n here goes with position n of GetColumnNames. A new column has to be added at
        /// the same place in both arrays, or every later value lines up with the wrong name.
        /// </summary>
        protected override string[] GetValuesFromEntity(Horarios entity)
        {
            return new[]
                       {
                           entity.Codigo,
                           entity.ControlVariante.ToStringExt(),
                           entity.Descripcion,
                           entity.Desde,
                           entity.EntradaTeorica1,
                           entity.EntradaTeorica2,
                           entity.FinEntrada1,
                           entity.FinEntrada2,
                           entity.FinSalida1,
                           entity.FinSalida2,
                           entity.ForzarMinimoFestivo.ToStringExt(),
                           entity.Hasta,
                           entity.HorarioExtendido.ToStringExt(),
                           entity.IdInterrupcion,
                           entity.InicioEntrada1,
                           entity.InicioEntrada2,
                           entity.InicioSalida1,
                           entity.InicioSalida2,
                           entity.JustificarFueraHorario.ToStringExt(),
                           entity.JustificarIncidenciaEntrada.ToStringExt(),
                           entity.JustificarIncidencias.ToStringExt(),
                           entity.JustificarRetrasoCalendario.ToStringExt(),
                           entity.JustificarSoloSesion.ToStringExt(),
                           entity.JustificarTiempoSesion.ToStringExt(),
                           entity.ModoFinIncidenciaFuera.ToStringExt(),
                           entity.ModoInicioIncidenciaFuera.ToStringExt(),
                           entity.ObligatorioDesde1,
                           entity.ObligatorioDesde2,
                           entity.ObligatorioHasta1,
                           entity.ObligatorioHasta2,
                           entity.ObligatorioIdIncidencia,
                           entity.SalidaTeorica1,
                           entity.SalidaTeorica2,
                           entity.TiempoFinIncidenciaFuera.ToString(),
                           entity.TipoHorario.ToString(),
                           entity.TotalPrimera.ToString(),
                           entity.TotalSegunda.ToString()
                       };
        }

        /// <summary>
        /// companyId is appended with no separator, so "01" gives HORARIOS01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return string.Format("HORARIOS{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            // Of these 37 names, fifteen are written by GetValuesFromEntity but not read back by
            // GetEntityFromDb.
            return new[]
                       {
                           "Codigo",
                           "ControlVariante",
                           "Descripcion",
                           "Desde",
                           "EntradaTeorica1",
                           "EntradaTeorica2",
                           "FinEntrada1",
                           "FinEntrada2",
                           "FinSalida1",
                           "FinSalida2",
                           "ForzarMinimoFestivo",
                           "Hasta",
                           "HorarioExtendido",
                           "IdInterrupcion",
                           "InicioEntrada1",
                           "InicioEntrada2",
                           "InicioSalida1",
                           "InicioSalida2",
                           "JustificarFueraHorario",
                           "JustificarIncidenciaEntrada",
                           "JustificarIncidencias",
                           "JustificarRetrasoCalendario",
                           "JustificarSoloSesion",
                           "JustificarTiempoSesion",
                           "ModoFinIncidenciaFuera",
                           "ModoInicioIncidenciaFuera",
                           "ObligatorioDesde1",
                           "ObligatorioDesde2",
                           "ObligatorioHasta1",
                           "ObligatorioHasta2",
                           "ObligatorioIdIncidencia",
                           "SalidaTeorica1",
                           "SalidaTeorica2",
                           "TiempoFinIncidenciaFuera",
                           "TipoHorario",
                           "TotalPrimera",
                           "TotalSegunda"
                       };
        }

        /// <summary>
        /// Codigo alone identifies a row, so every other column can change without changing which
        /// row the condition selects.
        /// </summary>
        protected override string GetCondition(Horarios entity)
        {
            return string.Format("Codigo='{0}'", entity.Codigo);
        }

        /// <summary>
        /// Twenty-two columns are read from the row: the codes, the time texts, ControlVariante,
        /// JustificarIncidencias and the three integers. Codigo is padded to CodeLengths.WorkdayId
        /// and IdInterrupcion to CodeLengths.Breaks. ForzarMinimoFestivo, HorarioExtendido, the
        /// other Justificar flags and both Modo flags always load as false. The five Obligatorio
        /// texts load as string.Empty and TiempoFinIncidenciaFuera as 0, whatever the table holds.
        /// </summary>
        protected override Horarios GetEntityFromDb(TELVORIA dr)
        {
            return new Horarios
                       {
                           Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.WorkdayId, '0'),
                           ControlVariante = dr.GetBool("ControlVariante"),
                           Descripcion = dr.GetString("Descripcion"),
                           Desde = dr.GetString("Desde"),
                           EntradaTeorica1 = dr.GetString("EntradaTeorica1"),
                           EntradaTeorica2 = dr.GetString("EntradaTeorica2"),
                           FinEntrada1 = dr.GetString("FinEntrada1"),
                           FinEntrada2 = dr.GetString("FinEntrada2"),
                           FinSalida1 = dr.GetString("FinSalida1"),
                           FinSalida2 = dr.GetString("FinSalida2"),
                           Hasta = dr.GetString("Hasta"),
                           IdInterrupcion = dr.GetString("IdInterrupcion").PadLeft(CodeLengths.Breaks, '0'),
                           InicioEntrada1 = dr.GetString("InicioEntrada1"),
                           InicioEntrada2 = dr.GetString("InicioEntrada2"),
                           InicioSalida1 = dr.GetString("InicioSalida1"),
                           InicioSalida2 = dr.GetString("InicioSalida2"),
                           JustificarIncidencias = dr.GetBool("JustificarIncidencias"),
                           SalidaTeorica1 = dr.GetString("SalidaTeorica1"),
                           SalidaTeorica2 = dr.GetString("SalidaTeorica2"),
                           TipoHorario = dr.GetInt("TipoHorario"),
                           TotalPrimera = dr.GetInt("TotalPrimera"),
                           TotalSegunda = dr.GetInt("TotalSegunda"),
                           ForzarMinimoFestivo = false,
                           HorarioExtendido = false,
                           JustificarFueraHorario = false,
                           JustificarIncidenciaEntrada = false,
                           JustificarRetrasoCalendario = false,
                           JustificarSoloSesion = false,
                           JustificarTiempoSesion = false,
                           ModoFinIncidenciaFuera = false,
                           ModoInicioIncidenciaFuera = false,
                           ObligatorioDesde1 = string.Empty,
                           ObligatorioDesde2 = string.Empty,
                           ObligatorioHasta1 = string.Empty,
                           ObligatorioHasta2 = string.Empty,
                           ObligatorioIdIncidencia = string.Empty,
                           TiempoFinIncidenciaFuera = 0
                       };
        }
    }
}
