using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Base object for the device alert count; it adds no members.
    /// </summary>
    public class DeviceAlertCountDDOStab : BaseDO
    {
        #region Constructors...

        #endregion Constructors...
    }
}
