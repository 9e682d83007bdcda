/*
 * Exception that DFExceptionHandler maps to the DST_MSG_ERR alert type.
 */
using System;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class DSTException : Exception
    {
        public DSTException(string reason)
            : base(reason)
        {
        }
    }
}
