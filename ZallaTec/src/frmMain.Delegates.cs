/*
 * Declares two delegate types nested in the main form: one takes a progress update and the other
 * takes a message to show as a popup, each as a single event-argument object.
 */
using System.Windows.Forms;
using CommonData;
using CommonData.CodeLenghts;
using CommonData.Devices;
using Communication;
using static BD.IDB;

using ZallaTec.Idioma;

namespace ZallaTec
{
    public partial class frmMain : TelneBex.EnterpriseTemplate
    {
        #region Nested type: SetProgressDelegate

        public delegate void SetProgressDelegate(ProgressChangedArgs e);

        #endregion

        #region Nested type: ShowPopupDelegate

        public delegate void ShowPopupDelegate(NewMessageEventArgs e);

        #endregion
    }
}
