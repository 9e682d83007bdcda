/*
 * Runs an action until it succeeds or the attempts run out, sleeping retryInterval after each
 * failure; it then throws an AggregateException holding every caught exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public static class Retry
    {
        public static void Do(
            Action action,
            TimeSpan retryInterval,
            int retryCount = 3)
        {
            // Wraps the action in a function that returns null, so both overloads share one loop.
            Do<object>(() =>
            {
                action();
                return null;
            }, retryInterval, retryCount);
        }

        public static T Do<T>(
            Func<T> action,
            TimeSpan retryInterval,
            int retryCount = 3)
        {
            var exceptions = new List<Exception>();
            // retryCount is the total number of attempts, and with 0 or less the action never runs
            // and an empty AggregateException is thrown. The sleep also follows the last failure,
            // so three failures at 2 seconds wait 6 seconds before throwing.
            for (int retry = 0; retry < retryCount; retry++)
            {
                try
                {
                    return action();
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                    Thread.Sleep(retryInterval);
                }
            }
            throw new AggregateException(exceptions);
        }
    }

}
