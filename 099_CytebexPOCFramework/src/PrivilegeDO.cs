using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A privilege that roles are granted through RolePrivilegeDO, by Name and Description.
    /// </summary>
    public class PrivilegeDO : BaseDO
    {
    }
}
