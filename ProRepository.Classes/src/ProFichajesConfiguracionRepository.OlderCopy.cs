/*
 * Maps clocking configuration between ProFichajesConfiguracion and the per-company
 * CONFIGURACION_FICHAJES table. Six integer settings are written as strings and read back with
 * GetInt.
 */
using BD;
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using IRepository;
using Library.IDB;
using System.Linq.Expressions;

namespace ProRepository.Classes
{
    public class ProFichajesConfiguracionRepository : GeneralRepository<ProFichajesConfiguracion>, IRepository<ProFichajesConfiguracion>
    {
        /// <summary>
        /// databaseSettings defaults to null and is passed to the base constructor as given.
        /// </summary>
        public ProFichajesConfiguracionRepository(DbSettings databaseSettings = null)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// Positions line up with GetColumnNames. RedondearManual is the one property whose column
        /// name differs: it is stored as RedondearManuales.
        /// </summary>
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
            return string.Format("CONFIGURACION_FICHAJES{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "BorrarFichajes",
                "RedondearIncidencia",
                "RedondearManuales",
                "TiempoMaximo",
                "TiempoMinimo",
                "TiempoMinimoIncidencia"
            };
        }

        /// <summary>
        /// Each setting is read as an int from its matching column, with RedondearManuales feeding
        /// RedondearManual. No code padding is applied.
        /// </summary>
        protected override ProFichajesConfiguracion GetEntityFromDb(TELVORIA dr)
        {
            return new ProFichajesConfiguracion()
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
