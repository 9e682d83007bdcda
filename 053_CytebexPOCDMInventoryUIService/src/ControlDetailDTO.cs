/*
 * Data carriers for control lots: ControlLotDTO holds one lot's fields, including its assigned
 * facility nodes, and ControlLotDetailDTO extends it with a level and a list of AnalyteRange rows,
 * each giving an analyte's label, unit, low and high bounds and level number, all as strings.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class ControlLotDTO
    {
        public long ID { get; set; }
        public DataElement DeviceModel { get; set; }
        public DataElement LotType { get; set; }
        public DataElement ReagentType { get; set; }
        public string LotNumber { get; set; }
        public string Manufacturer { get; set; }
        public string ExpirationDate { get; set; }
        public string InServiceDate { get; set; }
        public List<LocationNodeDTO> AssignedFacility { get; set; }
    }


    public class ControlLotDetailDTO : ControlLotDTO
    {
        public string Level { get; set; }
        public List<AnalyteRange> AnalyteRanges { get; set; }
    }

    public class AnalyteRange
    {
        public string Analyte { get; set; }
        public string AnalyteLabel { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Low and High are plain strings, so nothing here checks that they are numeric or that Low
        /// is below High.
        /// </summary>
        public string Low { get; set; }
        public string High { get; set; }
        public string LevelNum { get; set; }
    }
}
