/*
 * Maps HorarioVariantes entries to the per-company HORARIO_VARIANTES table for GeneralRepository.
 * Each entry is a described variant schedule under a parent schedule. The overrides give the table
 * name, columns, values in column order, a key condition and a reader mapping.
 */
using CommonData.EnterpriseRepository;
using TelneBex.Classes;

using BD;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class HorarioVariantesRepository : GeneralRepository<HorarioVariantes>
    {
        public HorarioVariantesRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(HorarioVariantes entity)
        {
            return new string[]
            {
                entity.Descripcion,
                entity.IdHorario,
                entity.IdHorarioPadre,
                entity.IdVariante
            };
        }

        /// <summary>
        /// Company "01" gives HORARIO_VARIANTES01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"HORARIO_VARIANTES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Descripcion",
                "IdHorario",
                "IdHorarioPadre",
                "IdVariante"
            };
        }

        /// <summary>
        /// The key is the parent schedule plus the variant id. IdHorario and Descripcion can differ
        /// between rows without affecting the match.
        /// </summary>
        protected override string GetCondition(HorarioVariantes entity)
        {
            return $"IdHorarioPadre='{EscapeLiteral(entity.IdHorarioPadre)}' AND IdVariante='{EscapeLiteral(entity.IdVariante)}'";
        }

        /// <summary>
        /// Doubles single quotes, so a'b becomes a''b; null interpolates as empty.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Assigned by column name, so this order need not follow GetColumnNames.
        /// </summary>
        protected override HorarioVariantes GetEntityFromDb(TELVORIA dr)
        {
            return new HorarioVariantes
            {
                IdHorario = dr.GetString("IdHorario"),
                IdHorarioPadre = dr.GetString("IdHorarioPadre"),
                Descripcion = dr.GetString("Descripcion"),
                IdVariante = dr.GetString("IdVariante")
            };
        }
    }
}
