/*
 * Console entry point that sets up the trace log, then hosts MeterCOMService through WCF until a
 * line is entered.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ZendaTia;
using System;
using System.ServiceModel;

namespace DM.ElsaVik
{
    class Program
    {
        private static ITraceLog _traceLogObj;
        private static bool _debugOn = true;

        public static void Main()
        {
            _SetupTraceLog();

            using (ServiceHost host = new ServiceHost(typeof(MeterCOMService)))
            {
                host.Open();
                Console.WriteLine("Host started @" + DateTime.Now.ToString());
                // Blocks on console input; leaving the using block then disposes the host, which
                // closes it.
                Console.ReadLine();
            }
        }

        private static void _SetupTraceLog()
        {
            _traceLogObj = (ITraceLog)CommonObjectFactory.CreateObject(TraceLog.Name);
            _traceLogObj.Initialize(ConfigConst.EVVETIAServiceHostLogConfig, VerbosityLevel.TERSE, false);
            // Registers the new instance with TraceLog before the static LogInfo call below uses
            // TraceLog.
            TraceLog.SetLog(_traceLogObj);

            TraceLog.LogInfo(ConfigConst.EVVETIAServiceHostName, "Log Initialized ...");
        }
    }
}
