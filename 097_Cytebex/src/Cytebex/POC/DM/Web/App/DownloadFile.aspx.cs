/*
 * Serves a file from the site's folders as a download. Page_Load maps the filePath request value
 * to a physical path, answers missing or protected files with a plain message, and otherwise
 * streams the file back through Download.
 */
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

            // Server.MapPath turns the virtual path into a physical one. With no filePath the path
            // stays empty, File.Exists returns false and the not-found message is written.
            if (Request["filePath"] != null)
                filePath = HttpContext.Current.Server.MapPath(Request["filePath"]);

            if (File.Exists(filePath) && !IsProtectedFile(filePath))
            {
                Download(filePath);
            }
            else
            {
                Response.Write("Requested file does not exists.");
            }

        }


        /// <summary>
        /// Whether the file is application configuration, code or binaries that must not be served
        /// </summary>
        /// <param name="filePath">Server file path</param>
        private static bool IsProtectedFile(String filePath)
        {
            String fullPath = Path.GetFullPath(filePath);
            String extension = Path.GetExtension(fullPath);
            foreach (String blocked in new[] { ".config", ".cs", ".vb", ".asax" })
            {
                if (String.Equals(extension, blocked, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            foreach (String folder in new[] { "~/bin", "~/App_Code" })
            {
                // The trailing separator limits the test to whole folder names: with root
                // C:\site\bin\, a file under C:\site\binaries is not blocked.
                String root = Path.GetFullPath(HttpContext.Current.Server.MapPath(folder)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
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

            // Every file goes out as text/plain with an attachment disposition, so browsers save
            // it under its own file name. End stops the rest of the page from running after the
            // transmit.
            response.ContentType = "text/plain";

            response.AddHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(filePath) + ";");

            response.TransmitFile(filePath);
            response.Flush();
            response.End();
        }
    }
}
