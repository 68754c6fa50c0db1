/*
 * Maps profiles between Perfiles entities and the per-company PERFILES table. Codigo and
 * Descripcion are written in column order, rows are matched by Codigo, and the code is read back
 * zero-padded to CodeLengths.ProfileId.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;
using Library.IDB;
using System.Text;

namespace ProRepository.Classes
{
    public class ProPerfilesRepository : GeneralRepository<Perfiles>
    {
        public ProPerfilesRepository(DbSettings databaseSettings)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(Perfiles entity)
        {
            return new string[]
            {
                entity.Codigo,
                entity.Descripcion
            };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES{0}", companyId);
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
        /// Quotes in Codigo are doubled so it fits inside the quoted literal, e.g. a'b becomes
        /// a''b.
        /// </summary>
        protected override string GetCondition(Perfiles entity)
        {
            return string.Format("Codigo='{0}'", QuoteLiteral(entity.Codigo));
        }

        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Descripcion is copied as stored. Only Codigo is padded, and a code already at or past
        /// ProfileId length is left unchanged.
        /// </summary>
        protected override Perfiles GetEntityFromDb(TELVORIA dr)
        {
            return new Perfiles()
            {
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.ProfileId, '0'),
                Descripcion = dr.GetString("Descripcion")
            };
        }
    }
}
