/*
 * Describes a test panel: its name and ID, its analytes, the same analytes grouped, and the names
 * of the cartridge types it uses.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class PanelDTO
    {
        public String PanelName { get; set; }
        public String Description { get; set; }
        public List<AnalyteDTO> Analytes { get; set; }
        public List<AnalyteGroupDTO> AnalyteGroups { get; set; }
        public List<String> CartridgeTypes { get; set; }
        public int PanelID { get; set; }

        /// <summary>
        /// Only the name, description and ID are set; all three lists stay null.
        /// </summary>
        public PanelDTO()
        {
            this.PanelName = String.Empty;
            this.Description = String.Empty;
            this.PanelID = 0;
        }

        /// <summary>
        /// Copies both input lists into new lists, but the AnalyteDTO objects are shared with the
        /// caller. Description and AnalyteGroups stay null, and a null input list throws.
        /// </summary>
        public PanelDTO(String panelName, List<String> cartridgeTypeNames, List<AnalyteDTO> analyteDTOs)
        {
            this.PanelID = 0;
            this.PanelName = panelName;
            this.CartridgeTypes = new List<String>();
            foreach (String cartridgeTypeName in cartridgeTypeNames)
            {
                this.CartridgeTypes.Add(cartridgeTypeName);
            }
            this.Analytes = new List<AnalyteDTO>();
            foreach (AnalyteDTO analyteDTO in analyteDTOs)
            {
                this.Analytes.Add(analyteDTO);
            }
        }

        /// <summary>
        /// Works like the constructor above, except that each name becomes a fresh AnalyteDTO that
        /// is inactive and has an empty group.
        /// </summary>
        public PanelDTO(String panelName, List<String> cartridgeTypeNames, List<String> analyteNames)
        {
            this.PanelID = 0;
            this.PanelName = panelName;
            this.CartridgeTypes = new List<String>();
            foreach (String cartridgeTypeName in cartridgeTypeNames)
            {
                this.CartridgeTypes.Add(cartridgeTypeName);
            }
            this.Analytes = new List<AnalyteDTO>();
            AnalyteDTO analyte;
            foreach (String analyteName in analyteNames)
            {
                analyte = new AnalyteDTO(analyteName);
                this.Analytes.Add(analyte);
            }
        }
    }
}
