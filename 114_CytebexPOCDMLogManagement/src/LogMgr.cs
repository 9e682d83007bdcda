/*
 * Keeps one process-wide logger that forwards info, warning and error messages to a FileTraceLog,
 * tagging most of them with the application code from AppConfigMgr. The single instance sets
 * itself up when constructed, and every log method returns silently unless that setup succeeded.
 * Exceptions are flattened into one string before they are logged.
 */
using Cytebex.POC.Common.AppConfigMgr;
using Cytebex.POC.Common.Diagnostics;
using System;

namespace Cytebex.POC.DM.LogManagement
{
    public class LogMgr
    {
        /*****************Singleton ****************************/
        private static readonly LogMgr _instance = new LogMgr();
        public static LogMgr Instance
        {
            get
            {
                return _instance;
            }
        }

        private LogMgr()
        {
            _InitLogging();
        }


        /********************END: Singleton ******************/

        private bool _isInitLogging = false;
        /// <summary>
        /// Stays null until _InitLogging succeeds, which is why every log method checks
        /// _isInitLogging first.
        /// </summary>
        private FileTraceLog _traceLog = null;



        public void LogInfo(string category, string msg)
        {
            if (!_isInitLogging)
                return;

            _traceLog.LogInfo(category, msg);
        }

        public void LogInfo(string msg)
        {
            if (!_isInitLogging)
                return;

            _traceLog.LogInfo(AppConfigMgr.Instance.AppCode, msg);
        }

        public void LogError(Exception ex)
        {
            if (!_isInitLogging)
                return;

            _traceLog.LogError(AppConfigMgr.Instance.AppCode, _FormatExceptionMsg(ex));
        }


        /// <summary>
        /// A thrown exception with an inner one yields "stacktrace:inner.ToString()", otherwise
        /// "stacktrace:message"; an exception that was never thrown has a null StackTrace, giving
        /// ":message".
        /// </summary>
        private static string _FormatExceptionMsg(Exception ex)
        {
            string errMsg = string.Empty;
            string stackTrace = ex.StackTrace == null ? string.Empty : ex.StackTrace.ToString();
            if (ex.InnerException != null)
            {
                errMsg = stackTrace + ":" + ex.InnerException.ToString();
            }
            else
            {
                errMsg = stackTrace + ":" + ex.Message;
            }

            return errMsg;
        }

        public void LogError(string msg)
        {
            if (!_isInitLogging)
                return;

            _traceLog.LogError(AppConfigMgr.Instance.AppCode, msg);
        }

        public void LogWarning(string msg)
        {
            if (!_isInitLogging)
                return;

            _traceLog.LogWarning(AppConfigMgr.Instance.AppCode, msg);
        }


        private void _InitLogging()
        {

            String logConfFilePath = AppConfigMgr.Instance.LogFileConfigPath;
            string appCode_ = AppConfigMgr.Instance.AppCode; ;

            // An empty path or app code leaves logging disabled without raising an error.
            if ((logConfFilePath == String.Empty) || (appCode_ == String.Empty))
                return;

            try
            {
                _traceLog = new FileTraceLog();

                _traceLog.Init(logConfFilePath, POC.Framework.VerbosityLevel.ERROR, false);

                _isInitLogging = true;
            }
            catch (Exception)
            {
                _isInitLogging = false;
                // The flag is cleared before the rethrow, so the failure still reaches the caller.
                throw;
            }

        }
    }
}
