/*
 * Maps PerfilesSinAcceso entities to the per-company PERFILES_SIN_ACCESO table through the
 * GeneralRepository hooks: table name, five column names, values to write, a condition matching
 * all five columns, and reading a row back.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using Library.IDB;
using System.Linq.Expressions;
using System.Text;

namespace ProRepository.Classes
{
    public class ProPerfilesSinAccesoRepository : GeneralRepository<PerfilesSinAcceso>
    {
        public ProPerfilesSinAccesoRepository(DbSettings databaseSettings = null)
            : base(databaseSettings)
        {
        }

        /// <summary>
        /// Values follow the order of GetColumnNames, so each index names one column.
        /// </summary>
        protected override string[] GetValuesFromEntity(PerfilesSinAcceso entity)
        {
            return new string[]
            {
                entity.Desde.ToDatabaseString(),
                entity.Hasta.ToDatabaseString(),
                entity.IdPerfil,
                entity.IdTipoDia,
                entity.Publico.ToString()
            };
        }

        /// <summary>
        /// The company id is appended as is, so "01" gives PERFILES_SIN_ACCESO01.
        /// </summary>
        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES_SIN_ACCESO{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Desde",
                "Hasta",
                "IdPerfil",
                "IdTipoDia",
                "Publico"
            };
        }

        protected override string GetCondition(PerfilesSinAcceso entity)
        {
            // Only the two id strings pass through QuoteLiteral; the dates go through
            // ToDatabaseString.
            return string.Format("Desde='{0}' AND Hasta='{1}' AND IdPerfil='{2}' AND IdTipoDia='{3}' AND Publico='{4}'",
                entity.Desde.ToDatabaseString(),
                entity.Hasta.ToDatabaseString(),
                QuoteLiteral(entity.IdPerfil),
                QuoteLiteral(entity.IdTipoDia),
                entity.Publico);
        }

        /// <summary>
        /// Doubles each single quote so the value stays one SQL literal: a'b becomes a''b; null
        /// stays null.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        protected override PerfilesSinAcceso GetEntityFromDb(TELVORIA dr)
        {
            // IdPerfil is left-padded with '0' to CodeLengths.ProfileId characters; a longer id is
            // kept whole.
            return new PerfilesSinAcceso()
            {
                Desde = dr.GetString("Desde").ToDate(),
                Hasta = dr.GetString("Hasta").ToDate(),
                IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                IdTipoDia = string.Empty,
                Publico = dr.GetInt("Publico")
            };
        }
    }
}
