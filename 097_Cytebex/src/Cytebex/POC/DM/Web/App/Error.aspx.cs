/*
 * Shows the last unhandled server error. It takes and clears the pending exception, unwraps the
 * HttpUnhandledException that ASP.NET wraps page errors in, and displays that message plus one
 * inner message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.Web.App
{
    public partial class Error : Page
    {
        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorTitle.Text = GlobalSvrLabelConstants.Error_Unhandled;
            ErrorMessage.Text = string.Empty;

            Exception ex = Server.GetLastError();
            Server.ClearError();
            if (ex != null)
            {
                if (ex is HttpUnhandledException && ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }

                ErrorMessage.Text = ex.Message;
                if (ex.InnerException != null)
                {
                    // For example, an exception "Load failed" whose inner exception is "File not
                    // found" shows both messages, on two lines.
                    ErrorMessage.Text = string.Format("{0}{1}{2}", ErrorMessage.Text, Environment.NewLine, ex.InnerException.Message);
                }
            }
        }

        #endregion Events
    }
}
