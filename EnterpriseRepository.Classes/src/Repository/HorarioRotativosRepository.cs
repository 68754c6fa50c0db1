/*
 * Maps HorarioRotativos entries, a child schedule with its shift inside a parent schedule, to the
 * per-company HORARIO_ROTATIVOS table for GeneralRepository. The entity property Interrupcion is
 * stored in the column IdInterrupcion, both when writing and when reading.
 */
using BD;
using IRepository;
using CommonData.EnterpriseRepository;
using TelneBex.Classes;

namespace EnterpriseRepository.Classes.Repository
{
    public class HorarioRotativosRepository : GeneralRepository<HorarioRotativos>
    {
        public HorarioRotativosRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Order matches GetColumnNames: Interrupcion sits in the IdInterrupcion slot, and Turno is
        /// written as text.
        /// </summary>
        protected override string[] GetValuesFromEntity(HorarioRotativos entity)
        {
            return new string[]
            {
                entity.IdHorario,
                entity.IdHorarioPadre,
                entity.Interrupcion,
                entity.Turno.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            // Company "01" gives HORARIO_ROTATIVOS01.
            return $"HORARIO_ROTATIVOS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "IdHorario",
                "IdHorarioPadre",
                "IdInterrupcion",
                "Turno"
            };
        }

        /// <summary>
        /// The parent and child schedule pair is the key; Turno and the interruption are not part
        /// of it.
        /// </summary>
        protected override string GetCondition(HorarioRotativos entity)
        {
            return $"IdHorarioPadre='{EscapeLiteral(entity.IdHorarioPadre)}' AND IdHorario='{EscapeLiteral(entity.IdHorario)}'";
        }

        /// <summary>
        /// Doubles single quotes; null interpolates as empty.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Reads the IdInterrupcion column back into Interrupcion, mirroring GetValuesFromEntity.
        /// </summary>
        protected override HorarioRotativos GetEntityFromDb(TELVORIA dr)
        {
            return new HorarioRotativos
            {
                IdHorario = dr.GetString("IdHorario"),
                IdHorarioPadre = dr.GetString("IdHorarioPadre"),
                Interrupcion = dr.GetString("IdInterrupcion"),
                Turno = dr.GetInt("Turno")
            };
        }
    }
}
