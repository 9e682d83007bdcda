using Cytebex.POC.DM.Utilities;
using System;
using System.IO;
using System.Web;

namespace Cytebex.POC.DM.Web.App
{
    public partial class DownloadFile : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            String filePath = String.Empty;

            if (Page.IsPostBack)
            {
                return;
            }

            if (Request["filePath"] != null)
                filePath = HttpContext.Current.Server.MapPath(Request["filePath"]);

            if (File.Exists(filePath))
            {
                Download(filePath);
            }
            else
            {
                Response.Write("Requested file does not exists.");
            }

        }


        /// <summary>
        /// Download the file
        /// </summary>
        /// <param name="filePath">Server file path</param>
        private void Download(String filePath)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.ClearContent();
            response.Clear();

            response.ContentType = "text/plain";

            response.AddHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(filePath) + ";");

            response.TransmitFile(filePath);
            response.Flush();
            response.End();
        }
    }
}
