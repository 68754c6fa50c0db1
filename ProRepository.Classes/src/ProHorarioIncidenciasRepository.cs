/*
 * Maps HorarioIncidencias entities to the per-company HORARIO_INCIDENCIAS table for
 * GeneralRepository. Flags are written through ToStringExt and Maximo through ToString, in the
 * same order as the column names. On reading, the two event codes pass through GetEventId, which
 * rewrites the codes 0001 to 0009 and pads all others, and Tiempo is turned into a count of
 * minutes.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProHorarioIncidenciasRepository : GeneralRepository<HorarioIncidencias>
    {
        public ProHorarioIncidenciasRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(HorarioIncidencias entity)
        {
            return new[]
                       {
                           entity.ForzarMinimo.ToStringExt(),
                           entity.IdHorario,
                           entity.IdIncidenciaActualizar,
                           entity.IdIncidenciaControlar,
                           entity.Maximo.ToString(),
                           entity.Tiempo,
                           entity.TiempoReal.ToStringExt()
                       };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("HORARIO_INCIDENCIAS{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "ForzarMinimo",
                           "IdHorario",
                           "IdIncidenciaActualizar",
                           "IdIncidenciaControlar",
                           "Maximo",
                           "Tiempo",
                           "TiempoReal"
                       };
        }

        protected override string GetCondition(HorarioIncidencias entity)
        {
            // A row is matched on Maximo, IdHorario and IdIncidenciaControlar together.
            // ForzarMinimo, IdIncidenciaActualizar, Tiempo and TiempoReal take no part in the
            // match.
            return string.Format("Maximo='{0}' AND IdHorario='{1}' AND IdIncidenciaControlar='{2}'",
                entity.Maximo,
                entity.IdHorario,
                entity.IdIncidenciaControlar);
        }

        /// <summary>
        /// Tiempo is parsed by ToTimeSpan and kept as the span's total minutes in text, so a span
        /// of 1 hour 30 minutes becomes "90".
        /// </summary>
        protected override HorarioIncidencias GetEntityFromDb(TELVORIA dr)
        {
            return new HorarioIncidencias
                       {
                           ForzarMinimo = dr.GetBool("ForzarMinimo"),
                           IdHorario = dr.GetString("IdHorario").PadLeft(CodeLengths.WorkdayId, '0'),
                           IdIncidenciaActualizar = GetEventId(dr.GetString("IdIncidenciaActualizar")),
                           IdIncidenciaControlar = GetEventId(dr.GetString("IdIncidenciaControlar")),
                           Maximo = dr.GetInt("Maximo"),
                           Tiempo = dr.GetString("Tiempo").ToTimeSpan().TotalMinutes.ToString(),
                           TiempoReal = dr.GetBool("TiempoReal")
                       };
        }

        /// <summary>
        /// Turns a stored event code into the form used in entities. The match is exact on
        /// four-character text, so "0005" becomes "S005" by dropping its first character. "5" or
        /// "0010" goes to the default branch and is zero-padded to CodeLengths.EventId. A null p
        /// also reaches the default branch, where PadLeft throws.
        /// </summary>
        private string GetEventId(string p)
        {
            switch (p)
            {
                case "0001":
                case "0002":
                case "0003":
                case "0004":
                case "0005":
                case "0006":
                case "0007":
                case "0008":
                case "0009":
                    return string.Format("S{0}", p.Substring(1));
                default:
                    return p.PadLeft(CodeLengths.EventId, '0');
            }
        }
    }
}
