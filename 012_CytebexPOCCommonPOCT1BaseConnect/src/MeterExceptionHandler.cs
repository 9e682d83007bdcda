/*
 * Ends a failed session by exception type. HEL, OBS and DST exceptions return at once; socket
 * errors are logged and raise a CONNECTIVITY_ERR device alert; terminate exceptions raise a
 * TERMINATE_ERR alert; anything else has its stack trace logged. Every path then runs the finally
 * block, which closes the socket for socket and terminate errors or enters the terminate state
 * otherwise, and always writes the session-end line and closes the logger.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using Cytebex.POC.Common.Utilities.Logger;
    using Cytebex.POC.Framework;
    using System;
    using System.Net.Sockets;


    public class MeterExceptionHandler
    {
        private DMLogger _logger;
        private const string _SessionEnd = "i-STAT Alinity Connectivity Session Ended.";
        private DMtoMeterConnectorContext _connContext;

        public MeterExceptionHandler(DMLogger logger, DMtoMeterConnectorContext connectorContext)
        {
            _logger = logger;
            _connContext = connectorContext;
        }

        public void Process(Exception ex)
        {
            string err_code = "SYS_MSG_ERR";
            try
            {
                // Returning from the try still runs the finally block below.
                HELException helEx = ex as HELException;
                if (null != helEx)
                {
                    //Msg handling & alert already
                    return;
                }

                OBSException obsEx = ex as OBSException;
                if (null != obsEx)
                {
                    //Msg handling & alert already
                    return;
                }

                DSTException dstEx = ex as DSTException;
                if (null != dstEx)
                {
                    err_code = "DST_MSG_ERR";
                    //Msg handling & alert already
                    return;
                }

                SocketException socketEx = ex as SocketException;
                if (null != socketEx)
                {
                    _LogException(ex.Message);
                    err_code = "CONNECTIVITY_ERR";

                    DMNotify.CreateDeviceAlert(_connContext, ex.Message, err_code);
                    return;
                }

                TerminateException termEx = ex as TerminateException;
                if (null != termEx)
                {
                    err_code = "TERMINATE_ERR";

                    DMNotify.CreateDeviceAlert(_connContext, ex.Message, err_code);
                    return;
                }

                // Unclassified exceptions get only their stack trace logged, not their message.
                _LogException(ex.StackTrace);
            }
            catch (Exception processEx)
            {
                // A failure while classifying or alerting is logged too, and the cleanup still
                // runs.
                _LogException(processEx.StackTrace);
            }
            finally
            {
                if (ex is SocketException || ex is TerminateException)
                {
                    try
                    {
                        // Shutdown can throw if the connection is already gone; the catch keeps
                        // Close reachable.
                        _connContext.Socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException)
                    {
                        // The peer may already have dropped the connection.
                    }
                    _connContext.Socket.Close();
                }
                else
                {
                    // Reached for every other type, including the early-return ones, so those
                    // sessions also pass through the terminate state with the exception message.
                    TerminateState terminationState = new TerminateState(_connContext, true, ex.Message);
                    terminationState.Enter(null);
                }

                _logger.LogContent(_SessionEnd);
                // The logger is closed here for every exception, so it must not be used after
                // Process.
                _logger.Close(true);
            }
        }

        private void _LogException(string detail)
        {
            _logger.LogError(string.Format("Exception {0}", detail));
        }

        /// <summary>
        /// General log function which should be used by all exception classes. 
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="msg"></param>
        /// <param name="hasError"></param>
        protected void _Log(string messageType, string msg, bool hasError = false)
        {
            string serialNum = string.Empty;
            if (_connContext.DeviceContext != null)
            {
                serialNum = _connContext.DeviceContext.Device.SerialID;
            }


            string logMessage = string.Empty;
            // Both prefixes are nine characters, "Error" plus four spaces and "Success" plus two,
            // so the messages line up.
            if (hasError)
                logMessage += "Error    ";
            else
                logMessage += "Success  ";
            logMessage += msg;

            // messageType goes to the logger as its second argument on both paths.
            if (hasError)
                _connContext.ConnectorLogger.LogError(logMessage, messageType);
            else
                _connContext.ConnectorLogger.LogContent(logMessage, messageType);
        }
    }
}
