/*
 * Describes a cartridge type with its method name, its ID and the analytes it carries, each
 * wrapped in an AnalyteExDTO.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class CartridgeTypeDTO
    {
        public String CartridgeTypeName { get; set; }
        public String Description { get; set; }
        public List<AnalyteExDTO> Analytes { get; set; }
        public String Method { get; set; }
        public int CartridgeTypeID { get; set; }

        public CartridgeTypeDTO()
        {
            CartridgeTypeName = String.Empty;
            Description = string.Empty;
            Analytes = new List<AnalyteExDTO>();
            Method = String.Empty;
            CartridgeTypeID = 0;
        }

        /// <summary>
        /// Builds one AnalyteExDTO per name, in list order and keeping duplicates. For names "Na"
        /// and "K" it yields two entries whose Analyte holds only the name. Method stays null, and
        /// a null name list throws.
        /// </summary>
        public CartridgeTypeDTO(String cartridgeTypeName, List<String> analyteNames)
        {
            this.CartridgeTypeID = 0;
            this.Description = string.Empty;
            this.CartridgeTypeName = cartridgeTypeName;
            this.Analytes = new List<AnalyteExDTO>();
            AnalyteExDTO analyte;
            foreach (String analyteName in analyteNames)
            {
                analyte = new AnalyteExDTO(analyteName);
                this.Analytes.Add(analyte);
            }
        }
    }
}
