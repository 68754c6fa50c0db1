/*
 * Maps Lite employee no-access periods to PerfilesSinAcceso, keeping Desde and Hasta and turning
 * the employee ID into the profile ID.
 */
using CommonData.EnterpriseRepository;
using CommonData.LiteRepository;
using ExtensionMethods;

namespace Parsers.LiteToEnterprise
{
    public class EmpleadosSinAccesoParser : GeneralParser<LiteEmpleadosSinAcceso, PerfilesSinAcceso>
    {
        #region Protected Methods

        protected override PerfilesSinAcceso ParseEntity(LiteEmpleadosSinAcceso entity)
        {
            // IdPerfil is normalised with the EmployeeId length rather than ProfileId. IdTipoDia
            // is fixed at the string 0 and Publico at 0.
            return new PerfilesSinAcceso()
            {
                Desde = entity.Desde,
                Hasta = entity.Hasta,
                IdTipoDia = "0",
                Publico = 0,
                IdPerfil = entity.IdEmpleado.ToDatabaseField(CommonData.CodeLenghts.CodeLengths.EmployeeId)
            };
        }

        #endregion Protected Methods
    }
}
