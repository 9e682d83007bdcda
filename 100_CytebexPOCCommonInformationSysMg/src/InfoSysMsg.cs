namespace Cytebex.POC.Common.InformationSysMgr
{
    /// <summary>
    /// This is the class that the information system deals in.
    /// Broken into 3 parts for customisation by the developer:-
    /// - Part 1: InfoSys Type, so different type can be used by different clients within the iSTAT Infot Sys Service
    /// - Part 2: Subject, which is optional if your client (ex: SMS) doesn't require a subject
    /// - Part3: Body, which is HTML template
    /// </summary>
    public class InfoSysMsg
    {
        /// <summary>
        /// Selects which client handles the message, so different client types can each take their
        /// own messages.
        /// </summary>
        public string InfoSysType { get; set; }
        /// <summary>
        /// Optional; clients such as SMS that need no subject can leave it unset.
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// Holds an HTML template rather than plain text.
        /// </summary>
        public string Body { get; set; }
    }
}
