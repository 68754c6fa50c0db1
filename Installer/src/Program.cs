/*
 * Runs frmMain as the main form on an STA thread and shows the message and stack trace of any
 * exception thrown out of Application.Run.
 */
using System;
using System.Windows.Forms;

namespace Installer
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain());
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message + e.StackTrace);
            }
        }
    }
}
