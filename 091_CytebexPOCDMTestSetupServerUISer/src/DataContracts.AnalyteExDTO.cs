/*
 * Wraps an AnalyteDTO together with a value type, a calculated flag and a group name.
 */
namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteExDTO
    {
        public AnalyteDTO Analyte { get; set; }
        public string ValueType { get; set; }
        public bool IsCalculated { get; set; }       
        public string AnalyteGroup { get; set; }

        /// <summary>
        /// Analyte stays null here. Only the name constructor builds one, using AnalyteDTO's name
        /// defaults.
        /// </summary>
        public AnalyteExDTO()
        {
            Analyte = null;
            ValueType = string.Empty;
            IsCalculated = false;
            AnalyteGroup = string.Empty;
        }

        public AnalyteExDTO(string analyteName)
        {
            Analyte = new AnalyteDTO(analyteName);
            ValueType = string.Empty;
            IsCalculated = false;
            AnalyteGroup = string.Empty;
        }
    }
}
