/*
 * Takes an uploaded file, saves it under LogFiles with an upload timestamp appended to its name
 * when it is a .csv file, and hands the saved copy to UIHandler for parsing. Page_Load stores the
 * request's ID in _PageID and sets the labels. Button1_Click uses _PageID both to build the
 * UIHandler and to decide whether the Operators CDS import also runs. Parser display lines go into
 * one Panel inside lblMsgs, and any entries left in outputList appear below a red error header.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Collections.Generic;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.FileIODataMangement;


namespace Cytebex.POC.DM.Web.App
{
    public partial class FileUploadControl : System.Web.UI.Page
    {
        /// <summary>
        /// Set on every load from Request["ID"]; Button1_Click reads it to choose the parsing
        /// context.
        /// </summary>
        private string _PageID = "";
        /// <summary>
        /// Upper-case file name that an Operators upload must have before the CDS import runs.
        /// </summary>
        public const string iSTAT_CDS_Upload_File = "CDS_OPERATOR_IMPORT.CSV";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Request[...] searches query string, form, cookies and server variables, so the ID
            // can arrive by any of them.
            _PageID = Request["ID"];

            Button1.Text = UserControlLabelConstants.Submit;

            this.Page.Title = LabelMgr.GetRuntimeLabel(_PageID);

            lblUploading.Text = UserControlLabelConstants.Uploading;
        }

        /// <summary>
        /// Adds one Literal per string, each followed by a line break; an empty list adds nothing.
        /// </summary>
        private void _AddLiteralsToPanel(Panel p, System.Collections.Generic.List<string> literals)
        {
            foreach (string s in literals)
            {
                Literal tmpItem = new Literal();
                tmpItem.Text = s + "<br />";
                p.Controls.Add(tmpItem);
            }

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            string source = "";
            List<string> outputList = new List<string>();
            Panel tmpPanel = new System.Web.UI.WebControls.Panel();
            if (FileUpload1.HasFile)
            {
                string fileExtension = Path.GetExtension(FileUpload1.FileName);

                string realFileName = Path.GetFileNameWithoutExtension(FileUpload1.FileName);
                string tmpFileName2 = string.Empty;
                DateTime currentTime = System.DateTime.Now;
                // Date and time fields are joined without zero padding, so hour 9, minute 5 and
                // second 3 give "953" in that part.
                string uploadTime = string.Format("{0}{1}{2}T{3}{4}{5}{6}",currentTime.Year,currentTime.Month,currentTime.Day,currentTime.Hour,currentTime.Minute,currentTime.Second,currentTime.Millisecond);
                tmpFileName2 = realFileName + uploadTime + fileExtension;

                // Only .csv uploads are written to disk; source stays empty for every other
                // extension.
                if (string.Compare(fileExtension, ".csv", true) == 0)
                {
                    source = Server.MapPath("~/LogFiles/" + tmpFileName2);
                    FileUpload1.SaveAs(source);
                }
                    
                    FileUpload1.Dispose();
                    
                // .txt files get the same format error as any other extension that is not .csv.
                if (string.Compare(fileExtension, ".txt", true) == 0)
                {
                    outputList.Add(UserControlLabelConstants.UploadFormatError);
                   
                }
                else if ((string.Compare(fileExtension, ".csv", true) == 0))
                {
                    bool formatError = false;

                    UIHandler uiHandler = new UIHandler(_PageID);

                    List<String> displayOutputList = new List<string>();

                    // Gets the client's original file name and the saved path; outputList comes
                    // back holding error lines, and displayOutputList holds the lines to show.
                    outputList = uiHandler.ParseCommaDelimitedCSVFile(FileUpload1.FileName, source, outputList, out displayOutputList, out formatError);
                    _AddLiteralsToPanel(tmpPanel, displayOutputList);
                    lblMsgs.Controls.Add(tmpPanel);
                    // The CDS step runs only for the Operators page and only when the CSV parse
                    // reported no format error.
                    if (_PageID == "Operators" && !formatError)
                    {
                        // The client file name is upper-cased, so "cds_operator_import.csv"
                        // matches; the timestamped saved name is not what gets compared.
                        if (FileUpload1.FileName.ToUpper() == iSTAT_CDS_Upload_File)
                        {
                            outputList = uiHandler.ParseCDSFile(FileUpload1.FileName, source, outputList, out displayOutputList);
                            lblMsgs.Controls.Add(tmpPanel);
                            _AddLiteralsToPanel(tmpPanel, displayOutputList);
                        }
                        else
                        {
                            outputList.Add(UserControlLabelConstants.iSTAT_CDS_TemplateNameError);
                        }
                    }

                }
                else
                {
                    outputList.Add(UserControlLabelConstants.UploadFormatError);
                }

            }
            else
            {
                // With no file chosen, the only message is the empty-template error.
                outputList.Add(FileIOLabelConstants.TemplateEmpty);

            }

            // Errors of any branch end up in outputList; an empty list means no error header is
            // shown.
            if (outputList.Count != 0)
            {


                Literal tmpHeader = new Literal();
                tmpHeader.Text = "<font color=red>" + UserControlLabelConstants.UploadErrorTitle + "</font>" + "<br />";
                tmpPanel.Controls.Add(tmpHeader);


                _AddLiteralsToPanel(tmpPanel, outputList);


                lblMsgs.Controls.Add(tmpPanel);


            }

            // Runs on every click, so the message panel is sized even when there is nothing to
            // report.
            msgPanel.Height = 300;
            msgPanel.Controls.Add(lblMsgs);
        }
    }
}
