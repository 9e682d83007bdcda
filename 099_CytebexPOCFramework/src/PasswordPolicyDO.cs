using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A password policy that a role follows, by Name and Description.
    /// </summary>
    public class PasswordPolicyDO : BaseDO
    {
    }
}
