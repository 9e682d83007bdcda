/*
 * Sends an email built from form fields through an SMTP server named in the application settings.
 * When the page first loads, the message box is filled from the query string. On send, an optional
 * uploaded file is saved under a unique temporary name and attached, and CC addresses are split on
 * semicolons. The result or error is reported through a browser alert. A clear button empties
 * every text field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.IO;
using System.Configuration;
namespace Cytebex.POC.DM.Web.App
{
    public partial class SMTP_Email : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The query value is copied into the message box only on the first request, so text
            // the user edits is not overwritten on postback.
            string reportPathUrl = Request.QueryString["emailContent"];

            if (!IsPostBack)
                txtMessage.Text = reportPathUrl;
        }
        protected void Button2_Click(object sender, EventArgs e)
        {

        }
        protected void btnSend_Click(object sender, EventArgs e)
        {
            string reportPathUrl = txtMessage.Text;

            // This raises the request's script timeout before the possibly slow SMTP exchange, and
            // flushes the output buffered so far to the client.
            Server.ScriptTimeout = 1000;
            Response.Flush(); //Send the output to the client.
            if (reportPathUrl.Length >= 140)
            {
                // if this not cut off, the request to open pdf will return [The health monitoring system event buffer is full.]
                reportPathUrl = reportPathUrl.Substring(0, 140);
            }


            string mailTo = txtTo.Text.Trim();
            string mailFrom = txtFrom.Text.Trim();
            string subject = txtSubject.Text.Trim();
            string message = txtMessage.Text.Trim();
            // The server and port come from the appSettings keys MyMailServer and
            // MyMailServerPort, and the port text is parsed as an integer.
            string strMailServer = ConfigurationManager.AppSettings.Get("MyMailServer"); //this should be the email server for the smtp
            string strMailServerPort = ConfigurationManager.AppSettings.Get("MyMailServerPort"); 
            int iemailport=Convert.ToInt32(strMailServerPort);
            string iCCtoMail = txtCC.Text.Trim();//CC:mail to the user.
            try
            {
                // The trimmed message text becomes the body.
                MailMessage mailMsg = new MailMessage(mailFrom, mailTo, subject, message);
                string strialFilePath=null;
                string sFileName = null;
                // An attachment is added only when a file was posted with a length above zero.
                if (fileAttachments.PostedFile != null)
                {
                    HttpPostedFile PostedFile = fileAttachments.PostedFile;
                    int FileLen = PostedFile.ContentLength;
                    if (FileLen > 0)
                    {
                        string attachmentName = Path.GetFileName(fileAttachments.PostedFile.FileName);
                        strialFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + "_" + attachmentName);
                        fileAttachments.PostedFile.SaveAs(strialFilePath);
                        Attachment messageAttachment = new Attachment(strialFilePath); //the file you want to send..
                        messageAttachment.Name = attachmentName;

                        mailMsg.Attachments.Add(messageAttachment);
                        sFileName = strialFilePath;
                    }
                }
                // Each semicolon-separated piece is trimmed and added as a CC address, so "a@x;
                // b@y" yields two recipients.
                if (iCCtoMail != "" || iCCtoMail != String.Empty)
                {
                    string[] strCCtoEmaiLID = iCCtoMail.Split(';');  //mutiple cc email mapping...
                    foreach (String strethEmailID in strCCtoEmaiLID)
                    {
                        mailMsg.CC.Add(strethEmailID.Trim());
                    }
                }
                //strMailServer should be the IP address of the smtp server.
                SmtpClient smtpClient = new SmtpClient(strMailServer,iemailport);  //sending the mail through the smtp client..
                // sent over the network to that server: Mono has neither the default credentials nor IIS's pickup directory
                smtpClient.Send(mailMsg);
                mailMsg.Dispose();
                MessageBox(string.Format("The mail message has been sent to {0}", mailMsg.To.ToString()));
                // The temporary attachment is deleted only on this path, after Send has returned
                // without throwing.
                if (sFileName != null)
                    File.Delete(sFileName);
            }
            catch (FormatException ex)
            {
                MessageBox(string.Format("Format Exception: {0}", ex.Message));
            }
            catch (SmtpException ex)
            {
                MessageBox(string.Format("SMTP Exception:  {0}", ex.Message));
            }
            catch (Exception ex)
            {
                MessageBox(string.Format("General Exception:  {0}", ex.Message));
            }
        }
        /// <summary>
        /// This shows a message by adding a label that emits an inline script calling window.alert.
        /// JavaScriptStringEncode escapes quotes and line breaks so the text stays inside the
        /// single-quoted JavaScript literal.
        /// </summary>
        private void MessageBox(String strMsg)
        {
            Label msg = new Label();
            msg.Text = "<script language='javascript'>" + Environment.NewLine + "window.alert('" + HttpUtility.JavaScriptStringEncode(strMsg) + "')</script>";
            Page.Controls.Add(msg);
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            txtTo.Text = string.Empty;
            txtFrom.Text = string.Empty;
            txtSubject.Text = string.Empty;
            txtMessage.Text = string.Empty;
            txtCC.Text = string.Empty;

        }
    }
}
