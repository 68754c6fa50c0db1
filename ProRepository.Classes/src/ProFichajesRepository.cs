/*
 * Maps Fichajes clock records to and from the company-suffixed FICHAJES table. Dates and times are
 * written as database strings, and a row is found by employee plus its original date and time, so
 * Fecha, Hora and IdIncidencia can change without changing which row is addressed. Rows read back
 * start in a fixed state: Cerrado and Virtual false and Estado 0. Each current field is seeded
 * from the same column as its Original counterpart.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Shared.Common;
using System.Text;

namespace ProRepository.Classes
{
    public class ProFichajesRepository : GeneralRepository<Fichajes>
    {
        public ProFichajesRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Values pair by index with GetColumnNames. Hora and HoraOriginal use the HHmmss time
        /// format, and the dates use the default ToDatabaseString form.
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
                entity.Hora.ToDatabaseString(TimeStringFormat.HHmmss),
                entity.HoraOriginal.ToDatabaseString(TimeStringFormat.HHmmss),
                entity.IdEmpleado,
                entity.IdIncidencia,
                entity.IdIncidenciaOriginal,
                entity.IdTerminal,
                entity.Virtual.ToStringExt(),
            };
        }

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
        /// The condition uses HoraOriginal and FechaOriginal rather than Hora and Fecha, so a
        /// record whose time was edited is still found by the time it was first recorded.
        /// </summary>
        protected override string GetCondition(Fichajes entity)
        {
            return $"IdEmpleado='{EscapeLiteral(entity.IdEmpleado)}' AND HoraOriginal='{EscapeLiteral(entity.HoraOriginal.ToDatabaseString())}' AND FechaOriginal='{EscapeLiteral(entity.FechaOriginal.ToDatabaseString())}'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// A row flagged Manual takes "###" as its terminal instead of the stored IdTerminal. That
        /// marker is then padded like a real id: zeros are added on the left only if it is shorter
        /// than CodeLengths.DeviceId.
        /// </summary>
        protected override Fichajes GetEntityFromDb(TELVORIA dr)
        {
            string terminalId = "###";
            if (!dr.GetBool("Manual"))
            {
                terminalId = dr.GetString("IdTerminal");
            }
            // Fecha, FechaOriginal and FechaValor all come from the single Fecha column, and Hora
            // and HoraOriginal both come from Hora. IdIncidencia and IdIncidenciaOriginal both
            // come from IdIncidencia, so a freshly read record has its current values equal to its
            // original ones.
            return new Fichajes
            {
                Cerrado = false,
                Estado = 0,
                Fecha = dr.GetString("Fecha").ToDate(),
                FechaOriginal = dr.GetString("Fecha").ToDate(),
                FechaValor = dr.GetString("Fecha").ToDate(),
                Hora = dr.GetString("Hora").ToTimeSpan(),
                HoraOriginal = dr.GetString("Hora").ToTimeSpan(),
                IdEmpleado = dr.GetString("IdEmpleado").PadLeft(CodeLengths.EmployeeId, '0'),
                IdIncidencia = dr.GetString("IdIncidencia").PadLeft(CodeLengths.EventId, '0'),  
                IdIncidenciaOriginal = dr.GetString("IdIncidencia").PadLeft(CodeLengths.EventId, '0'),  
                IdTerminal = terminalId.PadLeft(CodeLengths.DeviceId, '0'),  
                Virtual = false,
            };
        }
    }
}
