/*
 * DFExceptionHandler neither logs nor alerts this exception, and only terminates the session.
 */
using System;


namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class HELException : Exception
    {
        public HELException(string reason)
            : base(reason)
        {
        }
    }
}
