/*
 * Builds a detail-view DTO for a cartridge type or cartridge lot object by wrapping it in the
 * matching cartridge view class. It then copies that view's data elements and group count into the
 * result. Any other object gets a DTO with nothing filled in.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class CartridgeDetailReader : IDetailReader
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
            if (ddo is Cytebex.POC.Framework.CartridgeTypeDO)
            {
                Cytebex.POC.Framework.CartridgeTypeDO cartridgeTypeDDO = ddo as Cytebex.POC.Framework.CartridgeTypeDO;
                commonDetailView = new CartridgeTypeDetailView(cartridgeTypeDDO);
            }

            if (ddo is Cytebex.POC.Framework.CartridgeLotDO)
            {
                Cytebex.POC.Framework.CartridgeLotDO cartridgeLotDDO = ddo as Cytebex.POC.Framework.CartridgeLotDO;
                commonDetailView = new CartridgeLotDetailView(cartridgeLotDDO);
            }
            // When ddo matches neither type, commonDetailView stays null, so Elements and
            // GroupCount keep whatever the DetailViewDTO constructor gave them.
            if (commonDetailView != null)
            {
                dto.Elements = commonDetailView.GetDataElements(); dto.GroupCount = commonDetailView.GetGroupCount();
            }
            return dto;
        }
    }
}
