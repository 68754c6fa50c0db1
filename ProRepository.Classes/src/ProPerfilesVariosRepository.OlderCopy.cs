/*
 * Maps miscellaneous profile settings between PerfilesVarios entities and the per-company
 * PERFILES_VARIOS table. Four fields are written in column order, and all four form the match
 * condition. Reading derives AusenciaIncidencia from two columns through GetEventId. That method
 * collapses absence-flagged rows and codes 0001 to 0009 to S004.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using ExtensionMethods;
using IRepository;
using Library.IDB;
using System.Text;

namespace ProRepository.Classes
{
    public class ProPerfilesVariosRepository : GeneralRepository<PerfilesVarios>
    {
        public ProPerfilesVariosRepository(DbSettings databaseSettings = null)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesVarios entity)
        {
            return new string[]
            {
                entity.AsignacionCostes.ToString(),
                entity.AusenciaIncidencia,
                entity.IdPerfil,
                entity.Publico.ToStringExt()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES_VARIOS{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "AsignacionCostes",
                "AusenciaIncidencia",
                "IdPerfil",
                "Publico"
            };
        }

        /// <summary>
        /// AsignacionCostes is an integer inserted as it is. The string fields and the Publico text
        /// have their quotes doubled.
        /// </summary>
        protected override string GetCondition(PerfilesVarios entity)
        {
            return string.Format("AsignacionCostes='{0}' AND AusenciaIncidencia='{1}' AND IdPerfil='{2}' AND Publico='{3}'", entity.AsignacionCostes, QuoteLiteral(entity.AusenciaIncidencia), QuoteLiteral(entity.IdPerfil), QuoteLiteral(entity.Publico.ToStringExt()));
        }

        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// AusenciaAsociar is checked before the code is looked at, so a true flag yields S004
        /// whatever AusenciaIncidencia holds.
        /// </summary>
        protected override PerfilesVarios GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesVarios()
            {
                AsignacionCostes = dr.GetInt("AsignacionCostes"),
                AusenciaIncidencia = GetEventId(dr.GetString("AusenciaIncidencia"), dr.GetBool("AusenciaAsociar")),
                IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                Publico = dr.GetBool("Publico")
            };
        }

        /// <summary>
        /// The absence flag is checked first, then the fixed codes 0001 to 0009, which all map to
        /// S004, then any other non-empty code, which is padded to CodeLengths.EventId. For
        /// example, false with 0003 gives S004, false with 12 gives 12 padded with zeros, and false
        /// with an empty string gives an empty string.
        /// </summary>
        private string GetEventId(string p, bool absence)
        {
            if (absence)
            {
                return "S004";
            }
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
                    return "S004";
                default:
                    // Empty or null codes return an empty string instead of a run of padding
                    // zeros.
                    if (!string.IsNullOrEmpty(p))
                    {
                        return p.PadLeft(CodeLengths.EventId, '0');
                    }
                    return string.Empty;
            }
        }
    }
}
