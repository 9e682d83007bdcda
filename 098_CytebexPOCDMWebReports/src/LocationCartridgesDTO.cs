/*
 * Pairs a cartridge name with its total count, held as a long.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class LocationCartridgesDTO
    {
        public string CartridgeName { get; set; }
        public long CartridgeTotal { get; set; }
    }
}
