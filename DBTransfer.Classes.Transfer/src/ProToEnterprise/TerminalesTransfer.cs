/*
 * Copies the Terminales and TerminalesSinAcceso tables from the origin database into new
 * enterprise repositories and saves them with a transaction object given by the caller.
 * TransferData fills the two repository fields. SaveData then saves Terminales first and
 * TerminalesSinAcceso second.
 */
using BD;
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using ProRepository.Classes;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
  /// <summary>
  /// Makes the transfer of the Terminales module data from the origin database to the final database.
  /// </summary>
  internal class TerminalesTransfer: GeneralToEnterpriseDbTransfer,IDBTransfer
  {
    #region Private Members



    private TerminalesRepository m_enterpriseTerminales;
    private TerminalesSinAccesoRepository m_enterpriseTerminalesSinAccesoRepository;
    #endregion

    #region Contructor

    public TerminalesTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) 
      : base(dbManager, proDbSettings, enterpriseDbSettings) {}

    #endregion

    #region Methods

    /// <summary>
    /// Transfers data from the original database to the final database.
    /// </summary>
    public void TransferData()
    {
      // Terminales is loaded before TerminalesSinAcceso. If the first step throws, the second
      // field is not assigned in this run.
      TransferTerminales();      
      TransferTerminalesSinAcceso();
    }

    private void TransferTerminalesSinAcceso()
    {
      ProTerminalesSinAccesoRepository proRepository;

      proRepository = new ProTerminalesSinAccesoRepository(m_originDbSettings);
      m_enterpriseTerminalesSinAccesoRepository = new TerminalesSinAccesoRepository(m_enterpriseDbSettings);

      // As in the other transfers, GetContext comes before Select on the origin repository.
      proRepository.GetContext();

      foreach (TerminalesSinAcceso terminalAcceso in proRepository.Select())
      {
        m_enterpriseTerminalesSinAccesoRepository.Add(terminalAcceso);
      }
    }

    private void TransferTerminales()
    {
      ProTerminalesRepository proRepository;    

      proRepository = new ProTerminalesRepository(m_originDbSettings);
      m_enterpriseTerminales = new TerminalesRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      // Each origin terminal row is added unchanged, with no filtering or mapping.
      foreach (Terminales terminalPro in proRepository.Select())
      {
        m_enterpriseTerminales.Add(terminalPro);
      }
    }

    /// <summary>
    /// Save the prepared data in the database.
    /// </summary>
    public void SaveData(TELVORIA transaction)
    {
      // There is no null check here, so SaveData must follow TransferData. Otherwise a field is
      // null and its SaveChanges call throws NullReferenceException.
      m_enterpriseTerminales.SaveChanges(transaction);
      m_enterpriseTerminalesSinAccesoRepository.SaveChanges(transaction);      
    }

    #endregion
  }
}
