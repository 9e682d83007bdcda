/*
 * Turns exceptions and error code names into logged, audited error reports and, optionally,
 * failure details on an ExceptionStatusDO. Each public DispatchError overload obtains an
 * ErrorCodeItem, either passed in or looked up through ErrorCodeMapper, builds a detail string and
 * funnels into the private four-argument DispatchError, which writes one log line and forwards the
 * same text to the audit trail. The Process overloads run a caller's delegate, send what it throws
 * to a handler for its type, fill the status object if one is given, and run the finally delegate
 * last. Rethrowing is opt-in per DispatchError call, while Process handles the delegate's
 * exception and returns normally.
 */
using System;
using System.Linq;
using Cytebex.POC.Common;
using Cytebex.POC.Common.AppConfigMgr;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ExceptionManagement
{
    public class DMExceptionMgr
    {
        #region Static Attributes

        /// <summary>
        /// Fills the funcType and action slots of log lines when the caller has none, and a status
        /// Message is not replaced by an ErrorMessage containing this text.
        /// </summary>
        private const String _Unknown = "Unknown";

        #endregion

        #region Static Methods

        /// <summary>
        /// Builds "&lt;stack trace&gt;:&lt;detail&gt;", where detail is the inner exception's full
        /// ToString when there is one and otherwise the exception's own Message; for example an
        /// unthrown exception with message "boom" has no stack trace and yields ":boom".
        /// </summary>
        static private String _FormatExceptionMsg(Exception ex)
        {
            String innerMsg = "";

            var stackTrace = ex.StackTrace == null ? string.Empty    // still log if null
                                                   : ex.StackTrace.ToString();

            if (ex.InnerException != null)
                innerMsg = stackTrace + ":" + ex.InnerException.ToString();
            else
                innerMsg = stackTrace + ":" + ex.Message;

            return innerMsg;
        }

        /// <summary>
        /// Logs the custom message registered for the code with no exception detail; with
        /// rethrowException set it throws a new plain Exception whose Message is the code, which
        /// the Exception overload below reads back as a code.
        /// </summary>
        static public void DispatchError(String errorCode, Boolean rethrowException = false)
        {
            var errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(errorCode);

            // Nothing is logged and nothing is thrown when the lookup gives null, even with
            // rethrowException set.
            if (errorCodeItem == null)
                return;

            DispatchError(errorCodeItem, errorCodeItem.ModuleId, _Unknown, errorCodeItem.CustomMsg);

            if (rethrowException)
                throw new Exception(errorCode);
        }

        /// <summary>
        /// Uses the given item as is, putting its ModuleId in the funcType slot of the log line;
        /// the item and the exception are both dereferenced, so neither may be null.
        /// </summary>
        static public void DispatchError(ErrorCodeItem errorCodeItem, Exception ex, Boolean rethrowException = false)
        {
            var innerMsg = string.Format("StackTrace:{0}", _FormatExceptionMsg(ex));
            DispatchError(errorCodeItem, errorCodeItem.ModuleId, _Unknown, innerMsg);

            if (rethrowException)
                throw ex;
        }

        /// <summary>
        /// Same as the overload above, except that the item comes from the mapper, whose
        /// GetErrorCodeItem substitutes the general unknown item for codes it cannot match.
        /// </summary>
        static public void DispatchError(String errorCode, Exception ex, Boolean rethrowException = false)
        {
            ErrorCodeItem errorCodeItem = null;

            var innerMsg = string.Empty;

            errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(errorCode);

            innerMsg = string.Format("StackTrace:{0}", _FormatExceptionMsg(ex));

            DispatchError(errorCodeItem, errorCodeItem.ModuleId, _Unknown, innerMsg);

            if (rethrowException)
                throw ex;
        }

        #region LogCall Stack
        /// <summary>
        /// Logs the current thread's stack, one line per frame that has a method, between start and
        /// end marker lines; the bracketed index counts down from the frame count, so three frames
        /// read [3], [2], [1].
        /// </summary>
        private static void _GenerateCallStack()
        {


            var stackTrace = new System.Diagnostics.StackTrace(true);
            LogMgr.Instance.LogError("-----------------------------------------Call Stack Dump(start)--------------------------------------------------");
            var len = stackTrace.GetFrames().Count();
            foreach (var frame in stackTrace.GetFrames())
            {

                // A failure while reading one frame is logged and the loop moves on, so one bad
                // frame does not cut the dump short.
                try
                {

                    var method = frame.GetMethod();
                    if (method == null)
                        continue;

                    LogMgr.Instance.LogError(String.Format("[{0}]              {1}.{2}  Line Number:{3}",
                                                                 len.ToString(),
                                                                 method.DeclaringType == null ? string.Empty : method.DeclaringType.Name,
                                                                 method.Name,
                                                                 frame.GetFileLineNumber()));

                    // Decremented only after a frame is logged, so frames skipped for lacking a
                    // method use no index.
                    len--;
                }
                catch (Exception ex)
                {
                    LogMgr.Instance.LogError(ex);
                }
            }

            LogMgr.Instance.LogError("-----------------------------------------Call Stack Dump   (end)--------------------------------------------------");

        }
        #endregion LogCall Stack

        /// <summary>
        /// Picks the code in three steps: a CustomException's ErrorCode, else the exception's
        /// Message read as a code, else a code chosen from the exception's type. For a
        /// CustomException the item is rebuilt with the exception's Message as its custom text, and
        /// its ExtraInfo is appended to the detail.
        /// </summary>
        static public void DispatchError(Exception ex, ExceptionStatusDO exceptionStatusDO = null, Boolean rethrowException = false)
        {
            ErrorCodeItem errorCodeItem = null;
            var customException = ex as CustomException;

            var innerMsg = string.Empty;
            if (customException != null)
            {
                errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(customException.ErrorCode);

                if (errorCodeItem != null)
                {
                    // The mapper returns shared instances, so the exception's message goes on a
                    // copy of the item and later users of the same code keep its own message.
                    errorCodeItem = new ErrorCodeItem(AppConfigMgr.Instance.AppCode, errorCodeItem.GetReportedErrorCode(), errorCodeItem.ModuleId, customException.Message,
                                                      errorCodeItem.ReasonCode, errorCodeItem.GetSeverity(), errorCodeItem.Type) { ErrorMessage = errorCodeItem.ErrorMessage };

                    // A null ExtraInfo adds an empty string, so the detail then ends with
                    // "ExtraInfo" and nothing after it.
                    var extraInfo = (customException.ExtraInfo == null) ? string.Empty : customException.ExtraInfo.ToString();

                    innerMsg = string.Format("ErrorCode:{0} StackTrace:{1} ExtraInfo{2}",
                                             errorCodeItem.CompleteErrorCode,
                                             _FormatExceptionMsg(ex),
                                             extraInfo);
                }
                else
                {
                    // Fail back to avoid throw exception.
                    TraceLog.LogInfo("DMExceptionMgr", "customException.ErrorCode does not exist:" + customException.ErrorCode);
                }
            }
            else
            {
                // A plain exception's Message is tried as an error code name or id, which matches
                // the exceptions thrown by the string overload of DispatchError with rethrow set.
                errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(ex.Message);

                if (errorCodeItem != null)
                {
                    innerMsg = string.Format("ErrorCode:{0} StackTrace:{1}",
                                                errorCodeItem.CompleteErrorCode,
                                                _FormatExceptionMsg(ex));
                }
                else
                {
                    TraceLog.LogInfo("DMExceptionMgr", "Null found = errorCodeItem");
                }
            }

            // Any branch that leaves the item null falls back to a code chosen by exception type,
            // and the detail then has no "ErrorCode:" prefix.
            if (errorCodeItem == null)
            {
                // Get error code if any of above conditions failed
                errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeBasedOnExceptionType(ex);
                innerMsg = _FormatExceptionMsg(ex);
            }

            DispatchError(errorCodeItem, errorCodeItem.ModuleId, _Unknown, innerMsg);

            // The status is marked failed whenever one is given, but its Message is replaced only
            // by a non-empty ErrorMessage without "Unknown"; otherwise it keeps what the caller
            // put there.
            if (exceptionStatusDO != null)
            {
                exceptionStatusDO.Success = false;

                if (errorCodeItem != null && !string.IsNullOrEmpty(errorCodeItem.ErrorMessage) && !errorCodeItem.ErrorMessage.Contains(_Unknown))
                {
                    exceptionStatusDO.Message = errorCodeItem.ErrorMessage;
                }
            }

            if (rethrowException)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs method and reports anything it throws under the given code; a null errorCode lets
        /// connectivity and common exceptions use their own ErrorCode. The exception is not
        /// rethrown, and finallyDO runs after success and failure alike.
        /// </summary>
        static public void Process(Action method, String errorCode, ExceptionStatusDO expStatus = null, Action finallyDO = null)
        {
            try
            {
                method();
            }
            catch (ConnectivityException exp)
            {
                // The catch clauses are tried in order, so a ConnectivityException is handled
                // here; its Severity is fixed at "1" and the status carries the raw exception text
                // rather than the item's message.
                var errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(errorCode ?? exp.ErrorCode);

                DispatchError(errorCodeItem, exp.FunctionType, exp.Action, exp.ToString());

                if (expStatus != null)
                {
                    expStatus.Success = false;
                    expStatus.Severity = "1"; //Hard_Coded
                    expStatus.ErrorCode = exp.ErrorCode;
                    expStatus.Message = exp.ToString();
                }
            }
            catch (CommonException exp)
            {
                // Here severity, code and message for the status come from the resolved item
                // instead of from the exception.
                var errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(errorCode ?? exp.ErrorCode);

                DispatchError(errorCodeItem, exp.FunctionType, exp.Action, exp.ToString());

                if (expStatus != null)
                {
                    expStatus.Success = false;
                    expStatus.Severity = errorCodeItem.GetSeverity();
                    expStatus.ErrorCode = errorCodeItem.CompleteErrorCode;
                    expStatus.Message = errorCodeItem.ErrorMessage;
                }

            }
            catch (Exception exp)
            {
                //Default exception handling during GUI, throw error message to GUI.
                DispatchError(errorCode, exp);
                if (expStatus != null)
                {
                    expStatus.Success = false;
                    // The status message comes from a second lookup of the same code, taking its
                    // CompleteErrorMsg.
                    expStatus.Message = ErrorCodeMapper.Instance.GetErrorCodeItem(errorCode).CompleteErrorMsg;
                }
            }
            finally
            {
                if (finallyDO != null)
                    finallyDO();
            }
        }

        /// <summary>
        /// Like the overload above, but each exception supplies its own code, and any other
        /// exception goes through DispatchError(Exception, …), which may leave the status Message
        /// unchanged.
        /// </summary>
        static public void Process(Action method, ExceptionStatusDO expStatus = null, Action finallyDO = null)
        {
            try
            {
                method();
            }
            catch (ConnectivityException exp)
            {
                var errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(exp.ErrorCode);

                DispatchError(errorCodeItem, exp.FunctionType, exp.Action, exp.ToString());

                if (expStatus != null)
                {
                    expStatus.Success = false;
                    expStatus.Severity = "1";  //Hard coded.
                    expStatus.ErrorCode = exp.ErrorCode;
                    expStatus.Message = exp.ToString();
                }
            }
            catch (CommonException exp)
            {
                var errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(exp.ErrorCode);

                DispatchError(errorCodeItem, exp.FunctionType, exp.Action, exp.ToString());

                if (expStatus != null)
                {
                    expStatus.Success = false;
                    expStatus.Severity = errorCodeItem.GetSeverity();
                    expStatus.ErrorCode = errorCodeItem.CompleteErrorCode;

                    // Unlike the overload above, the caller's status Message is kept when the
                    // item's message contains "Unknown".
                    if (errorCodeItem != null && !errorCodeItem.ErrorMessage.Contains(DMExceptionMgr._Unknown))
                    {
                        expStatus.Message = errorCodeItem.ErrorMessage;
                    }
                }
            }
            catch (Exception exp)
            {

                //Default exception handling during GUI, throw error message to GUI.
                DispatchError(exp, expStatus);

            }
            finally
            {
                if (finallyDO != null)
                    finallyDO();
            }

        }
        /// <summary>
        /// Returns method's result, or default(T) when method is null or throws; there is no
        /// ConnectivityException clause here, so such an exception goes to whichever of the two
        /// catches matches it.
        /// </summary>
        static public T Process<T>(Func<T> method, ExceptionStatusDO expStatus = null, Action finallyDo = null)
        {
            try
            {
                return (method != null) ? method() : default(T);
            }
            catch (CommonException exp)
            {
                var errorCodeItem = ErrorCodeMapper.Instance.GetErrorCodeItem(exp.ErrorCode);

                DispatchError(errorCodeItem, exp.FunctionType, exp.Action, exp.ToString());

                if (expStatus != null)
                {
                    expStatus.Success = false;
                    expStatus.Severity = errorCodeItem.GetSeverity();
                    expStatus.ErrorCode = errorCodeItem.CompleteErrorCode;
                    expStatus.Message = errorCodeItem.ErrorMessage;
                }

                return default(T);
            }

            catch (Exception exp)
            {
                // A new default item is built on each call, so writing the exception's message
                // into it changes no shared state; function type and action are logged as
                // "Unknown".
                var exErrorCodeItem = InterfaceErrorCodeMapper.Instance.GetDefaultErrorCodeItem();
                exErrorCodeItem.ErrorMessage = exp.Message;



                var innerExceptionMsg = "";

                // The detail is the inner exception's full text when present, otherwise just the
                // outer message, with no stack trace of the outer exception.
                if (exp.InnerException == null)
                {
                    innerExceptionMsg = exp.Message;
                }
                else
                {
                    innerExceptionMsg = exp.InnerException.ToString();
                }

                DispatchError(exErrorCodeItem, _Unknown, _Unknown, innerExceptionMsg);

                if (expStatus != null)
                {
                    expStatus.Success = false;
                    expStatus.Message = exp.Message;
                }

                return default(T);
            }
            finally
            {
                if (finallyDo != null)
                    finallyDo();
            }

        }
        #endregion
        #region Common
        /// <summary>
        /// Common sink for all dispatch paths: stamps the app code onto the item, logs one
        /// tab-separated line, then forwards the same text to the audit trail. SetAppID changes the
        /// item it is given, which after a direct mapper lookup is the instance stored in the
        /// mapper's map.
        /// </summary>
        static private void DispatchError(ErrorCodeItem codeItem, String funcType, String actionString, String innerExceptionMsg)
        {

            codeItem.SetAppID(AppConfigMgr.Instance.AppCode);

            var customStr = string.Format("{0}, {1}", codeItem.CompleteErrorCode, codeItem.CustomMsg);
            // For example an item with complete code X and custom text Y, with funcType and action
            // both "Unknown", logs "ErrorMsg:X, Y\t funcType:Unknown\tActionEvent:Unknown\t
            // innerMsg:…\t".
            var msg = string.Format("ErrorMsg:{0}\t funcType:{1}\tActionEvent:{2}\t innerMsg:{3}\t", customStr, funcType, actionString, innerExceptionMsg);
            LogMgr.Instance.LogError(msg);
            var doCaseIdAuditlog = false;
            var errotCode = codeItem.GetReportedErrorCode();
            // Only these three reported codes set the case-id flag passed to the audit trail; any
            // other or empty code leaves it false.
            if (!string.IsNullOrEmpty(errotCode))
            {
                if (errotCode.Equals("103") || errotCode.Equals("07 060") || errotCode.Equals("05 104"))
                {
                    doCaseIdAuditlog = true;
                }
            }
            // An audit failure is logged and swallowed, so it does not replace the error being
            // dispatched; the error's log line is already written by then.
            try
            {
                AuditTrailMgr.DispatchErrorNew(customStr, funcType, actionString, innerExceptionMsg, doCaseIdAuditlog);
            }
            catch (Exception exp)
            {
                LogMgr.Instance.LogError(exp);
            }
        }
        public static void PrintErrorCodes()
        {
        }
        #endregion
    }
}
