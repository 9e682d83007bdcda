/*
 * Marks a device as POCT1-type, adding no members to DeviceDO.
 */
namespace Cytebex.POC.DM.POCT1Device
{
    using Cytebex.POC.Framework;

    public class POCT1DeviceDO : DeviceDO
    {
        public POCT1DeviceDO()
        {
        }
    }
}
