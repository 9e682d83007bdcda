using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A processing status of a test record, by Name and Description.
    /// </summary>
    public class ProcessingStatusDO : BaseDO
    {
    }
}
