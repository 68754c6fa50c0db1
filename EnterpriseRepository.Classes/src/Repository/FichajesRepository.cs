/*
 * Maps clock-in records (Fichajes) to the per-company FICHAJES table and back through the
 * GeneralRepository hooks. Dates and times are written as database strings and parsed back with
 * ToDate and ToTimeSpan. Booleans are written with ToStringExt and read with GetBool. Rows are
 * located by employee plus the original date and time.
 */
using BD;
using IRepository;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using Shared.Common;
using TelneBex.Classes;

namespace EnterpriseRepository.Classes.Repository
{
    public class FichajesRepository : GeneralRepository<Fichajes>
    {
        /// <summary>
        /// Settings default to null and are passed unchanged to the base.
        /// </summary>
        public FichajesRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Order must match GetColumnNames index by index. Hora and HoraOriginal are written with
        /// seconds.
        /// </summary>
        protected override string[] GetValuesFromEntity(Fichajes entity)
        {
            return new string[]
            {
                entity.Cerrado.ToStringExt(),
                entity.Estado.ToString(),
                entity.Fecha.ToDatabaseString(),
                entity.FechaOriginal.ToDatabaseString(),
                entity.FechaValor.ToDatabaseString(),
                entity.Hora.ToDatabaseString(TimeStringFormat.WithSeconds),
                entity.HoraOriginal.ToDatabaseString(TimeStringFormat.WithSeconds),
                entity.IdEmpleado,
                entity.IdIncidencia,
                entity.IdIncidenciaOriginal,
                entity.IdTerminal,
                entity.Virtual.ToStringExt()
            };
        }

        /// <summary>
        /// Company "01" gives FICHAJES01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"FICHAJES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Cerrado",
                "Estado",
                "Fecha",
                "FechaOriginal",
                "FechaValor",
                "Hora",
                "HoraOriginal",
                "IdEmpleado",
                "IdIncidencia",
                "IdIncidenciaOriginal",
                "IdTerminal",
                "Virtual"
            };
        }

        /// <summary>
        /// The key uses FechaOriginal and HoraOriginal, not Fecha and Hora. Changing the current
        /// date or time therefore does not change which row the condition matches.
        /// </summary>
        protected override string GetCondition(Fichajes entity)
        {
            return $"IdEmpleado='{EscapeLiteral(entity.IdEmpleado)}' AND HoraOriginal='{entity.HoraOriginal.ToDatabaseString()}' AND FechaOriginal='{entity.FechaOriginal.ToDatabaseString()}'";
        }

        /// <summary>
        /// Doubles single quotes inside the literal; null interpolates as an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Date and time columns are read as strings and converted, so their stored text must parse
        /// with ToDate and ToTimeSpan.
        /// </summary>
        protected override Fichajes GetEntityFromDb(TELVORIA dr)
        {
            return new Fichajes
            {
                Cerrado = dr.GetBool("Cerrado"),
                Estado = dr.GetInt("Estado"),
                Fecha = dr.GetString("Fecha").ToDate(),
                FechaOriginal = dr.GetString("FechaOriginal").ToDate(),
                FechaValor = dr.GetString("FechaValor").ToDate(),
                Hora = dr.GetString("Hora").ToTimeSpan(),
                HoraOriginal = dr.GetString("HoraOriginal").ToTimeSpan(),
                IdEmpleado = dr.GetString("IdEmpleado"),
                IdIncidencia = dr.GetString("IdIncidencia"),
                IdIncidenciaOriginal = dr.GetString("IdIncidenciaOriginal"),
                IdTerminal = dr.GetString("IdTerminal"),
                Virtual = dr.GetBool("Virtual")
            };
        }
    }
}
