/*
 * Handles the opening hello exchange of a connector session by reading one message from the
 * socket, parsing it and acting on its kind. A hello from a known device sets the socket timeouts,
 * builds the device context, opens the per-device log and records the device's topics, directives
 * and message size limit, then an ACK is sent. An unparseable message is NAKed and an unknown
 * device gets a terminate reply; both end the state with an HELException. A terminate message is
 * ACKed and rethrown as a terminate exception. The topic support flags it computes are stored on
 * the shared connector context.
 */
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class HelloState : BaseState
    {
        private const string _logFileNameFormat = "SN-{0}_{1}";

        private const string _msgHelloMsgRcved =
            "Hello message received from Remote IP Address: {0}, Serial Number: {1}.";

        private const string _msgFailedProcess = "Failed to process hello message because of {0}.";

        public HelloState(DMtoMeterConnectorContext context) : base(context)
        {
        }

        /// <summary>
        /// The body runs through the base _Execute wrapper; a parsed message that is neither hello
        /// nor terminate passes through with no reply.
        /// </summary>
        public override void Enter(IDataExchangeMgr dataExchanger)
        {
            _Execute(
                () =>
                {
                    var xmlMsg = _ReceiveMsg();
                    // The header is read apart from the full parse so that the NAK for a failed
                    // parse can still quote the incoming message ID.
                    var msgHeaderDto = POCT1Translator.GetMessageHeader(xmlMsg);
                    var errMsg = string.Empty;
                    var errCode = ErrorDetailCode.Success;
                    var parsedMsg =
                        POCT1Translator.ParseMessage(xmlMsg, ConnectorContext.ConnectorLogger, ref errMsg,
                            ref errCode);
                    if (parsedMsg == null)
                    {
                        // The code text is the enum's numeric value, a space, then its name.
                        var msgErrCode = string.Format("{0} {1}", ((int) errCode).ToString(), errCode.ToString());
                        DMNotify.CreateDeviceAlert(ConnectorContext, errMsg, "HEL_MSG_ERR", msgErrCode);
                        _SendNAck(msgHeaderDto.MessageID, errMsg, errCode);
                        _Log("HEL.R01", errMsg, false);
                        throw new HELException(errMsg);
                    }
                    
                    var helloDTO = parsedMsg as HelloDTO;
                    if (helloDTO != null)
                    {
                        // ApplicationTimeOut is taken as seconds and the socket wants
                        // milliseconds, so a value of 30 becomes 30000 for both the receive and
                        // the send timeout.
                        ConnectorContext.Socket.ReceiveTimeout = (int) (helloDTO.ApplicationTimeOut * 1000);
                        ConnectorContext.Socket.SendTimeout = (int) (helloDTO.ApplicationTimeOut * 1000);
                        // The lookup is by vendor ID and serial number, with an empty string as
                        // the middle argument; on a miss it returns null and fills errMsg, which
                        // the else branch reports.
                        var deviceInfo = MeterDataExchangeMgr.GetDevice(helloDTO.VendorID, "",
                            helloDTO.DeviceSN, out errMsg);
                        if (deviceInfo != null)
                        {
                            // This must come before the capability and topic steps, because
                            // _ProcessTopics reads ConnectorContext.DeviceContext.Capability;
                            // building the context also names and opens the connector log.
                            ConnectorContext.DeviceContext = _CreateToDeviceContext(deviceInfo);
                            //set device capability as received in hello message
                            ConnectorContext.DeviceContext.Capability = new DeviceCapabilityDTO();
                            _ProcessTopics(helloDTO.TopicsSupported);
                            ConnectorContext.DeviceContext.Capability.SupportedDirectives =
                                helloDTO.SupportedDirectives;
                            ConnectorContext.DeviceContext.Capability.MaxMessageSize = helloDTO.MaxMessageSize;
                            // The address comes from the live socket's remote endpoint and
                            // replaces the address copied from the looked-up record.
                            ConnectorContext.DeviceContext.Device.RemoteIPAddress =
                                ((System.Net.IPEndPoint)
                                    ConnectorContext.Socket.RemoteEndPoint).Address.ToString();

                            // Log the analyzer information.

                            var logMessageText = string.Format(_msgHelloMsgRcved,
                                deviceInfo.RemoteIPAddress, helloDTO.DeviceSN);
                            _Log("HEL.R01", logMessageText, false);

                            _SendAck(helloDTO.MessageID);

                        }
                        else
                        {
                            // For an unknown device, an abnormal termination carrying this text is
                            // sent before the exception unwinds the state.
                            var exErrMsg = string.Format(_msgFailedProcess, errMsg);
                            _Log("HEL.R01", exErrMsg, true);
                            _SendTerminate(_abnormalTermination, exErrMsg);
                            throw new HELException(exErrMsg);
                        }
                    }
                    else
                    {
                        var terminateDTO = parsedMsg as TerminateDTO;
                        if (terminateDTO != null)
                        {
                            // Terminate Message
                            var logTxt = string.Format(_msgENDReceived, terminateDTO.Reason);
                            _Log("END.R01", logTxt, false);
                            _SendAck(terminateDTO.MessageID);
                            // The ACK goes out first, then the terminate exception unwinds out of
                            // Enter.
                            _ThrowTerminateException(terminateDTO);
                        }
                    }
                });
        }
        /// <summary>
        /// Copies the looked-up record field by field into a new device context. As a side effect
        /// it sets the connector log name to SN-&lt;serial&gt;_&lt;yyyyMMdd&gt;_&lt;HHmmss&gt;,
        /// taken from the session start time, and opens that log.
        /// </summary>
        private CommonDeviceContext _CreateToDeviceContext(DeviceInputDTO deviceInputDTO)
        {
            var toDeviceContext = new CommonDeviceContext();
            toDeviceContext.Device = new CommonDeviceInputDTO(deviceInputDTO.ModelName, deviceInputDTO.SerialID);
            toDeviceContext.Device.DeviceName = deviceInputDTO.DeviceName;
            toDeviceContext.Device.ID = deviceInputDTO.ID;
            toDeviceContext.Device.DeviceModelPKID = deviceInputDTO.DeviceModelPKID;
            toDeviceContext.Device.LocationPKID = deviceInputDTO.LocationPKID;
            toDeviceContext.Device.DeptPKID = deviceInputDTO.DeptPKID;
            toDeviceContext.Device.FacilityPKID = deviceInputDTO.FacilityPKID;
            toDeviceContext.Device.RemoteIPAddress = deviceInputDTO.RemoteIPAddress;
            var timstp = ConnectorContext.SessionStartTime;
            // Zero padding gives a fixed-width stamp: a four-digit year, a two-digit month and
            // day, an underscore, then a two-digit hour, minute and second.
            var logTimeStamp = string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}", timstp.Year,
                timstp.Month, timstp.Day, timstp.Hour, timstp.Minute, timstp.Second);
            ConnectorContext.ConnectorLogger.LogFileName =
                string.Format(_logFileNameFormat, deviceInputDTO.SerialID, logTimeStamp);
            ConnectorContext.ConnectorLogger.Open();
            return toDeviceContext;
        }

        /// <summary>
        /// Returns false when no topic list was received, so a hello without topics leaves every
        /// support flag off.
        /// </summary>
        protected bool _IsTopicSupported(string topic)
        {
            var result = ConnectorContext.DeviceContext.Capability.SupportedTopics != null &&
                         ConnectorContext.DeviceContext.Capability.SupportedTopics.Contains(topic);
            return result;
        }

        /// <summary>
        /// The topic list is stored first because each _IsTopicSupported call below reads it back.
        /// Each flag is then a plain membership test against one topic code; some codes come from
        /// base-class constants and some are written inline.
        /// </summary>
        private void _ProcessTopics(List<string> supportedTopics)
        {
            ConnectorContext.DeviceContext.Capability.SupportedTopics = supportedTopics;
            ConnectorContext.IsFullPatientListSupported = _IsTopicSupported(_ptLstTopicCode);
            ConnectorContext.IsIncrementalPatientListSupported = _IsTopicSupported("PT_LST_I");
            ConnectorContext.IsFullOperatorListSupported = _IsTopicSupported(_opLstTopicCode);
            ConnectorContext.IsIncrementalOperatorListSupported = _IsTopicSupported("OP_LST_I");
            ConnectorContext.IsCartridgeLotListSupported = _IsTopicSupported(_rglLstTopicCode);
            ConnectorContext.IsMeterCannedCommentListSupported = _IsTopicSupported(_cmlLstTopicCode);
            ConnectorContext.IsDFESupported = _IsTopicSupported("TORRELIX_DFE");
            ConnectorContext.IsDeviceEventSupported = _IsTopicSupported("D_EV");
        }
    }
}
