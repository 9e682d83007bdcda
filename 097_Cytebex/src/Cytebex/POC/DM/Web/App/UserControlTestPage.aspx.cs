/*
 * Uploads an operator or template file and lists the resulting messages on the page. The ID
 * request value is used as the localization key for the title and is passed to UIHandler to pick
 * what the upload is parsed as. A .csv upload is saved under LogFiles with a timestamp added to
 * its name, then parsed as comma-delimited data. On the Operators page, a file with the fixed CDS
 * name is also parsed as a CDS file. Errors and parser messages are written as literals into a
 * panel placed inside the message area.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Cytebex.POC.DM.GlobalServerManagement;
using System.IO;
using Cytebex.POC.DM.FileIODataMangement;
namespace Cytebex.POC.DM.Web.App
{
    public partial class UserControlTestPage : System.Web.UI.Page
    {
        /// <summary>
        /// The upload's name is compared against this value after being converted to upper case, so
        /// the match ignores case.
        /// </summary>
        public const string iSTAT_CDS_Upload_File = "CDS_OPERATOR_IMPORT.CSV";
        private string _PageID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Request["ID"] searches the query string, form, cookies and server variables in turn.
            // The value is used for localization, UIHandler and the Operators check below.
            _PageID = Request["ID"];
            this.Page.Title = GlobalMgr.Localize(_PageID);
            pageheaderName.InnerText = GlobalMgr.Localize("CytebexDataManager");

        }

        /// <summary>
        /// Each string is written as raw markup followed by a line break, so any HTML it contains
        /// is rendered rather than shown as text.
        /// </summary>
        private void _AddLiteralsToPanel(Panel p, List<string> literals)
        {
            Literal lit;
            foreach (string entry in literals)
            {
                lit = new Literal();
                lit.Text = entry + "<br />";
                p.Controls.Add(lit);
            }
        }

        /// <summary>
        /// Button1: Clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string targetFullPath = "";

            List<string> errorList = new List<string>();
            Panel errorMsgPanel = new Panel();
            if (FileUpload1.HasFile)
            {
                // Retrieves the file extension.
                string outExt = System.IO.Path.GetExtension(FileUpload1.FileName);

                string outfilename = System.IO.Path.GetFileNameWithoutExtension(FileUpload1.FileName);

                string timeStampedFileName = string.Empty;

                DateTime matchingTime = System.DateTime.Now;
                // The date and time parts are joined without zero padding. For example, month 3,
                // day 5, hour 9, minute 7, second 2 and millisecond 45 give the year followed by
                // "35T97245", so different moments can yield the same text.
                string timeinfo = String.Format(@"{0}{1}{2}T{3}{4}{5}{6}", matchingTime.Year, matchingTime.Month, matchingTime.Day, matchingTime.Hour, matchingTime.Minute, matchingTime.Second, matchingTime.Millisecond);
                timeStampedFileName = outfilename + timeinfo + outExt;

                // You can specify a full path, or simply a file name. 
                // If you provide only a file name, you must make sure the 
                //  file is stored in the application folder.
                targetFullPath = Server.MapPath("~/LogFiles/" + timeStampedFileName);

                // Only .csv files are processed. A .txt file and any other extension both produce
                // the same upload format error.
                if (string.Compare(outExt, ".txt", true) == 0)
                {
                    errorList.Add(GlobalMgr.Localize("Msg_UploadFormatError"));
                }
                else if (string.Compare(outExt, ".csv", true) == 0)
                {
                    // This stores the file into /LogFiles
                    FileUpload1.SaveAs(targetFullPath);
                    FileUpload1.Dispose();
                    UIHandler handler = new UIHandler(_PageID);
                    bool fileformatError = false;
                    List<string> innerMsgs = new List<string>();
                    // The parser gets both the original name and the saved path. It returns the
                    // error list to use from here on, and passes out its own messages and a
                    // format-error flag.
                    errorList = handler.ParseCommaDelimitedCSVFile(FileUpload1.FileName, targetFullPath, errorList, out innerMsgs, out fileformatError);
                    _AddLiteralsToPanel(errorMsgPanel, innerMsgs);
                    //
                    // Not withstanding the fact that the file can/cannot be uploaded, is the content related to Competence .
                    //
                    lblMsgs.Controls.Add(errorMsgPanel);
                    // The CDS parse runs only on the Operators page and only when the CSV parse
                    // reported no format error. Any other file name there adds the CDS error
                    // message.
                    if (_PageID == "Operators" && fileformatError == false)
                    {
                        if (FileUpload1.FileName.ToUpper() == iSTAT_CDS_Upload_File)
                        {
                            errorList = handler.ParseCDSFile(FileUpload1.FileName, targetFullPath, errorList, out innerMsgs);
                            lblMsgs.Controls.Add(errorMsgPanel);
                            _AddLiteralsToPanel(errorMsgPanel, innerMsgs);
                        }
                        else
                        {
                            errorList.Add(GlobalMgr.Localize("Msg_iSTATCDSError"));
                        }
                    }
                }
                else
                {
                    errorList.Add(GlobalMgr.Localize("Msg_UploadFormatError"));
                }
            }
            else
            {
                errorList.Add(GlobalMgr.Localize("Msg_TemplateEmpty"));

            }
            // When errors exist, a red localized heading and then the errors are added after the
            // parser messages already in the same panel.
            if (errorList.Count != 0)
            {
                Literal lit = new Literal();
                lit.Text = "<font color=red>" + GlobalMgr.Localize("Msg_UploadErrorTitle") + "</font><br />";
                errorMsgPanel.Controls.Add(lit);
                _AddLiteralsToPanel(errorMsgPanel, errorList);
                lblMsgs.Controls.Add(errorMsgPanel);
            }
            // The message area is fixed at 300 units high, and the label holding the panels is
            // placed inside it after each click.
            msgPanel.Height = 300;
            msgPanel.Controls.Add(lblMsgs);
        }
    }
}
