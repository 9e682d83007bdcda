/*
 * Plain data holder for one certification's display fields. Every field, dates and the active flag
 * included, is a string, so any formatting or parsing is left to whoever fills or reads it.
 */
using System.Web;

namespace Cytebex.POC.DM.UserControlService
{
    public class CertificateDTO
    {
        public string ID { get; set; }
        public string DeviceModel { get; set; }
        public string Cartridge { get; set; }
        public string StartDate { get; set; }
        public string ExpirationDate { get; set; }
        public string LastRunQC { get; set; }
        public string Status { get; set; }
        public string RecertificationDate { get; set; }
        public string Active { get; set; }

        public string InitialCertificationDate { get; set; }
    }
}
