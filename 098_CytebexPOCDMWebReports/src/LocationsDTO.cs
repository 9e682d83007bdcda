/*
 * A location name with its facility, department and ward, all as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class LocationsDTO : BaseReportDTO
    {
        public string Location { get; set; }
        public string Facility { get; set; }
        public string Department { get; set; }
        public string Ward { get; set; }
    }
}
