using BD;
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using LiteRepository.Classes.Repository;
using Parsers.LiteToEnterprise;
using System.Collections.Generic;

namespace DBTransfer.Classes.Transfer.LiteToEnterprise
{
  /// <summary>
  /// Makes the transfer of the AccesosGrupos module data from the origin database to the final database.
  /// </summary>
  internal class AccesosGruposTransfer: GeneralToEnterpriseDbTransfer,IDBTransfer
  {
    #region Private Members

    /// <summary>
    /// Lite access groups are parsed into enterprise terminal-group rows.
    /// </summary>
    private LiteAccesosGruposRepository m_liteRepository;
    private TerminalesGruposRepository m_enterpriseRepository;
    #endregion

    #region Shared Methods

    public AccesosGruposTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings)  : base(dbManager, liteDbSettings, enterpriseDbSettings) { }

    #endregion

    #region Methods

    /// <summary>
    /// Transfers data from the original database to the final database.
    /// </summary>    
    public void TransferData()
    {
      AccesosGruposParser parser;
      IEnumerable<LiteAccesosGrupos> accesosGruposLite;
      IEnumerable<TerminalesGrupos> terminalesGruposConverted;

      parser = new AccesosGruposParser();
      m_liteRepository = new LiteAccesosGruposRepository(m_originDbSettings);
      m_enterpriseRepository=new TerminalesGruposRepository(m_enterpriseDbSettings);

      accesosGruposLite = m_liteRepository.Select();
      // The parser's output is what gets stored; the Lite rows themselves are never added.
      terminalesGruposConverted = parser.ParseData(accesosGruposLite);
      foreach (TerminalesGrupos terminalFranja in terminalesGruposConverted)
      {
        m_enterpriseRepository.Add(terminalFranja);
      }
    }

    /// <summary>
    /// Save the prepared data in the database.
    /// </summary>    
    public void SaveData(TELVORIA transaction)
    {
      // Guards against SaveData being called before TransferData.
      if (m_enterpriseRepository == null)
        throw new TransferException(ExceptionTexts.TransferNotDone);

      m_enterpriseRepository.SaveChanges(transaction);
    }

    #endregion
  }
}
