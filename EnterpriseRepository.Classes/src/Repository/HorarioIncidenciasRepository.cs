/*
 * Maps HorarioIncidencias rules to the per-company HORARIO_INCIDENCIAS table for
 * GeneralRepository. Each rule ties a schedule and a controlled incidence to an incidence to
 * update. Booleans are written with ToStringExt and read with GetBool. Maximo is an int, and
 * Tiempo stays as text.
 */
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using TelneBex.Classes;

using BD;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class HorarioIncidenciasRepository : GeneralRepository<HorarioIncidencias>
    {
        public HorarioIncidenciasRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        /// <summary>
        /// Values follow the column order of GetColumnNames one for one.
        /// </summary>
        protected override string[] GetValuesFromEntity(HorarioIncidencias entity)
        {
            return new string[]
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

        /// <summary>
        /// Company "01" gives HORARIO_INCIDENCIAS01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return $"HORARIO_INCIDENCIAS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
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

        /// <summary>
        /// The key combines Maximo, the schedule and the controlled incidence. Two rules that
        /// differ only in Maximo are matched separately. Maximo is an int, so it is not escaped.
        /// </summary>
        protected override string GetCondition(HorarioIncidencias entity)
        {
            return $"Maximo='{entity.Maximo}' AND IdHorario='{EscapeLiteral(entity.IdHorario)}' AND IdIncidenciaControlar='{EscapeLiteral(entity.IdIncidenciaControlar)}'";
        }

        /// <summary>
        /// Doubles single quotes inside the literal; null interpolates as an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Fields are assigned by column name, so their order here does not matter.
        /// </summary>
        protected override HorarioIncidencias GetEntityFromDb(TELVORIA dr)
        {
            return new HorarioIncidencias
            {
                ForzarMinimo = dr.GetBool("ForzarMinimo"),
                IdHorario = dr.GetString("IdHorario"),
                IdIncidenciaActualizar = dr.GetString("IdIncidenciaActualizar"),
                IdIncidenciaControlar = dr.GetString("IdIncidenciaControlar"),
                Maximo = dr.GetInt("Maximo"),
                Tiempo = dr.GetString("Tiempo"),
                TiempoReal = dr.GetBool("TiempoReal")
            };
        }
    }
}
