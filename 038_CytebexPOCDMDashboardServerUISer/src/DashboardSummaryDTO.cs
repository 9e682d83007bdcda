/*
 * Carries a name, a display label, and counts of new and pending alerts.
 */
namespace Cytebex.POC.DM.DashboardServerUIService
{
    public class DashboardSummaryDTO
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public int NewAlerts { get; set; }
        public int PendingAlerts { get; set; }
    }
}
