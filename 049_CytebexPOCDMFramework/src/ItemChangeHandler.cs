/*
 * Declares three callback signatures, one per cached DTO type, each receiving the changed item.
 */
namespace Cytebex.POC.DM.Framework
{
    public class ItemChangeHandler
    {
        public delegate void CachedDeviceChangeHandler(CachedDeviceDTO itemDTO);
        public delegate void CachedItemChangeHandler(CachedItemDTO itemDTO);
        public delegate void CachedPatientADTChangeHandler(CachedPatientADTDTO itemDTO);
    }
}
