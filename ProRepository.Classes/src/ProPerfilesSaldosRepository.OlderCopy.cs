/*
 * Maps profile balance limits between PerfilesSaldos entities and the per-company PERFILES_SALDOS
 * table. Seven fields are written in column order, and a row is matched on all seven of them.
 * Reading leaves Anho empty, zero-pads the profile id and rewrites accumulator codes through
 * GetIdAcum. That rewrite is the same one used for incidence-accumulator links.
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
    public class ProPerfilesSaldosRepository : GeneralRepository<PerfilesSaldos>
    {
        /// <summary>
        /// Settings default to null and go to the base constructor unchanged.
        /// </summary>
        public ProPerfilesSaldosRepository(DbSettings databaseSettings = null)
            : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesSaldos entity)
        {
            return new string[]
            {
                entity.Anho,
                entity.IdAcumulador,
                entity.IdPerfil,
                entity.Periodo.ToString(),
                entity.Publico.ToStringExt(),
                entity.TiempoPermitido.ToString(),
                entity.VecesPermitidas.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return string.Format("PERFILES_SALDOS{0}", companyId);
        }

        protected override string[] GetColumnNames()
        {
            return new string[]
            {
                "Anho",
                "IdAcumulador",
                "IdPerfil",
                "Periodo",
                "Publico",
                "TiempoPermitido",
                "VecesPermitidas"
            };
        }

        /// <summary>
        /// Every column takes part in the match, so changing any field, including TiempoPermitido
        /// or VecesPermitidas, changes which row the condition selects. Integers are written
        /// without quoting. The string fields, including the Publico text from ToStringExt, have
        /// their quotes doubled.
        /// </summary>
        protected override string GetCondition(PerfilesSaldos entity)
        {
            return string.Format("Anho='{0}' AND IdAcumulador='{1}' AND IdPerfil='{2}' AND Periodo='{3}' AND Publico='{4}' AND TiempoPermitido='{5}' AND VecesPermitidas='{6}'",
                QuoteLiteral(entity.Anho),
                QuoteLiteral(entity.IdAcumulador),
                QuoteLiteral(entity.IdPerfil),
                entity.Periodo,
                QuoteLiteral(entity.Publico.ToStringExt()),
                entity.TiempoPermitido,
                entity.VecesPermitidas);
        }

        private static string QuoteLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Anho is not read and is always empty. Publico comes from GetBool, and IdPerfil is padded
        /// to CodeLengths.ProfileId.
        /// </summary>
        protected override PerfilesSaldos GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesSaldos()
            {
                Anho = string.Empty,
                IdPerfil = dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId, '0'),
                IdAcumulador = GetIdAcum(dr.GetString("IdAcumulador")),
                Periodo = dr.GetInt("Periodo"),
                TiempoPermitido = dr.GetInt("TiempoPermitido"),
                VecesPermitidas = dr.GetInt("VecesPermitidas"),
                Publico = dr.GetBool("Publico")
            };
        }

        /// <summary>
        /// Codes 0001 to 0009 become S001 to S009. Anything else, e.g. 0015, is left-padded with
        /// zeros to CodeLengths.EventId.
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
                    return string.Format("S{0}", p.Substring(1));
                default:
                    return p.PadLeft(CodeLengths.EventId, '0');
            }
        }
    }
}
