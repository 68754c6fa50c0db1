/*
 * Base for page controllers that need modal message boxes: an informational box with an OK button,
 * and a yes/no question that returns true only when the user clicks Yes.
 */
using System.Windows.Forms;
using DbTransferUserInterface.Language;

namespace DbTransferUserInterface
{
    public class GeneralWizardController
    {
        protected void ShowMessage(string message)
        {
            MessageBox.Show(message,Texts.InformationCaption,MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected bool ShowMessageWithQuestion(string message, string caption)
        {
            return  DialogResult.Yes == MessageBox.Show(message,caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
