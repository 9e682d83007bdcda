using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.BulldogDevice
{
    /// <summary>
    /// Rename our bulldog device to BulldogDeviceDO to prevent full qualified name conflict with Cytebex.POC.Framework
    /// </summary>
    public class BulldogDeviceDO : DeviceDO
    {
    }
}
