/*
 * Converts schedule definitions between Horarios objects and rows of a per-company HORARIOS table
 * by overriding the hooks of GeneralRepository. For writing, GetValuesFromEntity and
 * GetColumnNames each return 37 entries, and a value goes to the column at the same index.
 * GetTableName chooses the table from the company id, and GetCondition builds the SQL condition
 * that picks a row by Codigo. For reading, GetEntityFromDb builds a Horarios from a TELVORIA row,
 * looking up each column by name. Each field uses the same pair of conversions in both directions:
 * ToStringExt and GetBool for flags, ToString and GetInt for numbers.
 */
using BD;
using IRepository;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using TelneBex.Classes;

namespace EnterpriseRepository.Classes.Repository
{
    /// <summary>
    /// Maps schedule definitions to HORARIOS, keyed only by Codigo.
    /// </summary>
    public class HorariosRepository : GeneralRepository<Horarios>
    {
        /// <summary>
        /// Unlike the FICHAJES and INCIDENCIAS_ACUMULADORES repositories, this constructor gives
        /// the settings no default, so callers must pass them. They go to the base class unchanged.
        /// </summary>
        public HorariosRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        /// <summary>
        /// There are 37 values paired with GetColumnNames by position. Adding a field means
        /// changing this array, the column list and GetEntityFromDb at the same spot.
        /// </summary>
        protected override string[] GetValuesFromEntity(Horarios entity)
        {
            // Time bounds such as Desde, InicioEntrada1 and SalidaTeorica2 are already strings and
            // are written as given. Unlike the punch times in FichajesRepository, they get no date
            // or time formatting.
            return new string[]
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

        protected override string GetTableName(string companyId)
        {
            // The company id is appended with no separator, so id 01 gives HORARIOS01. A null id
            // interpolates as an empty string and leaves the bare name HORARIOS.
            return $"HORARIOS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            // These are the database column names. The column for the JustificarTiempoSesion
            // property is spelled JustificarTiempoSession, and GetEntityFromDb reads that same
            // spelling, so renaming it means changing both places together.
            return new string[]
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
                "JustificarTiempoSession",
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
        /// Codigo is the only key. If an entity's Codigo is changed, the condition matches a
        /// different row or none, instead of renaming the existing one. A null Codigo interpolates
        /// as empty and gives Codigo=''.
        /// </summary>
        protected override string GetCondition(Horarios entity)
        {
            // Codigo alone identifies a schedule within a company table.
            return $"Codigo='{EscapeLiteral(entity.Codigo)}'";
        }

        /// <summary>
        /// For example, a code A'1 is emitted as A''1 inside the quoted literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes for SQL literals. Null stays null.
            return value?.Replace("'", "''");
        }

        protected override Horarios GetEntityFromDb(TELVORIA dr)
        {
            // Columns are read by name rather than by position, so this initializer does not have
            // to follow the order of GetColumnNames. Every name used here must still be present in
            // the row. The four integer fields come back through GetInt, matching the ToString
            // used when they are written.
            return new Horarios
            {
                Codigo = dr.GetString("Codigo"),
                ControlVariante = dr.GetBool("ControlVariante"),
                Descripcion = dr.GetString("Descripcion"),
                Desde = dr.GetString("Desde"),
                EntradaTeorica1 = dr.GetString("EntradaTeorica1"),
                EntradaTeorica2 = dr.GetString("EntradaTeorica2"),
                FinEntrada1 = dr.GetString("FinEntrada1"),
                FinEntrada2 = dr.GetString("FinEntrada2"),
                FinSalida1 = dr.GetString("FinSalida1"),
                FinSalida2 = dr.GetString("FinSalida2"),
                ForzarMinimoFestivo = dr.GetBool("ForzarMinimoFestivo"),
                Hasta = dr.GetString("Hasta"),
                HorarioExtendido = dr.GetBool("HorarioExtendido"),
                IdInterrupcion = dr.GetString("IdInterrupcion"),
                InicioEntrada1 = dr.GetString("InicioEntrada1"),
                InicioEntrada2 = dr.GetString("InicioEntrada2"),
                InicioSalida1 = dr.GetString("InicioSalida1"),
                InicioSalida2 = dr.GetString("InicioSalida2"),
                JustificarFueraHorario = dr.GetBool("JustificarFueraHorario"),
                JustificarIncidenciaEntrada = dr.GetBool("JustificarIncidenciaEntrada"),
                JustificarIncidencias = dr.GetBool("JustificarIncidencias"),
                JustificarRetrasoCalendario = dr.GetBool("JustificarRetrasoCalendario"),
                JustificarSoloSesion = dr.GetBool("JustificarSoloSesion"),
                JustificarTiempoSesion = dr.GetBool("JustificarTiempoSession"),
                ModoFinIncidenciaFuera = dr.GetBool("ModoFinIncidenciaFuera"),
                ModoInicioIncidenciaFuera = dr.GetBool("ModoInicioIncidenciaFuera"),
                ObligatorioDesde1 = dr.GetString("ObligatorioDesde1"),
                ObligatorioDesde2 = dr.GetString("ObligatorioDesde2"),
                ObligatorioHasta1 = dr.GetString("ObligatorioHasta1"),
                ObligatorioHasta2 = dr.GetString("ObligatorioHasta2"),
                ObligatorioIdIncidencia = dr.GetString("ObligatorioIdIncidencia"),
                SalidaTeorica1 = dr.GetString("SalidaTeorica1"),
                SalidaTeorica2 = dr.GetString("SalidaTeorica2"),
                TiempoFinIncidenciaFuera = dr.GetInt("TiempoFinIncidenciaFuera"),
                TipoHorario = dr.GetInt("TipoHorario"),
                TotalPrimera = dr.GetInt("TotalPrimera"),
                TotalSegunda = dr.GetInt("TotalSegunda")
            };
        }
    }
}
