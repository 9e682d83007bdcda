/*
 * Converts cartridge types between domain objects and UI DTOs, including each type's analyte
 * links. The DO-to-DTO path passes every link to AnalyteConverter.AnalyteExDOtoDTO. The reverse
 * path rebuilds the links itself and points each one back at the new cartridge type. The list
 * methods return null for null or empty input.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class CartridgeTypeConverter
    {
        AnalyteConverter _analyteConverter;

        public CartridgeTypeConverter()
        {
            _analyteConverter = new AnalyteConverter();
        }

        public List<CartridgeTypeDTO> DOs2DTOs(List<CartridgeTypeDO> cartridgeDOList)
        {
            List<CartridgeTypeDTO> dtoList = null;

            if (cartridgeDOList != null && cartridgeDOList.Count > 0)
            {
                dtoList = cartridgeDOList.Select(cartridgeDO => DO2DTO(cartridgeDO)).ToList();
            }

            return dtoList;
        }

        public List<CartridgeTypeDO> DTOs2DOs(List<CartridgeTypeDTO> cartridgeDTOList)
        {
            List<CartridgeTypeDO> doList = null;

            if (cartridgeDTOList != null && cartridgeDTOList.Count > 0)
            {
                doList = cartridgeDTOList.Select(cartridgeDTO => DTO2DO(cartridgeDTO)).ToList();
            }
            return doList;
        }

        /// <summary>
        /// A missing method is shown as "-". Links with no analyte are skipped, so the DTO lists
        /// only linked analytes.
        /// </summary>
        public CartridgeTypeDTO DO2DTO(CartridgeTypeDO cartridgeDO)
        {
            CartridgeTypeDTO dto = new CartridgeTypeDTO();
            if (cartridgeDO != null)
            {
                dto.CartridgeTypeID = (int)cartridgeDO.ID;
                dto.CartridgeTypeName = cartridgeDO.Name;
                dto.Description = cartridgeDO.Description;
                dto.Method = cartridgeDO.Method != null ? cartridgeDO.Method.Name : "-";
                dto.Analytes = new List<AnalyteExDTO>();
                foreach (AnalyteByCartridgeTypeDO analyteBy in cartridgeDO.AnalyteByCartridgeTypes)
                {
                    if (analyteBy.Analyte != null)
                    {
                        AnalyteExDTO analyteExDTO = _analyteConverter.AnalyteExDOtoDTO(analyteBy);
                        dto.Analytes.Add(analyteExDTO);
                    }
                }
            }

            return dto;
        }

        /// <summary>
        /// A null input gives a new, empty CartridgeTypeDO rather than null. The result is always
        /// marked active, and Description copies the name, not any description from the DTO. A DTO
        /// whose method is "-" gives a MethodDO named "-".
        /// </summary>
        public CartridgeTypeDO DTO2DO(CartridgeTypeDTO cartridgeDTO)
        {
            CartridgeTypeDO cDO = new CartridgeTypeDO();
            if (cartridgeDTO != null)
            {
                cDO.ID = cartridgeDTO.CartridgeTypeID;
                cDO.Active = true;
                cDO.Name = cartridgeDTO.CartridgeTypeName;
                cDO.Description = cDO.Name;
                cDO.Method = new MethodDO();
                cDO.Method.Name = cartridgeDTO.Method;

                cDO.AnalyteByCartridgeTypes = new List<AnalyteByCartridgeTypeDO>();
                
                foreach (var analyteDTO in cartridgeDTO.Analytes)
                {
                    // Only the analyte name is carried over; the new AnalyteDO has no ID or other
                    // fields set.
                    AnalyteDO analyteDO = new AnalyteDO();
                    analyteDO.Name = analyteDTO.Analyte.AnalyteName;
                    AnalyteByCartridgeTypeDO analyteByCartridgeTypeDO = new AnalyteByCartridgeTypeDO();
                    analyteByCartridgeTypeDO.Analyte = analyteDO;
                    analyteByCartridgeTypeDO.CartridgeType = cDO;
                    // IsMeasured is the inverse of IsCalculated, mirroring AnalyteExDOtoDTO.
                    analyteByCartridgeTypeDO.IsMeasured = !analyteDTO.IsCalculated;
                    // The value type comes from the outer AnalyteExDTO, not from its nested
                    // Analyte.
                    analyteByCartridgeTypeDO.ValueType = analyteDTO.ValueType;
                    cDO.AnalyteByCartridgeTypes.Add(analyteByCartridgeTypeDO);
                }
            }
            return cDO;
        }
    }
}
