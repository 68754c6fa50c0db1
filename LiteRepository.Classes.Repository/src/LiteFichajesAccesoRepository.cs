/*
 * Loads every row of the company's FICHAJES_ACCESO table as LiteFichajesAcceso objects. Select
 * calls the private loader, which opens a connection through the base GetTELVORIA, reads each row
 * into a list and closes the reader, and only then turns a recorded error into a
 * RepositoryException.
 */
using CommonData.LiteRepository;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace LiteRepository.Classes.Repository
{
    public class LiteFichajesAccesoRepository : LiteGeneralRepository
    {
        public LiteFichajesAccesoRepository(BD.DbSettings databaseSettings) : base(databaseSettings) { }

        /// <summary>
        /// The whole table is read as soon as Select runs. A predicate is applied afterwards,
        /// lazily, by Where while the caller enumerates, so it never narrows the SQL.
        /// </summary>
        public IEnumerable<LiteFichajesAcceso> Select(Func<LiteFichajesAcceso, bool> predicate = null) => predicate == null ? RetrieveAllLiteFichajesAccesoFromDatabase() : RetrieveAllLiteFichajesAccesoFromDatabase().Where(predicate);
        IEnumerable<LiteFichajesAcceso> RetrieveAllLiteFichajesAccesoFromDatabase()
        {
            List<LiteFichajesAcceso> fichajes = new List<LiteFichajesAcceso>();

            using (BD.TELVORIA nSql = GetTELVORIA())
            {
                // The connection's CompanyId is appended to the table name: a CompanyId of 3 gives
                // FICHAJES_ACCESO3.
                string sql = string.Format("SELECT * FROM FICHAJES_ACCESO{0}", nSql.CompanyId);
                nSql.Query(sql);

                while (nSql.Read())
                {
                    fichajes.Add(new LiteFichajesAcceso()
                    {
                        Denegado = nSql.GetBool("Denegado"),
                        Fecha = nSql.GetString("Fecha").ToDate(),
                        Hora = nSql.GetString("Hora").ToTimeSpan(),
                        IdCentro = nSql.GetString("IdCentro"),
                        IdEmpleado = nSql.GetString("IdEmpleado"),
                        IdIncidencia = nSql.GetString("IdIncidencia"),
                        IdTerminal = nSql.GetString("IdTerminal"),
                        IdUbicacion = nSql.GetString("IdUbicacion"),
                        Movimiento = nSql.GetInt("Movimiento"),
                        Tarjeta = nSql.GetString("Tarjeta")
                    });
                }

                nSql.CloseReader();

                // Errors are checked once, after the read loop. On error the partly filled list is
                // discarded, and the using block still disposes the connection.
                if (nSql.HasErrors)
                    throw new IRepository.Exceptions.RepositoryException(nSql.Err.Description);
            }

            return fichajes;
        }
    }
}
