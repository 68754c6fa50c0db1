/*
 * Reads CostesLineas entities from the company-suffixed COSTES_LINEAS table, padding the two ids
 * that link a line to its parent records.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using IRepository;
using System;
using System.Text;

namespace ProRepository.Classes
{
    public class ProCostesLineasRepository : GeneralRepository<CostesLineas>
    {
        public ProCostesLineasRepository(DbSettings databaseSettings):base(databaseSettings)
        {
        }

        protected override string[] GetValuesFromEntity(CostesLineas entity)
        {
            throw new NotImplementedException();
        }

        protected override string[] GetColumnNames()
        {
            throw new NotImplementedException();
        }

        protected override string GetTableName(string companyId)
        {
            return $"COSTES_LINEAS{companyId}";
        }

        protected override string GetCondition(CostesLineas entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IdCoste is padded to CodeLengths.PayrollId, and IdCosteConcepto to
        /// CodeLengths.PayrollItemId, the same width as CostesConceptos.Codigo. Desde, Hasta and
        /// Precio stay as raw strings, while TipoPrecio is read as an int.
        /// </summary>
        protected override CostesLineas GetEntityFromDb(TELVORIA dr)
        {
            return new CostesLineas
            {
                Desde = dr.GetString("Desde"),
                Hasta = dr.GetString("Hasta"),
                IdCoste = dr.GetString("IdCoste").PadLeft(CodeLengths.PayrollId, '0'),
                IdCosteConcepto = dr.GetString("IdCosteConcepto").PadLeft(CodeLengths.PayrollItemId, '0'),
                Precio = dr.GetString("Precio"),
                TipoPrecio = dr.GetInt("TipoPrecio"),
            };
        }
    }
}
