using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// An operator's user interface preference, by Name and Description.
    /// </summary>
    public class OperatorUIPreferenceDO : BaseDO
    {
    }
}
