using System.Collections.Generic;
using System.Net.Mail;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.EMailService
{
    /// <summary>
    /// Extension methods for the email service data object
    /// </summary>
    /// 
    public static class EMailServiceDOExtension
    {
        /// <summary>
        /// Get email's full login name with email domain 
        /// </summary>
        /// <param name="emailServiceDO"></param>
        /// <returns></returns>
        public static string FullyQualifiedLoginEmail(this EMailServiceDO emailServiceDO)
        {
            return emailServiceDO.Login + "@" + emailServiceDO.MailDomain;
        }
    }
    /// <summary>
    /// Holds one shared EMailService, created once when the type is first used. The private
    /// constructor means the class is never instantiated.
    /// </summary>
    public sealed class EMailServiceMgr
    {
        #region Private Members

        /// <summary>
        /// EMail Service
        /// </summary>
        static readonly EMailService _emailService = new EMailService();

        #endregion

        #region Constructor

        /// <summary>
        /// Private EMail Service Manager Constructor
        /// </summary>
        private EMailServiceMgr()
        {
        }

        #endregion 

        #region Public Methods

        /// <summary>
        /// Singleton instance of EMail Service Manager
        /// </summary>
        public static EMailService Instance
        {
            get
            {
                // Every caller gets the same EMailService object, so any state it keeps is shared
                // across all callers.
                return EMailServiceMgr._emailService;
            }
            set
            {
                // Assigning to Instance does not replace the stored service; the getter keeps
                // returning the original object.
                value = EMailServiceMgr._emailService;
            }
        }

        #endregion 

    }

    /// <summary>
    /// Indicates the status of an email when an attempt is made to send it.
    /// </summary>
    public class EmailHistoryStatusType
    {
        /// <summary>
        /// When added to the EmailHistory collection, an email initially has a QUEUED status.
        /// </summary>
        public const string Queued = "QUEUED";

        /// <summary>
        /// If an attempt was made to send the email and it was successful, the status will be set to SENT.
        /// </summary>
        public const string Sent = "SENT";

        /// <summary>
        /// If an attempt was made to send the email and there was a problem, the status will be set to ERROR. 
        /// Some of the most common errors that occur when attempting to sent an email are returned bounced
        /// email or invalid email address.
        /// </summary>
        public const string Error = "ERROR";
    }
    /// <summary>
    /// Denote a generic email data transfer object containing contents together with 
    /// the sender and receiver, subject, notification type, and so on.
    /// </summary>
    public class ReportEmailDTO
    {
        /// <summary>
        /// the Email addresses separate by ";" of email recipient or recipients.
        /// </summary>
        public string To { get; set; }
        /// <summary>
        /// Email address of sender.
        /// </summary>
        public string From { get; set; }
        /// <summary>
        /// Email subject, this is a first line of the email.
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// A list of attachment full file path which to be sent with this email. Ex c:\ABC.PDF
        /// </summary>
        public List<string> Attachments { get; set; }
        /// <summary>
        /// Email contents, this the part that is appeared below the email subject.
        /// </summary>
        public string Content { get; set; }

        ///<summary>
        /// Notification type, the value is a alert's template name , for exmaple , thr time sync notification should be TIME_SYNC_OUT_OF_RANGE
        /// </summary>
        public string NotificationType { get; set; }
        
        /// <summary>
        /// An object id information that could be a serial number for device or a ID of an alert, or an alert message code.
        /// </summary>
        public string ObjectID { get; set; }

        /// <summary>
        /// Function Group
        /// </summary>
        public string FunctionType { get; set; }
    }
    
}
