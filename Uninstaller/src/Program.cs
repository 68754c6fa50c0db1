using System;
using System.Windows.Forms;

namespace Uninstaller
{
	static class Program
	{
		/// <summary>
		/// Started with no arguments, or with the application id and its install path, as the
		/// Installer's shortcut starts it.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain(args));
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message + e.StackTrace);
            }
        }
    }
}
