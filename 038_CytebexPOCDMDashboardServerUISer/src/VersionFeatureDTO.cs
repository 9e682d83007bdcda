namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// Feature switch sent to the dashboard UI.
    /// </summary>
    public class VersionFeatureDTO
    {
        public string FeatureKey { get; set; }
        /// <summary>
        /// Sent as a string, not a bool, so the UI parses the value itself.
        /// </summary>
        public string IsEnabled { get; set; }
        public string LinkPage { get; set; }
    }
}
