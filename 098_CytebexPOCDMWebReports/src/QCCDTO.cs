/*
 * One row of quality-check counts for a location and operator. It has the date range and filter,
 * ward, department and facility names with their PKIDs, totals and a percent. It then gives one
 * count per reason, such as insufficient sample or thermal contact.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class QCCDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public string Ward { get; set; }
        public string Department { get; set; }
        public string Facility { get; set; }
        public string OperatorName { get; set; }
        /// <summary>
        /// These PKID fields are strings, unlike the long IDs in CompetencyTrackerDDO.
        /// </summary>
        public string FacilityPKID { get; set; }
        public string DepPKID { get; set; }
        public string LocationPKID { get; set; }
        public string OperatorPKID { get; set; }
        public string TotalCartridges { get; set; }
        public string TotalQualityCheck { get; set; }
        public string TotalQCPercent { get; set; }
        public string CartridgeHandling { get; set; }
        public string InsufficientSample { get; set; }
        public string OverfilledCartridge { get; set; }
        public string UnabletoPositionSample { get; set; }
        public string UndefinedCartridge { get; set; }
        public string Environment { get; set; }
        public string Other { get; set; }
        public string ThermalContact { get; set; }
    }
}
