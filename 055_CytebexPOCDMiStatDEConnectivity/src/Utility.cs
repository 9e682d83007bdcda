/*
 * Runs an action and, if it throws, retries it after fixed pauses, logging every failure. Execute
 * makes one plain attempt and then hands a failing action to Retry with 5 attempts 90 seconds
 * apart, so the action can run up to 6 times in all.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;
using System.Threading;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
  public class Utility
{
    public static void Execute(Action action)
    {
        try
        {
            action();
        }
        catch(Exception ex)
        {
            TraceLog.LogInfo("DEWebServiceConsumer", $"Failed at {action.Method.Name.ToString()}. Msg: {ex.StackTrace.ToString()}");
            Retry(action, 5, 90);
        }    
    }

    /// <summary>
    /// The do/while runs at least once even when maxAttempts is 0 or less. The pause follows every
    /// failure, including the last one, so the defaults wait 5 × 90 = 450 seconds before the final
    /// exception naming the method is thrown. A negative pause counts as 0.
    /// </summary>
    public static void Retry(Action action, int maxAttempts = 5, int durationSecondsBetweenAttempts = 90)
    {
        int attempts = 0;
        do
        {
            try
            {
                attempts += 1;
                TraceLog.LogInfo("DEWebServiceConsumer", $"...Retrying {action.Method.Name.ToString()} attempt# {attempts.ToString()}");
                action();
                return;
            }
            catch(Exception ex)
            {
                TraceLog.LogInfo("DEWebServiceConsumer", $"...Failed : {ex.StackTrace.ToString()}");
                Thread.Sleep(Math.Max(0, durationSecondsBetweenAttempts) * 1000);
            }

        }
        while (attempts < maxAttempts);          
           
        string exceptionMsg = $"Max attepts exceeded for {action.Method.Name.ToString()}";
        TraceLog.LogInfo("DEWebServiceConsumer", exceptionMsg);
        throw new Exception(exceptionMsg);
    }      
  }
}
