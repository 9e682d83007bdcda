/*
 * Declares a reader contract that turns any given object into a DetailViewDTO.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.InventoryUIService
{
    public interface IDetailReader
    {
        DetailViewDTO GetViewConfigDTO<T>(T ddo);
    }
}
