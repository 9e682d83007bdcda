/*
 * Carries one operator certification as strings. cell packs eight of them into a new array in a
 * fixed order; the remaining properties are reached only by name.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CertificateDTO 
    {
        
        public string[] cell
        {
            get
            {

                // Position matters: 0 is the model name, 1 the initial certification date, 2 the
                // cartridge list, and so on up to 7, the lockout value. A new array is built on
                // every read, so changing it does not touch the properties.
                string[] arr = new string[] { this.DeviceModelName, this.InitialCertificationDate, this.CartridgeListAsString, this.StartDate, this.ExpiredDate, this.Status, this.StatusValue, this.LockOut };
                return arr;
            }
        }

        public string ID { get; set; }
        public string OperatorName { get; set; }
        public string OperatorPKID { get; set; }
        public string DeviceModelPKID { get; set; }
        public string RolePKID { get; set; }
        public string DeviceModelName { get; set; }
        public string CartridgeListAsString { get; set; }
        public string CertificationMethod { get; set; }
        public string StartDate { get; set; }
        public string ExpiredDate { get; set; }
        public string InitialCertificationDate { get; set; }
        public string Status { get; set; }
        public string StatusValue { get; set; }
        public string Comment { get; set; }
        public string LockOut { get; set; }
        public string LastRunQC { get; set; }
        public string RoleName { get; set; }
        public string InitialCert { get; set; }
        public string FontColor { get; set; }
    }
}
