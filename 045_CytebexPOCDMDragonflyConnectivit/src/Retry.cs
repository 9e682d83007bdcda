/*
 * Runs an action until it succeeds, up to retryCount attempts, pausing retryInterval after each
 * failure; if every attempt fails, it throws TimeoutException holding every attempt's exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    // Retry utility class
    public static class Retry
    {
        /// <summary>
        /// Wraps the void action in a Func that returns null, so both overloads share one loop.
        /// </summary>
        public static void Do(Action action, TimeSpan retryInterval, int retryCount = 3)
        {
            Do<object>(() =>
            {
                action.Invoke();
                return null;
            }, retryInterval, retryCount);
        }
        
        public static T Do<T>(Func<T> action, TimeSpan retryInterval, int retryCount = 3)
        {
            List<Exception> exceptionList = new List<Exception>();
            // A retryCount of 0 or less throws at once with an empty list.
            for (int retry = 0; retry < retryCount; retry++)
            {
                try
                {
                    return action();
                }
                catch (Exception ex)
                {
                    exceptionList.Add(ex);
                    Thread.Sleep(retryInterval);
                }
            }

            // Failed after retry count
            throw new TimeoutException(exceptionList);
        }
    }
}
