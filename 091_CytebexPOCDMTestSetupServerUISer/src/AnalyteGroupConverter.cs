/*
 * Turns analyte groups into UI DTOs, passing each member analyte to the one AnalyteConverter
 * created in the constructor.
 */
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteGroupConverter
    {
        AnalyteConverter _analyteConverter;

        public AnalyteGroupConverter()
        {
            _analyteConverter = new AnalyteConverter();
        }

        /// <summary>
        /// Null or empty input returns null rather than an empty list.
        /// </summary>
        public List<AnalyteGroupDTO> DOs2DTOs(List<AnalyteGroupDO> analyteGroupList)
        {
            List<AnalyteGroupDTO> dtoList = null;

            if (analyteGroupList != null && analyteGroupList.Count > 0)
            {
                dtoList = analyteGroupList.Select(analyteGroup => DO2DTO(analyteGroup)).ToList();
            }

            return dtoList;
        }

        /// <summary>
        /// A null group gives a DTO with no name and a null Analytes list. Otherwise Analytes holds
        /// one DTO per member, in the group's order.
        /// </summary>
        public AnalyteGroupDTO DO2DTO(AnalyteGroupDO analyteGroupDO)
        {
            AnalyteGroupDTO analyteGroupDTO = new AnalyteGroupDTO();
            if (analyteGroupDO != null)
            {
                analyteGroupDTO.Name = analyteGroupDO.Name;
                analyteGroupDTO.Analytes = new List<AnalyteDTO>();
                foreach (AnalyteDO analyteDO in analyteGroupDO.Analytes)
                {
                    analyteGroupDTO.Analytes.Add(_analyteConverter.DO2DTO(analyteDO));
                }
            }
            return analyteGroupDTO;
        }
    }
}
