/*
 * Marks the connectivity configuration used for LIS interfaces.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.LISConnectivity
{
    public class LISConnectivityConfigDO : ConnectivityConfigDO
    {
    }
}
