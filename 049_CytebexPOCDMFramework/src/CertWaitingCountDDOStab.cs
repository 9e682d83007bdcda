/*
 * An empty subclass of BaseDO that adds no members.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class CertWaitingCountDDOStab : BaseDO
    {
        #region Constructors...

        #endregion Constructors...
    }
}
