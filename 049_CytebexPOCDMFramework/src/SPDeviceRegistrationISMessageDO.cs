/*
 * Carries only DevicePKID and derives from no base message class.
 */
namespace Cytebex.POC.DM.Framework
{
    public class SPDeviceRegistrationISMessageDO
    {
        public long DevicePKID { get; set; }
    }
}
