/*
 * Sets up a receive-only LIS connection that handles acknowledgements. Initialize builds the
 * protocol connector named in the configuration, picks an acknowledgement handler for HL7
 * configurations from system settings, wires the connector's events and then starts the connector.
 * Uninitialize stops the poller, handlers and connector and clears the shared fields, and does
 * nothing unless Initialize has stored a configuration. New pending records and Send are ignored.
 * Each connection status change is logged, recorded under the "LISAck" key and followed by an LIS
 * email.
 */
using System;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.LISConnectivity;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.LISAckConnectivity
{
    public class LISAckConnectivity : LISConnectivity.LISConnectivity
    {
        public LISAckConnectivity()
        {
        }
        
        public override void Initialize(ConnectivityConfigDO configDo)
        {
            // A null configuration throws from the else branch; otherwise it is stored first so
            // logging and Uninitialize can read it.
            if (configDo != null )
            {
                _lisConfigDo = configDo;

                _LogInfo("Initialize Ack LIS Connector. Type: " + _lisConfigDo.ConnectorType);
                // The configured type string goes to the object factory and the result is cast to
                // IProtocolConnector; a null result throws below, naming the connector.
                _connector = (IProtocolConnector) CommonObjectFactory.CreateObject(_lisConfigDo.ConnectorType);
                if (_connector != null)
                {
                    _LogInfo("Initializing LIS system - wait ...");

                    // Acknowledgement handlers are created only for HL7 connector configurations;
                    // for other types both handler fields stay unset and Uninitialize skips them.
                    if (_lisConfigDo.ConnectorDO is Common.ProtocolConnectors.HL7ProtocolConnector.HL7ConnectorConfigDO)
                    {
                        AcknowledgeMode = AppCacheMgr.GetInstance().GetSysConfigItemStringValue("LISAcknowledgementMode");

                        var appTimeout = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("LISAppTimeout");
                        // LISAppTimeout is read as minutes, e.g. 5 gives a 5-minute application
                        // timeout.
                        var appTimeoutts = new TimeSpan(0, appTimeout, 0);

                        var commTimout = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("LISCommunicationTimeout");
                        // LISCommunicationTimeout is read as seconds, e.g. 30 gives a 30-second
                        // communication timeout.
                        var commTimeoutts = new TimeSpan(0, 0, commTimout);

                        // Only the exact string OriginalMode selects original acknowledgement,
                        // which gets no communication timeout; any other value selects enhanced
                        // mode with both timeouts.
                        if (AcknowledgeMode == "OriginalMode")
                        {
                            _lisOriginalAcknowledge = new LISOriginalAcknowledge();
                            _lisOriginalAcknowledge.Initialize((TimeSpan?)null, appTimeoutts);
                        }
                        else
                        {
                            _lisEnhancedAcknowledge = new LISEnhancedAcknowledge();
                            _lisEnhancedAcknowledge.Initialize(commTimeoutts, appTimeoutts);
                        }

                    }

                    // Create the message builder
                    _messageBuilder = new MessageBuilder();
                    // Handlers are attached before the connector is initialized, so events raised
                    // while it starts already reach this class.
                    _connector.ReceivedMessageEvent += _OnReceivedMessageEventFromConnector;
                    _connector.StatusChangedEvent += _OnStatusChangedEvent;
                    _connector.MessageSentEvent += _OnMessageSentEventFromConnector;
                    _connector.WorkerThreadExceptionEvent += _OnWorkerThreadExceptionEvent;

                    // The debug flag is copied onto the connector's own configuration so the
                    // connector sees it when initialized on the next line.
                    _lisConfigDo.ConnectorDO.Debug = _lisConfigDo.Debug;
                    _connector.Initialize(_lisConfigDo.ConnectorDO);
                }
                else
                {
                    throw new Exception("LISConectivity.Initialize: Cannot create connector for: " + _lisConfigDo.ConnectorName);
                }
            }
            else
            {
                throw new Exception("configDO is not type of LISConnectivityConfigDO");
            }
        }

        public override void Uninitialize()
        {
            // Clearing the configuration at the end makes a repeated call do nothing.
            if (_lisConfigDo != null)
            {
                _LogInfo("Uninitialize LIS Connector. Type: " + _lisConfigDo.ConnectorType);

                // The poller is stopped before its handler is detached and the reference dropped.
                if (_pendingRecordsPoll != null)
                {
                    _pendingRecordsPoll.UnInitialize();
                    _pendingRecordsPoll.NewPendingRecordEvent -= _OnNewPendingRecords;
                    _pendingRecordsPoll = null;
                }

                if (_lisOriginalAcknowledge != null)
                {
                    _lisOriginalAcknowledge.UnInitialize();
                    _lisOriginalAcknowledge = null;
                }

                if (_lisEnhancedAcknowledge != null)
                {
                    _lisEnhancedAcknowledge.UnInitialize();
                    _lisEnhancedAcknowledge = null;
                }

                // The connector is stopped, then the four handlers added in Initialize are removed
                // so it keeps no delegates pointing at this instance.
                _connector.Uninitialize();
                _connector.ReceivedMessageEvent -= _OnReceivedMessageEventFromConnector;
                _connector.StatusChangedEvent -= _OnStatusChangedEvent;
                _connector.MessageSentEvent -= _OnMessageSentEventFromConnector;
                _connector.WorkerThreadExceptionEvent -= _OnWorkerThreadExceptionEvent;
                _connector = null;
                _lisConfigDo = null;
            }
        }

        /// <summary>
        /// No-op: this connector takes no action on new pending records.
        /// </summary>
        protected override void _OnNewPendingRecords(System.Collections.Generic.List<long> list)
        {
            // Do nothing for Ack Connectivity
        }

        public override void Send(BaseISMessageDO messageDo)
        {
            // Do nothing, this connector does not send data
        }

        protected override void _OnStatusChangedEvent(ConnectionStatus status)
        {
            var info = String.Format("Received StatusChanged event from LISAck connector. Status= {0}", status);
            _LogInfo(info);
            // The status is stored before the email goes out, and both happen on every status
            // change, not only on failures.
            _UpdateConnectionStatusToDB(status);

            Common.InformationSysMgr.InformationSysMgr.Instance.SendEmail_LIS();


        }

        protected override void _UpdateConnectionStatusToDB(ConnectionStatus connectionStatus)
        {
            // The status is kept under the fixed key LISAck.
            Common.InformationSysMgr.InformationSysMgr.Instance.SetConnectionStatus("LISAck", connectionStatus);
        }
    }
}
