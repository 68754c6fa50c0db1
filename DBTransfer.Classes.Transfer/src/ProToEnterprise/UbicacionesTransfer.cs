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
  /// Makes the transfer of the Ubicaciones module data from the origin database to the final database.
  /// </summary>
  class UbicacionesTransfer : GeneralToEnterpriseDbTransfer,IDBTransfer
  {
    #region Private Members

    private UbicacionesRepository m_enterpriseUbicacionesRepository;

    #endregion

    #region Constructor

    public UbicacionesTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) : base(dbManager, proDbSettings, enterpriseDbSettings) {}
    #endregion

    #region Methods

    /// <summary>
    /// Transfers data from the origin database to the final database.
    /// </summary>
    public void TransferData()
    {
      // The whole module is copied row for row, with no filtering or conversion.
      var proRepository = new ProUbicacionesRepository(m_originDbSettings);
      m_enterpriseUbicacionesRepository = new UbicacionesRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (var ubicacion in proRepository.Select())
      {
        m_enterpriseUbicacionesRepository.Add(ubicacion);
      }
    }

    /// <summary>
    /// Save the prepared data in the database.
    /// </summary>
    public void SaveData(TELVORIA transaction)
    {
      // Throws NullReferenceException if called before TransferData.
      m_enterpriseUbicacionesRepository.SaveChanges(transaction);
    }
    #endregion
  }
}
