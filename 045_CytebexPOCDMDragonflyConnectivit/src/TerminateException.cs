using System;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// Exception defined by POCT1 standard. Will be thrown when receives END message.
    /// </summary>
    public class TerminateException : Exception
    {
        /// <summary>
        /// The reason becomes the exception message.
        /// </summary>
        public TerminateException(string reason) : base(reason) { }
    }
}
