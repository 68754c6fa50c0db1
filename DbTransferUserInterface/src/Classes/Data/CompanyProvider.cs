/*
 * Builds the list of companies offered for transfer by reading them from the origin database and
 * marking the ones already chosen. GetCompaniesFromDb is the only public entry point. It picks one
 * of two repositories by the origin software type. Both readers map each record's Codigo and
 * Descripcion to Code and Name. Both ask the model provider's company selector whether that code
 * was selected before.
 */
using System.Collections.Generic;
using System.Linq;
using CommonData;
using LiteRepository.Classes.Repository;
using ProRepository.Classes;

namespace DbTransferUserInterface.Classes.Data
{
    internal class CompanyProvider
    {
        /// <summary>
        /// Supplies the origin software type, the origin database settings and the company
        /// selector; every method reads it.
        /// </summary>
        private DBTransferModelProvider m_modelProvider;

        public CompanyProvider(DBTransferModelProvider modelProvider)
        {
            m_modelProvider = modelProvider;
        }
        
        public List<Classes.View.CompanyNode> GetCompaniesFromDb()
        {
            // Any origin type other than ZKTimeLite falls through to the Pro reader.
            if (m_modelProvider.OriginSoftwareType == CommonData.DbTransfer.Software.ZKTimeLite)
                return GetLiteCompaniesFromDB(m_modelProvider);
            else
                return GetProCompaniesFromDB(m_modelProvider);
        }

        private List<Classes.View.CompanyNode> GetProCompaniesFromDB(DBTransferModelProvider modelProvider)
        {
            ProEmpresasRepository repository = new ProEmpresasRepository(modelProvider.OriginDbSettings);
            List<Classes.View.CompanyNode> companies = new List<Classes.View.CompanyNode>();

            // The Pro repository gets GetContext called before Select; the Lite reader makes no
            // such call.
            repository.GetContext(null, null, null, null, true);
            repository.Select().ToList().ForEach(empresa =>
            {
                // Checks the selection before the node is built, so a company picked earlier comes
                // back already ticked when the list is rebuilt.
                bool selected = CheckIfLiteCompanyHasBeenSelectedPreviously(empresa.Codigo);

                companies.Add(new Classes.View.CompanyNode()
                {
                    Code = empresa.Codigo,
                    Name = empresa.Descripcion,
                    Selected = selected
                });
            });

            return companies;
        }

        private List<Classes.View.CompanyNode> GetLiteCompaniesFromDB(DBTransferModelProvider modelProvider)
        {
            LiteEmpresasRepository repository = new LiteEmpresasRepository(modelProvider.OriginDbSettings);
            List<Classes.View.CompanyNode> companies = new List<Classes.View.CompanyNode>();

            repository.Select().ToList().ForEach(empresa =>
            {
                bool selected = CheckIfLiteCompanyHasBeenSelectedPreviously(empresa.Codigo);

                companies.Add(new Classes.View.CompanyNode()
                {
                    Code = empresa.Codigo,
                    Name = empresa.Descripcion,
                    Selected = selected
                });
            });

            return companies;
        }

        /// <summary>
        /// Queries the selector afresh for every company rather than caching a set of codes.
        /// </summary>
        private bool CheckIfLiteCompanyHasBeenSelectedPreviously(string companyId)
        {
            return m_modelProvider.GetLiteCompanySelector().IsCompanySelected(companyId);
        }
    }    
}
