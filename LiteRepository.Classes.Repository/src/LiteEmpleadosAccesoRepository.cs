/*
 * Loads employee access rows for the current company from EMPLEADOS_ACCESO followed by the
 * connection's CompanyId. Each row links an employee and a terminal to a group, up to three time
 * slots, an access flag and an integer access type. Select reads the whole table into a list on
 * every call and then filters it in memory. Errors reported by the connection after reading are
 * raised as RepositoryException, and the using block disposes the connection either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.LiteRepository;
using LiteRepository;
using BD;
using System;
using IRepository.Exceptions;

namespace LiteRepository.Classes.Repository
{
    public class LiteEmpleadosAccesoRepository : LiteGeneralRepository
    {
        #region Contructores
        public LiteEmpleadosAccesoRepository(DbSettings databaseSettings)
        : base(databaseSettings)
        {
        }
        #endregion

        #region Métodos de la Interface
        public IEnumerable<LiteEmpleadosAcceso> Select(Func<LiteEmpleadosAcceso, bool> predicate = null)
        {
            // Returns every access row, filtered by the predicate when one is given.
            IEnumerable<LiteEmpleadosAcceso> accesos = RetrieveAllLiteEmpleadosAccesoFromDatabase();
            // A filtered result is materialized with ToList, so the predicate runs once, during
            // this call.
            return predicate == null ? accesos : accesos.Where(predicate).ToList();
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Recuperar todas los accesos a empleados de la base de datos.
        /// </summary>        
        private IEnumerable<LiteEmpleadosAcceso> RetrieveAllLiteEmpleadosAccesoFromDatabase()
        {
            List<LiteEmpleadosAcceso> acceso = new List<LiteEmpleadosAcceso>();
            using (TELVORIA database = GetTELVORIA())
            {

                // With CompanyId 3 the table read is EMPLEADOS_ACCESO3.
                string query = $"SELECT * FROM EMPLEADOS_ACCESO{database.CompanyId}";
                database.Query(query);

                while (database.Read())
                {

                    // TieneAcceso is read with GetBool and TipoAcceso with GetInt; every other
                    // field is copied as a string.
                    acceso.Add(new LiteEmpleadosAcceso()
                    {                        
                        IdEmpleado = database.GetString("IdEmpleado"),
                        IdFranja1 = database.GetString("IdFranja1"),
                        IdFranja2 = database.GetString("IdFranja2"),
                        IdFranja3 = database.GetString("IdFranja3"),
                        IdGrupo = database.GetString("IdGrupo"),
                        IdTerminal = database.GetString("IdTerminal"),
                        TieneAcceso = database.GetBool("TieneAcceso"),
                        TipoAcceso = database.GetInt("TipoAcceso")                        
                    });
                }
                        
                // The reader is closed before errors are checked; on error the rows collected so
                // far are thrown away along with the list.
                database.CloseReader();

                if (database.HasErrors)
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }

            return acceso;
        }
        #endregion
    }
}
