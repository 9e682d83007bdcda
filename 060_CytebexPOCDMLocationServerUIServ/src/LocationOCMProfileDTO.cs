/*
 * Holds an ID, a DeviceModelID, and the InitCertProfile and RecertProfile values, all as long.
 */
namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationOCMProfileDTO
    {
        public long ID;
        public long DeviceModelID { get; set; }
        public long InitCertProfile { get; set; }
        public long RecertProfile { get; set; }
    }
}
