/*
 * Reads the current company's periods in which an employee has no access, from
 * EMPLEADOS_SIN_ACCESO followed by the connection's CompanyId. The private reader fills a list
 * with IdEmpleado plus Desde and Hasta dates, converted from strings through ToDate. Select then
 * filters that list with the caller's predicate. Errors are checked after the reader is closed and
 * raised as RepositoryException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.LiteRepository;
using LiteRepository;
using BD;
using System;
using IRepository.Exceptions;
using ExtensionMethods;

namespace LiteRepository.Classes.Repository
{
    public class LiteEmpleadosSinAccesoRepository : LiteGeneralRepository
    {
        #region Constructores
        public LiteEmpleadosSinAccesoRepository(DbSettings databaseSettings)
        : base(databaseSettings)
        {
        }
        #endregion

        #region Métodos del Repositorio
        public IEnumerable<LiteEmpleadosSinAcceso> Select(Func<LiteEmpleadosSinAcceso, bool> predicate = null)
        {
            // Returns the no-access periods that match the predicate, or all of them when none is given.
            IEnumerable<LiteEmpleadosSinAcceso> noAcceso = RetrieveAllLiteEmpleadosSinAccesoFromDatabase();
            // With a predicate the result is a lazy Where over the loaded list, evaluated again on
            // each enumeration.
            return predicate == null ? noAcceso : noAcceso.Where(predicate);
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Recuperar todos los empleados sin acceso de la base de datos.
        /// Si ocurre algún error, lanza una excepción.
        /// </summary>        
        private IEnumerable<LiteEmpleadosSinAcceso> RetrieveAllLiteEmpleadosSinAccesoFromDatabase()
        {
            List<LiteEmpleadosSinAcceso> noAcceso = new List<LiteEmpleadosSinAcceso>();
            using (TELVORIA database = GetTELVORIA())
            {
                // With CompanyId 3 the table read is EMPLEADOS_SIN_ACCESO3.
                string query = $"SELECT * FROM EMPLEADOS_SIN_ACCESO{database.CompanyId}";
                database.Query(query);

                while (database.Read())
                {
                    // Desde and Hasta are each converted separately with ToDate, so their date
                    // parsing rules live in that extension.
                    noAcceso.Add(new LiteEmpleadosSinAcceso()
                    {
                        Desde = database.GetString("Desde").ToDate(),
                        Hasta = database.GetString("Hasta").ToDate(),
                        IdEmpleado = database.GetString("IdEmpleado")                        
                    });
                }
        
                // The reader is closed before the error check, so the throwing path also releases
                // it.
                database.CloseReader();

                if (database.HasErrors)
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }

            return noAcceso;
        }
        #endregion
    }
}
