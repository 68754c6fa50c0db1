/*
 * Maps HorarioRotativos entities to the per-company HORARIO_ROTATIVOS table for GeneralRepository,
 * supplying the table name, columns, values, row condition and row reader. Turno is an integer
 * written with ToString, and the other three values are written as held.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProHorarioRotativosRepository : GeneralRepository<HorarioRotativos>
    {
        public ProHorarioRotativosRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(HorarioRotativos entity)
        {
            return new[]
                       {
                           entity.IdHorario,
                           entity.IdHorarioPadre,
                           entity.Interrupcion,
                           entity.Turno.ToString()
                       };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("HORARIO_ROTATIVOS{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new[]
                       {
                           "IdHorario",
                           "IdHorarioPadre",
                           "Interrupcion",
                           "Turno"
                       };
        }

        protected override string GetCondition(HorarioRotativos entity)
        {
            // A row is found by IdHorarioPadre and IdHorario together, and Interrupcion and Turno
            // are not compared.
            return string.Format("IdHorarioPadre='{0}' AND IdHorario='{1}'",
                entity.IdHorarioPadre,
                entity.IdHorario);
        }

        /// <summary>
        /// Both Horario codes are padded to CodeLengths.WorkdayId and Interrupcion to
        /// CodeLengths.Breaks. PadLeft only lengthens, so longer values are left as read, and Turno
        /// comes from GetInt.
        /// </summary>
        protected override HorarioRotativos GetEntityFromDb(TELVORIA dr)
        {
            return new HorarioRotativos
                       {
                           IdHorario = dr.GetString("IdHorario").PadLeft(CodeLengths.WorkdayId, '0'),
                           IdHorarioPadre = dr.GetString("IdHorarioPadre").PadLeft(CodeLengths.WorkdayId, '0'),
                           Interrupcion = dr.GetString("IdInterrupcion").PadLeft(CodeLengths.Breaks, '0'),
                           Turno = dr.GetInt("Turno")
                       };
        }
    }
}
