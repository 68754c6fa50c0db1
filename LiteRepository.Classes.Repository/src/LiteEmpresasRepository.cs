/*
 * Lists the companies from the EMPRESAS table, which has no CompanyId suffix unlike the tables the
 * other repositories read. Every company is therefore returned, whatever company the connection is
 * set to. Select reads the full table into a list and, given a predicate, materializes the
 * filtered result with ToList. Each row maps a code, a description, labels for centre and
 * location, and a BorrarFichajes flag read as a boolean.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonData.LiteRepository;
using LiteRepository;
using BD;
using IRepository.Exceptions;

namespace LiteRepository.Classes.Repository
{
    public class LiteEmpresasRepository : LiteGeneralRepository
    {
        #region Constructores
        public LiteEmpresasRepository(DbSettings databaseSettings)
        : base(databaseSettings)
        {
        }
        #endregion

        #region Métodos de la Interface
        public IEnumerable<LiteEmpresas> Select(Func<LiteEmpresas, bool> predicate = null)
        {            
            // Returns all companies, filtered by the predicate when one is given.
            IEnumerable<LiteEmpresas> empresas = RetrieveAllCompaniesFromDatabase();
            // The filtered result is a list built during this call, so later enumerations do not
            // run the predicate again.
            return predicate == null ? empresas : empresas.Where(predicate).ToList();
        }
        #endregion
        
        #region Métodos privados
        /// <summary>
        /// Recuperar todas las empresas de la base de datos.
        /// Si ocurre algún error, lanza una excepción.
        /// </summary>       
        private IEnumerable<LiteEmpresas> RetrieveAllCompaniesFromDatabase()
        {
            List<LiteEmpresas> empresas = new List<LiteEmpresas>();
            using (TELVORIA database = GetTELVORIA())
            {    
                // The query text is fixed and takes no values, so nothing needs escaping.
                database.Query("SELECT * FROM EMPRESAS");
                while (database.Read())
                {
                    empresas.Add(new LiteEmpresas()
                    {
                        BorrarFichajes = database.GetBool("BorrarFichajes"),
                        Codigo = database.GetString("Codigo"),
                        Descripcion = database.GetString("Descripcion"),
                        EtiquetaCentro = database.GetString("EtiquetaCentro"),
                        EtiquetaUbicacion = database.GetString("EtiquetaUbicacion")
                    });
                }
        
                // Closing the reader before the HasErrors check releases it on both the normal and
                // the throwing path.
                database.CloseReader();

                if (database.HasErrors)
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }

            return empresas;
        }
        #endregion
    }
}
