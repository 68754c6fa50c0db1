/*
 * Copies every profile table from the origin database into matching enterprise repositories and
 * later saves them with one transaction object supplied by the caller. TransferData runs ten
 * private methods in turn. Each opens a fresh origin repository, reads all rows and adds them to a
 * new enterprise repository kept in a field of the partial class. SaveData then saves those ten
 * repositories one after another, so TransferData must run first.
 */
using BD;
using CommonData.CodeLenghts;
using CommonData.Constants;
using CommonData.EnterpriseRepository;
using CommonData.ProRepository;
using EnterpriseRepository.Classes.Repository;
using ProRepository.Classes;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
  internal partial class PerfilesTransfer : GeneralToEnterpriseDbTransfer, IDBTransfer
  {

    #region Contructor
    public PerfilesTransfer(DbManagerBase dbManager, DbSettings proDbSettings, DbSettings enterpriseDbSettings) : base(dbManager, proDbSettings, enterpriseDbSettings) { }

    #endregion

    #region Methods

    /// <summary>
    /// Makes the transfer from the origin database to the final database.
    /// </summary>
    public void TransferData()
    {
      // The tables are read in this fixed order. An exception in any step stops the steps after
      // it, which leaves their fields null, or still holding repositories from an earlier run.
      TransferPerfilesAcceso();
      TransferPerfilesCostes();
      TransferPerfilesES();
      TransferPerfilesForzarAcceso();
      TransferPerfilesIncidencias();
      TransferPerfilesInterrupciones();
      TransferPerfiles();
      TransferPerfilesSaldos();
      TransferPerfilesSinAcceso();
      TransferPerfilesVarios();
    }

    /// <summary>
    /// Every Transfer method follows the same steps. It creates a new origin repository for the
    /// table, then assigns a new enterprise repository to the field, which drops any rows added by
    /// an earlier call. It calls GetContext on the origin side and finally makes one Add call for
    /// each selected row.
    /// </summary>
    private void TransferPerfilesVarios()
    {
      ProPerfilesVariosRepository proRepository;

      proRepository = new ProPerfilesVariosRepository(m_originDbSettings);
      m_enterprisePerfilesVariosRepository = new PerfilesVariosRepository(m_enterpriseDbSettings);

      // Every Transfer method calls GetContext before Select; keep that order when adding another
      // table.
      proRepository.GetContext();

      // No conversion happens in this class: each row returned by Select is passed to Add as is,
      // with no filtering.
      foreach (PerfilesVarios perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesVariosRepository.Add(perfilAcceso);
      }
    }

    private void TransferPerfilesSinAcceso()
    {
      ProPerfilesSinAccesoRepository proRepository;

      proRepository = new ProPerfilesSinAccesoRepository(m_originDbSettings);
      m_enterprisePerfilesSinAccesoRepository = new PerfilesSinAccesoRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (PerfilesSinAcceso perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesSinAccesoRepository.Add(perfilAcceso);
      }
    }

    private void TransferPerfilesSaldos()
    {
      ProPerfilesSaldosRepository proRepository;

      proRepository = new ProPerfilesSaldosRepository(m_originDbSettings);
      m_enterprisePerfilesSaldosRepository = new PerfilesSaldosRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (PerfilesSaldos perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesSaldosRepository.Add(perfilAcceso);
      }
    }

    private void TransferPerfilesInterrupciones()
    {
      ProPerfilesInterrupcionesRepository proRepository;

      proRepository = new ProPerfilesInterrupcionesRepository(m_originDbSettings);
      m_enterprisePerfilesInterrupcionesRepository = new PerfilesInterrupcionesRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (PerfilesInterrupciones perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesInterrupcionesRepository.Add(perfilAcceso);
      }
    }

    private void TransferPerfilesIncidencias()
    {
      ProPerfilesIncidenciasRepository proRepository;

      proRepository = new ProPerfilesIncidenciasRepository(m_originDbSettings);
      m_enterprisePerfilesIncidenciasRepository = new PerfilesIncidenciasRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (PerfilesIncidencias perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesIncidenciasRepository.Add(perfilAcceso);
      }
    }

    private void TransferPerfilesForzarAcceso()
    {
      ProPerfilesForzarAccesoRepository proRepository;

      proRepository = new ProPerfilesForzarAccesoRepository(m_originDbSettings);
      m_enterprisePerfilesForzarAccesoRepository = new PerfilesForzarAccesoRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (PerfilesForzarAcceso perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesForzarAccesoRepository.Add(perfilAcceso);
      }
    }

    /// <summary>
    /// Perfiles is the only table in this class whose rows are not all sent through Add.
    /// </summary>
    private void TransferPerfiles()
    {
      ProPerfilesRepository proRepository;

      proRepository = new ProPerfilesRepository(m_originDbSettings);
      m_enterprisePerfilesRepository = new PerfilesRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (Perfiles perfil in proRepository.Select())
      {
        // A profile whose Codigo equals a run of zeros as long as CodeLengths.ProfileId (for a
        // length of 3, "000") is passed to Update instead of Add. The continue skips the Add, so
        // that row is not sent twice.
        if (perfil.Codigo == string.Empty.PadLeft(CodeLengths.ProfileId, '0'))
        {
          m_enterprisePerfilesRepository.Update(perfil);
          continue;
        }

        m_enterprisePerfilesRepository.Add(perfil);
      }
    }

    private void TransferPerfilesES()
    {
      ProPerfilesESRepository proRepository;

      proRepository = new ProPerfilesESRepository(m_originDbSettings);
      m_enterprisePerfilesESRepository = new PerfilesESRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (PerfilesES perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesESRepository.Add(perfilAcceso);
      }
    }

    private void TransferPerfilesCostes()
    {
      ProPerfilesCostesRepository proRepository;

      proRepository = new ProPerfilesCostesRepository(m_originDbSettings);
      m_enterprisePerfilesCostesRepository = new PerfilesCostesRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (PerfilesCostes perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesCostesRepository.Add(perfilAcceso);
      }
    }


    private void TransferPerfilesAcceso()
    {
      ProPerfilesAccesoRepository proRepository;

      proRepository = new ProPerfilesAccesoRepository(m_originDbSettings);
      m_enterprisePerfilesAccesoRepository = new PerfilesAccesoRepository(m_enterpriseDbSettings);

      proRepository.GetContext();

      foreach (PerfilesAcceso perfilAcceso in proRepository.Select())
      {
        m_enterprisePerfilesAccesoRepository.Add(perfilAcceso);
      }
    }

    /// <summary>
    /// Saves the reformulated data obtained in the tranfer process into the final database.
    /// </summary>
    public void SaveData(TELVORIA transaction)
    {
      // Only the Perfiles repository is checked. A null here means TransferData has not reached
      // TransferPerfiles, so TransferException with TransferNotDone is thrown before anything is
      // saved.
      if (m_enterprisePerfilesRepository == null)
        throw new Exceptions.TransferException(Language.ExceptionTexts.TransferNotDone);

      // Perfiles is saved first and the other nine follow in a fixed order, all with the same
      // transaction object.
      m_enterprisePerfilesRepository.SaveChanges(transaction);
      m_enterprisePerfilesAccesoRepository.SaveChanges(transaction);
      m_enterprisePerfilesCostesRepository.SaveChanges(transaction);
      m_enterprisePerfilesESRepository.SaveChanges(transaction);
      m_enterprisePerfilesForzarAccesoRepository.SaveChanges(transaction);
      m_enterprisePerfilesIncidenciasRepository.SaveChanges(transaction);
      m_enterprisePerfilesInterrupcionesRepository.SaveChanges(transaction);
      m_enterprisePerfilesSaldosRepository.SaveChanges(transaction);
      m_enterprisePerfilesSinAccesoRepository.SaveChanges(transaction);
      m_enterprisePerfilesVariosRepository.SaveChanges(transaction);
    }
    #endregion
  }
}
