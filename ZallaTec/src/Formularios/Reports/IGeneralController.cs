/*
 * Controller contract whose only member registers a column model through AddModel.
 */
using TelneBex.Reports;

namespace ZallaTec.Formularios.Reports
{
    public interface IGeneralController {
        void AddModel(IGeneralColumnModel model);
    }
}
