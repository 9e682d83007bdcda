using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A past password, kept by Name and Description.
    /// </summary>
    public class PasswordHisDO : BaseDO
    {
    }
}
