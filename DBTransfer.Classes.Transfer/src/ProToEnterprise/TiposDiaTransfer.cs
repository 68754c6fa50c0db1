using BD;
using CommonData.CodeLenghts;
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using DBTransfer.Exceptions;
using DBTransfer.Language;
using EnterpriseRepository.Classes.Repository;
using ProRepository.Classes;
using System.Collections.Generic;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
  /// <summary>
  /// Makes the transfer of the TiposDia module data from the origin database to the final database.
  /// </summary>
  internal class TiposDiaTransfer: GeneralToEnterpriseDbTransfer,IDBTransfer
  {
    #region Private Members

    private TipoDiaRepository m_enterpriseRepository;

    #endregion

    #region Contructor

    public TiposDiaTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) : base(dbManager, proDbSettings, enterpriseDbSettings) {}

    #endregion

    #region Methods

    /// <summary>
    /// Transfers data from the original database to the final database.
    /// </summary>
    public void TransferData() => TransferTipoDia();
    
    /// <summary>
    /// Copies every day type except the five built-in ones, which are treated as already present in
    /// the enterprise database.
    /// </summary>
    private void TransferTipoDia()
    {
      ProTipoDiaRepository proRepository;

      proRepository = new ProTipoDiaRepository(m_originDbSettings);
      m_enterpriseRepository = new TipoDiaRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      var proTiposDia = proRepository.Select();

      // The built-in codes are 0 to 4, left-padded with '0' to the DayTypeId length. With a length
      // of 2, these are "00" to "04".
      var defaultTypeIds = new HashSet<string>()
      {
        "0".PadLeft(CodeLengths.DayTypeId,'0'),
        "1".PadLeft(CodeLengths.DayTypeId,'0'),
        "2".PadLeft(CodeLengths.DayTypeId,'0'),
        "3".PadLeft(CodeLengths.DayTypeId,'0'),
        "4".PadLeft(CodeLengths.DayTypeId,'0')
      };
      foreach (TipoDia tipoDiaPro in proTiposDia)
      {
        // A code that is not padded, such as "1" when the length is 2, does not match and is
        // copied.
        if (defaultTypeIds.Contains(tipoDiaPro.Codigo))
          continue;

        m_enterpriseRepository.Add(tipoDiaPro);

      }
    }    

    /// <summary>
    /// Save the prepared data in the database.
    /// </summary>
    /// <param name="transaction">The transaction where the data is going to be stored.</param>
    public void SaveData(TELVORIA transaction)
    {
      // Throws NullReferenceException if TransferData has not run first.
      m_enterpriseRepository.SaveChanges(transaction);
    }
    #endregion
  }
}
