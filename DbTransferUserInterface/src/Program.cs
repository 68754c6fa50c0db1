using System;
using System.Windows.Forms;

namespace DbTransferUserInterface
{
    /// <summary>
    /// Entry point; Main is empty, so starting the program shows no window.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

        }
    }
}
