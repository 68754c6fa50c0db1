/*
 * Loads the current company's employee table, EMPLEADOS followed by the connection's CompanyId,
 * into LiteEmpleados objects. Select always reads the full table and, when a predicate is given,
 * filters it in memory with a deferred Where. Most columns are copied as strings. Privilegios and
 * TipoCorte are read as ints, Foto goes through GetFotoBase64, and Nacimiento is converted from
 * its string with the ToDate extension. A database error found after the read loop raises
 * RepositoryException once the reader is closed.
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
    public class LiteEmpleadosRepository : LiteGeneralRepository
    {        

        #region Constructores
        public LiteEmpleadosRepository(DbSettings databaseSettings)
        : base(databaseSettings)
        {
        }
        #endregion

        #region Métodos de la Interface
        public IEnumerable<LiteEmpleados> Select(Func<LiteEmpleados, bool> predicate = null)
        {
            // Returns the employees matching the predicate, or all of them when none is given.
            IEnumerable<LiteEmpleados> empleados = RetrieveLiteEmpleadosFromDatabase();
            // There is no ToList, so the predicate runs each time the caller enumerates; the set
            // of rows is fixed when Select returns.
            return predicate == null ? empleados : empleados.Where(predicate);
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Recuperar la tabla "Empleado" de la base de datos.
        /// Si ocurre cualquier error lanza una excepción.
        /// </summary>        
        private IEnumerable<LiteEmpleados> RetrieveLiteEmpleadosFromDatabase()
        {
            List<LiteEmpleados> empleados = new List<LiteEmpleados>();
            using (TELVORIA database = GetTELVORIA())
            {

                // With CompanyId 3 the table read is EMPLEADOS3.
                string query = $"SELECT * FROM EMPLEADOS{database.CompanyId}";
                database.Query(query);

                while (database.Read())
                {
                    // How an empty or malformed Nacimiento string is handled is decided by ToDate
                    // in ExtensionMethods, not here. Likewise, the form of Foto is whatever
                    // GetFotoBase64 returns.
                    empleados.Add(new LiteEmpleados()
                    {
                        Alias = database.GetString("Alias"),
                        Apellidos = database.GetString("Apellidos"),
                        Codigo = database.GetString("Codigo"),
                        CP = database.GetString("CP"),
                        Direccion = database.GetString("Direccion"),
                        DNI = database.GetString("DNI"),
                        Foto = database.GetFotoBase64("Foto"),
                        HoraCorte = database.GetString("HoraCorte"),
                        IdCentro = database.GetString("IdCentro"),
                        IdUbicacion = database.GetString("IdUbicacion"),
                        Mail = database.GetString("Mail"),
                        Movil = database.GetString("Movil"),
                        Nacimiento = database.GetString("Nacimiento").ToDate(),
                        Nombre = database.GetString("Nombre"),
                        Password = database.GetString("Password"),
                        Poblacion = database.GetString("Poblacion"),
                        Privilegios = database.GetInt("Privilegios"),
                        Provincia = database.GetString("Provincia"),
                        Tarjeta = database.GetString("Tarjeta"),
                        Telefono = database.GetString("Telefono"),
                        TipoCorte = database.GetInt("TipoCorte")
                    });
                }

                // The reader is closed before HasErrors is checked, so an error still releases it;
                // partial rows are discarded with the list.
                database.CloseReader();

                if (database.HasErrors)
                {                    
                    throw new RepositoryException(database.Err.Description);
                }
            }

            return empleados;
        }
        #endregion
    }
}
