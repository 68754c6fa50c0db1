/*
 * Reads the access groups of the current company from ACCESOS_GRUPOS followed by the connection's
 * CompanyId. Each row holds a code, a description, up to three time-slot ids and a terminal id,
 * all copied as strings. Select loads every row into a list through the private reader method and
 * then applies the caller's predicate in memory. Database errors are raised as RepositoryException
 * after the reader has been closed.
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
    public class LiteAccesosGruposRepository : LiteGeneralRepository
    {
        #region Constructores
        public LiteAccesosGruposRepository(DbSettings databaseSettings)
        : base(databaseSettings)
        {
        }
        #endregion

        #region Repository methods
        /// <summary>
        /// The result is a deferred Where even when no predicate is given. The table is read during
        /// this call, but the filter runs again each time the result is enumerated.
        /// </summary>
        public IEnumerable<LiteAccesosGrupos> Select(Func<LiteAccesosGrupos, bool> predicate = null)
        {
            // Returns the groups of the company that match the predicate, or all of them when none is given.
            return RetrieveAllAccessGroupsFromDatabase().Where(predicate ?? (_ => true));
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Recuperar la tabla "ACCESOS_GRUPOS" de la base de datos.
        /// </summary>
        private IEnumerable<LiteAccesosGrupos> RetrieveAllAccessGroupsFromDatabase()
        {
            List<LiteAccesosGrupos> accessGroups = new List<LiteAccesosGrupos>();

            using (TELVORIA database = GetTELVORIA())
            {
                // With CompanyId 3 this reads ACCESOS_GRUPOS3.
                string query = $"SELECT * FROM ACCESOS_GRUPOS{database.CompanyId}";
                database.Query(query);

                while (database.Read())
                {                    
                    accessGroups.Add(new LiteAccesosGrupos()
                    {
                        Codigo = database.GetString("Codigo"),
                        Descripcion = database.GetString("Descripcion"),
                        IdFranja1 = database.GetString("IdFranja1"),
                        IdFranja2 = database.GetString("IdFranja2"),
                        IdFranja3 = database.GetString("IdFranja3"),
                        IdTerminal = database.GetString("IdTerminal")
                    });
                }
        
                // The reader is closed before the error check, so the throw leaves no open reader;
                // rows gathered so far are dropped.
                database.CloseReader();

                if (database.HasErrors)
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }

            return accessGroups;
        }
        #endregion
    }
}
