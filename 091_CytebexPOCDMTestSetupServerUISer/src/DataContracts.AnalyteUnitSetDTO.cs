/*
 * Names a set of analyte units for a device model, with a numeric ID.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteUnitSetDTO
    {
        public string UnitSetName { get; set; }
        public string Description { get; set; }
        public List<AnalyteUnitDTO> AnalyteUnits { get; set; }
        public string DeviceModel { get; set; }
        public int UnitSetID { get; set; }

        public AnalyteUnitSetDTO()
        {
            UnitSetName = string.Empty;
            Description = string.Empty;
            AnalyteUnits = new List<AnalyteUnitDTO>();
            DeviceModel = string.Empty;
            UnitSetID = 0;
        }

        /// <summary>
        /// Only the name and ID are set. Description, DeviceModel and AnalyteUnits stay null, so
        /// the unit list must be assigned before anything is added to it.
        /// </summary>
        public AnalyteUnitSetDTO(string name, int id)
        {
            UnitSetName = name;
            UnitSetID = id;
        }
    }
}
