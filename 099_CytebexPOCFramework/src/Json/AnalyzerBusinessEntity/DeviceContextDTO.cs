
/*
 * Groups a device with its capability and status objects; CommonDeviceContext derives from it
 * without adding members.
 */
namespace Cytebex.POC.Framework
{
    /// <summary>
    /// 由 EVVETIA Service直接管理的设备实体
    /// </summary>
    public class DeviceContextDTO
    {
        public DeviceInputDTO Device { get; set; }
        public virtual DeviceCapabilityDTO Capability { get; set; }
        public virtual DeviceStatusDTO Status { get; set; }
    }

    public class CommonDeviceContext : DeviceContextDTO
    {
    }
   
}
