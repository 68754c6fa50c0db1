/*
 * Maps Centros entities to and from the company-suffixed CENTROS table through two matching arrays
 * of column names and values, and selects one row by its Codigo.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;
using System.Text;

namespace ProRepository.Classes
{
    public class ProCentrosRepository : GeneralRepository<Centros>
    {
        public ProCentrosRepository(DbSettings databaseSettings):base(databaseSettings)
        {
        }

        /// <summary>
        /// Values are listed in the same order as the names in GetColumnNames, so the two arrays
        /// pair up by index.
        /// </summary>
        protected override string[] GetValuesFromEntity(Centros entity)
        {
            return new string[]
            {
                entity.Codigo, entity.Descripcion
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"CENTROS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Codigo", "Descripcion"
            };
        }

        /// <summary>
        /// Codigo is escaped by EscapeLiteral and quoted, so a code holding a quote cannot end the
        /// literal early.
        /// </summary>
        protected override string GetCondition(Centros entity)
        {
            return $"Codigo='{EscapeLiteral(entity.Codigo)}'";
        }

        private static string EscapeLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Codigo is zero-padded to CodeLengths.CenterId, the same width used for IdCentro in the
        /// employee and access repositories, so those values compare equal.
        /// </summary>
        protected override Centros GetEntityFromDb(TELVORIA dr)
        {
            return new Centros
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.CenterId, '0'),
                Descripcion = dr.GetString("Descripcion")
            };
        }
    }
}
