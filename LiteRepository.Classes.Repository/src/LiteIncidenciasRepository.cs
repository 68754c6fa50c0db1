/*
 * Loads the company's INCIDENCIAS table into LiteIncidencias objects. Select runs the private
 * loader, which reads every row through a connection from GetTELVORIA, and then applies any
 * predicate in memory.
 */
using CommonData.LiteRepository;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;


namespace LiteRepository.Classes.Repository
{
    public class LiteIncidenciasRepository : LiteGeneralRepository
    {
        public LiteIncidenciasRepository(BD.DbSettings databaseSettings) : base(databaseSettings) { }

        public IEnumerable<LiteIncidencias> Select(Func<LiteIncidencias, bool> predicate = null) => predicate == null ? RetrieveLiteIncidenciasFromDatabase() : RetrieveLiteIncidenciasFromDatabase().Where(predicate);
        IEnumerable<LiteIncidencias> RetrieveLiteIncidenciasFromDatabase()
        {
            List<LiteIncidencias> incidencias = new List<LiteIncidencias>();

            using (BD.TELVORIA nSql = GetTELVORIA())
            {
                // The table name is built from the connection's CompanyId: a CompanyId of 7 gives
                // INCIDENCIAS7.
                string sql = string.Format("SELECT * FROM INCIDENCIAS{0}", nSql.CompanyId);
                nSql.Query(sql);

                while (nSql.Read())
                {
                    incidencias.Add(new LiteIncidencias()
                    {
                        Apertura = nSql.GetBool("Apertura"),
                        Codigo = nSql.GetString("Codigo"),
                        Descripcion = nSql.GetString("Descripcion"),
                        TipoIncidencia = nSql.GetInt("TipoIncidencia"),
                        Valorada = nSql.GetBool("Valorada")
                    });
                }

                nSql.CloseReader();

                // A recorded error replaces the result with a RepositoryException, and the
                // connection is still disposed.
                if (nSql.HasErrors)
                    throw new IRepository.Exceptions.RepositoryException(nSql.Err.Description);
            }

            return incidencias;
        }
    }
}
