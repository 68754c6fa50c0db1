/*
 * Reads the company's TERMINALES table into LiteTerminales objects, one per row. The loader opens
 * a connection from GetTELVORIA, maps every column, closes the reader and raises a
 * RepositoryException if the connection holds an error. Select applies any predicate only after
 * the full list is built.
 */
using CommonData.LiteRepository;
using ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace LiteRepository.Classes.Repository
{
    public class LiteTerminalesRepository : LiteGeneralRepository
    {
        public LiteTerminalesRepository(BD.DbSettings databaseSettings) : base(databaseSettings) { }

        /// <summary>
        /// Without a predicate the loaded list is returned as is. With one, Where filters it each
        /// time the result is enumerated.
        /// </summary>
        public IEnumerable<LiteTerminales> Select(Func<LiteTerminales, bool> predicate = null) => predicate == null ? RetrieveLiteTerminalesFromDatabase() : RetrieveLiteTerminalesFromDatabase().Where(predicate);
        IEnumerable<LiteTerminales> RetrieveLiteTerminalesFromDatabase()
        {
            List<LiteTerminales> terminales = new List<LiteTerminales>();

            using (BD.TELVORIA nSql = GetTELVORIA())
            {
                // CompanyId is appended to the table name: a CompanyId of 2 gives TERMINALES2.
                string sql = string.Format("SELECT * FROM TERMINALES{0}", nSql.CompanyId);
                nSql.Query(sql);

                while (nSql.Read())
                {
                    // ApplyDST is read as text and converted with the ToBool extension, while
                    // EnablePush, Ethernet and UpdateUsers come straight from GetBool. The stamp
                    // fields, ConexionFecha, ConexionHora and Utc stay as raw strings.
                    terminales.Add(new LiteTerminales()
                    {
                        ABDDay = nSql.GetString("ABDDay"),
                        ABDHour = nSql.GetString("ABDHour"),
                        ABDMonth = nSql.GetString("ABDMonth"),
                        ABDWeek = nSql.GetString("ABDWeek"),
                        AFDDay = nSql.GetString("AFDDay"),
                        AFDHour = nSql.GetString("AFDHour"),
                        AFDMonth = nSql.GetString("AFDMonth"),
                        AFDWeek = nSql.GetString("AFDWeek"),
                        ApplyDST = nSql.GetString("ApplyDST").ToBool(),
                        AttLogStamp = nSql.GetString("AttLogStamp"),
                        AttPhotoStamp = nSql.GetString("AttPhotoStamp"),
                        Codigo = nSql.GetString("Codigo"),
                        ConexionFecha = nSql.GetString("ConexionFecha"),
                        ConexionHora = nSql.GetString("ConexionHora"),
                        Descripcion = nSql.GetString("Descripcion"),
                        EnablePush = nSql.GetBool("EnablePush"),
                        Ethernet = nSql.GetBool("Ethernet"),
                        IP = nSql.GetString("IP"),
                        Modelo = nSql.GetInt("Modelo"),
                        NumeroSerie = nSql.GetString("NumeroSerie"),
                        OpLogStamp = nSql.GetString("OpLogStamp"),
                        Puerto = nSql.GetInt("Puerto"),
                        PushVersion = nSql.GetInt("PushVersion"),
                        UpdateUsers = nSql.GetBool("UpdateUsers"),
                        UserInfoStamp = nSql.GetString("UserInfoStamp"),
                        Utc = nSql.GetString("Utc"),
                        Tipo = nSql.GetInt("Tipo")
                    });
                }

                nSql.CloseReader();

                // The error check runs after every row is read, so any rows already mapped are
                // dropped when it throws.
                if (nSql.HasErrors)
                    throw new IRepository.Exceptions.RepositoryException(nSql.Err.Description);
            }

            return terminales;
        }
    }
}
