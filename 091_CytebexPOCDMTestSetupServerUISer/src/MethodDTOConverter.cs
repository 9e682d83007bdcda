/*
 * Converts a method and its cartridge types between the domain object and the DTO. Each cartridge
 * type is passed to one shared CartridgeTypeConverter.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class MethodDTOConverter
    {
        public static MethodDTO MethodDOtoDTO(MethodDO method)
        {
            var methodDTO = new MethodDTO();

            // A null method gives an empty DTO whose CartridgeTypes field stays null.
            if (method != null)
            {
                methodDTO.MethodName = method.Name;
                methodDTO.Description = method.Description;
                var converter = new CartridgeTypeConverter();
                methodDTO.CartridgeTypes = new List<CartridgeTypeDTO>();
                // Cartridge types keep their source order.
                foreach (CartridgeTypeDO cartridgeType in method.CartridgeTypes)
                {
                    methodDTO.CartridgeTypes.Add(converter.DO2DTO(cartridgeType));
                }
            }

            return methodDTO;
        }

        public static MethodDO MethodDTOtoDO(MethodDTO methodDTO)
        {
            // This direction has no null check, so a null methodDTO or a null CartridgeTypes
            // throws.
            var methodDO = new MethodDO();

            methodDO.Name = methodDTO.MethodName;
            methodDO.Description = methodDTO.Description;
            methodDO.CartridgeTypes = new List<CartridgeTypeDO>();
            var converter = new CartridgeTypeConverter();
            foreach (CartridgeTypeDTO cartridgeDTO in methodDTO.CartridgeTypes)
            {
                methodDO.CartridgeTypes.Add(converter.DTO2DO(cartridgeDTO));
            }

            return methodDO;
        }
    }
}
