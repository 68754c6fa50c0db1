/*
 * Copies cost records from the origin database into the enterprise database in three passes: cost
 * headers, cost concepts and cost lines. Each pass reads every row from an origin repository and
 * adds it to a matching enterprise repository. TransferData only stages the rows in those
 * enterprise repositories, which are kept in fields. SaveData must be called afterwards to write
 * them through the caller's transaction.
 */
namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
    using DBTransfer.Exceptions;
    using DBTransfer.Language;
    using EnterpriseRepository.Classes.Repository;
    using ProRepository.Classes;
    using System.Linq;

    internal class CostesTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
    {
        private CostesRepository m_enterpriseRepository;
        private CostesConceptosRepository m_enterpriseCostesConceptosRepository;
        private CostesLineasRepository m_enterpriseCostesLineasRepository;

        public CostesTransfer(BD.DbManagerBase dbManager, BD.DbSettings proDbSettings, BD.DbSettings enterpriseDbSettings)
            : base(dbManager, proDbSettings, enterpriseDbSettings) { }

        /// <summary>
        /// The three passes run in a fixed order. Each one creates its enterprise repository
        /// afresh, so calling TransferData again replaces anything staged before.
        /// </summary>
        public void TransferData()
        {
            TransferCostes();
            TransferCostesConceptos();
            TransferCostesLineas();
        }

        private void TransferCostesLineas()
        {
            var proRepository = new ProCostesLineasRepository(m_originDbSettings);
            m_enterpriseCostesLineasRepository = new CostesLineasRepository(m_enterpriseDbSettings);

            proRepository.GetContext();

            foreach (var rep in proRepository.Select())
            {
                m_enterpriseCostesLineasRepository.Add(rep);
            }
        }

        private void TransferCostesConceptos()
        {
            var proRepository = new ProCostesConceptosRepository(m_originDbSettings);
            m_enterpriseCostesConceptosRepository = new CostesConceptosRepository(m_enterpriseDbSettings);

            proRepository.GetContext();

            foreach (var rep in proRepository.Select())
            {
                m_enterpriseCostesConceptosRepository.Add(rep);
            }
        }

        private void TransferCostes()
        {
            var proRepository = new ProCostesRepository(m_originDbSettings);
            m_enterpriseRepository = new CostesRepository(m_enterpriseDbSettings);

            proRepository.GetContext();

            foreach (var rep in proRepository.Select())
            {
                m_enterpriseRepository.Add(rep);
            }
        }

        public void SaveData(BD.TELVORIA transaction)
        {
            // TransferData creates all three repositories, so a null header repository means no
            // transfer has run, and saving fails with a TransferException.
            if (m_enterpriseRepository == null)
            {
                throw new TransferException(ExceptionTexts.TransferNotDone);
            }

            // Changes are saved in header, line, concept order, which differs from the transfer
            // order. All three go through the same transaction object passed in.
            m_enterpriseRepository.SaveChanges(transaction);
            m_enterpriseCostesLineasRepository.SaveChanges(transaction);
            m_enterpriseCostesConceptosRepository.SaveChanges(transaction);
        }
    }
}
