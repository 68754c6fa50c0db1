/*
 * Reads, inserts and deletes access time-slot rows in a per-company ACCESOS_FRANJAS table, whose
 * name is built by appending the connection's CompanyId. Every operation opens its own TELVORIA
 * connection through GetTELVORIA inside a using block. Any database error becomes a
 * RepositoryException carrying the error description. Select loads the whole table and filters in
 * memory. Add first counts rows with the same Codigo and inserts only when there are none, while
 * Delete removes rows matching both IdTerminal and Codigo.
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
    /// <summary>
    /// Keeps no state between calls other than the fixed column list, so each operation stands on
    /// its own with a fresh connection.
    /// </summary>
    public class LiteAccesosFranjasRepository : LiteGeneralRepository
    {
        #region Propiedades       
        /// <summary>
        /// Columnas de base de datos necesarios para el método INSERT 
        /// </summary>
        private string[] m_databaseColumns =
        {
            "Codigo",
            "Descripcion",
            "Desde1",
            "Desde2",
            "Desde3",
            "Desde4",
            "Desde5",
            "Desde6",
            "Desde7",
            "Hasta1",
            "Hasta2",
            "Hasta3",
            "Hasta4",
            "Hasta5",
            "Hasta6",
            "Hasta7",
            "IdTerminal",
            "Sin1",
            "Sin2",
            "Sin3",
            "Sin4",
            "Sin5",
            "Sin6",
            "Sin7"
        };
        #endregion

        #region Constructores
        /// <summary>
        /// Only forwards the settings to the base class; connections are opened later, one per
        /// operation, through GetTELVORIA.
        /// </summary>
        public LiteAccesosFranjasRepository(DbSettings databaseSettings)
        : base(databaseSettings)
        {
        }
        #endregion

        #region Métodos de la Interface
        /// <summary>
        /// Returns the rows of the company's table that match the predicate, or every row when it is
        /// null, read fresh from the database on each call.
        /// </summary>
        public IEnumerable<LiteAccesosFranjas> Select(Func<LiteAccesosFranjas, bool> predicate = null)
        {
            // The full table is read before any filtering, so a predicate never narrows the SQL
            // and every call reads every row of the company's table.
            IEnumerable<LiteAccesosFranjas> accessTimeSlots = RetrieveAllAccessTimeSlotsFromDb();
            // Without a predicate the loaded list itself is returned; with one, ToList runs the
            // filter at once, so later enumerations do not call the predicate again. No match
            // gives an empty list, never null.
            return (predicate == null) ? accessTimeSlots : accessTimeSlots.Where(predicate).ToList();
        }

        /// <summary>
        /// Inserts the slot only when its Codigo is absent from the company's table; an existing
        /// Codigo makes the call return without doing anything, even if IdTerminal differs, because
        /// the check ignores IdTerminal.
        /// </summary>
        public void Add(LiteAccesosFranjas entity)
        {
            // The existence check and the insert each open their own connection, one after the
            // other.
            if (!AccessTimeSlotExistsInDatabase(entity)) {
                AddNewAccessTimeSlotToDatabase(entity);
            }           
        }

        /// <summary>
        /// Removes the rows whose IdTerminal and Codigo both equal the entity's; the other fields
        /// play no part, and a failed statement raises RepositoryException.
        /// </summary>
        public void Delete(LiteAccesosFranjas entity)
        {
            DeleteAccessTimeSlotFromDatabase(entity);
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Recuperar la tabla "ACCESOS_FRANJAS" de la base de datos
        /// </summary>
        private IEnumerable<LiteAccesosFranjas> RetrieveAllAccessTimeSlotsFromDb()
        {
            // Rows are copied into this list before the connection is disposed, so callers never
            // enumerate an open reader.
            List<LiteAccesosFranjas> accessTimeSlots = new List<LiteAccesosFranjas>();

            // The using block disposes the connection on the normal path and when the
            // RepositoryException below is thrown.
            using (TELVORIA database = GetTELVORIA())
            {
                // Each company has its own table; with CompanyId 3 the query reads
                // ACCESOS_FRANJAS3.
                string query = $"SELECT * FROM ACCESOS_FRANJAS{database.CompanyId}";
                database.Query(query);

                // The loop ends when Read returns false; errors are checked once, after the loop,
                // through HasErrors.
                while (database.Read())
                {

                    // The seven Desde, Hasta and Sin columns map one to one onto the entity; Desde
                    // and Hasta stay strings, only the Sin columns are read as booleans.
                    accessTimeSlots.Add(new LiteAccesosFranjas()
                    {
                        Codigo = database.GetString("Codigo"),
                        Descripcion = database.GetString("Descripcion"),
                        Desde1 = database.GetString("Desde1"),
                        Desde2 = database.GetString("Desde2"),
                        Desde3 = database.GetString("Desde3"),
                        Desde4 = database.GetString("Desde4"),
                        Desde5 = database.GetString("Desde5"),
                        Desde6 = database.GetString("Desde6"),
                        Desde7 = database.GetString("Desde7"),
                        Hasta1 = database.GetString("Hasta1"),
                        Hasta2 = database.GetString("Hasta2"),
                        Hasta3 = database.GetString("Hasta3"),
                        Hasta4 = database.GetString("Hasta4"),
                        Hasta5 = database.GetString("Hasta5"),
                        Hasta6 = database.GetString("Hasta6"),
                        Hasta7 = database.GetString("Hasta7"),
                        IdTerminal = database.GetString("IdTerminal"),
                        Sin1 = database.GetBool("Sin1"),
                        Sin2 = database.GetBool("Sin2"),
                        Sin3 = database.GetBool("Sin3"),
                        Sin4 = database.GetBool("Sin4"),
                        Sin5 = database.GetBool("Sin5"),
                        Sin6 = database.GetBool("Sin6"),
                        Sin7 = database.GetBool("Sin7")                                                
                    });
                }
                        
                // The reader is closed before the error check, so it is released on the throwing
                // path too; rows already gathered are discarded with the list when the exception
                // is thrown.
                database.CloseReader();

                if (database.HasErrors)
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }

            return accessTimeSlots;
        }

        /// <summary>
        /// Añadir una nueva franja a la base de datos.
        /// </summary>
        /// <param name="entity">Entidad a añadir.</param>
        private void AddNewAccessTimeSlotToDatabase(LiteAccesosFranjas entity)
        {
            using (TELVORIA database = GetTELVORIA())
            {
                // These 24 values must keep the same order as m_databaseColumns, because the two
                // arrays are handed to Save side by side and position i of one belongs to position
                // i of the other. Moving or adding an entry in only one array would write values
                // under the wrong columns.
                string[] databaseValues = new string[]
                {
                    entity.Codigo,
                    entity.Descripcion,
                    entity.Desde1,
                    entity.Desde2,
                    entity.Desde3,
                    entity.Desde4,
                    entity.Desde5,
                    entity.Desde6,
                    entity.Desde7,
                    entity.Hasta1,
                    entity.Hasta2,
                    entity.Hasta3,
                    entity.Hasta4,
                    entity.Hasta5,
                    entity.Hasta6,
                    entity.Hasta7,
                    entity.IdTerminal,
                    entity.Sin1.ToStringExt(),
                    entity.Sin2.ToStringExt(),
                    entity.Sin3.ToStringExt(),
                    entity.Sin4.ToStringExt(),
                    entity.Sin5.ToStringExt(),
                    entity.Sin6.ToStringExt(),
                    entity.Sin7.ToStringExt()
                };

                // Built the same way as in the queries, so inserts land in the same per-company
                // table that Select reads.
                string tableName = $"ACCESOS_FRANJAS{database.CompanyId}";

                // A false return from Save is the only failure signal checked here, and it is
                // turned into a RepositoryException.
                if (!database.Save(tableName, m_databaseColumns, databaseValues))
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }
        }

        /// <summary>
        /// Comprueba si existe cierta entidad en la misma tabla de la base de datos.
        /// </summary>
        /// <param name="entity">Entidad a comprobar.</param>
        private bool AccessTimeSlotExistsInDatabase(LiteAccesosFranjas entity)
        {
            using (TELVORIA database = GetTELVORIA())
            {
                // Only Codigo is compared, so a slot with this code on any terminal counts as
                // existing. A null Codigo interpolates as an empty string, so the query then looks
                // for Codigo=''.
                string query = $"SELECT COUNT(*) FROM ACCESOS_FRANJAS{database.CompanyId} WHERE Codigo='{EscapeSqlValue(entity.Codigo)}'";
                long numberOfAccessTimeSlots = database.Scalar(query);

                // Scalar returning -1 is treated as the failure marker; a real COUNT is never
                // negative, so the two cannot be confused.
                if (numberOfAccessTimeSlots == -1)
                {
                    throw new RepositoryException(database.Err.Description);
                }

                // Any count above zero, including a table that already holds several rows with
                // this code, means the slot exists.
                return (numberOfAccessTimeSlots == 0) ?
                    false : true;                
            }
        }

        /// <summary>
        /// Eliminar franja específica de la base de datos.
        /// </summary>
        /// <param name="entity">Franja a eliminar.</param>
        private void DeleteAccessTimeSlotFromDatabase(LiteAccesosFranjas entity)
        {
            using (TELVORIA database = GetTELVORIA())
            {
                // Both keys go through EscapeSqlValue; a null key becomes '' in the text and is
                // compared against an empty string.
                string query = $"DELETE FROM ACCESOS_FRANJAS{database.CompanyId} WHERE IdTerminal='{EscapeSqlValue(entity.IdTerminal)}' AND Codigo='{EscapeSqlValue(entity.Codigo)}'";

                // A false return from NonQuery is turned into a RepositoryException.
                if (!database.NonQuery(query))
                {
                    throw new RepositoryException(database.Err.Description);
                }
            }
        }

        /// <summary>
        /// Duplica las comillas simples para poder incluir el valor en una consulta.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, for example
            // a'b becomes a''b; null stays null through the ?. operator instead of throwing.
            return value?.Replace("'", "''");
        }
        #endregion        
    }
}
