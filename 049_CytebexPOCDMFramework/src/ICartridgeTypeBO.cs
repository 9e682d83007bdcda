/*
 * Declares one update that receives both the original and the updated cartridge type.
 */
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
   public interface ICartridgeTypeBO
    {
       void Update( CartridgeTypeDO originalCartridgeType, CartridgeTypeDO updateCartridgeType );
    }
}
