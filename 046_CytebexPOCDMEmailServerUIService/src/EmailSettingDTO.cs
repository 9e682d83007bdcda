/*
 * Carries SMTP email settings as a plain property bag; every value, even the SSL flag, retry count
 * and port, is held as a string.
 */
using System.Web;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.EmailServerUIService
{
    public class EmailSettingDTO
    {
        public string From { get; set; }
        public string MailDomain { get; set; }
        public string SmtpServer { get; set; }
        public string EnableSSL { get; set; }
        public string NumberOfRetries { get; set; }
        public string SmtpPort { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
