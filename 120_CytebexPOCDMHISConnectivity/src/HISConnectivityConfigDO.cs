/*
 * Declares an HIS-specific configuration type that adds nothing to ConnectivityConfigDO.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.HISConnectivity
{
    public class HISConnectivityConfigDO : ConnectivityConfigDO
    {

        #region Construtors
        public HISConnectivityConfigDO()
        {

        }

        #endregion
    }

}
