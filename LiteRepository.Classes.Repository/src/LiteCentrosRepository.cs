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
    /// <summary>
    /// Read-only repository for the per-company CENTROS table.
    /// </summary>
    public class LiteCentrosRepository : LiteGeneralRepository
    {        

        #region Constructores
        public LiteCentrosRepository(DbSettings databaseSettings)
        : base(databaseSettings)
        {
        }
        #endregion
                
        #region Métodos de interface
        public IEnumerable<LiteCentros> Select(Func<LiteCentros, bool> predicate = null)
        {
            // Returns the work centres matching the predicate, or all of them when none is given.
            // An empty table gives an empty list, not null.
            IEnumerable<LiteCentros> centros = RetrieveLiteCentrosFromDatabase();
            return predicate == null ? centros : centros.Where(predicate).ToList();
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Recuperar la tabla "Centros" de la base.
        /// Si ocurre algún tipo de error, lanza una excepción.
        /// </summary>        
        private IEnumerable<LiteCentros> RetrieveLiteCentrosFromDatabase()
        {   
            List<LiteCentros> centros = new List<LiteCentros>();

            using (TELVORIA database = GetTELVORIA())
            {
                // The company id is appended to the table name, so each company reads its own
                // centres.
                string query = $"SELECT * FROM CENTROS{database.CompanyId}";
                database.Query(query);

                while (database.Read())
                {                    
                    centros.Add(new LiteCentros()
                    {
                        Codigo = database.GetString("Codigo"),
                        Descripcion = database.GetString("Descripcion")
                    });
                }
        
                // Closing happens before the error check, so read errors still release the reader
                // first.
                database.CloseReader();

                if (database.HasErrors)
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }

            return centros;
        }
        #endregion
    }
}
