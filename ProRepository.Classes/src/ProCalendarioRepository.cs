/*
 * Reads and writes day entries of the company-suffixed CALENDARIO table. Writing sends the
 * entity's nine fields in GetColumnNames order. Reading rebuilds them from differently shaped row
 * data: the Tipo and Asociado columns decide whether the associated code is an event, a variant or
 * a day type, and the schedule id is kept only when it is numeric.
 */
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using BD;
using ExtensionMethods;
using IRepository;
using Shared.Common;
using System;

namespace ProRepository.Classes
{
    public class ProCalendarioRepository : GeneralRepository<Calendario>
    {

        public ProCalendarioRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }


        protected override string[] GetValuesFromEntity(Calendario entity)
        {
            return new[]
            {
                entity.Fecha.ToDatabaseString(), entity.IdCalendario, entity.IdHorario, entity.IdIncidencia,
                entity.IdTipoDia, entity.IdVariante, entity.Observaciones, entity.Publico.ToString(),
                entity.TipoVariante.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"CALENDARIO{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "Fecha", "IdCalendario", "IdHorario", "IdIncidencia", "IdTipoDia", "IdVariante", "Observaciones",
                "Publico", "TipoVariante"
            };
        }

        protected override string GetCondition(Calendario entity)
        {
            // An entry is keyed by date, public flag and calendar id; the date goes through
            // ToDatabaseString, as in the values written.
            return string.Format("Fecha='{0}' AND Publico='{1}' AND IdCalendario='{2}'", entity.Fecha.ToDatabaseString(),
                entity.Publico.ToString(), entity.IdCalendario);
        }

        protected override Calendario GetEntityFromDb(TELVORIA dr)
        {
            string variante = string.Empty;
            string eventoEspecial = string.Empty;
            string tipoDia = string.Empty;

            var tipo = dr.GetInt("Tipo");
            var asociado = dr.GetString("Asociado");

            asociado = asociado.Trim();

            // A trimmed Asociado of at most two characters is routed by Tipo: 0 gives the event, 1
            // the variant and 2 the day type, while any other Tipo leaves all three empty. Longer
            // values are always taken as the event. For example, Tipo 1 with " 7 " gives variant
            // "7", and "1234" with any Tipo gives event "1234".
            if (asociado.Length <= 2)
            {
                switch (tipo)
                {
                    case 0:
                        eventoEspecial = asociado;
                        break;

                    case 1:
                        variante = asociado;
                        break;

                    case 2:
                        tipoDia = asociado;
                        break;
                }
            }
            else
            {
                eventoEspecial = asociado;
            }

            var horario = dr.GetString("IdHorario");
            
            // An id that int.TryParse accepts is left-padded with '0' to CodeLengths.WorkdayId;
            // anything else, including an empty string, gives an empty schedule id.
            if (int.TryParse(horario, out int orario))
            {
                horario= horario.PadLeft(CodeLengths.WorkdayId, '0');
            }
            else
            {
                horario=string.Empty;
            }

            // With no day type from Asociado, the day type defaults to "1" padded to
            // CodeLengths.DayTypeId; a day type taken from Asociado is kept unpadded.
            if (string.IsNullOrEmpty(tipoDia))
            {
                tipoDia = "1".PadLeft(CodeLengths.DayTypeId, '0');
            }

            return new Calendario
            {
                Fecha = dr.GetString("Fecha").ToDate(),
                IdCalendario = dr.GetString("IdCalendario").PadLeft(CodeLengths.CalendarId, '0'),
                IdHorario = horario,
                IdIncidencia = eventoEspecial,
                IdTipoDia = tipoDia,
                IdVariante = variante,
                Observaciones = dr.GetString("Observaciones"),
                Publico = dr.GetInt("Publico"),
                TipoVariante = 1
            };
        }
    }
}
