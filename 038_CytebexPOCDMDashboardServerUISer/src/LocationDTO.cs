using System;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// Location selected on the dashboard.
    /// </summary>
    public class LocationDTO
    {
        public long ID { get; set; }
        public string LocationParent { get; set; }
        /// <summary>
        /// Location key, parent reference and display text for the selected location.
        /// </summary>
        public Guid SequenceNum { get; set; }
        public string text { get; set; }
    }
}
