/*
 * Turns an exception raised during a connectivity session into log entries, a device alert and
 * session shutdown. Process picks an alert type by exception class, but only socket and terminate
 * exceptions raise a device alert. Its finally block runs for every exception. It closes the
 * session socket for socket and terminate exceptions and enters a TerminateState for all others.
 * It then always writes the session-end line and closes the logger.
 */
using System.Net.Sockets;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Common.Utilities.Logger;
using System;
using Cytebex.POC.DM.DragonflyConnectivity;
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class DFExceptionHandler
    {
        private const string _SessionEnd = "i-STAT Alinity Connectivity Session Ended.";

        private DMLogger _logger;
        private DMtoDFConnectorContext _connContext;

        public DFExceptionHandler(DMLogger logger, DMtoDFConnectorContext connectorContext)
        {
            _logger = logger;
            _connContext = connectorContext;
        }

        public void Process(Exception ex)
        {
            string devAlrtType = "SYS_MSG_ERR";
            try
            {
                // HEL and OBS exceptions get no log entry or alert in this block, but still reach
                // the TerminateState path in finally.
                if (ex is HELException)
                {
                    //Extra notification is already sent by function where HEL was
                    //thrown. This was done so each method can log additional context information.
                }
                else if (ex is OBSException)
                {
                    //Observation receiving timeout: Normal state, no log trace required.
                }
                else if (ex is DSTException)
                {
                    devAlrtType = "DST_MSG_ERR";
                }
                else if (ex is SocketException)
                {                    
                    // Only the message is logged here, not the stack trace, and the same text
                    // becomes the CONNECTIVITY_ERR alert note.
                    _LogException(ex.Message);
                    devAlrtType = "CONNECTIVITY_ERR";
                    DMNotify.CreateDeviceAlert(_connContext, ex.Message, devAlrtType);
                }
                else if (ex is TerminateException)
                {
                    devAlrtType = "TERMINATE_ERR";
                    DMNotify.CreateDeviceAlert(_connContext, ex.Message, devAlrtType);
                }
                else
                {
                    // Any exception type not matched above is logged by stack trace, with no
                    // device alert.
                    _LogException(ex.StackTrace);
                }
            }
            catch (Exception e)
            {
                // Failures while logging or raising an alert are logged by stack trace instead of
                // propagating, and teardown follows in finally.
                _LogException(e.StackTrace);                
            }
            finally
            {
                if (ex is SocketException || ex is TerminateException)
                {                    
                    try
                    {
                        // Shutdown can throw on a socket that is already disconnected. That
                        // SocketException is logged so that Close below still runs.
                        _connContext.Socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException se)
                    {
                        _LogException(se.Message);
                    }
                    _connContext.Socket.Close();
                }
                else
                {
                    // DST, HEL, OBS and unmatched exceptions all end the session through
                    // TerminateState, which gets the exception message.
                    TerminateState state = new TerminateState(_connContext, true, ex.Message);
                    state.Enter();
                }

                // Written after teardown so that the session-end line follows any error line.
                // Close(true) then ends this logger, so nothing after it can log through it.
                _logger.LogContent(_SessionEnd);
                _logger.Close(true);
            }
        }

        private void _LogException(string detail)
        {
            _logger.LogError(string.Format("Exception {0}", detail));
        }

        /// <summary>
        /// Puts a fixed-width Error or Success label in front of msg and sends it to the connector
        /// logger, at error level when hasError is set and content level otherwise.
        /// </summary>
        protected void _Log(string messageType, string msg, bool hasError = false)
        {
            //Do NOT log any ePHI data.
            string deviceID = string.Empty;

            if (_connContext.DeviceContext != null)
            {
                deviceID = _connContext.DeviceContext.Device.SerialID;
            }

            string message = string.Empty;

            if (hasError)
            {
                message += "Error    ";
            }
            else
            {
                message += "Success  ";
            }

            message += msg;

            if (hasError)
            {
                _connContext.ConnectorLogger.LogError(message, messageType);
            }
            else
            {
                _connContext.ConnectorLogger.LogContent(message, messageType);
            }
        }


    }

}
