/*
 * Maps HorariosES entities to the per-company HORARIOS_REDONDEOS table for GeneralRepository,
 * giving the table name, value list, column list, row condition and row reader. Desde and Hasta
 * travel as plain text and Tipo as an integer, and the codes are zero-padded when read.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProHorariosRedondeosRepository : GeneralRepository<HorariosES>
    {
        public ProHorariosRedondeosRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("HORARIOS_REDONDEOS{0}", companyId);
        }

        /// <summary>
        /// The order matches GetColumnNames position by position: Desde, Hasta, IdHorario,
        /// IdTipoDia, Tipo.
        /// </summary>
        protected override string[] GetValuesFromEntity(HorariosES entity)
        {
            return new[]
                       {
                           entity.Desde,
                           entity.Hasta,
                           entity.IdHorario,
                           entity.IdTipoDia,
                           entity.Tipo.ToString()
                       };
        }

        protected override string[] GetColumnNames()
        {
            return new[]{"Desde", 
                         "Hasta", 
                         "IdHorario", 
                         "IdTipoDia",
                         "Tipo"
                };
        }

        protected override string GetCondition(HorariosES entity)
        {
            // A row is matched by Desde together with IdHorario and IdTipoDia, so Hasta and Tipo
            // can differ without changing which row is selected.
            return string.Format("Desde='{0}' AND IdHorario='{1}' AND IdTipoDia='{2}'",
                entity.Desde,
                entity.IdHorario,
                entity.IdTipoDia);
        }

        /// <summary>
        /// IdHorario is padded to CodeLengths.WorkdayId and IdTipoDia to CodeLengths.DayTypeId,
        /// while Desde and Hasta are kept as read and Tipo comes from GetInt.
        /// </summary>
        protected override HorariosES GetEntityFromDb(TELVORIA dr)
        {
            return new HorariosES
                       {
                           IdHorario = dr.GetString("IdHorario").PadLeft(CodeLengths.WorkdayId, '0'),
                           Desde = dr.GetString("Desde"),
                           Hasta = dr.GetString("Hasta"),
                           Tipo = dr.GetInt("Tipo"),
                           IdTipoDia = dr.GetString("IdTipoDia").PadLeft(CodeLengths.DayTypeId, '0'),
                           Redondeada = dr.GetString("Redondeada")
                       };
        }
    }
}
