/*
 * Reads CostesConceptos entities from the company-suffixed COSTES_CONCEPTOS table, turning each
 * column into a typed field and normalising the code to a fixed width.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;
using System;
using System.Text;

namespace ProRepository.Classes
{
    public class ProCostesConceptosRepository : GeneralRepository<CostesConceptos>
    {
        public ProCostesConceptosRepository(DbSettings databaseSettings) : base(databaseSettings)
        {

        }

        /// <summary>
        /// Codigo is padded to CodeLengths.PayrollItemId, the width ProCostesLineasRepository uses
        /// for IdCosteConcepto, so a line can be matched to its concept. Peso is always 0 here,
        /// since no column is read for it. TiempoAccion is read as text and converted with ToInt,
        /// while the other numbers are read directly as ints.
        /// </summary>
        protected override CostesConceptos GetEntityFromDb(TELVORIA dr)
        {
            return new CostesConceptos
            {
                Accion = dr.GetInt("Accion"),
                Codigo = dr.GetString("Codigo").PadLeft(CodeLengths.PayrollItemId, '0'),
                Descripcion = dr.GetString("Descripcion"),
                Minimo = dr.GetInt("Minimo"),
                Peso = 0,
                Tiempo = dr.GetInt("Tiempo"),
                TiempoAccion = dr.GetString("TiempoAccion").ToInt(),
                TiempoMinimo = dr.GetInt("TiempoMinimo"),
                TiempoReal = dr.GetBool("TiempoReal"),
            };
        }

        protected override string[] GetValuesFromEntity(CostesConceptos entity)
        {
            throw new NotImplementedException();
        }

        protected override string[] GetColumnNames()
        {
            throw new NotImplementedException();
        }

        protected override string GetTableName(string companyId)
        {
            return $"COSTES_CONCEPTOS{companyId}";
        }

        protected override string GetCondition(CostesConceptos entity)
        {
            throw new NotImplementedException();
        }
    }
}
