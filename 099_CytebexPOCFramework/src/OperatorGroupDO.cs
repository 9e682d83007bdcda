using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A group of operators, by Name and Description.
    /// </summary>
    public class OperatorGroupDO : BaseDO
    {
    }
}
