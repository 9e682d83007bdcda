/*
 * Converts panels between domain objects and DTOs. Going to the DTO, it keeps only fully filled
 * analyte links, copies each analyte's group name, then regroups those analytes into
 * AnalyteGroups. Going back, it rebuilds the panel from the first cartridge type name and the
 * analyte names and flags, marks the panel active and ignores AnalyteGroups. The list methods
 * return an empty list for null or empty input.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class PanelConverter
    {
        public List<PanelDTO> DOs2DTOs(List<PanelDO> panelList)
        {
            var dtoList = new List<PanelDTO>();

            if (panelList != null && panelList.Count > 0)
            {
                dtoList.AddRange(panelList.Select(DO2DTO));
            }

            return dtoList;
        }

        public List<PanelDO> DTOs2DOs(List<PanelDTO> dtoList)
        {
            var panelList = new List<PanelDO>();

            if (dtoList != null && dtoList.Count > 0)
            {
                panelList.AddRange(dtoList.Select(DTO2DO));
            }

            return panelList;
        }

        public PanelDTO DO2DTO(PanelDO panel)
        {
            var dto = new PanelDTO();

            if (panel != null)
            {
                dto.PanelID = (int) panel.ID;
                dto.PanelName = panel.Name;
                dto.Description = panel.Description;
                dto.CartridgeTypes = new List<string>();
                // A panel without a cartridge type still gets the single entry "-", so
                // CartridgeTypes is not empty after this.
                if (panel.CartridgeType == null)
                {
                    dto.CartridgeTypes.Add("-");
                }
                else
                {
                    dto.CartridgeTypes.Add(panel.CartridgeType.Name);
                }
                dto.Analytes = new List<AnalyteDTO>();
                foreach (AnalyteByPanelDO analyteByPanel in panel.AnalyteByPanels)
                {
                    // Links missing an active flag, an analyte or an analyte name are skipped. For
                    // example, three links where one has Active null give two analytes.
                    if (analyteByPanel.Active != null && analyteByPanel.Analyte != null && analyteByPanel.Analyte.Name != null)
                    {
                        var analyte = new AnalyteDTO(analyteByPanel.Analyte.Name);
                        if (analyteByPanel.Analyte.AnalyteGroup != null)
                        {
                            analyte.AnalyteGroup = analyteByPanel.Analyte.AnalyteGroup.Name;
                        }
                        analyte.Active = (bool)analyteByPanel.Active;
                        dto.Analytes.Add(analyte);
                    }
                }
                // Built from the filtered dto.Analytes, so the groups hold exactly the analytes
                // that were kept.
                dto.AnalyteGroups = this._ToAnalyteGroups(dto.Analytes);
            }

            return dto;
        }

        /// <summary>
        /// Makes one group per distinct AnalyteGroup string, and analytes with no group share the
        /// group named by the empty string. Each group entry is a copy, so editing it leaves
        /// dto.Analytes unchanged. For groups "A", "B", "A" it returns two groups, with A holding
        /// two analytes.
        /// </summary>
        private List<AnalyteGroupDTO> _ToAnalyteGroups(List<AnalyteDTO> analytes)
        {
            var analyteGroups = new Dictionary<string, AnalyteGroupDTO>();

            if (analytes != null && analytes.Count > 0)
            {
                foreach (var analyte in analytes)
                {
                    AnalyteGroupDTO gDTO = null;
                    if (!analyteGroups.ContainsKey(analyte.AnalyteGroup))
                    {
                        gDTO = new AnalyteGroupDTO();
                        gDTO.Name = analyte.AnalyteGroup;
                        gDTO.Analytes = new List<AnalyteDTO>();
                        analyteGroups.Add(gDTO.Name, gDTO);
                    }
                    else
                    {
                        gDTO = analyteGroups[analyte.AnalyteGroup];
                    }

                    gDTO.Analytes.Add(new AnalyteDTO(analyte));
                }
            }

            return analyteGroups.Values.ToList();
        }
        
        /// <summary>
        /// dto must not be null and its CartridgeTypes must hold at least one name, since First
        /// throws on an empty list. Names after the first are dropped.
        /// </summary>
        public PanelDO DTO2DO(PanelDTO dto)
        {
            var panel = new PanelDO();

            panel.ID = dto.PanelID;
            panel.Active = true;
            panel.Name = dto.PanelName;
            // Description is carried over from the incoming DTO.
            panel.Description = dto.Description;
            panel.CartridgeType = new CartridgeTypeDO();
            panel.CartridgeType.Name = dto.CartridgeTypes.First();
            panel.AnalyteByPanels = new List<AnalyteByPanelDO>();
            // Each analyte becomes a new AnalyteDO that holds only its name, so its group and ID
            // are not carried over.
            foreach (AnalyteDTO analyteDTO in dto.Analytes)
            {
                var analyte = new AnalyteDO();
                analyte.Name = analyteDTO.AnalyteName;

                var anaByPanel = new AnalyteByPanelDO();
                anaByPanel.Active = analyteDTO.Active;
                anaByPanel.Analyte = analyte;

                panel.AnalyteByPanels.Add(anaByPanel);
            }

            return panel;
        }
    }
}
