/*
 * Reads the company's FICHAJES table in full into LiteFichajes objects and optionally filters them
 * in memory. The loader opens a connection through the base GetTELVORIA, maps each row, closes the
 * reader and then throws a RepositoryException if the connection recorded an error.
 */
using CommonData.LiteRepository;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace LiteRepository.Classes.Repository
{
    public class LiteFichajesRepository : LiteGeneralRepository
    {
        public LiteFichajesRepository(BD.DbSettings databaseSettings) : base(databaseSettings) { }

        /// <summary>
        /// An empty table gives an empty list. The predicate only filters rows that have already
        /// been loaded, and Where defers that filtering until enumeration.
        /// </summary>
        public IEnumerable<LiteFichajes> Select(Func<LiteFichajes, bool> predicate = null) => predicate == null ? RetrieveAllLiteFichajesFromDatabase() : RetrieveAllLiteFichajesFromDatabase().Where(predicate);
        IEnumerable<LiteFichajes> RetrieveAllLiteFichajesFromDatabase()
        {
            List<LiteFichajes> fichajes = new List<LiteFichajes>();

            using (BD.TELVORIA nSql = GetTELVORIA())
            {
                string sql = string.Format("SELECT * FROM FICHAJES{0}", nSql.CompanyId);
                nSql.Query(sql);

                while (nSql.Read())
                {
                    // Fecha and Hora are stored as text and converted with the ToDate and
                    // ToTimeSpan extensions. Beyond the access-record columns, this row also
                    // carries TipoFichaje.
                    fichajes.Add(new LiteFichajes()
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
                        Tarjeta = nSql.GetString("Tarjeta"),
                        TipoFichaje = nSql.GetString("TipoFichaje")
                    });
                }

                nSql.CloseReader();

                // The check comes after CloseReader, so a failure anywhere in the read surfaces
                // only here, as a single exception.
                if (nSql.HasErrors)
                    throw new IRepository.Exceptions.RepositoryException(nSql.Err.Description);
            }

            return fichajes;
        }
    }
}
