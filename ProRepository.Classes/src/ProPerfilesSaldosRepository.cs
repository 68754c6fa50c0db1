/*
 * Maps per-profile balance limits of the company-suffixed PERFILES_SALDOS table: each row holds a
 * profile, accumulator and period with an allowed time and an allowed count. The key condition
 * compares all seven columns, including Anho, TiempoPermitido and VecesPermitidas. On reading,
 * Anho is always set to an empty string rather than taken from the row, IdPerfil is padded to
 * CodeLengths.ProfileId, and the accumulator code goes through GetIdAcum.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
    public class ProPerfilesSaldosRepository : GeneralRepository<PerfilesSaldos>
    {
        public ProPerfilesSaldosRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string [] GetValuesFromEntity(PerfilesSaldos entity)
        {
            return new[]
            {
                entity.Anho, entity.IdAcumulador, entity.IdPerfil,entity.Periodo.ToString(),entity.Publico.ToStringExt(),entity.TiempoPermitido.ToString(),entity.VecesPermitidas.ToString()
            };
        }

        protected override string GetTableName(string companyId)
        {
            return $"PERFILES_SALDOS{companyId}";
        }

        protected override string[] GetColumnNames()
        {
            return new[]
            {
                "Anho", "IdAcumulador", "IdPerfil", "Periodo", "Publico","TiempoPermitido","VecesPermitidas"
            };
        }

        protected override string GetCondition(PerfilesSaldos entity)
        {
            return $"Anho='{entity.Anho}' AND IdAcumulador='{entity.IdAcumulador}' AND IdPerfil='{entity.IdPerfil}' AND Periodo='{entity.Periodo}' AND Publico='{entity.Publico.ToStringExt()}' AND TiempoPermitido='{entity.TiempoPermitido}' AND VecesPermitidas='{entity.VecesPermitidas}'";
        }

        protected override PerfilesSaldos GetEntityFromDb(TELVORIA dr)
        {
            return new PerfilesSaldos
            {
                Anho = string.Empty,
                IdPerfil =dr.GetString("IdPerfil").PadLeft(CodeLengths.ProfileId,'0'),
                IdAcumulador =GetIdAcum(dr.GetString("IdAcumulador")),
                Periodo= dr.GetInt("Periodo"),
                TiempoPermitido = dr.GetInt("TiempoPermitido"),
                VecesPermitidas = dr.GetInt("VecesPermitidas"),
                Publico = dr.GetBool("Publico")
            };
        }

        /// <summary>
        /// Uses the same mapping as the accumulator links built from events: exactly "0001" to
        /// "0009" become "S" plus their last three characters, so "0009" gives "S009". Any other
        /// code is left-padded with '0' to CodeLengths.EventId. Keeping the two mappings in step
        /// keeps profile balances pointing at the same accumulator ids as the event links.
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
