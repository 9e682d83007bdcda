/*
 * Runs a delegate and converts any failure into a BulldogException. The first pair of Process
 * overloads rethrows it, letting CommonException (BulldogException included) pass through
 * unchanged. The second pair hands it to a callback instead and returns the default value. The
 * Action overloads route through _MethodReturnWrapper, so one generic implementation serves both
 * forms.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cytebex.POC.Common.Resources;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ExceptionHandling
{
    public class ExceptionMgr
    {
        private static object _MethodReturnWrapper(Action method)
        {
            //add wrapper for method has no return
            if (method != null)
                method();
            return null;
        }

        public static void Process(Action method, string errorMessage, Action finallyDo = null,
                      BulldogException.SeverityLevel severity = BulldogException.SeverityLevel.ERROR)
        {
            Process<object>(() => _MethodReturnWrapper(method), errorMessage, finallyDo, severity);
        }

        /// <summary>
        /// finallyDo runs in the finally block, after the method returns or after the wrapped
        /// exception is thrown, so it runs before the caller's catch sees the error.
        /// </summary>
        public static T Process<T>(Func<T> method, string errorMessage, Action finallyDo = null,
            BulldogException.SeverityLevel severity = BulldogException.SeverityLevel.ERROR)
        {
            try
            {
                //run method
                if (method != null)
                    return method();

                // A null method yields default(T) without error, and finallyDo still runs.
                return default(T);
            }
            catch (CommonException)
            {
                throw;
            }
                //wrap exception
            catch (Exception ex)
            {
                // An errorMessage such as "E100@Save failed" splits at the first @ into error code
                // "E100" and message "Save failed". Without an @, the whole string is the code and
                // its localized text is the message.
                if (errorMessage != null && errorMessage.Contains("@"))
                {
                    var indexSplit = errorMessage.IndexOf("@");
                    throw new BulldogException(errorMessage.Substring(0, indexSplit), errorMessage.Substring(indexSplit + 1),
                        ex, severity);
                }
                else
                    throw new BulldogException(errorMessage, LocalizationService.GetString(errorMessage), ex, severity);
            }
            finally
            {
                //ending
                if (finallyDo != null)
                    finallyDo();
            }
        }


        #region New Process define
        public static void Process(Action method, string errorMessage, Action<BulldogException> handler,
                                 Action finallyDo = null, BulldogException.SeverityLevel severity = BulldogException.SeverityLevel.ERROR,
            bool displayToUser = true)
        {
            Process<object>(() => _MethodReturnWrapper(method), errorMessage, handler, finallyDo,severity,displayToUser);
        }

        /// <summary>
        /// Unlike the throwing overload, this one wraps every exception, CommonException included,
        /// and passes it to handler. With a null handler the failure is dropped and default(T) is
        /// returned.
        /// </summary>
        public static T Process<T>(Func<T> method, string errorMessage, Action<BulldogException> handler, 
            Action finallyDo = null, BulldogException.SeverityLevel severity = BulldogException.SeverityLevel.ERROR,
            bool displayToUser = true)
        {
            try
            {



                if (method != null)
                    return method();
            }
            catch (Exception ex)
            {
                BulldogException be = null;
                if (errorMessage != null && errorMessage.Contains("@"))
                {
                    var indexSplit = errorMessage.IndexOf("@");
                    be = new BulldogException(errorMessage.Substring(0, indexSplit), errorMessage.Substring(indexSplit + 1),ex, severity,displayToUser);
                }
                else
                {
                    be = new BulldogException(errorMessage, LocalizationService.GetString(errorMessage), ex, severity,displayToUser);                    
                }
                
                if (handler != null)
                    handler(be);
            }
            finally
            {
                // Runs after the handler, so an exception thrown by the handler still triggers
                // finallyDo before it propagates.
                if (finallyDo != null)
                    finallyDo();
            }


            return default(T);
        }


        #endregion
    }
}
