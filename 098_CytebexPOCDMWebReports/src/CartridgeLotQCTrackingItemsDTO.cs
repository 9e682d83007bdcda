/*
 * One QC tracking entry: fluid, result, time, operator and serial number, each a string.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeLotQCTrackingItemsDTO
    {
        public string Fluid { get; set; }
        public string Result { get; set; }        
        public string Time { get; set; }
        public string Operator { get; set; }
        public string SerialNum { get; set; }
    }
}
