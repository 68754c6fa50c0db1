using System.Linq;
using System.Windows.Forms;
using NorreTra.PopUpMessage;

namespace ZallaTec
{
    /// <summary>
    /// The main window's pop-up manager: its notifiers are task bar pop-ups whose buttons open
    /// their forms inside the main window.
    /// </summary>
    public class PopUpManager : IPopupManager
    {
        public override ITaskbarNotifier CreateNewNotifier()
        {
            // The buttons open their forms inside the main (MDI) window.
            return new TaskbarNotifier(Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.IsMdiContainer));
        }
    }
}
