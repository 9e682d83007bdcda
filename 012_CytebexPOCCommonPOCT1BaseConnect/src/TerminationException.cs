/*
 * TimeoutException wraps a list of inner exceptions as an AggregateException; TerminateException
 * carries a reason, and MeterExceptionHandler answers it with a TERMINATE_ERR alert and a socket
 * close.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using System;
    using System.Net.Sockets;

    public class TimeoutException : AggregateException
    {
        public TimeoutException(System.Collections.Generic.List<Exception> exceptions)
            : base(exceptions)
        {
        }
    }


    public class TerminateException : Exception
    {
        public TerminateException(string reason)
            : base(reason)
        {
        }
    }
}
