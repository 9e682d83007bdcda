/*
 * Starts the Windows Forms message loop with the diagnostic error form as the main window.
 */
using System;
using System.Windows.Forms;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.DiagnosticApp
{
    static class Program
    {
        /// 
        /// The main entry point for the application.
        /// 
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ErrorMsgForm form = new ErrorMsgForm();
            NotificationProcessor procesor = new NotificationProcessor();
            POC.Framework.AuditTrailDO auditTrailDo = new AuditTrailDO();
            
            // Run blocks until this form closes, and the timers' BeginInvoke updates need this
            // loop to be running.
            Application.Run(new ErrorMsgForm());

        }
    }
}
