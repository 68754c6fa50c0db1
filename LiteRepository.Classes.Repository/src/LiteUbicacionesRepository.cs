/*
 * Reads the company's UBICACIONES table into LiteUbicaciones objects holding only Codigo and
 * Descripcion. The loader takes a connection from GetTELVORIA, collects every row, closes the
 * reader and throws a RepositoryException on a recorded error.
 */
using CommonData.LiteRepository;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LiteRepository.Classes.Repository
{
    public class LiteUbicacionesRepository : LiteGeneralRepository
    {
        public LiteUbicacionesRepository(BD.DbSettings databaseSettings) : base(databaseSettings) { }

        /// <summary>
        /// Filtering with the predicate happens in memory, after the whole table has been loaded.
        /// </summary>
        public IEnumerable<LiteUbicaciones> Select(Func<LiteUbicaciones, bool> predicate = null) => predicate == null ? RetrieveLiteUbicacionesFromDatabase() : RetrieveLiteUbicacionesFromDatabase().Where(predicate);
        IEnumerable<LiteUbicaciones> RetrieveLiteUbicacionesFromDatabase()
        {
            List<LiteUbicaciones> ubicaciones = new List<LiteUbicaciones>();

            using (BD.TELVORIA nSql = GetTELVORIA())
            {
                string sql = string.Format("SELECT * FROM UBICACIONES{0}", nSql.CompanyId);
                nSql.Query(sql);

                while (nSql.Read())
                {
                    ubicaciones.Add(new LiteUbicaciones()
                    {
                        Codigo = nSql.GetString("Codigo"),
                        Descripcion = nSql.GetString("Descripcion")
                    });
                }

                nSql.CloseReader();

                // The check runs after CloseReader, so one exception covers the entire read.
                if (nSql.HasErrors)
                    throw new IRepository.Exceptions.RepositoryException(nSql.Err.Description);
            }

            return ubicaciones;
        }
    }
}
