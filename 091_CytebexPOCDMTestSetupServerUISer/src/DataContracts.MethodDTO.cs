/*
 * Names a test method and lists its cartridge types in a public field.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class MethodDTO
    {
        public string MethodName { get; set; }
        public string Description { get; set; }
        public List<CartridgeTypeDTO> CartridgeTypes;
    }
}
