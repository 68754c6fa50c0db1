/*
 * Maps per-profile balance allowances to per-company PERFILES_SALDOS tables for GeneralRepository.
 * Each allowance holds a year, an accumulator, a period, an allowed time, an allowed count and a
 * Publico flag. GetCondition matches on all seven columns, so a row is identified by its full
 * content.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace EnterpriseRepository.Classes.Repository
{
    public class PerfilesSaldosRepository : GeneralRepository<PerfilesSaldos>
    {
        public PerfilesSaldosRepository(DbSettings databaseSettings = null) : base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(PerfilesSaldos entity)
        {
            // Anho is a string, while Periodo, TiempoPermitido and VecesPermitidas are integers
            // converted with ToString. Publico uses ToStringExt.
            return new string[] { entity.Anho, entity.IdAcumulador, entity.IdPerfil, entity.Periodo.ToString(), entity.Publico.ToStringExt(), entity.TiempoPermitido.ToString(), entity.VecesPermitidas.ToString() };
        }

        protected override string GetTableName(string companyId)
        {
            return $@"PERFILES_SALDOS{ companyId }";
        }

        protected override string[] GetColumnNames()
        {
            // The column order matches the seven values given by GetValuesFromEntity.
            return new string[] { "Anho", "IdAcumulador", "IdPerfil", "Periodo", "Publico", "TiempoPermitido", "VecesPermitidas" };
        }

        protected override string GetCondition(PerfilesSaldos entity)
        {
            // The three strings double single quotes. The integers are interpolated as quoted
            // numbers, so Periodo 12 gives Periodo='12'. Publico uses the same ToStringExt form as
            // the written value.
            return $@"Anho='{entity.Anho?.Replace("'", "''")}' AND IdAcumulador='{entity.IdAcumulador?.Replace("'", "''")}' AND IdPerfil='{entity.IdPerfil?.Replace("'", "''")}' AND Periodo='{entity.Periodo}' AND Publico='{entity.Publico.ToStringExt()}' AND TiempoPermitido='{entity.TiempoPermitido}' AND VecesPermitidas='{entity.VecesPermitidas}'";
        }

        protected override PerfilesSaldos GetEntityFromDb(TELVORIA dr)
        {
            // Anho, IdPerfil and IdAcumulador are read as strings, the three counters as integers
            // and Publico as a boolean.
            return new PerfilesSaldos()
            {
                Anho = dr.GetString("Anho"),
                IdPerfil = dr.GetString("IdPerfil"),
                IdAcumulador = dr.GetString("IdAcumulador"),
                Periodo = dr.GetInt("Periodo"),
                TiempoPermitido = dr.GetInt("TiempoPermitido"),
                VecesPermitidas = dr.GetInt("VecesPermitidas"),
                Publico = dr.GetBool("Publico")
            };
        }
    }
}
