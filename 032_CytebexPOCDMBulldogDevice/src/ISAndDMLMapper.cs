/*
 * Turns device-management records into batched DML messages for the device, and sorts incoming IS
 * messages from it. Operator certifications and patient records are split into messages of at most
 * _MAXIMUM_ITEM_COUNT entries. Outside Replace, each message carries one update list for the
 * requested action and a separate Delete list. Replace requests for operators go to
 * WrapOPLR01Message, which sends one undivided list. Cartridge lots and operator competency items
 * are wrapped without batching. UnwrapISMessageDO picks, by runtime type name, whether an incoming
 * message is converted, passed through or dropped; the class keeps no state between calls.
 */
using Cytebex.POC.Common.BulldogPOCT1Connectors.POCT1Messages;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.BulldogDevice
{
    /// <summary>
    /// Maps device management data to DML messages and unwraps IS messages received from the device.
    /// </summary>
    public class ISAndDMLMapper
    {
        /// <summary>
        /// Caps the entries per outgoing message. A batch closes when it reaches this count or when
        /// the last input item is added; for example, 250 items give messages of 100, 100 and 50.
        /// </summary>
        private const int _MAXIMUM_ITEM_COUNT = 100;

        #region DM to DML Message

        /// <summary>
        /// Wrap the DM layer operator message to Device Managment Message
        /// </summary>
        /// <param name="certificateList">Certificate list</param>
        /// <param name="action">Message Action / Tell the device should what to do</param>
        /// <returns></returns>
        public List<OperatorsDMLDO> WrapOperatorMessage(List<CertificationDO> certificateList, ListUpdateAction action)
        {
            // Replace is routed away before any batching, so the rest of this method only ever
            // sees other actions.
            if (action == ListUpdateAction.Replace)
            {
                return WrapOPLR01Message(certificateList, action);
            }

            // For any other action an empty certificate list gives an empty result, because the
            // loop never runs and no message is created.
            List<OperatorsDMLDO> resList = new List<OperatorsDMLDO>();
            int batchItemCount = 0, totalItemCount = 0;
            OperatorsDMLDO operatorMessage = null;
            // These three objects are rebuilt at the start of every batch and then shared by each
            // iteration until that batch closes.
            OperatorUpdateDMLDO insertUpdateMsg = null, deleteUpdateMsg = null;

            foreach (CertificationDO item in certificateList)
            {
                // A zero count marks the start of a new batch: the first item, or the item right
                // after a batch was closed.
                if (batchItemCount == 0)
                {
                    operatorMessage = new OperatorsDMLDO
                    {
                        UpdateList = new List<OperatorUpdateDMLDO>()
                    };
                    insertUpdateMsg = new OperatorUpdateDMLDO
                    {
                        UpdateAction = action,
                        OperatorList = new List<OperatorDMLDO>()
                    };
                    deleteUpdateMsg = new OperatorUpdateDMLDO
                    {
                        UpdateAction = ListUpdateAction.Delete,
                        OperatorList = new List<OperatorDMLDO>()
                    };
                }

                batchItemCount++;
                totalItemCount++;

                // Operator and DeviceModel must be non-null, and StartDate and ExpirationDate must
                // hold values. Reading Value on an empty nullable throws InvalidOperationException
                // and aborts the whole wrap.
                OperatorDMLDO operatorItem = new OperatorDMLDO()
                {
                    OperatorId = item.Operator.Code,
                    FirstName = item.Operator.FirstName,
                    MiddleName = item.Operator.MiddleName,
                    LastName = item.Operator.LastName,
                    Password = item.Operator.Password,
                    Method = item.DeviceModel.Name,
                    ActiveDate = item.StartDate.Value.DateTime,
                    ExpirationDate = item.ExpirationDate.Value.DateTime
                };

                // 1. Get permission from CertificationDO if the role is not null
                RoleDO role = item.Role;
                // The certification's own role takes precedence. The operator's first
                // RoleByOperators entry is only a fallback, and if neither exists Permission stays
                // unset.
                if (role != null)
                {
                    operatorItem.Permission = role.Name;
                }
                else
                {
                    // 2. Sometimes, Role also sit in Operator.RoleByOperator
                    RoleByOperatorDO roleByOperator = item.Operator.RoleByOperators.FirstOrDefault();
                    // An empty RoleByOperators collection gives null here and leaves Permission
                    // unset; a null collection would make FirstOrDefault throw.
                    if (roleByOperator != null)
                    {
                        operatorItem.Permission = roleByOperator.Role.Name;
                    }
                }

                // Deleted certifications go to the Delete list whatever action was requested; all
                // others are sent with the requested action.
                if (item.Deleted)
                {
                    deleteUpdateMsg.OperatorList.Add(operatorItem);
                }
                else
                {
                    insertUpdateMsg.OperatorList.Add(operatorItem);
                }

                // Check if we get the maximum number
                if (batchItemCount == _MAXIMUM_ITEM_COUNT || totalItemCount == certificateList.Count)
                {
                    // The maximum number has been reached
                    // The operator message  is generate already, reset to zero for the next message 
                    batchItemCount = 0;

                    // Both update lists are attached even when one of them is empty, so a message
                    // can carry an empty action list or an empty Delete list.
                    operatorMessage.UpdateList.Add(insertUpdateMsg);
                    if (action != ListUpdateAction.Replace)
                    {
                        operatorMessage.UpdateList.Add(deleteUpdateMsg);
                    }

                    // A message is appended only when its batch closes. Because the last item
                    // always closes the batch, a final partial batch is still emitted.
                    resList.Add(operatorMessage);
                }
            }
            return resList;
        }

        /// <summary>
        /// Builds full-list operator messages. Every certification, deleted or not, goes into a
        /// single update list per batch carrying the passed action, in batches of at most
        /// _MAXIMUM_ITEM_COUNT.
        /// </summary>
        public List<OperatorsDMLDO> WrapOPLR01Message(List<CertificationDO> certificateList, ListUpdateAction action)
        {
            List<OperatorsDMLDO> operatorMessageList = new List<OperatorsDMLDO>();
            int batchItemCount = 0, totalItemCount = 0;
            OperatorsDMLDO operatorMessage = null;
            OperatorUpdateDMLDO opUpdateMessage = null;

            // An empty input still yields exactly one message, holding an empty list whose action
            // is fixed to Replace rather than taken from the parameter.
            if (certificateList.Count == 0)
            {
                operatorMessageList.Add(new OperatorsDMLDO
                {
                    UpdateList = new List<OperatorUpdateDMLDO>
                    {
                        new OperatorUpdateDMLDO
                        {
                            UpdateAction = ListUpdateAction.Replace,
                            OperatorList = new List<OperatorDMLDO>()
                        }
                    }
                });
            }
            else
            {
                foreach (CertificationDO item in certificateList)
                {
                    if (batchItemCount == 0)
                    {
                        operatorMessage = new OperatorsDMLDO
                        {
                            UpdateList = new List<OperatorUpdateDMLDO>()
                        };
                        // Uses the caller's action; WrapOperatorMessage always passes Replace
                        // here.
                        opUpdateMessage = new OperatorUpdateDMLDO
                        {
                            UpdateAction = action,
                            OperatorList = new List<OperatorDMLDO>()
                        };
                    }

                    batchItemCount++;
                    totalItemCount++;

                    // The same preconditions as in WrapOperatorMessage apply: Operator and
                    // DeviceModel must be non-null and both dates must have values, or the call
                    // throws.
                    OperatorDMLDO operatorItem = new OperatorDMLDO()
                    {
                        OperatorId = item.Operator.Code,
                        FirstName = item.Operator.FirstName,
                        MiddleName = item.Operator.MiddleName,
                        LastName = item.Operator.LastName,
                        Password = item.Operator.Password,
                        Method = item.DeviceModel.Name,
                        ActiveDate = item.StartDate.Value.DateTime,
                        ExpirationDate = item.ExpirationDate.Value.DateTime
                    };

                    // 1. Get permission from CertificationDO if the role is not null
                    RoleDO role = item.Role;
                    if (role != null)
                    {
                        operatorItem.Permission = role.Name;
                    }
                    else
                    {
                        // 2. Sometimes, Role also sit in Operator.RoleByOperator
                        RoleByOperatorDO roleByOperator = item.Operator.RoleByOperators.FirstOrDefault();
                        if (roleByOperator != null)
                        {
                            operatorItem.Permission = roleByOperator.Role.Name;
                        }
                    }

                    if (opUpdateMessage != null)
                    {
                        // The Deleted flag is not consulted, so deleted certifications are
                        // included like any other entry.
                        opUpdateMessage.OperatorList.Add(operatorItem);
                    }

                    // Check if we get the maximum number
                    if (batchItemCount == _MAXIMUM_ITEM_COUNT || totalItemCount == certificateList.Count)
                    {
                        // The maximum number has been reached
                        // The operator message  is generate already, reset to zero for the next message 
                        batchItemCount = 0;

                        // Each closed batch holds one update list, unlike WrapOperatorMessage,
                        // which adds a separate Delete list.
                        operatorMessage.UpdateList.Add(opUpdateMessage);
                        operatorMessageList.Add(operatorMessage);
                    }
                }
            }

            return operatorMessageList;
        }

        /// <summary>
        /// Wrap the DM layer patient message to Device Managment Message
        /// </summary>
        /// <param name="patientList">Raw patient List</param>
        /// <param name="action">Message Action / Tell the device should what to do,Add, update or delete</param>
        /// <returns></returns>
        public List<PatientsDMLDO> WrapPatientMessage(List<PatientADTDO> patientList, ListUpdateAction action)
        {
            // Builds patient messages the same way as operator messages: batches of at most
            // _MAXIMUM_ITEM_COUNT, each with an action list and, outside Replace, a Delete list.
            List<PatientsDMLDO> resList = new List<PatientsDMLDO>();
            int batchItemCount = 0, totalItemCount = 0;
            PatientsDMLDO patientMessage = null;
            PatientUpdateDMLDO insertUpdateMsg = null;
            PatientUpdateDMLDO deleteUpdateMsg = null;

            // An empty patient list yields one message with an empty Replace update, whatever
            // action was requested. WrapOperatorMessage, by contrast, returns no messages for an
            // empty non-Replace list.
            if (patientList.Count == 0)
            {
                resList.Add(new PatientsDMLDO
                    {
                        PatientList = new List<PatientUpdateDMLDO> 
                        { 
                            new PatientUpdateDMLDO
                            {
                                UpdateAction = ListUpdateAction.Replace,
                                PatientList = new List<PatientDMLDO>()
                            }
                        }
                    });
            }
            else
            {
                foreach (PatientADTDO item in patientList)
                {
                    if (batchItemCount == 0)
                    {
                        patientMessage = new PatientsDMLDO
                        {
                            PatientList = new List<PatientUpdateDMLDO>()
                        };
                        insertUpdateMsg = new PatientUpdateDMLDO
                        {
                            UpdateAction = action,
                            PatientList = new List<PatientDMLDO>()
                        };
                        deleteUpdateMsg = new PatientUpdateDMLDO
                        {
                            UpdateAction = ListUpdateAction.Delete,
                            PatientList = new List<PatientDMLDO>()
                        };
                    }

                    batchItemCount++;
                    totalItemCount++;

                    // Names, identifier and units are always copied, even when null, while the
                    // measured and optional values below are copied only when present.
                    PatientDMLDO tmpPatient = new PatientDMLDO
                    {
                        PatientId = item.PatientID,
                        LastName = item.LastName,
                        MiddleName = item.MiddleName,
                        FirstName = item.FirstName,

                        HeightUnit = item.HeightUnit,
                        WeightUnit = item.WeightUnit
                    };

                    // Absent optional values are skipped, so the DML object keeps its own defaults
                    // for them.
                    if (item.BirthDate.HasValue)
                    {
                        tmpPatient.BirthDate = item.BirthDate.Value;
                    }

                    if (item.Gender != null)
                    {
                        tmpPatient.Gender = item.Gender;
                    }

                    if (item.Height.HasValue)
                    {
                        tmpPatient.Height = item.Height.Value;
                    }

                    if (item.Weight.HasValue)
                    {
                        tmpPatient.Weight = item.Weight.Value;
                    }

                    // Deleted is a nullable flag, and only an explicit true puts the patient in
                    // the Delete list; null and false both go to the action list.
                    if (item.Deleted.GetValueOrDefault() && item.Deleted.HasValue)
                    {
                        deleteUpdateMsg.PatientList.Add(tmpPatient);
                    }
                    else
                    {
                        insertUpdateMsg.PatientList.Add(tmpPatient);
                    }


                    // Check if we get the maximum number
                    if (batchItemCount == _MAXIMUM_ITEM_COUNT || totalItemCount == patientList.Count)
                    {
                        // The maximum number has been reached
                        // The operator message  is generate already, reset to zero for the next message 
                        batchItemCount = 0;

                        patientMessage.PatientList.Add(insertUpdateMsg);
                        // With Replace the Delete list is left out, so patients flagged as deleted
                        // are collected but not sent in that mode.
                        if (action != ListUpdateAction.Replace)
                        {
                            patientMessage.PatientList.Add(deleteUpdateMsg);
                        }

                        resList.Add(patientMessage);
                    }
                }
            }

            return resList;
        }

        /// <summary>
        /// Puts every cartridge lot into a single message without batching or any item limit.
        /// </summary>
        public List<CartridgeLotsDMLDO> WrapCartridgeLotCustomMessage(List<RCMCartridgeLot> cartridgeLotList)
        {
            List<CartridgeLotsDMLDO> resList = new List<CartridgeLotsDMLDO>();
            CartridgeLotsDMLDO cartridgeLotMessage = new CartridgeLotsDMLDO();
            // The message holds the caller's list object itself, not a copy, so later changes to
            // that list show up in the message.
            cartridgeLotMessage.CartridgeLotList = cartridgeLotList; ;
            resList.Add(cartridgeLotMessage);

            return resList;
        }

        public POCT1ExtISMessageDO WrapOperatorCompetencyItemCustomMessage(List<OperatorCompetencyItem> itemList)
        {
            POCT1ExtISMessageDO poct1ExtISMessageDO = new POCT1ExtISMessageDO();
            // Each competency item becomes its own extension message. An empty list yields a
            // container with no extensions.
            foreach (OperatorCompetencyItem item in itemList)
            {
                POCT1ExtMessageDO poct1ExtMessageDO = new POCT1ExtMessageDO();
                poct1ExtMessageDO.Name = "OCM Operator Competency Item";
                poct1ExtMessageDO.Type = "OCM";
                // The timestamp is the local time when the wrapper is built, not a time taken from
                // the item.
                poct1ExtMessageDO.TimeStamp = DateTime.Now;
                // The item is serialized to a string and carried as the extension's payload; Name
                // and Type are fixed for every item.
                poct1ExtMessageDO.MessageData = Serializer.SerializeToString(item);

                poct1ExtISMessageDO.ExtendMessages.Add(poct1ExtMessageDO);
            }

            return poct1ExtISMessageDO;
        }

        #endregion

        #region IS to DM

        /// <summary>
        /// Unwrap an IS message received from the device
        /// </summary>
        public BaseISMessageDO UnwrapISMessageDO(BaseISMessageDO poct1Message)
        {
            BaseISMessageDO retISMessage = null;
            // A null input skips the switch and returns null.
            if (poct1Message != null)
            {
                // Dispatch uses the runtime type's simple name without its namespace. A subclass
                // with a different name matches no case and yields null.
                switch (poct1Message.GetType().Name)
                {
                    #region DML Message

                    case "AckDMLDO":
                        {
                            AckDMLDO ackMessage = poct1Message as AckDMLDO;
                            // Only an ack of type Error maps to DeviceCommunicationError; every
                            // other ack type maps to InvalidCommand. MessageId takes the ack's
                            // control ID, linking the status to the message being acknowledged.
                            retISMessage = new StatusISMessageDO
                            {
                                ErrorType = ackMessage.TypeCode == AckTypeCode.Error ? ErrorTypeCode.DeviceCommunicationError : ErrorTypeCode.InvalidCommand,
                                StatusType = StatusTypeCode.Com,
                                Description = ackMessage.ErrorDescription,
                                ISType = "DM",
                                MessageId = ackMessage.AckControlID
                            };
                        }
                        break;
                    // These message types are recognized but produce no result, so the method
                    // returns null for them, as it does for unknown types.
                    case "RequestDMLDO":
                        break;
                    case "DeviceCommandDMLDO":
                        break;
                    case "TimeSyncDMLDO":
                        break;
                    case "OperatorsDMLDO":
                        break;
                    case "PatientsDMLDO":
                        break;
                    case "PingDMLDO":
                        break;
                    case "TerminateDMLDO":
                        break;
                    case "TopicEndDMLDO":
                        break;
                    case "TopicEscapeDMLDO":
                        // From here on, each listed type is returned unchanged as the same object.
                        retISMessage = poct1Message;
                        break;
                    case "QCRecordsISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "EventsISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "TestRecordISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "OperatorUpdateDMLDO":
                        retISMessage = poct1Message;
                        break;
                    case "TestRecordsISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "HelloDMLDO":
                        retISMessage = poct1Message;
                        break;
                    case "DeviceStatusDMLDO":
                        retISMessage = poct1Message;
                        break;
                    case "LockoutStatusISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "DeviceStatusChangeISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "QueryInfoISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "POCT1ExtISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "DfeISMessageDO":
                        retISMessage = poct1Message;
                        break;
                    case "RglISMessageDO":
                        retISMessage = poct1Message;
                        break;
                        #endregion DML Message
                }
            }

            return retISMessage;
        }

        /// <summary>
        /// Wrap the DM Layer test recode message to IS Layer test recode message.
        /// This function is to wrap a single test recode, while in the POCT1+ protocol, the Test recode must be a list.
        /// For a simple coding, we wrap the single message to a single message list, and then use original procedure to handle it.
        /// </summary>
        /// <param name="isMessage"></param>
        /// <returns></returns>
        private BaseISMessageDO _WrapTestRecordISMessageDO(BaseISMessageDO isMessage)
        {
            // Returns null when the input is not a TestRecordISMessageDO. Otherwise it returns a
            // new list message holding only that record's TestResult.
            TestRecordsISMessageDO retTestRecordsISMessageDO = null;
            TestRecordISMessageDO tmpTestRecordISMessageDO = isMessage as TestRecordISMessageDO;
            if (tmpTestRecordISMessageDO != null)
            {
                // Wrap the TestRecord into a TestRecord List
                retTestRecordsISMessageDO = new TestRecordsISMessageDO();
                // Only TestResult is carried over; no other field of the single-record message is
                // copied into the list message.
                retTestRecordsISMessageDO.TestResults.Add(tmpTestRecordISMessageDO.TestResult);
            }
            return retTestRecordsISMessageDO;
        }

        #endregion IS to DM
    }
}
