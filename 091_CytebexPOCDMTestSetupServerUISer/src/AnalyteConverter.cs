/*
 * Maps analytes between the domain objects and the DTOs sent to the UI, one item or a whole list
 * at a time. The list methods pass each element to the single-item methods. AnalyteExDOtoDTO wraps
 * DO2DTO to add fields taken from an analyte's cartridge-type link. Null handling differs by
 * direction: DO2DTO turns null into an empty DTO, while DTO2DO returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteConverter
    {
        /// <summary>
        /// Returns null, not an empty list, when the input is null or has no items, so callers must
        /// check for null.
        /// </summary>
        public List<AnalyteDTO> DOs2DTOs(List<AnalyteDO> analyteDOList)
        {
            List<AnalyteDTO> dtoList = null;

            if (analyteDOList != null && analyteDOList.Count > 0)
            {
                dtoList = analyteDOList.Select(analyteDO => DO2DTO(analyteDO)).ToList();
            }
            return dtoList;
        }

        public List<AnalyteDO> DTOs2DOs(List<AnalyteDTO> analyteDTOList)
        {
            List<AnalyteDO> doList = null;

            if (analyteDTOList != null && analyteDTOList.Count > 0)
            {
                doList = analyteDTOList.Select(analyteDTO => DTO2DO(analyteDTO)).ToList();
            }

            return doList;
        }

        /// <summary>
        /// A null input gives a DTO with every field left at its default. The UI name comes from
        /// ReportName, not Name, and ApplicableUnits holds unit names only.
        /// </summary>
        public AnalyteDTO DO2DTO(AnalyteDO analyteDO)
        {
            AnalyteDTO dto = new AnalyteDTO();
            if (analyteDO != null)
            {
                dto.AnalyteName = analyteDO.ReportName;
                if (analyteDO.AnalyteGroup != null)
                {
                    dto.AnalyteGroup = analyteDO.AnalyteGroup.Name;
                }
                dto.Description = analyteDO.Description;
                dto.AnalyteID = (int)analyteDO.ID;
                dto.ValueType = analyteDO.ValueType;

                dto.ApplicableUnits = new List<string>();
                foreach (UnitDO u in analyteDO.Units)
                {
                    dto.ApplicableUnits.Add(u.Name);
                }
            }

            return dto;
        }

        /// <summary>
        /// A null input gives null. Name and ReportName both take AnalyteName, so an analyte
        /// reported as "Glu" comes back with Name and ReportName both "Glu". The group is always a
        /// new object holding only the name, even when the DTO's group is null.
        /// </summary>
        public AnalyteDO DTO2DO(AnalyteDTO analyteDTO)
        {
            AnalyteDO aDO = null;
            if (analyteDTO != null)
            {
                aDO = new AnalyteDO();
                aDO.Name = analyteDTO.AnalyteName;
                aDO.ReportName = aDO.Name;
                aDO.AnalyteGroup = new AnalyteGroupDO();
                aDO.AnalyteGroup.Name = analyteDTO.AnalyteGroup;
                aDO.ValueType = analyteDTO.ValueType;
                aDO.Description = analyteDTO.Description;
                aDO.ID = analyteDTO.AnalyteID;

                //Units
                if (analyteDTO.ApplicableUnits != null && analyteDTO.ApplicableUnits.Count > 0)
                {
                    // Each name becomes a bare UnitDO holding only that name. With no names, Units
                    // is left as the new AnalyteDO sets it.
                    aDO.Units = new List<UnitDO>();
                    foreach (string uName in analyteDTO.ApplicableUnits)
                    {
                        UnitDO u = new UnitDO();
                        u.Name = uName;
                        aDO.Units.Add(u);
                    }
                }
            }
            return aDO;
        }


        /// <summary>
        /// A null link, or a link with no analyte, gives an empty DTO. The value type the DTO ends
        /// up with comes from the link, which overwrites the one copied from the analyte just
        /// before.
        /// </summary>
        public AnalyteExDTO AnalyteExDOtoDTO(AnalyteByCartridgeTypeDO analyteBy)
        {
            AnalyteExDTO analyteExDTO = new AnalyteExDTO();
            AnalyteDO analyteDO = analyteBy?.Analyte;
            if (analyteDO != null)
            {
                analyteExDTO.Analyte = DO2DTO(analyteDO);
                analyteExDTO.ValueType = analyteDO.ValueType;
                analyteExDTO.IsCalculated = false;
                analyteExDTO.ValueType = analyteBy.ValueType;
                if (analyteBy.IsMeasured != null)
                {
                    // IsCalculated is the inverse of the link's IsMeasured value; it stays false
                    // when IsMeasured is null.
                    analyteExDTO.IsCalculated = !analyteBy.IsMeasured.Value;
                }
            }


            return analyteExDTO;
        }
    }



}
