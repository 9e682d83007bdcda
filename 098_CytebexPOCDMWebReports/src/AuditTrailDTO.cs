/*
 * Audit trail report record that adds a date range, a filter legend and one entry's time, function
 * type, user, object, event and detail, all as strings, to the inherited header fields.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class AuditTrailDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string ComboFilter { get; set; }
        public string CreateTime { get; set; }
        public string FuntionType { get; set; }
        public string UserID { get; set; }
        public string ObjectName { get; set; }
        public string ObjectID { get; set; }
        public string EventType { get; set; }
        public string Detail { get; set; }
    }
}
