/*
 * Maps day entries between Calendario entities and the per-company CALENDARIO table. Writing lists
 * nine values in column order and matches rows by Fecha, Publico and IdCalendario. Reading uses
 * the row's Tipo to decode a single Asociado code into an incidence, a variant or a day type. It
 * also normalizes IdHorario to a zero-padded number or an empty id, and falls back to day type 1
 * when none was set.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Library.IDB;
using System;
using System.Linq.Expressions;
using System.Text;

namespace ProRepository.Classes
{
    public class ProCalendarioRepository : GeneralRepository<Calendario>, IRepository<Calendario>
    {
        public ProCalendarioRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Calendario entity)
        {
            return new string[]
            {
                entity.Fecha.ToDatabaseString(),
                entity.IdCalendario,
                entity.IdHorario,
                entity.IdIncidencia,
                entity.IdTipoDia,
                entity.IdVariante,
                entity.Observaciones,
                entity.Publico.ToString(),
                entity.TipoVariante.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("CALENDARIO{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Fecha",
                "IdCalendario",
                "IdHorario",
                "IdIncidencia",
                "IdTipoDia",
                "IdVariante",
                "Observaciones",
                "Publico",
                "TipoVariante"
            };
        }

        /// <summary>
        /// Fecha is turned into its database string before quoting, and Publico is an integer
        /// written as it is.
        /// </summary>
        protected override string GetCondition(Calendario entity)
        {
            return string.Format("Fecha='{0}' AND Publico='{1}' AND IdCalendario='{2}'", QuoteLiteral(entity.Fecha.ToDatabaseString()), entity.Publico.ToString(), QuoteLiteral(entity.IdCalendario));
        }

        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override Calendario GetEntityFromDb(TELVORIA dr)
        {
            // All three ids start empty, so only the one chosen below gets filled.
            var idVariante = string.Empty;
            var idIncidencia = string.Empty;
            var idTipoDia = string.Empty;
            var tipo = dr.GetInt("Tipo");
            var asociado = dr.GetString("Asociado");
            asociado = asociado.Trim();
            // Codes of at most two characters after trimming are routed by Tipo: 0 gives an
            // incidence, 1 a variant and 2 a day type. Any other Tipo leaves all three empty. For
            // example, Asociado ' 5' with Tipo 1 gives IdVariante '5'.
            if (asociado.Length <= 2)
            {
                switch (tipo)
                {
                    case 0:
                        idIncidencia = asociado;
                        break;
                    case 1:
                        idVariante = asociado;
                        break;
                    case 2:
                        idTipoDia = asociado;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Longer codes are always taken as an incidence whatever Tipo says, e.g. ABC with
                // Tipo 2.
                idIncidencia = asociado;
            }

            var idHorario = dr.GetString("IdHorario");
            // Only values that parse as an int are kept, zero-padded to CodeLengths.WorkdayId.
            // Empty or non-numeric text becomes an empty id.
            if (int.TryParse(idHorario, out var idH))
            {
                idHorario = idHorario.PadLeft(CodeLengths.WorkdayId, '0');
            }
            else
            {
                idHorario = string.Empty;
            }

            // Unless Tipo 2 supplied a non-empty code, the day type falls back to 1 padded to
            // CodeLengths.DayTypeId.
            if (string.IsNullOrEmpty(idTipoDia))
            {
                idTipoDia = "1".PadLeft(CodeLengths.DayTypeId, '0');
            }

            // TipoVariante is always 1, and IdCalendario is zero-padded to CodeLengths.CalendarId.
            var calendar = new Calendario()
            {
                Fecha = dr.GetString("Fecha").ToDate(),
                IdCalendario = dr.GetString("IdCalendario").PadLeft(CodeLengths.CalendarId, '0'),
                IdHorario = idHorario,
                IdIncidencia = idIncidencia,
                IdTipoDia = idTipoDia,
                IdVariante = idVariante,
                Observaciones = dr.GetString("Observaciones"),
                Publico = dr.GetInt("Publico"),
                TipoVariante = 1
            };
            return calendar;
        }
    }
}
