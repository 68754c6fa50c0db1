/*
 * Reads fingerprint rows for the company's employees from EMPLEADOS_HUELLAS followed by the
 * connection's CompanyId. Each row holds an employee id, a finger number, an algorithm number and
 * a string payload. Select loads every row into a list and then applies the predicate. HasErrors
 * is checked only after the read loop and CloseReader, and a failure throws RepositoryException
 * with the error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.LiteRepository;
using LiteRepository;
using BD;
using System;
using IRepository.Exceptions;
using CommonData.LiteRepositorys;

namespace LiteRepository.Classes.Repository
{
    public class LiteEmpleadosHuellasRepository : LiteGeneralRepository
    {
        #region Constructores
        public LiteEmpleadosHuellasRepository(DbSettings databaseSettings)
        : base(databaseSettings)
        {
        }
        #endregion

        #region Métodos de la Interface
        public IEnumerable<LiteEmpleadosHuellas> Select(Func<LiteEmpleadosHuellas, bool> predicate = null)
        {
            // Returns the fingerprint rows that match the predicate, or all of them when none is given.
            IEnumerable<LiteEmpleadosHuellas> huellas = RetrieveAllLiteEmpleadosHuellasFromDatabase();
            // A filtered result is a deferred Where over the loaded list. The database is read
            // once per Select call, but the predicate runs again on every enumeration.
            return predicate == null ? huellas : huellas.Where(predicate);
        }
        #endregion
        
        #region Métodos privados
        /// <summary>
        /// Recuperar todas las entradas de "Empleados/Huellas" de la base de datos.
        /// Si ocurre cualquier error lanza una excepción.
        /// </summary>        
        private IEnumerable<LiteEmpleadosHuellas> RetrieveAllLiteEmpleadosHuellasFromDatabase()
        {
            List<LiteEmpleadosHuellas> huellas = new List<LiteEmpleadosHuellas>();
            using (TELVORIA database = GetTELVORIA())
            {
    
                string query = $"SELECT * FROM EMPLEADOS_HUELLAS{database.CompanyId}";
                database.Query(query);

                while (database.Read())
                {

                    // Dedo and Algoritmo are read with GetInt, while Cadena and IdEmpleado are
                    // read with GetString.
                    huellas.Add(new LiteEmpleadosHuellas()
                    {
                        Algoritmo = database.GetInt("Algoritmo"),
                        Cadena = database.GetString("Cadena"),
                        Dedo = database.GetInt("Dedo"),
                        IdEmpleado = database.GetString("IdEmpleado"),
                    });
                }
                        
                // Closing the reader before the error check releases it on both paths.
                database.CloseReader();

                if (database.HasErrors)
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }
            return huellas;
        }
        #endregion
    }
}
