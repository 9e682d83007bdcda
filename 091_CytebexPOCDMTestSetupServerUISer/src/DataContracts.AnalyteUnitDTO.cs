/*
 * Pairs an analyte name with a unit and a description.
 */
namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteUnitDTO
    {
        public string Analyte { get; set; }
        public string Unit { get; set; }
        public string Description { get; set; }

        public AnalyteUnitDTO()
        {
            Analyte = string.Empty;
            Unit = string.Empty;
            Description = string.Empty;
        }

        /// <summary>
        /// Description is not assigned here and stays null, unlike with the parameterless
        /// constructor.
        /// </summary>
        public AnalyteUnitDTO(string analyte, string unit)
        {
            Analyte = analyte;
            Unit = unit;
        }
    }
}
