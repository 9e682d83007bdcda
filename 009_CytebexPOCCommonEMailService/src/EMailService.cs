/*
 * Sends HTML mail over SMTP with one configuration row, which _InitializeSendClient loads into
 * _emailServiceDO and turns into _smtpClient, and keeps an outgoing queue of EMailHistoryDO rows
 * in the database. The Create…JobRequest methods, the silent tasks and the SendCustom/SendTemplate
 * methods turn DTOs or contact lists into one history row per recipient and store it as QUEUED
 * through AddToEmailQueue. ProcessQueuedEmails later sends those rows oldest first through
 * SendMail and stamps each with a SendingTime. All three send methods go through
 * _SendMailByClient, which counts tries in the shared _sendTried field, so each retry loop resets
 * it to zero before its first try. Certificate checking is switched per send by the
 * SkipSSLCertValidation setting, which adds or removes ValidateCertificateHandler on the
 * process-wide ServicePointManager callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ContactsMgr;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Data.SqlClient;
using Cytebex.POC.Common.DBConnectionProfileMgr;
using System.Data;
using System.Data.Objects;

namespace Cytebex.POC.Common.EMailService
{
  
    public sealed class EMailService : IEMailService
    {
        private const string _EMAILSERVICE_CONFIGURATION_FILE = "EMailServiceConfiguration.xml";
        /// <summary>
        /// Pause between two tries in every retry loop below, taken on the calling thread; with
        /// Retry = 3, a SendEmail call that keeps failing sleeps three times, 6 seconds in all.
        /// </summary>
        private const int _RETRY_TIMEOUT_MILLISECONDS = 2000; // in milli second
        /// <summary>
        /// Last configuration read, from the database or, through _LoadEMailServiceConfiguration,
        /// from an XML file; several public methods reload it, so it holds whatever the most recent
        /// reload found, null when no row exists.
        /// </summary>
        private EMailServiceDO _emailServiceDO;
        /// <summary>
        /// Built only by _InitializeSendClient and stays null until a configuration row exists;
        /// SendEmail, SendMail(EMailHistoryDO), ExecuteSilentEmailTasks and ProcessQueuedEmails do
        /// nothing when it is null, and SendMail(EMailDO) does nothing either. It is not cleared
        /// when the row later disappears.
        /// </summary>
        private SmtpClient _smtpClient;
        /// <summary>
        /// Number of _SendMailByClient calls since the running retry loop reset it; as an instance
        /// field it is shared by all send methods of one instance.
        /// </summary>
        private int _sendTried;
        List<string> ListExceptions = new List<string>();
        #region Constructors

        /// <summary>
        /// Builds the client from the stored configuration right away and subscribes to the
        /// configuration-change event, so later edits rebuild it through _RefreshConfig.
        /// </summary>
        public EMailService()
        {
            this._InitializeSendClient();
            _sendTried = 0;
            EmailEvents.EmailConfigChangeEvent += _RefreshConfig;
        }
        private void _RefreshConfig()
        {
            this._InitializeSendClient();
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Method to encapsulate the SmtpClient methods and be able to disable SSL authentication when needed from the app setup.
        /// </summary>
        private void _SendMailByClient(MailMessage mailMsg)
        {
            // Read fresh on every send, so changing SkipSSLCertValidation takes effect without
            // rebuilding the client; only the value 1 turns the handler on.
            int skipSSLCertValidation = new SystemConfigMgr().GetSysConfigIntValue("SkipSSLCertValidation");

            RemoteCertificateValidationCallback certValidationCB = new RemoteCertificateValidationCallback(ValidateCertificateHandler);
            if (skipSSLCertValidation.ToString() == "1")
            {
                // Remove before Combine: a new delegate for the same method and target compares
                // equal, so Remove takes out a copy left by an earlier send and the list does not
                // grow by one copy per send.
                ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, certValidationCB);
                ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, certValidationCB);
            }
            else
            {
                // With the setting off, a copy added earlier is taken out so default certificate
                // checking applies to this send.
                ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, certValidationCB);
            }
            // Counted before Send so that a try that throws is still included when the caller
            // compares _sendTried with Retry.
            _sendTried = _sendTried + 1;
            try
            {
                _smtpClient.Send(mailMsg);
            }
            finally
            {
                // the check is skipped while this mail is sent, not left off for the whole process
                ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, certValidationCB);
            }
        }
        #endregion

        #region Public Functions (EMailService Interface)
        /// <inheritdoc/>
        public void SendEmail(string subject, string content, string attachment, string receivers)
        {
            // Reloads the configuration and rebuilds the client on every call, so each send uses
            // the current settings; when no client has ever been built the method returns without
            // sending and without an error.
            _InitializeSendClient();
            if (_smtpClient != null)
            {
                string sender = _emailServiceDO.FullyQualifiedLoginEmail();
                bool bSent = false;
                // Reset so that Retry limits the tries of this call only.
                _sendTried = 0;
                while (!bSent)
                {
                    try
                    {
                        #region Disable validation when needed and hook up RemoteCertificateValidationCallback

                        // This hookup reads the cached setting, but _SendMailByClient reads the
                        // setting again through SystemConfigMgr and sets the callback from that
                        // value just before Send, so its reading decides the actual send.
                        object skipSSLCertValidation = AppCacheMgr.GetInstance().GetSysConfigItemValue("SkipSSLCertValidation");
                        RemoteCertificateValidationCallback certValidationCB = new RemoteCertificateValidationCallback(ValidateCertificateHandler);
                        if (skipSSLCertValidation != null && skipSSLCertValidation.ToString() == "1")
                        {
                            ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, certValidationCB);
                            ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, certValidationCB);
                        }
                        else
                        {
                            ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, certValidationCB);
                        }
                        #endregion
                        // The message is rebuilt on every try, so the attachment file is opened
                        // again each time; receivers is one string that MailMessage parses as a
                        // comma-separated address list.
                        MailMessage mailMsg = new MailMessage(sender, receivers, subject, content);
                        // All three send methods send the body as HTML.
                        mailMsg.IsBodyHtml = true;
                        if (!String.IsNullOrEmpty(attachment))
                        {
                            // Attachment opens the file at this path; a missing file throws before
                            // any try reaches the server.
                            mailMsg.Attachments.Add(new Attachment(attachment));
                        }
                        _SendMailByClient(mailMsg);
                        bSent = true;
                    }
                    catch (Exception ex)
                    {
                        // The handler is dropped here too, because an exception thrown while
                        // building the message comes before _SendMailByClient and its own cleanup.
                        ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(ValidateCertificateHandler));
                        // _sendTried counts only the tries that reached the server: a mail that can't even be made fails at once
                        if (_emailServiceDO.Retry == null || _sendTried > _emailServiceDO.Retry || _sendTried == 0)
                        {
                            // With Retry = 2, tries 1 and 2 fail with _sendTried 1 and 2 and
                            // sleep, try 3 fails with 3 > 2 and is rethrown, so this method makes
                            // Retry + 1 tries; a null Retry allows a single try.
                            throw ex;
                        }
                        Thread.Sleep(_RETRY_TIMEOUT_MILLISECONDS);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one audit entry for a send attempt of a queued mail: the success event when ex is
        /// null, otherwise the failure event with ex.Message added to the localized details,
        /// recorded under the user "System" and the mail's ObjectID.
        /// </summary>
        private void _AuditEmail(EMailHistoryDO emailHistoryDO, Exception ex = null)
        {
            AuditTrailFunctionType functionType;
            // NotificationTye is free text; a value that names no AuditTrailFunctionType member
            // makes TryParse fail, and the entry is then filed as InvalidInput.
            bool result = Enum.TryParse<AuditTrailFunctionType>(emailHistoryDO.NotificationTye, out functionType);
            IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();

            string strDetails = string.Empty;
            if (ex == null)
            {
                strDetails = string.Format(GlobalMgr.Localize("AuditTrail_EmailSent_Details"), emailHistoryDO.Subject, emailHistoryDO.ReceiverEmail);
            }
            else
            {
                strDetails = string.Format(GlobalMgr.Localize("AuditTrail_FailedEmailSent_Details"), emailHistoryDO.Subject, emailHistoryDO.ReceiverEmail, ex.Message);
            }
            auditTrailMgr.SaveAuditTrail((result ? functionType : AuditTrailFunctionType.InvalidInput), ex == null ? AuditTrailEventName.SendEmail : AuditTrailEventName.FailedEmailSent, false, "System", emailHistoryDO.ObjectID, string.Empty, strDetails);
        }

        /// <inheritdoc/>
        public void SendMail(EMailHistoryDO emailHistoryDO)
        {
            // Unlike SendEmail, this overload builds the message once and reuses it across tries,
            // and it audits each success and each failed try of the queued row.
            _InitializeSendClient();
            if (_smtpClient != null)
            {
                string sender = _emailServiceDO.FullyQualifiedLoginEmail();
                MailMessage mailMsg = new MailMessage(sender, emailHistoryDO.ReceiverEmail, emailHistoryDO.Subject, emailHistoryDO.Content);
                mailMsg.IsBodyHtml = true;

                if (emailHistoryDO.APOCDMEmailAttachments != null && emailHistoryDO.APOCDMEmailAttachments.Count > 0)
                {
                    foreach (EmailAttachmentDO attachmentDO in emailHistoryDO.APOCDMEmailAttachments)
                    {
                        // PathName and Name are joined with no separator added, so PathName must
                        // already end with one, as CreateReportMultipleEmailJobRequests sets it.
                        string pathName = attachmentDO.PathName + attachmentDO.Name;
                        // Sent as a generic binary type whatever the extension, with the file's
                        // creation, last-write and last-access times copied into the
                        // Content-Disposition header.
                        Attachment mailAttachment = new Attachment(pathName, "application/octet-stream");
                        ContentDisposition disposition = mailAttachment.ContentDisposition;
                        disposition.CreationDate = File.GetCreationTime(pathName);
                        disposition.ModificationDate = File.GetLastWriteTime(pathName);
                        disposition.ReadDate = File.GetLastAccessTime(pathName);
                        mailMsg.Attachments.Add(mailAttachment);

                    }
                }

                {
                    bool bSent = false;
                    // Reset so the tries of this call start from zero.
                    _sendTried = 0;
                    while (!bSent)
                    {
                        try
                        {
                            _SendMailByClient(mailMsg);
                            bSent = true;
                            // bSent is already true here, so if this audit call throws, the catch
                            // runs but the loop still ends without a second send, unless the limit
                            // is reached and the catch rethrows.
                            _AuditEmail(emailHistoryDO);
                        }
                        catch (Exception ex)
                        {
                            // Every failed try is audited, not only the last one.
                            _AuditEmail(emailHistoryDO, ex);
                            // Uses >= here: with Retry = 2, try 1 fails (1 < 2) and sleeps, try 2
                            // fails (2 >= 2) and throws, so this overload makes Retry tries in all
                            // but at least one; a null Retry allows one.
                            if (_emailServiceDO.Retry == null || _sendTried >= _emailServiceDO.Retry)
                            {
                                // On the last failure the exception is logged on the row and a
                                // second audit entry records that the retries ran out, before the
                                // exception goes to the caller.
                                emailHistoryDO.LogException(ex);
                                _AuditEmail(emailHistoryDO, new Exception(GlobalMgr.Localize("AuditTrail_EmailRetriesExceeded_Detail")));
                                throw ex;
                            }
                            Thread.Sleep(_RETRY_TIMEOUT_MILLISECONDS);
                        }

                    }
                }
            }
        }

        /// <inheritdoc/>
        public void SendMail(EMailDO mailDO)
        {
            // Does not reload the configuration; it sends with the client built by the constructor
            // or by the last refresh, so edited settings reach it only after RefreshSendClient or
            // the configuration-change event.
            if (_smtpClient != null)
            {
                string sender = _emailServiceDO.FullyQualifiedLoginEmail();
                // ReceivingAddresses is one string that MailMessage parses as a comma-separated
                // list.
                MailMessage mailMsg = new MailMessage(sender, mailDO.ReceivingAddresses, mailDO.Subject, mailDO.Body);
                mailMsg.IsBodyHtml = true;

                if (mailDO.CoReceivingAddresses != null && mailDO.CoReceivingAddresses.Length > 0)
                {
                    // CC.Add with a string also accepts a comma-separated list.
                    mailMsg.CC.Add(mailDO.CoReceivingAddresses);
                }

                if (mailDO.Attachments != null && mailDO.Attachments.Length > 0)
                {
                    // Attachments is one string of file paths separated by commas or semicolons,
                    // so "a.pdf;b.pdf" gives two attachments; the pieces are not trimmed, so paths
                    // must be written without spaces around the separators.
                    string[] attachments = mailDO.Attachments.Split(new char[] { ',', ';' });
                    foreach (string attachment in attachments)
                    {
                        Attachment mailAttachment = new Attachment(attachment);
                        mailMsg.Attachments.Add(mailAttachment);
                    }
                }

                {
                    bool bSent = false;
                    _sendTried = 0;
                    while (!bSent)
                    {
                        try
                        {
                            _SendMailByClient(mailMsg);
                            bSent = true;
                        }
                        catch (Exception ex)
                        {
                            // Same limit as SendEmail, Retry + 1 tries in all; errors while
                            // building the message come before the loop and reach the caller
                            // directly.
                            if (_emailServiceDO.Retry == null || _sendTried > _emailServiceDO.Retry)
                            {
                                throw ex;
                            }
                            Thread.Sleep(_RETRY_TIMEOUT_MILLISECONDS);
                        }

                    }
                }
            }
        }

        /// <inheritdoc/>
        public EMailServiceDO RetrieveEmailConfiguration()
        {
                // Only the first configuration row is used; it returns null when the table is
                // empty, which _InitializeSendClient treats as no configuration. OverwriteChanges
                // makes the result carry the stored values even if the context already tracks the
                // object.
                DataAccessor dao = DataAccessor.GetInstance();
                return dao.LoadQuery<EMailServiceDO>(MergeOption.OverwriteChanges).FirstOrDefault();
          
        }

        /// <inheritdoc/>
        public void UpdateEmailConfiguration(EMailServiceDO newEmailServiceDO,string userId)
        {
            // Copies each field of newEmailServiceDO that HasUpdateOldToNew reports as changed
            // onto the stored row, or onto a new one, and records old and new values for the audit
            // trail; unchanged fields keep their stored values.
            AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            List<DetailInfoDTO> detailInfoDTOCollection = new List<DetailInfoDTO>();
            bool isNew = false;
            using (DataAccessor dao = DataAccessor.GetInstance())
            {
                EMailServiceDO emailServiceDO = dao.LoadQuery<EMailServiceDO>(MergeOption.OverwriteChanges).FirstOrDefault();
                // Only one row is kept: an existing row is updated in place rather than a second
                // one added.
                if (emailServiceDO != null)
                {
                    // modification
                    emailServiceDO.SetState(DOState.Modified, true);
                }
                else
                {
                    // new
                    emailServiceDO = new EMailServiceDO();
                    emailServiceDO.SetState(DOState.New, true);
                    isNew = true;
                }

                // add audit trail here
                if (auditTrailMgr.HasUpdateOldToNew(emailServiceDO.Login, newEmailServiceDO.Login))
                {
                    detailInfoDTOCollection.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.LoginID, emailServiceDO.Login, newEmailServiceDO.Login));
                    emailServiceDO.Login = newEmailServiceDO.Login;
                }

                if (auditTrailMgr.HasUpdateOldToNew(emailServiceDO.MailDomain, newEmailServiceDO.MailDomain))
                {
                    detailInfoDTOCollection.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.MailDomain, emailServiceDO.MailDomain, newEmailServiceDO.MailDomain));
                    emailServiceDO.MailDomain = newEmailServiceDO.MailDomain;
                }

                if (auditTrailMgr.HasUpdateOldToNew(emailServiceDO.SMTPServer, newEmailServiceDO.SMTPServer))
                {
                    detailInfoDTOCollection.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.SMTPServer, emailServiceDO.SMTPServer, newEmailServiceDO.SMTPServer));
                    emailServiceDO.SMTPServer = newEmailServiceDO.SMTPServer;
                }

                if (auditTrailMgr.HasUpdateOldToNew(emailServiceDO.Password, newEmailServiceDO.Password))
                {
                    // Old and new values are both written as the mask string, so the audit detail
                    // shows that the password changed but not what it was or became.
                    detailInfoDTOCollection.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.Password, CommonLabelConstants.PasswordMaskString, CommonLabelConstants.PasswordMaskString));
                    emailServiceDO.Password = newEmailServiceDO.Password;
                }
                if (auditTrailMgr.HasUpdateOldToNew(emailServiceDO.SSL, newEmailServiceDO.SSL))
                {
                    detailInfoDTOCollection.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.EnableSSL, emailServiceDO.SSL.ToString(), newEmailServiceDO.SSL.ToString()));
                    emailServiceDO.SSL = newEmailServiceDO.SSL;
                }
                // Port and Retry are nullable numbers compared as text, so null and a number count
                // as a change, and null shows as an empty string in the detail.
                if (auditTrailMgr.HasUpdateOldToNew(emailServiceDO.Port.ToString(), newEmailServiceDO.Port.ToString()))
                {
                    detailInfoDTOCollection.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.SMTPPort, emailServiceDO.Port.ToString(), newEmailServiceDO.Port.ToString()));
                    emailServiceDO.Port = newEmailServiceDO.Port;
                }

                if (auditTrailMgr.HasUpdateOldToNew(emailServiceDO.Retry.ToString(), newEmailServiceDO.Retry.ToString()))
                {
                    detailInfoDTOCollection.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.Retries, emailServiceDO.Retry.ToString(), newEmailServiceDO.Retry.ToString()));
                    emailServiceDO.Retry = newEmailServiceDO.Retry;
                }

                if (auditTrailMgr.HasUpdateOldToNew(emailServiceDO.MailFrom, newEmailServiceDO.MailFrom))
                {
                    detailInfoDTOCollection.Add(auditTrailMgr.ConstructDetailDTO(DMSysLabelConstants.From, emailServiceDO.MailFrom, newEmailServiceDO.MailFrom));
                    emailServiceDO.MailFrom = newEmailServiceDO.MailFrom;
                }
                // The client is not rebuilt here; SendEmail and SendMail(EMailHistoryDO) pick the
                // new values up on their next call, while SendMail(EMailDO) needs
                // RefreshSendClient or the configuration-change event.
                dao.SaveChanges(emailServiceDO);
                // A new row gets one entry with localized text; an edit gets the list of field
                // changes, which is empty if nothing differed.
                if (isNew)
                {
                    auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.ExceptionManagement, AuditTrailEventName.InitiateEmailConfiguration, false, userId, "objectid", "", GlobalMgr.Localize("InitiateEmailConfiguration"));

                }
                else
                {
                    auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.ExceptionManagement, AuditTrailEventName.UpdateEmailConfiguration, false, userId, "objectid", "", detailInfoDTOCollection);
                }
            }

        }

        /// <inheritdoc/>
        public void RefreshSendClient()
        {
            // Public entry to the same rebuild that the constructor and the configuration-change
            // event use.
            this._InitializeSendClient();
        }

        /// <inheritdoc/>
        public bool ValidateCertificateHandler(Object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            //Always return true to by-pass the SSL authentication.
            return true;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Loads the configuration and, when a row exists, replaces _smtpClient with a new client;
        /// with no row it keeps whatever client existed before.
        /// </summary>
        private void _InitializeSendClient()
        {
            _emailServiceDO = this.RetrieveEmailConfiguration();
            if (_emailServiceDO != null)
            {
                // A null Port falls back to 25.
                _smtpClient = new SmtpClient(_emailServiceDO.SMTPServer, _emailServiceDO.Port == null ? 25 : (int)_emailServiceDO.Port);
                // no login: no credentials (Mono's SmtpClient has no default, Windows, credentials and refuses UseDefaultCredentials = true)
                _smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

                // Credentials are set only when Login is filled; the user name is the fully
                // qualified login address, the same one the send methods use as sender.
                if (!string.IsNullOrEmpty(_emailServiceDO.Login))
                {
                    _smtpClient.UseDefaultCredentials = false;
                    NetworkCredential networkCredential = new NetworkCredential()
                    {
                        UserName = _emailServiceDO.FullyQualifiedLoginEmail(),
                        Password = _emailServiceDO.Password
                    };
                    _smtpClient.Credentials = networkCredential;
                }
                // A null SSL flag means a connection without SSL.
                _smtpClient.EnableSsl = _emailServiceDO.SSL == null ? false : (bool)_emailServiceDO.SSL;
            }
        }

        /// <summary>
        /// Reads the configuration from an XML file beside the "Frontend" folder instead of the
        /// database; it only replaces _emailServiceDO and does not rebuild the client.
        /// </summary>
        private void _LoadEMailServiceConfiguration()
        {
            string configFilePath = Assembly.GetAssembly(typeof(EMailService)).Location;
            // The assembly path is tried first; if it holds no "Frontend", ConfigurationPath.Path
            // is searched instead.
            int frontendIndex = configFilePath.IndexOf("Frontend");
            if (frontendIndex < 0)
            {
                configFilePath = ConfigurationPath.Path;
                frontendIndex = configFilePath.IndexOf("Frontend");
            }

            // 8 is the length of "Frontend", so the kept prefix ends with that folder:
            // C:\app\Frontend\bin\x.dll becomes
            // C:\app\Frontend\Configuration\EMailServiceConfiguration.xml. If neither path holds
            // "Frontend", the index is -1 and only the first 7 characters are kept.
            string configFileFullName = configFilePath.Substring(0, frontendIndex + 8) + "\\Configuration\\EMailServiceConfiguration.xml";

            if (File.Exists(configFileFullName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(EMailServiceDO));
                TextReader textReader = new StreamReader(configFileFullName);
                // A null result leaves the current configuration as it was.
                EMailServiceDO emailServiceDO = (EMailServiceDO)serializer.Deserialize(textReader);
                if (emailServiceDO != null)
                {
                    _emailServiceDO = emailServiceDO;
                }
                textReader.Close();
            }
        }
        #endregion

        #region Public Email Commands

        /// <summary>
        /// Runs every BaseSilentModeEMailTask subclass found in this assembly and queues the mails
        /// each one returns; nothing is sent here, ProcessQueuedEmails does that later.
        /// </summary>
        public void ExecuteSilentEmailTasks()
        {
            //no email service config has been done.
            if (_smtpClient == null)
            {
                return;
            }

            // IsSubclassOf matches derived types at any depth but not the base type itself.
            IEnumerable<Type> tasks2Exec = Assembly.GetExecutingAssembly().GetTypes().Where((t) => { return t.IsSubclassOf(typeof(BaseSilentModeEMailTask)); });

            foreach (Type task in tasks2Exec.ToList())
            {
                // Each task is handed to DMExceptionMgr.Process separately, with its own status
                // object.
                ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

                Action theAction = () =>
                {
                    // Activator.CreateInstance with a type needs a public parameterless
                    // constructor on each task.
                    BaseSilentModeEMailTask t = Activator.CreateInstance(Type.GetType(task.AssemblyQualifiedName)) as BaseSilentModeEMailTask;
                    List<EmailDTO> emailsToBeSent = t.EmailsToBeSent();
                    CreateMultipleEmailJobRequests(emailsToBeSent);
                };

                DMExceptionMgr.Process(theAction, exceptionStatus, null);

            }
        }

        /// <inheritdoc/>
        public void ProcessQueuedEmails()
        {
            //no email service config has been done.
            if (_smtpClient == null)
            {
                return;
            }

            // Sends every QUEUED row oldest first by CreateTime, one at a time on this thread;
            // each SendMail call may sleep between retries, so failing mails slow the whole run.
            using (DataAccessor dao = DataAccessor.GetInstance())
            {

                List<EMailHistoryDO> queuedEmails = dao.LoadQuery<EMailHistoryDO>(MergeOption.OverwriteChanges).Where(e => e.Status == "QUEUED").OrderBy(e => e.CreateTime).ToList();
                foreach (EMailHistoryDO emailHistoryDO in queuedEmails)
                {
                    try
                    {
                        // SendMail reloads the configuration and handles retries and auditing;
                        // reaching the next line means the message was handed to the server.
                        SendMail(emailHistoryDO);
                        emailHistoryDO.Status = "SENT";
                    }
                    catch (Exception ex)
                    {
                        // On failure the status stays QUEUED, so the row is tried again on the
                        // next run; an exception from LogException is caught too, so it does not
                        // end the loop.
                        try
                        {
                            emailHistoryDO.LogException(ex);

                        }
                        catch (Exception exx)
                        {

                            System.Console.WriteLine(exx.Message.ToString());

                        }
                    }
                    finally
                    {
                        // Runs for sent and failed rows alike, so SendingTime is the time of the
                        // last attempt, not of delivery.
                        emailHistoryDO.SendingTime = DateTime.Now;
                        emailHistoryDO.SetState(DOState.Modified, true);
                        dao.SaveChanges(emailHistoryDO);
                    }
                }
            }
        }
        /// <summary>
        /// Matches zero or more ASCII letters and digits, so an empty string returns true while
        /// dots, dashes, underscores and non-ASCII letters return false.
        /// </summary>
        private bool isAlphaNumeric(string str)
        {
            Regex regex = new Regex("^[a-zA-Z0-9]*$");
            if ((!regex.IsMatch(str)))
            {
                return false;
            }
            return true;
        }
        private bool isValidEmail(string emailToBeTested)
        {
            try
            {
                if (emailToBeTested.Trim().Length == 0)
                {
                    return false;
                }
                int dotCount = 0, atCount = 0;
                // A missing '@' (-1) or one in first place (0) fails.
                if (emailToBeTested.IndexOf("@") <= 0)
                {
                    
                    return false;
                }
                if (emailToBeTested.IndexOf(".") <= 0)
                {
                    
                    return false;
                }

                dotCount = emailToBeTested.Count(c => c == '.');
                if (dotCount > 1)
                {
                    return false;
                }

                atCount = emailToBeTested.Count(c => c == '@');
                if (atCount > 1)
                {
                    return false;
                }

                string[] oMailAddress = emailToBeTested.Split('@');
                string leftOfAt = oMailAddress[0];
                string rightOfAt = oMailAddress[1];

                // When the only dot lies before the '@', as in "ab.cd@ef", the right side splits
                // into one part and part[1] throws; the catch turns that into false, as it does
                // for a null input.
                string[] part = rightOfAt.Split('.');
                string domain = part[0];
                string extension = part[1];

                if (!isAlphaNumeric(leftOfAt))
                {
                    return false;
                }
                if (!isAlphaNumeric(domain))
                {
                    return false;
                }
                if (!isAlphaNumeric(extension))
                {
                    return false;
                }

            }
            catch (Exception)
            {

                return false;
            }
            return true;

        }
        /// <summary>
        /// Turns one EmailDTO into one unsaved history row per recipient, which the callers then
        /// queue.
        /// </summary>
        private List<EMailHistoryDO> ConvertEmailDTOtoJobRequest(EmailDTO emailDTO)
        {

            // A blank or whitespace To yields null, which both Create…JobRequest callers skip.
            if (emailDTO.To.Trim().Length == 0)
            {
                return null;
            }


            int idContact;
            string strReceiverEmail = string.Empty;
            string receiverName = string.Empty;
            ContactDO contact = null;


            // A To that parses as an integer is taken as a contact ID and that contact's name and
            // e-mail are used; any other text is taken as addresses.
            if (Int32.TryParse(emailDTO.To, out idContact))
            {
                contact = LookUpContact(idContact);

                receiverName = contact.FullName();
                strReceiverEmail = contact.Email;
            }

            else
            {
                receiverName = string.Empty;
                strReceiverEmail = emailDTO.To;
            }

            List<EMailHistoryDO> emailCollection = new List<EMailHistoryDO>();
            string[] tos = strReceiverEmail.Split(';');
            int recepCounter = tos.Count();

            foreach (string addr in tos)
            {
                {
                    var emailHistory = new EMailHistoryDO();
                    emailHistory.ReceiverName = receiverName;
                    emailHistory.ReceiverEmail = addr.Trim();
                    emailHistory.Subject = emailDTO.Subject;
                    emailHistory.Content = emailDTO.Content;
                    emailHistory.CreateTime = DateTime.Now;

                    
                    // NotificationTye and FunctionType both take the DTO's FunctionType;
                    // _AuditEmail later parses NotificationTye for the audit category. Status is
                    // left for AddToEmailQueue to set.
                    emailHistory.NotificationTye = emailDTO.FunctionType;
                    emailHistory.ObjectID = emailDTO.ObjectID;
                        emailHistory.FunctionType =  emailDTO.FunctionType ;
                        
                         // From only fills SenderName; the SMTP sender in every send method is the
                         // configured login address.
                         emailHistory.SenderName = emailDTO.From;

                    emailCollection.Add(emailHistory);
                }

            }

            return emailCollection;
        }

        /// <inheritdoc/>
        public List<EMailHistoryDO> ConvertReportEmailDTOtoJobRequest(ReportEmailDTO ReportEmailDTO)
        {

            // Same rules as ConvertEmailDTOtoJobRequest, for report mails; attachments are added
            // afterwards by CreateReportMultipleEmailJobRequests.
            if (ReportEmailDTO.To.Trim().Length == 0)
            {
                return null;
            }


            int idContact;
            string strReceiverEmail = string.Empty;
            string receiverName = string.Empty;
            ContactDO contact = null;


            if (Int32.TryParse(ReportEmailDTO.To, out idContact))
            {
                contact = LookUpContact(idContact);

                receiverName = contact.FullName();
                strReceiverEmail = contact.Email;
            }

            else
            {
                receiverName = string.Empty;
                strReceiverEmail = ReportEmailDTO.To;
            }

            List<EMailHistoryDO> emailCollection = new List<EMailHistoryDO>();
            string[] tos = strReceiverEmail.Split(';');
            int recepCounter = tos.Count();

            foreach (string addr in tos)
            {
                var emailHistory = new EMailHistoryDO();
                emailHistory.ReceiverName = receiverName;
                emailHistory.ReceiverEmail = addr.Trim();
                emailHistory.Subject = ReportEmailDTO.Subject;
                emailHistory.Content = ReportEmailDTO.Content;
        
                emailHistory.CreateTime = DateTime.Now;
           
                emailHistory.ObjectID = ReportEmailDTO.ObjectID;
            
                emailHistory.FunctionType = ReportEmailDTO.FunctionType;
                emailHistory.NotificationTye = ReportEmailDTO.FunctionType;
           
                emailHistory.SenderName = ReportEmailDTO.From;
      

                emailCollection.Add(emailHistory);


            }

            return emailCollection;
        }
        /// <inheritdoc/>
        public bool ParseConnectionString(out string datasource, out string initial_catalog, out string user_id, out string password)
        {
            // Every out value starts empty, and any value found before a failure stays set.
            datasource = string.Empty;
            initial_catalog = string.Empty;
            user_id = string.Empty;
            password = string.Empty;
            int startIndex = 0, endIndex = 0, skipLength = 0;
            try
            {
                // Each known key is found ignoring case and its value runs from after '=' to the
                // next ';': "Data Source=srv;Initial Catalog=db;User ID=u;Password=p" gives srv,
                // db, u and p.
                string ConnectionString = ConnProfileMgr.DBConnectionStringLookUp("ApplicationServices");

                if (ConnectionString.ToUpper().IndexOf("DATA SOURCE=") >= 0)
                {
                    startIndex = ConnectionString.ToUpper().IndexOf("DATA SOURCE=");

                    skipLength = "DATA SOURCE=".Length;
                    // When the value is the last one and no ';' follows, IndexOf returns -1,
                    // Substring gets a negative length and throws, and the catch returns false.
                    endIndex = ConnectionString.IndexOf(";", startIndex + skipLength);
                    datasource = ConnectionString.Substring(startIndex + skipLength, endIndex - (startIndex + skipLength));

                }

                // These three checks use > 0, so a key at the very start of the string is not
                // read; only Data Source accepts position 0.
                if (ConnectionString.ToUpper().IndexOf("INITIAL CATALOG=") > 0)
                {
                    startIndex = ConnectionString.ToUpper().IndexOf("INITIAL CATALOG=");

                    skipLength = "INITIAL CATALOG=".Length;
                    endIndex = ConnectionString.IndexOf(";", startIndex + skipLength);
                    initial_catalog = ConnectionString.Substring(startIndex + skipLength, endIndex - (startIndex + skipLength));

                }
                if (ConnectionString.ToUpper().IndexOf("USER ID=") > 0)
                {
                    startIndex = ConnectionString.ToUpper().IndexOf("USER ID=");

                    skipLength = "USER ID=".Length;
                    endIndex = ConnectionString.IndexOf(";", startIndex + skipLength);
                    user_id = ConnectionString.Substring(startIndex + skipLength, endIndex - (startIndex + skipLength));

                }
                if (ConnectionString.ToUpper().IndexOf("PASSWORD=") > 0)
                {
                    // The password comes from the first ';' piece containing PASSWORD in any case,
                    // keeping only the text between its first and second '='.
                    password = ConnectionString.Split(';').Where(c => c.ToUpper().Contains("PASSWORD")).First().Split('=')[1];
                }
                return true;
            }
            catch (Exception)
            {
                // The catch reports ErrUnableToParseConnectionString through DMExceptionMgr and
                // then returns false.
                DMExceptionMgr.DispatchError("ErrUnableToParseConnectionString", false);
                return false;
            }
        }
        /// <summary>
        /// Returns the distinct e-mail addresses of users in the role named POCC, read straight
        /// from the membership tables; an empty set comes back when parsing fails or nobody holds
        /// the role.
        /// </summary>
        public HashSet<string> GetPOCC_Emails()
        {
            string datasource, initial_catalog, user_id, password;
            datasource = string.Empty;
            initial_catalog = string.Empty;
            user_id = string.Empty;
            password = string.Empty;
            HashSet<string> emailids = new HashSet<string>();


            // Also reloads _emailServiceDO, without rebuilding the client.
            _emailServiceDO = this.RetrieveEmailConfiguration();

            if (ParseConnectionString(out datasource, out initial_catalog, out user_id, out password))
            {
                // Only these four settings are carried into the new connection string; any other
                // option in the stored one is left out.
                string connString = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", datasource, initial_catalog, user_id, password);

                SqlConnection sqlConnection = new SqlConnection(connString);
                using (sqlConnection)
                {
                    sqlConnection.Open();
                    string selectProcedure = "  select u.UserName, m.Email from aspnet_Users u ";
                    selectProcedure += " inner join aspnet_UsersInRoles ur on (u.UserId = ur.UserId) ";
                    selectProcedure += " inner join aspnet_Roles r on (r.RoleId = ur.RoleId) ";
                    selectProcedure += "inner join aspnet_Membership m on (m.UserId = u.UserId) ";
                    selectProcedure += " where r.RoleName = 'POCC' ";

                    SqlCommand cmd = new SqlCommand(selectProcedure, sqlConnection);
                    // 0 lets the query run with no time limit.
                    cmd.CommandTimeout = 0;
                    // CloseConnection closes the connection when the reader closes; the using
                    // block disposes it in any case.
                    SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Column 1 is m.Email; the HashSet drops repeated addresses.
                            string email = Convert.ToString(reader[1]);
                            emailids.Add(email);
                        }
                    }


                }
            }
            return emailids;
        }

        /// <summary>
        /// Collects the option values of the setting named ISAutoNotificationEmail, name matched
        /// ignoring case, into a set so duplicates collapse; an empty set means the setting is
        /// missing or has no options.
        /// </summary>
        public HashSet<string> GetISAutoNotificationEmails()
        {
            HashSet<string> returnISAutoNotificationEmails = new HashSet<string>();
            using (DataAccessor dao = new DataAccessor())
            {
                SysConfigValueDO objSysConfigValueDO = dao.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(t => String.Compare(t.Name, "ISAutoNotificationEmail", true) == 0).FirstOrDefault();
                
                if (objSysConfigValueDO != null)
                {
                    var emailids = objSysConfigValueDO.SysConfigValueOptions.Select (t => t.Value).ToList();
                    foreach (string id in emailids)
                    {
                        returnISAutoNotificationEmails.Add(id);
                    }
                }
            }
            return returnISAutoNotificationEmails;
        }

        /// <summary>
        /// Queues one mail per non-null option value of the ISAutoNotificationEmail setting and
        /// returns quietly when the setting is missing; sending happens later in
        /// ProcessQueuedEmails.
        /// </summary>
        public void SendCustomEmailToISAlertUser(string subject, string bodyContent)
        {
            using (DataAccessor dao = new DataAccessor())
            {
                SysConfigValueDO objSysConfigValueDO = dao.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(t => String.Compare(t.Name, "ISAutoNotificationEmail", true) == 0).FirstOrDefault();

                if (objSysConfigValueDO == null)
                {
                    return;
                }

                var emailids = objSysConfigValueDO.SysConfigValueOptions.Select(t => t.Value).ToList();
                
                foreach (string id in emailids)
                {
                    if (id != null)
                    {
                        EMailHistoryDO emailhistory = new EMailHistoryDO();
                        emailhistory.NotificationTye = "IS Alert";
                        emailhistory.SenderName = "DataManager";
                        emailhistory.Content = bodyContent;
                        emailhistory.Subject = subject;
                        emailhistory.ReceiverEmail = id;
                        // The address is also used as the receiver name.
                        emailhistory.ReceiverName = id;
                     
                        AddToEmailQueue(emailhistory);

                    }
                }
            }
        }

        /// <summary>
        /// Queues the same subject and body for every contact that ContactsMgr returns for
        /// funcType, with the configured login address as SenderName.
        /// </summary>
        public void SendCustomEmailToAllContacts(string subject, string bodyContent, string funcType)
        {
            using (DataAccessor dao = DataAccessor.GetInstance())
            {
                // Reloads the configuration so that SenderName uses the current login.
                _emailServiceDO = this.RetrieveEmailConfiguration();
            }
            List<object> contacts = ContactsMgr.Instance.LoadContacts(funcType);

            // LoadContacts returns objects; the foreach casts each one to ContactInfoDTO and
            // throws InvalidCastException on any other type.
            foreach (ContactInfoDTO contact in contacts)
            {
                EMailHistoryDO emailhistory = new EMailHistoryDO();
                emailhistory.NotificationTye = funcType;

                emailhistory.SenderName = this._emailServiceDO.FullyQualifiedLoginEmail();
                emailhistory.Content = bodyContent;
                emailhistory.Subject = subject;
                emailhistory.ReceiverEmail = contact.Email;
                // Builds "First Middle Last" with single spaces, or "First Last" when MiddleName
                // is blank: Ann, "", Lee gives "Ann Lee"; Ann, B, Lee gives "Ann B Lee".
                emailhistory.ReceiverName = string.Format("{0}{1}{2}", contact.FirstName, contact.MiddleName.Trim() == string.Empty ? " " : string.Format(" {0} ", contact.MiddleName), contact.LastName);
                
                AddToEmailQueue(emailhistory);
            }
        }
            

        /// <summary>
        /// Finds the template by name ignoring case and queues its subject and content to every
        /// contact whose FunctionType matches the template's Type, also ignoring case.
        /// </summary>
        public void SendTemplateToAllContacts(string templateName)
        {
            using (DataAccessor dao = DataAccessor.GetInstance())
            {
                _emailServiceDO = this.RetrieveEmailConfiguration();
                EmailTemplateDO template = dao.LoadQuery<EmailTemplateDO>(MergeOption.OverwriteChanges).Where(t => String.Compare(t.Name, templateName, true) == 0).FirstOrDefault();
                List<ContactDO> contactlist = dao.LoadQuery<ContactDO>(MergeOption.OverwriteChanges).Where(c => String.Compare(c.FunctionType, template.Type, true) == 0).ToList();
                foreach (ContactDO contact in contactlist)
                {
                    EMailHistoryDO emailhistory = new EMailHistoryDO();
                    // The template's Type becomes the notification type, which _AuditEmail later
                    // parses for the audit category.
                    emailhistory.NotificationTye = template.Type;

                    emailhistory.SenderName = _emailServiceDO.FullyQualifiedLoginEmail();
                    emailhistory.Content = template.Content;
                    emailhistory.Subject = template.Subject;
                    emailhistory.ReceiverEmail = contact.Email;
                    emailhistory.ReceiverName = contact.FullName();
                    AddToEmailQueue(emailhistory);
                }
            }
        }

        /// <inheritdoc/>
        public void CreateSingleEmailJobRequest(EmailDTO emailDTO)
        {

            // Expands the DTO into one row per recipient and stores each as QUEUED; a blank To
            // queues nothing.
            List<EMailHistoryDO> emailHistoryDOCollection = this.ConvertEmailDTOtoJobRequest(emailDTO);
            if (emailHistoryDOCollection == null)
            {
                return;
            }

            foreach (EMailHistoryDO emailHistoryDO in emailHistoryDOCollection)
            {
                AddToEmailQueue(emailHistoryDO);
            }

        }

        /// <inheritdoc/>
        public void CreateMultipleEmailJobRequests(List<EmailDTO> emailDTOs)
        {
            List<EMailHistoryDO> emailHistoryDOs = new List<EMailHistoryDO>();

            // Each DTO is handled as in CreateSingleEmailJobRequest; DTOs with a blank To are
            // skipped and the rest still queued, each row through its own SaveChanges call.
            foreach (EmailDTO dto in emailDTOs)
            {
                List<EMailHistoryDO> jobRequests = ConvertEmailDTOtoJobRequest(dto);
                if (jobRequests == null)
                {
                    continue;
                }
                foreach (EMailHistoryDO emailHistoryDO in jobRequests)
                {
                    AddToEmailQueue(emailHistoryDO);
                }
            }
        }


        /// <summary>
        /// Queues report mails with report files attached: each entry of a DTO's Attachments is a
        /// report view ID whose PhysicalName names a file in the BatchReports folder under the
        /// application base directory.
        /// </summary>
        public void CreateReportMultipleEmailJobRequests(List<ReportEmailDTO> reportEmailDTOs)
        {
            List<EMailHistoryDO> emailCollection = new List<EMailHistoryDO>();
            using (DataAccessor dao = DataAccessor.GetInstance())
            {
                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                string reportLocation = string.Concat(baseDirectory, @"BatchReports");
                foreach (ReportEmailDTO reportEmailDTO in reportEmailDTOs)
                { 
                    List<EMailHistoryDO> jobRequests = ConvertReportEmailDTOtoJobRequest(reportEmailDTO);
                    if (jobRequests == null)
                    {
                        continue;
                    }
                    foreach (EMailHistoryDO emailHistoryDO in jobRequests)
                    {
                        // Every recipient row gets its own list of new attachment rows, so a DTO
                        // with three recipients and two reports creates six attachment rows.
                        if (reportEmailDTO.Attachments.Count > 0)
                        {
                            emailHistoryDO.APOCDMEmailAttachments = new List<EmailAttachmentDO>();
                            foreach (string idReportView in reportEmailDTO.Attachments)
                            {
                                // Each attachment entry must be numeric; Convert.ToInt64 throws
                                // FormatException otherwise.
                                long reportViewID = Convert.ToInt64(idReportView);
                                ReportViewDO reportViewObj = dao.LoadQuery<ReportViewDO>(MergeOption.OverwriteChanges).Where(c => c.ID == reportViewID).FirstOrDefault();
                                EmailAttachmentDO emailAttachmentDO = new EmailAttachmentDO();
                                // PathName below is the folder plus the verbatim two-character
                                // @"\\", and SendMail joins it directly with Name to open the
                                // file.
                                emailAttachmentDO.Name = reportViewObj.PhysicalName;
                                //physical file path
                                
                                emailAttachmentDO.PathName = string.Concat(reportLocation,@"\\");
                                emailAttachmentDO.CreateTime = DateTime.Now;
                                emailAttachmentDO.SequenceNum = Guid.NewGuid();
                                emailHistoryDO.APOCDMEmailAttachments.Add(emailAttachmentDO);
                            }
                        }
                     
                       AddToEmailQueue(emailHistoryDO);
                    }

                }
            }
        }
        
        /// <inheritdoc/>
        public void AddToEmailQueue(EMailHistoryDO emailJobRequest)
        {
            // Changes the passed object itself: an empty NotificationTye becomes "Unknown", Status
            // becomes QUEUED and the row is saved with the New state.
            if (String.IsNullOrEmpty(emailJobRequest.NotificationTye))
            {
                emailJobRequest.NotificationTye = "Unknown";
            }
            using (DataAccessor dao = DataAccessor.GetInstance())
            {
                // QUEUED is the status ProcessQueuedEmails selects on.
                emailJobRequest.Status = "QUEUED";
                emailJobRequest.SetState(DOState.New, true);
                dao.SaveChanges(emailJobRequest);
            }
        }

        /// <summary>
        /// Returns the contact whose ID equals the argument, or null when none exists.
        /// </summary>
        public ContactDO LookUpContact(int emailId)
        {
           
            using (DataAccessor dao = DataAccessor.GetInstance())
            {

                return dao.LoadQuery<ContactDO>(MergeOption.OverwriteChanges).Where(c => c.ID == emailId).FirstOrDefault();
             }

        }

        #endregion
    }
}
