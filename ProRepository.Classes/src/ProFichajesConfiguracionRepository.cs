/*
 * Maps the clocking settings kept in the company-suffixed CONFIGURACION_FICHAJES table, where
 * every setting is an integer column. The entity's six fields are written as their ToString text
 * in column order and read back with GetInt. The property RedondearManual pairs with the column
 * RedondearManuales, so the name differs between entity and table.
 */
using BD;
using CommonData.ProRepository;
using IRepository;

namespace ProRepository.Classes
{
    public class ProFichajesConfiguracionRepository : GeneralRepository<ProFichajesConfiguracion>
    {
        /// <summary>
        /// Settings may be omitted, in which case null is handed to the base constructor.
        /// </summary>
        public ProFichajesConfiguracionRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(ProFichajesConfiguracion entity)
        {
            return new string[]
            {
                entity.BorrarFichajes.ToString(),
                entity.RedondearIncidencia.ToString(),
                entity.RedondearManual.ToString(),
                entity.TiempoMaximo.ToString(),
                entity.TiempoMinimo.ToString(),
                entity.TiempoMinimoIncidencia.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"CONFIGURACION_FICHAJES{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[] { "BorrarFichajes", "RedondearIncidencia", "RedondearManuales", "TiempoMaximo", "TiempoMinimo", "TiempoMinimoIncidencia" };
        }

        /// <summary>
        /// The table holds a single row, so it has no key.
        /// </summary>
        protected override string GetCondition(ProFichajesConfiguracion entity)
        {
            // The condition is always true, so it matches every row of the table.
            return "1=1";
        }

        protected override ProFichajesConfiguracion GetEntityFromDb(TELVORIA dr)
        {

            return new ProFichajesConfiguracion
            {
                BorrarFichajes = dr.GetInt("BorrarFichajes"),
                RedondearIncidencia = dr.GetInt("RedondearIncidencia"),
                RedondearManual = dr.GetInt("RedondearManuales"),
                TiempoMaximo = dr.GetInt("TiempoMaximo"),
                TiempoMinimo = dr.GetInt("TiempoMinimo"),
                TiempoMinimoIncidencia = dr.GetInt("TiempoMinimoIncidencia")
            };
        }
    }
}
