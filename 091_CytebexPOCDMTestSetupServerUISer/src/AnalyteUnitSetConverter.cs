/*
 * Converts unit sets, held as UnitTypeDO, to and from UI DTOs that list pairs of analyte name and
 * unit name.
 */
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteUnitSetConverter
    {
        /// <summary>
        /// Unlike the other converters, this does not check for a null list, so Select throws
        /// ArgumentNullException on null. An empty list gives an empty list.
        /// </summary>
        public List<AnalyteUnitSetDTO> DOs2DTOs(List<UnitTypeDO> unitSets)
        {
            return unitSets.Select
                (
                    unitDO => DO2DTO(unitDO)
                ).ToList(); ;
        }

        public List<UnitTypeDO> DTOs2DOs(List<AnalyteUnitSetDTO> unitSets)
        {
            return unitSets.Select
                (
                    DTO2DO
                ).ToList(); ;
        }

        /// <summary>
        /// Each unit becomes a pair of its analyte's name and its own name.
        /// </summary>
        public AnalyteUnitSetDTO DO2DTO(UnitTypeDO unitDO)
        {
            AnalyteUnitSetDTO dto = new AnalyteUnitSetDTO();
            if (unitDO != null)
            {
                dto.UnitSetID = (int)unitDO.ID;
                dto.UnitSetName = unitDO.Name;
                dto.Description = unitDO.Description;
                dto.AnalyteUnits = new List<AnalyteUnitDTO>();
                foreach (UnitDO u in unitDO.Units)
                {
                    dto.AnalyteUnits.Add(new AnalyteUnitDTO(u.Analyte.Name, u.Name));
                }
            }

            return dto;
        }

        /// <summary>
        /// The set's ID is not copied. Each pair becomes a UnitDO with Status true, holding a new
        /// AnalyteDO and a new UnitTypeDO that carry only names. So each unit's UnitType is a
        /// separate object, not the set being built here.
        /// </summary>
        public UnitTypeDO DTO2DO(AnalyteUnitSetDTO unitDTO)
        {
            UnitTypeDO uDO = new UnitTypeDO();
            uDO.Name = unitDTO.UnitSetName;
            uDO.Description = unitDTO.Description;
            uDO.Units = new List<UnitDO>();

            foreach (AnalyteUnitDTO au in unitDTO.AnalyteUnits)
            {
                UnitDO u = new UnitDO();
                u.Name = au.Unit;
                u.Analyte = new AnalyteDO();
                u.Analyte.Name = au.Analyte;
                u.UnitType = new UnitTypeDO();
                u.UnitType.Name = unitDTO.UnitSetName;
                u.Status = true;

                uDO.Units.Add(u);
            }
            return uDO;
        }
    }
}
