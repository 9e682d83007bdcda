namespace Cytebex.POC.Common.EMailService
{
    /// <summary>
    /// One e-mail to be queued: its sender and receivers, subject, contents and notification type.
    /// EMailService turns it into one job request (EMailHistoryDO) per receiving address.
    /// </summary>
    public class EmailDTO
    {
        /// <summary>
        /// The addresses of the receivers separated by ";", or the ID of a contact.
        /// </summary>
        public string To { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public string NotificationType { get; set; }
        public string ObjectID { get; set; }
        public string FunctionType { get; set; }
    }

    /// <summary>
    /// A mail that IEMailService.SendMail sends at once. Addresses and attachment paths are
    /// separated by "," or ";".
    /// </summary>
    public class EMailDO
    {
        public string ReceivingAddresses { get; set; }
        public string CoReceivingAddresses { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Attachments { get; set; }
    }
}
