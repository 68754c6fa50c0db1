/*
 * Holds the ten enterprise repositories that PerfilesTransfer fills in TransferData and writes out
 * in SaveData, one for each profile table. Each field stays null until its Transfer method runs,
 * and a later run replaces it with a new repository.
 */
using EnterpriseRepository.Classes.Repository;

namespace DBTransfer.Classes.Transfer.ProToEnterprise
{
  internal partial class PerfilesTransfer
  {
    #region Private Members
    private PerfilesAccesoRepository m_enterprisePerfilesAccesoRepository;
    private PerfilesCostesRepository m_enterprisePerfilesCostesRepository;
    private PerfilesESRepository m_enterprisePerfilesESRepository;
    private PerfilesForzarAccesoRepository m_enterprisePerfilesForzarAccesoRepository;
    private PerfilesIncidenciasRepository m_enterprisePerfilesIncidenciasRepository;
    private PerfilesInterrupcionesRepository m_enterprisePerfilesInterrupcionesRepository;
    private PerfilesRepository m_enterprisePerfilesRepository;
    private PerfilesSaldosRepository m_enterprisePerfilesSaldosRepository;
    private PerfilesSinAccesoRepository m_enterprisePerfilesSinAccesoRepository;
    private PerfilesVariosRepository m_enterprisePerfilesVariosRepository;
    #endregion
  }
}
