/*
 * Carries one range row between the UI and the converters, with every number held as text.
 */
namespace Cytebex.POC.DM.InventoryUIService
{
    public class RangeInformationDTO
    {
        public string ID { get; set; }
        public string Parameters { get; set; }
        public string ParametersDescription { get; set; }
        public string AssayValue { get; set; }
        /// <summary>
        /// Distance from AssayValue to each limit.
        /// </summary>
        public string MeanRange { get; set; }

        public string Unit { get; set; }
        public string UnitDescription { get; set; }
    }
}
