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
  /// Makes the transfer of the AccesosFranjas module data from the origin database to the final database.
  /// </summary>
  internal class AccesosFranjasTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
  {
    #region Private Members

    /// <summary>
    /// Rows are read from the Lite schema and turned into enterprise terminal-schedule rows by the
    /// parser, not copied directly.
    /// </summary>
    private LiteAccesosFranjasRepository m_liteRepository;
    private TerminalesFranjasRepository m_enterpriseRepository;

    #endregion

    #region Contructor

    public AccesosFranjasTransfer(DbManagerBase dbManager, DbSettings liteDbSettings, DbSettings enterpriseDbSettings)  : base(dbManager, liteDbSettings, enterpriseDbSettings) { }

    #endregion

    #region Methods

    /// <summary>
    /// Transfers data from the original database to the final database.
    /// </summary>    
    public void TransferData()
    {
      AccesosFranjasParser parser;
      IEnumerable<LiteAccesosFranjas> accesosFranjasLite;
      IEnumerable<TerminalesFranjas> terminalesFranjasConverted;

      parser = new AccesosFranjasParser();
      m_liteRepository = new LiteAccesosFranjasRepository(m_originDbSettings);
      m_enterpriseRepository=new TerminalesFranjasRepository(m_enterpriseDbSettings);

      // No GetContext call is made before Select on the Lite repository, unlike the Pro transfers.
      accesosFranjasLite=m_liteRepository.Select();

      // The parser decides how many enterprise rows come from each Lite row, so the counts in
      // source and target may differ.
      terminalesFranjasConverted=parser.ParseData(accesosFranjasLite);
      foreach (TerminalesFranjas terminalFranja in terminalesFranjasConverted)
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
