namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using System;

    /// <summary>
    /// Marks a failure whose message handling and alert are already done; MeterExceptionHandler
    /// does not raise a second alert for it.
    /// </summary>
    public class OBSException : Exception
    {
        public OBSException(string reason)
            : base(reason)
        {
        }
    }
}
