/*
 * One operator certification row with the name and last name kept apart, ID, current and original
 * certification dates, expiry, status, device model, home location, ward and facility. It also has
 * location and combo filter fields, all as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class OperatorCertificationDTO : BaseReportDTO
    {
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public string OperatorName { get; set; }
        public string OperatorLastName { get; set; }
        public string OperatorID { get; set; }
        public string CertificationDate { get; set; }
        public string OriginalCertificationDate { get; set; }
        public string ExpirationDate { get; set; }
        public string CertificationStatus { get; set; }
        public string DeviceModel { get; set; }
        public string HomeLocation { get; set; }
        public string Ward { get; set; }
        public string Facility { get; set; }
    }
}
