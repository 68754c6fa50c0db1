/*
 * Loads the company's TERMINALES_SIN_ACCESO table into LiteTerminalesSinAcceso objects. Each row
 * keeps Desde, Hasta and IdTerminal as raw strings. Select returns the full list or filters it in
 * memory with the predicate.
 */
using CommonData.LiteRepository;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LiteRepository.Classes.Repository
{
    public class LiteTerminalesSinAccesoRepository : LiteGeneralRepository
    {
        public LiteTerminalesSinAccesoRepository(BD.DbSettings databaseSettings) : base(databaseSettings) { }

        public IEnumerable<LiteTerminalesSinAcceso> Select(Func<LiteTerminalesSinAcceso, bool> predicate = null) => predicate == null ? RetrieveLiteTerminalesSinAccesoFromDatabase() : RetrieveLiteTerminalesSinAccesoFromDatabase().Where(predicate);
        IEnumerable<LiteTerminalesSinAcceso> RetrieveLiteTerminalesSinAccesoFromDatabase()
        {
            List<LiteTerminalesSinAcceso> terminales = new List<LiteTerminalesSinAcceso>();

            using (BD.TELVORIA nSql = GetTELVORIA())
            {
                // The table name takes the connection's CompanyId as a suffix: a CompanyId of 5
                // gives TERMINALES_SIN_ACCESO5.
                string sql = string.Format("SELECT * FROM TERMINALES_SIN_ACCESO{0}", nSql.CompanyId);
                nSql.Query(sql);

                while (nSql.Read())
                {
                    terminales.Add(new LiteTerminalesSinAcceso()
                    {
                        Desde = nSql.GetString("Desde"),
                        Hasta = nSql.GetString("Hasta"),
                        IdTerminal = nSql.GetString("IdTerminal")
                    });
                }

                nSql.CloseReader();

                // An error recorded during the read becomes a RepositoryException, and the using
                // block still disposes the connection.
                if (nSql.HasErrors)
                    throw new IRepository.Exceptions.RepositoryException(nSql.Err.Description);
            }

            return terminales;
        }
    }
}
