/*
 * DFExceptionHandler treats this exception as a normal state and writes no log entry for it.
 */
using System;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class OBSException : Exception
    {
        public OBSException(string reason)
            : base(reason)
        {
        }
    }
}
