/*
 * Converts outbound framework objects into IS messages by dispatching on the object's runtime type
 * name. The constructor fills two lookup tables: one keyed by message class name, and one keyed by
 * command name that is consulted only when the incoming object is a CommandMessageDO. A command
 * therefore passes through two lookups: ProcessOutgoingMessage first picks
 * _ProcessOutboundCommandMessage, which then picks the handler for the command's Name. Several
 * handlers ignore their argument and build the message from stored data, loading patients or
 * operators or reading an operation log row.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Framework;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;
using CommunicatorMessaging = Cytebex.POC.Framework.CommunicatorMessaging;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    public class MessageBuilder : IMessageBuilder
    {
        /// <summary>
        /// Message handlers return object and are cast to BaseISMessageDO by the caller; command
        /// handlers return BaseISMessageDO directly.
        /// </summary>
        private delegate object ProcessMessageDelegate(object msg);
        private delegate BaseISMessageDO ProcessCommandDelegate(object cmd);

        private DeviceCondition _deviceCondition;

        /// <summary>
        /// Keys are simple class names without namespace, so any class whose Name matches a key is
        /// handled, whatever namespace it is in.
        /// </summary>
        private Dictionary<string, ProcessMessageDelegate> _outboundMessageProcessList = null;
        private Dictionary<string, ProcessCommandDelegate> _outboundCommandProcessList = null;

        public MessageBuilder()
        {
            _InitializeMessageDelegateLists();
        }

        public DeviceCondition DeviceOperationStatus
        {
            get { return _deviceCondition; }
        }
        internal Dictionary<string, IDeviceConnectivity> DeviceConnectivityMap { get; set; }
        public event Action<CommonException> ProcessTestResultReadyError;

        public object ProcessIncomingMessage(BaseISMessageDO message)
        {
            return null;
        }

        /// <summary>
        /// Takes any object; a null argument, an unknown type or an exception inside a handler all
        /// end in a log entry and a null result, so nothing escapes to the caller. When the
        /// argument's compile-time type is MessageDO, the overload below is chosen instead.
        /// </summary>
        public BaseISMessageDO ProcessOutgoingMessage(object msg)
        {
            BaseISMessageDO isMsg = null;

            try
            {
                string msgName = msg.GetType().Name;
                if (_outboundMessageProcessList.ContainsKey(msgName))
                {
                    isMsg = (BaseISMessageDO)_outboundMessageProcessList[msgName](msg);
                }
                else
                {
                    TraceLog.LogWarning("MessageBuilder", "Unable to process: " + msgName);
                }
            }
            catch (Exception e)
            {
                TraceLog.LogException("MessageBuilder", e);
            }

            return isMsg;
        }

        /// <summary>
        /// Unlike the object overload, null input returns null without a log entry, an unknown type
        /// throws, and exceptions from a handler or from the cast propagate. Command failures still
        /// come back as null, because _ProcessOutboundCommandMessage catches them itself.
        /// </summary>
        public BaseISMessageDO ProcessOutgoingMessage(MessageDO msg)
        {
            BaseISMessageDO isMsg = null;

            if (msg != null)
            {
                string msgName = msg.GetType().Name;
                if (_outboundMessageProcessList.ContainsKey(msgName))
                {
                    isMsg = (BaseISMessageDO)_outboundMessageProcessList[msgName](msg);
                }
                else
                {
                    throw new Exception("Unable to process: " + msgName);
                }
            }

            return isMsg;
        }


        #region private methods

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so two registrations whose types share a
        /// simple name would make the constructor fail. Command keys are compared against
        /// CommandMessageDO.Name, so a command is only found when the sender sets Name to the class
        /// name, for example "ISQueryCommand".
        /// </summary>
        private void _InitializeMessageDelegateLists()
        {
            _outboundMessageProcessList = new Dictionary<string, ProcessMessageDelegate>();
            _outboundMessageProcessList.Add(typeof(EventMessageDO).Name, _ProcessEventMessage);
            _outboundMessageProcessList.Add(typeof(CommandMessageDO).Name, _ProcessOutboundCommandMessage);
            _outboundMessageProcessList.Add(typeof(CommandResponseMessageDO).Name, _ProcessOutboundCommandResponseMessage);

            _outboundMessageProcessList.Add(typeof(CommunicatorMessaging.OperationLog.OperationLogRecordAddedEvent).Name, _ProcessOperationLogEvent);

            _outboundCommandProcessList = new Dictionary<string, ProcessCommandDelegate>();
            _outboundCommandProcessList.Add(typeof(ISQueryCommand).Name, _ProcessISQueryCommand);
            _outboundCommandProcessList.Add(typeof(PatientUploadCommand).Name, _ProcessPatientUploadCommand);
            _outboundCommandProcessList.Add(typeof(OperatorUpdateCommand).Name, _ProcessOperatorUpdateDMLDO);
            _outboundCommandProcessList.Add(typeof(OperationCommand).Name, _ProcessOperationCommand);
        }

        private TestRecordISMessageDO _PackQueryMessage(ISQueryCommand queryMessageCommand, string messageType)
        {
            TestRecordISMessageDO isMsg = new TestRecordISMessageDO();
            PatientDO patient = new PatientDO();
            if (queryMessageCommand.Parameters.ContainsKey("QueryMRN"))
            {
                patient.MedicalRecordID = (string)queryMessageCommand.Parameters["QueryMRN"];
            }

            TestRecordDO testRecord = new TestRecordDO();
            testRecord.Patient = patient;
            isMsg.TestResult = testRecord;
            isMsg.MessageType = messageType;

            return isMsg;
        }

        private object _ProcessEventMessage(object eventObject)
        {
            object arg = null;
            EventMessageDO evt = eventObject as EventMessageDO;

            if (evt != null)
            {
                switch (evt.Name)
                {
                    case "OnServiceCommError":
                    case "OnServiceClientCommError":
                        break;
                    default:
                        break;
                }
            }

            return arg;
        }

        private BaseISMessageDO _ProcessISQueryCommand(object msg)
        {
            CommandMessageDO cmd = msg as CommandMessageDO;
            QueryISMessageDO query = null;
            if (cmd != null)
            {
                // UserData holds the serialized command; its DataType, Parameters and ISNames are
                // copied over. Non-empty ISNames later make MessageRouter.RouteMessage send the
                // query only to connectivities with those names.
                var msgCmd = CommonXmlSerializer.SerializeFromString<ISQueryCommand>(cmd.UserData);

                query = new QueryISMessageDO();
                query.DataType = msgCmd.DataType;
                query.Parameters = msgCmd.Parameters;
                query.ISNames = msgCmd.ISNames;
            }

            return query;
        }

        private BaseISMessageDO _ProcessOperationCommand(object msg)
        {
            BaseISMessageDO result = null;
            CommandMessageDO command = msg as CommandMessageDO;
            if (command != null)
            {
                // Only the Name "OperationCommand" builds a message, copying the deserialized
                // requestDO; any other name returns null.
                switch (command.Name)
                {
                    case "OperationCommand":
                        var opc = Common.Utilities.Serialization.Serializer.SerializeFromString<OperationCommand>(command.UserData);
                        result = new OperationISMessage { requestDO = opc.requestDO };
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        private object _ProcessOperationLogEvent(object msg)
        {
            EventsISMessageDO eventsISMessageDO = null;
            // A message reaches the log lookup only when it is an EventMessageDO named
            // "EventsISMessageDO" and also casts to OperationLogRecordAddedEvent; any other input
            // returns null.
            if (msg is EventMessageDO && ((EventMessageDO)msg).Name == "EventsISMessageDO")
            {
                CommunicatorMessaging.OperationLog.OperationLogRecordAddedEvent evt = (msg) as CommunicatorMessaging.OperationLog.OperationLogRecordAddedEvent;
                if (evt != null)
                {
                    long pk = evt.OperationLogPKID;
                    // A probe object carrying only the primary key is passed to Find; when no row
                    // matches, the method returns null and no message is built.
                    Cytebex.POC.Framework.OperationLogDO op = new Cytebex.POC.Framework.OperationLogDO();
                    op.ID = pk;
                    using (Common.DataProvider.DataAccessor db = new Common.DataProvider.DataAccessor())
                    {
                        Cytebex.POC.Framework.OperationLogDO oplog = db.Find<Cytebex.POC.Framework.OperationLogDO>(op);

                        if (oplog != null)
                        {
                            // The outgoing message holds a one-element list with the row that was
                            // found.
                            eventsISMessageDO = new Cytebex.POC.Framework.EventsISMessageDO();
                            eventsISMessageDO.OperationLogList = new List<OperationLogDO>();
                            eventsISMessageDO.OperationLogList.Add(oplog);
                        }
                    }
                }
            }

            return eventsISMessageDO;
        }

        private BaseISMessageDO _ProcessOperatorUpdateDMLDO(object msg)
        {
            // The incoming command is not read; the message comes entirely from
            // OperatorMgr.LoadData4POCT1.
            OperatorMgr mgr = new OperatorMgr();
            return mgr.LoadData4POCT1();
        }

        private object _ProcessOutboundCommandMessage(object command)
        {
            BaseISMessageDO isMsg = null;
            CommandMessageDO cmd = command as CommandMessageDO;

            if (cmd != null)
            {
                string cmdName = cmd.Name;
                try
                {
                    // An unknown command name returns null with no log entry.
                    if (_outboundCommandProcessList.ContainsKey(cmdName))
                    {
                        isMsg = _outboundCommandProcessList[cmdName](cmd);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("_ProcessOutbondCommandMessage caught: " + e.Message);
                    TraceLog.LogException("MessageBuilder", e);
                }
            }

            return isMsg;
        }

        private object _ProcessOutboundCommandResponseMessage(object response)
        {
            BaseISMessageDO isMsg = null;

            return isMsg;
        }
        private BaseISMessageDO _ProcessPatientUploadCommand(object msg)
        {
            // The command object is not read. Every patient PatientMgr.Load returns is sent in one
            // PatientUpdateDMLDO marked Add, wrapped in a one-element PatientsDMLDO. For example,
            // three loaded patients give one PatientsDMLDO with one update holding three entries;
            // no patients give the same shape with an empty patient list.
            DMLMessage.PatientUpdateDMLDO pDMLMsg = new DMLMessage.PatientUpdateDMLDO();
            PatientMgr patMgr = new PatientMgr();
            var patientList = patMgr.Load();
            List<DMLMessage.PatientDMLDO> patientUpdateList = new List<DMLMessage.PatientDMLDO>();
            foreach (var patientDO in patientList)
            {
                DMLMessage.PatientDMLDO patientDML = new DMLMessage.PatientDMLDO();
                // A patient without a birth date is sent with the birth date left unset.
                if (patientDO.BirthDate.HasValue)
                {
                    patientDML.BirthDate = patientDO.BirthDate.Value;
                }
                patientDML.FirstName = patientDO.FirstName;
                patientDML.LastName = patientDO.LastName;
                patientDML.MiddleName = patientDO.MiddleName;
                patientDML.PatientId = patientDO.MedicalRecordID;
                patientUpdateList.Add(patientDML);
            }
            pDMLMsg.PatientList = patientUpdateList;
            pDMLMsg.UpdateAction = DMLMessage.ListUpdateAction.Add;

            List<DMLMessage.PatientUpdateDMLDO> patientsDMLDOList = new List<DMLMessage.PatientUpdateDMLDO>();
            patientsDMLDOList.Add(pDMLMsg);
            return new DMLMessage.PatientsDMLDO() { PatientList = patientsDMLDOList };
        }
        #endregion
    }
}
