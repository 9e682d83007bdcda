using System;
using System.Windows.Forms;

namespace Cytebex.POC.DM.ConnectivityManagementApp
{
    static class Program
    {
        /// <summary>
        /// Shows the connectivity manager's window, which starts the manager when it loads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
