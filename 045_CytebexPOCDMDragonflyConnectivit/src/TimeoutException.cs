/*
 * Carries the exception from every failed Retry.Do attempt as one AggregateException.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    // Utility class of Retry
    public class TimeoutException : AggregateException
    {
        public TimeoutException(List<Exception> exceptions) : base(exceptions)
        {
        }
    }
}
