/*
 * Static logging front end that forwards each call to one shared ITraceLog set through SetLog.
 * Until SetLog receives a non-null log, every Log method does nothing. Verbosity, however, reads
 * _Log directly and so needs SetLog to have been called first.
 */
using System;
using System.Data;

namespace Cytebex.POC.Framework
{
    public class TraceLog
    {
        private static ITraceLog _Log;

        public static void SetLog(ITraceLog log)
        {
            // Replaces the log for all callers; passing null turns the Log methods back into
            // no-ops.
            _Log = log;
        }

        public static string Name
        {
            get
            {
                return "TraceLog";
            }
        }

        public static VerbosityLevel Verbosity
        {
            get { return _Log.Verbosity; }
            private set { }
        }

        public static void LogInfo(string category, string info)
        {
            if (_Log != null)
            {
                _Log.LogInfo(category, info);
            }
        }

        public static void LogInfo(string category, DataSet dataSet)
        {
            if (_Log != null)
            {
                _Log.LogInfo(category, dataSet);
            }
        }

        public static void LogError(string category, string error)
        {
            if (_Log != null)
            {
                _Log.LogError(category, error);
            }
        }

        public static void LogWarning(string category, string warning)
        {
            if (_Log != null)
            {
                _Log.LogWarning(category, warning);
            }
        }

        public static void LogException(string category, Exception ex)
        {
            if (_Log != null)
            {
                // Each exception is written twice: once through LogException and once as an error
                // from ex.ToString(), which includes the type, message and stack trace.
                _Log.LogException(category, ex);
                _Log.LogError(category, ex.ToString());
            }
        }
    }
}
