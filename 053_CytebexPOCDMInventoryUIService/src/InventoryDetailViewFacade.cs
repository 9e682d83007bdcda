/*
 * Picks a detail reader by a string key and has it turn the given object into a detail-view DTO.
 * The abstract view base declares the two calls every reader makes to fill that DTO: data elements
 * and group count.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class InventoryDetailViewFacade<T>
    {
        /// <summary>
        /// Gets the view configuration DTO.
        /// </summary>
        /// <param name="ddo">The ddo.</param>
        /// <param name="TypeorLot"></param>
        /// <returns></returns>
        public DetailViewDTO GetViewConfigDTO(T ddo, string TypeorLot)
        {
            IDetailReader detailReader = _TypeLot2InventoryDetailReader(TypeorLot);
            return detailReader.GetViewConfigDTO<T>(ddo);
        }

        private IDetailReader _TypeLot2InventoryDetailReader(string TypeorLot)
        {
            // The match is exact and case-sensitive: "Cartridge" picks the cartridge views and
            // "Inventory" the inventory views. Any other string, null included, yields null.
            if (TypeorLot == "Cartridge") { return new CartridgeDetailReader(); }
            else if (TypeorLot == "Inventory") { return new InventoryDetailReader(); }
            else return null;
        }
    }

    public abstract class CommonInventoryDetailView
    {
        /// <summary>
        /// Gets the group count.
        /// </summary>
        /// <returns></returns>
        public abstract int GetGroupCount();

        /// <summary>
        /// Gets the data elements.
        /// </summary>
        /// <returns></returns>
        public abstract DataElement[] GetDataElements();
    }
}
