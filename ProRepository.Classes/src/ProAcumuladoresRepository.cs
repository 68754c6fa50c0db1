/*
 * Reads Acumuladores entities from the company-suffixed ACUMULADORES table and builds the WHERE
 * text that picks one row by Codigo. On read, GetIdAcum rewrites the codes 0001 to 0009 to an
 * S-prefixed form and zero-pads every other code to CodeLengths.EventId.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using System;
using System.Runtime.Remoting.Messaging;
using System.Text;

namespace ProRepository.Classes
{
    public class ProAcumuladoresRepository : GeneralRepository<Acumuladores>
    {
        public ProAcumuladoresRepository(DbSettings databaseSettings) : base(databaseSettings)
        {
        }

        protected override string GetTableName(string companyId)
        {
            return $"ACUMULADORES{companyId}";
        }

        protected override string[] GetValuesFromEntity(Acumuladores entity)
        {
            throw new NotImplementedException();
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Codigo",
                "Descripcion"
            };
        }

        /// <summary>
        /// The code is quoted as a string literal after EscapeLiteral doubles its quotes. A null
        /// Codigo interpolates as empty text, giving Codigo=''.
        /// </summary>
        protected override string GetCondition(Acumuladores entity)
        {
            return $"Codigo='{EscapeLiteral(entity.Codigo)}'";
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one SQL string literal: O'Neil
        /// becomes O''Neil. A null value comes back as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override Acumuladores GetEntityFromDb(TELVORIA dr)
        {
            return new Acumuladores
            {
                Codigo = GetIdAcum(dr.GetString("Codigo")), 
                Descripcion = dr.GetString("Descripcion")
            };
        }

        /// <summary>
        /// Each of the nine listed codes keeps its last three characters behind an S: "0003"
        /// becomes "S003". A code not in the list, such as "12", takes the default branch and is
        /// left-padded with '0' to CodeLengths.EventId. Matching is exact, so "3" or "003" are
        /// padded rather than rewritten.
        /// </summary>
        private string GetIdAcum(string p)
        {
            switch (p)
            {
                case "0001":
                case "0002":
                case "0003":
                case "0004":
                case "0005":
                case "0006":
                case "0007":
                case "0008":
                case "0009":
                    return $"S{p.Substring(1)}";
                default:
                    return p.PadLeft(CodeLengths.EventId, '0');
            }
        }
    }
}
