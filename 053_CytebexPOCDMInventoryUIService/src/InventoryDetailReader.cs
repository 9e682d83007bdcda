/*
 * Uses the same dispatch as the cartridge reader, but wraps the type or lot object in the
 * inventory view classes instead. This lets one object be shown through either view family,
 * depending on which reader the facade picks. Unmatched input returns a DTO with no elements
 * filled in.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;


namespace Cytebex.POC.DM.InventoryUIService
{
    public class InventoryDetailReader : IDetailReader
    {
        /// <summary>
        /// Gets the view configuration DTO.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ddo">The ddo.</param>
        /// <returns></returns>
        public DetailViewDTO GetViewConfigDTO<T>(T ddo)
        {
            DetailViewDTO dto = new DetailViewDTO();
            CommonInventoryDetailView commonDetailView = null;


            // The inputs are still the cartridge type and lot classes; only the view classes built
            // from them differ from the cartridge reader.
            if (ddo is Cytebex.POC.Framework.CartridgeTypeDO)
            {
                Cytebex.POC.Framework.CartridgeTypeDO inventoryTypeDDO = ddo as Cytebex.POC.Framework.CartridgeTypeDO;
                commonDetailView = new InventoryTypeDetailView(inventoryTypeDDO);
            }
            if (ddo is Cytebex.POC.Framework.CartridgeLotDO)
            {
                Cytebex.POC.Framework.CartridgeLotDO inventoryLotDDO = ddo as Cytebex.POC.Framework.CartridgeLotDO;
                commonDetailView = new InventoryLotDetailView(inventoryLotDDO);
            }

            if (commonDetailView != null)
            {
                dto.Elements = commonDetailView.GetDataElements(); dto.GroupCount = commonDetailView.GetGroupCount();
            }

            return dto;
        }
    }

}
