/*
 * Translates between Bulldog-specific POCT1 XML messages and internal IS message objects,
 * extending the base POCT1 translator. ParseMessage lets the base class parse first, and only when
 * that returns null does _ParseBDMessage check the root element name and build one of six Bulldog
 * message types through their ReadXml. The two Convert methods test the runtime type of the
 * message and pass it to one private mapper per message kind; any other type goes back to the base
 * class. Every mapper catches its own exceptions, throws away the partial result, raises
 * WorkerThreadExceptionEvent and returns null, so callers see a failed mapping as a null result.
 * Header copying, operator-name splitting and the device-condition dictionary all come from the
 * base translator.
 */
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.POCT1CustomMessageItems;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Common.POCT1Messages.POCT1CustomMessages;
using Cytebex.POC.Common.BulldogPOCT1Connectors.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors
{
    /// <summary>
    /// The six Bulldog message kinds are handled here in both directions, and everything else is
    /// left to the base POCT1MessageTranslator.
    /// </summary>
    public class BulldogPOCT1MessageTranslator : POCT1MessageTranslator
    {
        /// <summary>
        /// Raised by both _FireWorkerThreadExceptionEvent overloads. With no subscribers, a mapping
        /// failure shows up only as a null return and a trace entry.
        /// </summary>
        public override event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        /// <summary>
        /// Reads three optional settings from the connector configuration. Each one falls back to a
        /// default when it is null or empty.
        /// </summary>
        public BulldogPOCT1MessageTranslator(POCT1ConnectorConfigDO configDO)
        {
            // A null or empty TextEncoding becomes "UTF-8". Any other value is stored as given,
            // with no check that it names a real encoding.
            if (configDO.TextEncoding.IsNullOrEmpty())
            {
                this._textEncoding = "UTF-8";
            }
            else
            {
                this._textEncoding = configDO.TextEncoding;
            }
            if (configDO.Loinc.IsNullOrEmpty())
            {
                this._loincSupport = false;
            }
            else
            {
                // Only the word "true" in any letter case turns LOINC support on. For example
                // "True" or "TRUE" gives true, while "yes" or "1" gives false.
                this._loincSupport = (configDO.Loinc.ToUpper() == "TRUE");
            }
            if (configDO.Snomed.IsNullOrEmpty())
            {
                this._snomedSupport = false;
            }
            else
            {
                // SNOMED support follows the same rule as LOINC: only a case-insensitive "true"
                // enables it.
                this._snomedSupport = (configDO.Snomed.ToUpper() == "TRUE");
            }
        }

        #region Conversion method
        /// <summary>
        /// Picks the mapper from the runtime type of the incoming message. Each Bulldog mapper
        /// returns null when mapping fails, so a null result here can mean either a failure or a
        /// null from the base class.
        /// </summary>
        public override BaseISMessageDO ConvertPOCT1MessageToISMessage(POCT1Message poct1Message)
        {
            BaseISMessageDO result = null;
            this._LogInfo("Enters BulldogMessage Translator: ConvertPOCT1MessageToISMessage");
            if (poct1Message is BDDeviceStatusChangeMessage)
            {
                result = this._MapBDDeviceStatusChangeMessageToDeviceStatusChangeISMessageDO(poct1Message);
            }
            else if (poct1Message is BDOrderInfoMessage)
            {
                result = this._MapBDOrderInfoMessageToOrderInfoListISMessageDO(poct1Message);
            }
            else if (poct1Message is BDQueryInfoMessage)
            {
                result = this._MapBDQueryInfoMessageToQueryInfoISMessageDO(poct1Message);
            }
            else if (poct1Message is POCT1ExtMessage)
            {
                result = this._MapPOCT1ExtMessageToPOCT1ExtISMessageDO(poct1Message);
            }
            else if (poct1Message is DFER01Message)
            {
                result = this._MapDFER01MessageToDfeISMessageDO(poct1Message);
            }
            else if (poct1Message is RGLR01Message)
            {
                result = this._MapRGLR01MessageToCartridgeLotsDMLDO(poct1Message);
            }
            else
            {
                // Standard POCT1 messages that are not among the six Bulldog kinds go to the base
                // translator unchanged.
                result = base.ConvertPOCT1MessageToISMessage(poct1Message);
            }
            return result;
        }

        /// <summary>
        /// Copies the POCT1 header, then turns each reagent item into a cartridge lot using
        /// ReagentItem.MapRGLR01ToCartridgeLot. The returned CartridgeLotsDMLDO is handed back as a
        /// BaseISMessageDO.
        /// </summary>
        private BaseISMessageDO _MapRGLR01MessageToCartridgeLotsDMLDO(POCT1Message incomingMessage)
        {
            CartridgeLotsDMLDO dmlDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapRGLR01MessageToCartridgeLotsDMLDO");
            try
            {
                RGLR01Message rglr01Message = incomingMessage as RGLR01Message;
                // The dispatcher only calls this method for an RGLR01Message, so the cast normally
                // succeeds. If it does not, the method returns null without raising the event.
                if (rglr01Message != null)
                {
                    dmlDO = new CartridgeLotsDMLDO();
                    base._MapPOCT1HeaderToDMLHeader(incomingMessage, dmlDO);
                    // Lots are added in the same order as the reagent items. A message with no
                    // reagent items gives a header with an empty lot list.
                    foreach (ReagentItem item in rglr01Message.ReagentItems)
                    {
                        dmlDO.CartridgeLotList.Add(item.MapRGLR01ToCartridgeLot());
                    }
                }
            }
            catch (Exception ex)
            {
                // If any reagent item fails, the whole result is dropped instead of returning a
                // partly filled lot list.
                dmlDO = null;
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapRGLR01MessageToCartridgeLotsDMLDO", ex);
            }
            return dmlDO;
        }

        /// <summary>
        /// The reverse of ConvertPOCT1MessageToISMessage. It matches the IS object's runtime type
        /// to the Bulldog message it is written as, and hands any other type to the base class.
        /// </summary>
        public override POCT1Message ConvertISMessageToPOCT1Message(BaseISMessageDO dmlMessage)
        {
            POCT1Message result = null;
            this._LogInfo("Enters BulldogMessage Translator: ConvertISMessageToPOCT1Message");
            if (dmlMessage is DeviceStatusChangeISMessageDO)
            {
                result = this._MapDeviceStatusChangeISMessageDOToBDDeviceStatusChangeMessage(dmlMessage);
            }
            else if (dmlMessage is OrderInfoListISMessageDO)
            {
                result = this._MapOrderInfoListISMessageDOToBDOrderInfoMessage(dmlMessage);
            }
            else if (dmlMessage is QueryInfoISMessageDO)
            {
                result = this._MapQueryInfoISMessageDOToBDQueryInfoMessage(dmlMessage);
            }
            else if (dmlMessage is POCT1ExtISMessageDO)
            {
                result = this._MapPOCT1ExtISMessageDOToPOCT1ExtMessage(dmlMessage);
            }
            else if (dmlMessage is DfeISMessageDO)
            {
                result = this._MapDfeISMessageDOToDFER01Message(dmlMessage);
            }
            else if (dmlMessage is CartridgeLotsDMLDO)
            {
                result = this._MapCartridgeLotsMessageToRGLR01Message(dmlMessage);
            }
            else
            {
                result = base.ConvertISMessageToPOCT1Message(dmlMessage);
            }
            return result;
        }
        #endregion
        #region Parse method
        /// <summary>
        /// The base parser always gets the first try. A root element the base class already
        /// recognises therefore never reaches the Bulldog parser below.
        /// </summary>
        public override POCT1Message ParseMessage(string xmlMessage)
        {
            POCT1Message result = null;
            result = base.ParseMessage(xmlMessage);
            if (result == null)
            {
                result = this._ParseBDMessage(xmlMessage);
            }
            return result;
        }
        #endregion
        #region Event firing method
        /// <summary>
        /// The error info holds only the method name and the exception; the messageDO argument is
        /// not passed on. The null check lets the event be skipped safely when no handler is
        /// attached.
        /// </summary>
        protected override void _FireWorkerThreadExceptionEvent(BaseISMessageDO messageDO, string methodName, Exception ex)
        {
            if (this.WorkerThreadExceptionEvent != null)
            {
                this.WorkerThreadExceptionEvent(base._CreateMapISMessageConnectivityErrorInfo(methodName, ex));
            }
        }

        /// <summary>
        /// Same as the IS-side overload, except the error info is built by the base class's
        /// POCT1-message helper.
        /// </summary>
        protected override void _FireWorkerThreadExceptionEvent(POCT1Message message, string methodName, Exception ex)
        {
            if (this.WorkerThreadExceptionEvent != null)
            {
                this.WorkerThreadExceptionEvent(base._CreateMapPOCT1MessageConnectivityErrorInfo(methodName, ex));
            }
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Status code and status time are both required. A missing value throws, and the catch
        /// below turns that into a null result plus an error event.
        /// </summary>
        private BaseISMessageDO _MapBDDeviceStatusChangeMessageToDeviceStatusChangeISMessageDO(POCT1Message incomingMessage)
        {
            DeviceStatusChangeISMessageDO isMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapBDDeviceStatusChangeMessageToDeviceStatusChangeISMessageDO");
            try
            {
                BDDeviceStatusChangeMessage bulldogMessage = incomingMessage as BDDeviceStatusChangeMessage;
                if (bulldogMessage != null)
                {
                    isMessage = new DeviceStatusChangeISMessageDO();
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, isMessage);

                    // Reverse lookup: this finds the one dictionary key whose value equals the
                    // received code. Single throws if no entry or more than one entry has that
                    // value, and that exception also ends in a null result.
                    if (bulldogMessage.StatusItem.StatusCode.Validate()) { isMessage.Status = _deviceConditionDictionary.Single(x => x.Value == bulldogMessage.StatusItem.StatusCode.V).Key; }
                    else
                    {
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid Message: Missing device status Code");
                        throw new Exception("Invalid Message: Missing status Code");
                    }
                    // Status time is copied only when it validates; otherwise the message is
                    // rejected like a missing status code.
                    if (bulldogMessage.StatusItem.StatusTime.Validate()) { isMessage.StatusUpdateTime = bulldogMessage.StatusItem.StatusTime.V; }
                    else
                    {
                        TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid Message: Missing device status Time");
                        throw new Exception("Invalid Message: Missing status Time");
                    }
                }
            }
            catch (Exception ex)
            {
                isMessage = null;
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapBDDeviceStatusChangeMessageToDeviceStatusChangeISMessageDO", ex);
            }
            return isMessage;
        }

        /// <summary>
        /// Builds one OrderInfoISMessageDO for each OrderInfoItem, in order. One item with an
        /// invalid order section throws and discards the whole list, including items that were
        /// already mapped.
        /// </summary>
        private BaseISMessageDO _MapBDOrderInfoMessageToOrderInfoListISMessageDO(POCT1Message incomingMessage)
        {
            OrderInfoListISMessageDO isMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapBDOrderInfoMessageToOrderInfoListISMessageDO");


            try
            {
                BDOrderInfoMessage bulldogMessage = incomingMessage as BDOrderInfoMessage;

                if (bulldogMessage != null)
                {
                    isMessage = new OrderInfoListISMessageDO();
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, isMessage);
                    foreach (OrderInfoItem info in bulldogMessage.OrderInfoList)
                    {
                        OrderInfoISMessageDO orderInfoISMessageDO = new OrderInfoISMessageDO();
                        // The patient ID goes into the order before any validation runs, so an
                        // empty ID is stored here as it arrives.
                        orderInfoISMessageDO.Order.PatientID = info.Patient.PatientId.V;

                        // Only when the order section validates are the universal service ID and
                        // the optional provider and order IDs copied. The order ID becomes the
                        // accession number.
                        if (info.Order.Validate())
                        {
                            orderInfoISMessageDO.Order.UniversalServiceID = info.Order.UniversalServiceId.V;
                            if (info.Order.OrderingProviderId.Validate()) { orderInfoISMessageDO.Order.OrderProviderID = info.Order.OrderingProviderId.V; }
                            if (info.Order.OrderId.Validate()) { orderInfoISMessageDO.Order.AccessionNum = info.Order.OrderId.V; }
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid Message: Missing Universal Service ID");
                            throw new Exception("Invalid Message: Missing Universal Service ID");
                        }

                        // MedicalRecordID is set only for a non-empty patient ID. An empty ID
                        // still reaches Order.PatientID above but leaves MedicalRecordID at its
                        // default.
                        if (!string.IsNullOrEmpty(info.Patient.PatientId.V))
                        {
                            orderInfoISMessageDO.Patient.MedicalRecordID = info.Patient.PatientId.V;
                        }
                        // The given, middle and family parts are copied separately. The combined
                        // display text V of the name is not read on this side.
                        if (info.Patient.Name.Validate())
                        {
                            orderInfoISMessageDO.Patient.FirstName = info.Patient.Name.GIV;
                            orderInfoISMessageDO.Patient.MiddleName = info.Patient.Name.MID;
                            orderInfoISMessageDO.Patient.LastName = info.Patient.Name.FAM;
                        }
                        // Birth date and gender are each optional and are copied only when they
                        // validate on their own.
                        if (info.Patient.BirthDate.Validate()) { orderInfoISMessageDO.Patient.BirthDate = info.Patient.BirthDate.V; }
                        if (info.Patient.Gender.Validate()) { orderInfoISMessageDO.Patient.Gender = info.Patient.Gender.V; }

                        isMessage.OrderInfoList.Add(orderInfoISMessageDO);
                    } // iterate orders
                }
            }
            
            catch (Exception ex)
            {
                isMessage = null;
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapBDOrderInfoMessageToOrderInfoListISMessageDO", ex);
            }
            return isMessage;
        }

        /// <summary>
        /// Recognises two query codes, "QPTID" and "QPTNAME", matched exactly and case-sensitively.
        /// Any other code still returns a QueryInfoISMessageDO carrying only the header, with
        /// QueryCode left at its default.
        /// </summary>
        private BaseISMessageDO _MapBDQueryInfoMessageToQueryInfoISMessageDO(POCT1Message incomingMessage)
        {
            QueryInfoISMessageDO isMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapBDQueryInfoMessageToQueryInfoISMessageDO");

            try
            {
                BDQueryInfoMessage bulldogMessage = incomingMessage as BDQueryInfoMessage;
                if (bulldogMessage != null)
                {
                    isMessage = new QueryInfoISMessageDO();
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, isMessage);
                    // A query by patient ID copies only the patient ID. The name and birth-date
                    // fields are left unset.
                    if (bulldogMessage.Query.QueryCode.V == "QPTID")
                    {
                        isMessage.QueryCode = QueryCode.ByPatientID;
                        isMessage.PatientID = bulldogMessage.Query.PatientID.V;
                    }
                    else if (bulldogMessage.Query.QueryCode.V == "QPTNAME")
                    {
                        // A query by name carries last name, first name and birth date. The middle
                        // name is not copied.
                        isMessage.QueryCode = QueryCode.ByPatientName;
                        isMessage.PatientLastName = bulldogMessage.Query.PatientName.FAM;
                        isMessage.PatientFirstName = bulldogMessage.Query.PatientName.GIV;
                        isMessage.PatientBirthDate = bulldogMessage.Query.PatientBirthDate.V;
                    }
                }
            }
            catch (Exception ex)
            {
                isMessage = null;
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapBDQueryInfoMessageToQueryInfoISMessageDO", ex);
            }
            return isMessage;
        }

        /// <summary>
        /// Maps each extension item into a POCT1ExtMessageDO. Name, type, time stamp and data are
        /// all required, and one incomplete item rejects the whole message.
        /// </summary>
        private BaseISMessageDO _MapPOCT1ExtMessageToPOCT1ExtISMessageDO(POCT1Message incomingMessage)
        {
            POCT1ExtISMessageDO isMessageDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapPOCT1ExtMessageToPOCT1ExtISMessageDO");
            try
            {
                POCT1ExtMessage extMessage = incomingMessage as POCT1ExtMessage;
                if (extMessage != null)
                {
                    isMessageDO = new POCT1ExtISMessageDO();
                    // The list is created here so ExtendMessages is non-null even when the input
                    // has no items.
                    isMessageDO.ExtendMessages = new List<POCT1ExtMessageDO>();
                    base._MapPOCT1HeaderToDMLHeader(incomingMessage, isMessageDO);
                    foreach (POCT1ExtMessageItem item in extMessage.Messages)
                    {
                        POCT1ExtMessageDO messageDO = new POCT1ExtMessageDO();
                        // The fields are checked in a fixed order: name, type, time stamp, data.
                        // The first missing field decides the logged warning and the exception
                        // text.
                        if (item.MessageName.Validate())
                        {
                            messageDO.Name = item.MessageName.V;
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid Message: Missing message name");
                            throw new Exception("Invalid Message: Missing message name");
                        }
                        if (item.MessageType.Validate())
                        {
                            messageDO.Type = item.MessageType.V;
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid Message: Missing message type");
                            throw new Exception("Invalid Message: Missing message type");
                        }
                        if (item.TimeStamp.Validate())
                        {
                            messageDO.TimeStamp = item.TimeStamp.V;
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid Message: Missing message time stamp");
                            throw new Exception("Invalid Message: Missing message time stamp");
                        }
                        if (item.MessageData.Validate())
                        {
                            messageDO.MessageData = item.MessageData.V;
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "Invalid Message: Missing message data");
                            throw new Exception("Invalid Message: Missing message data");
                        }
                        isMessageDO.ExtendMessages.Add(messageDO);
                    }
                }
            }
            catch (Exception ex)
            {
                isMessageDO = null;
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapPOCT1ExtMessageToPOCT1ExtISMessageDO", ex);
            }
            return isMessageDO;
        }
        /// <summary>
        /// Maps blocks to DataFormBlock, their entries to DataFormEntryDataDO and each entry's
        /// contents to DataFormContentDataDO, keeping the nesting and the order at every level.
        /// </summary>
        private BaseISMessageDO _MapDFER01MessageToDfeISMessageDO(POCT1Message incomingMessage)
        {
            DfeISMessageDO isMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapDFER01MessageToDfeISMessageDO");

            try
            {
                DFER01Message bulldogMessage = incomingMessage as DFER01Message;

                if (bulldogMessage != null)
                {
                    isMessage = new DfeISMessageDO();
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, isMessage);

                    foreach (DFEBlockItem dfeBlock in bulldogMessage.DFEBlocks)
                    {
                        DataFormBlock dataFormBlock = new DataFormBlock();
                        dataFormBlock.SequenceNumber = dfeBlock.SequenceNumber.V;
                        dataFormBlock.Note = dfeBlock.Note.V;
                        foreach (DFEEntryItem dfeEntry in dfeBlock.Entries)
                        {
                            DataFormEntryDataDO entryData = new DataFormEntryDataDO();
                            // Operator data belongs to the block but is copied into every entry of
                            // that block. For example, a block with three entries gives three
                            // entries with the same operator ID and name.
                            if (dfeBlock.Operator.Validate())
                            {
                                entryData.OperatorID = dfeBlock.Operator.OperatorId.V;
                                OperatorDO op = new OperatorDO();
                                // The base helper splits the HL7 person name into the OperatorDO,
                                // and its last, middle and first names are then copied onto the
                                // entry.
                                base._MapOperatorNameToDO(dfeBlock.Operator.Name, ref op);
                                entryData.OperatorLastName = op.LastName;
                                entryData.OperatorMiddleName = op.MiddleName;
                                entryData.OperatorFirstName = op.FirstName;
                                // Access control is optional. Within it, the password (its VT
                                // value) and the permission level are each copied only when they
                                // validate on their own.
                                if (dfeBlock.Operator.AccessControl.Validate())
                                {
                                    if (dfeBlock.Operator.AccessControl.Password.Validate()) { entryData.OperatorPassword = dfeBlock.Operator.AccessControl.Password.VT; }
                                    if (dfeBlock.Operator.AccessControl.PermissionLevel.Validate()) { entryData.OperatorRoleName = dfeBlock.Operator.AccessControl.PermissionLevel.V; }
                                }
                            }
                            // The block note is stored on every entry as well as on the block
                            // itself.
                            entryData.Note = dfeBlock.Note.V;
                            entryData.Code = dfeEntry.Code.V;
                            // The entry's description comes from the display name (DN) of its
                            // code; the code value goes into Code.
                            entryData.Description = dfeEntry.Code.DN;
                            entryData.Status = dfeEntry.Status.V;
                            entryData.CreatorName = dfeEntry.CreatorName.V;
                            entryData.CreatorID = dfeEntry.CreatorId.V;
                            entryData.CreateTime = dfeEntry.CreateTime.V;
                            foreach (DFEContentItem dfeContent in dfeEntry.Contents)
                            {
                                DataFormContentDataDO contentData = new DataFormContentDataDO();
                                contentData.Description = dfeContent.Prompt.V;
                                contentData.Value = dfeContent.Content.V;
                                contentData.Code = dfeContent.ContentID.V;
                                // The contents list is created only when the first content
                                // arrives. An entry with no contents therefore keeps
                                // DataFormContentDatas as null.
                                if (entryData.DataFormContentDatas == null) { entryData.DataFormContentDatas = new List<DataFormContentDataDO>(); }
                                entryData.DataFormContentDatas.Add(contentData);
                            }
                            dataFormBlock.DataFormEntryDataList.Add(entryData);
                        }
                        isMessage.DataFormBlockList.Add(dataFormBlock);
                    }
                }
            }
            catch (Exception ex)
            {
                isMessage = null;
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapDFER01MessageToDfeISMessageDO", ex);
            }
            return isMessage;
        }
        /// <summary>
        /// Writes the IS status into a Bulldog status message. The status code comes from a forward
        /// lookup in the base class's device-condition dictionary.
        /// </summary>
        private POCT1Message _MapDeviceStatusChangeISMessageDOToBDDeviceStatusChangeMessage(BaseISMessageDO isMessageDO)
        {
            BDDeviceStatusChangeMessage bulldogMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapDeviceStatusChangeISMessageDOToBDDeviceStatusChangeMessage");
            try
            {
                DeviceStatusChangeISMessageDO deviceStatusChangeMessageDO = isMessageDO as DeviceStatusChangeISMessageDO;
                if (deviceStatusChangeMessageDO != null)
                {
                    bulldogMessage = new BDDeviceStatusChangeMessage();
                    base._MapDMLHeaderToPOCT1Header(isMessageDO, bulldogMessage);
                    // A status with no entry in the dictionary throws, so the caller gets null and
                    // an error event instead of a message without a status code.
                    if (_deviceConditionDictionary.ContainsKey(deviceStatusChangeMessageDO.Status))
                    {
                        bulldogMessage.StatusItem.StatusCode.V = this._deviceConditionDictionary[deviceStatusChangeMessageDO.Status];
                    }
                    else
                    {
                        _LogInfo("Invalid device status code.");
                        throw new Exception("INVALID MESSAGE, MISSING DEVICE CONDITION.");
                    }
                    // The status time is copied without any check, unlike the inbound side, which
                    // requires it.
                    bulldogMessage.StatusItem.StatusTime.V = deviceStatusChangeMessageDO.StatusUpdateTime;
                }
            }
            catch (Exception ex)
            {
                bulldogMessage = null;
                _FireWorkerThreadExceptionEvent(isMessageDO, "_MapDeviceStatusChangeISMessageDOToBDDeviceStatusChangeMessage", ex);
            }
            return bulldogMessage;
        }

        /// <summary>
        /// Writes each OrderInfoISMessageDO as one OrderInfoItem. A missing universal service ID in
        /// any order rejects the whole message.
        /// </summary>
        private POCT1Message _MapOrderInfoListISMessageDOToBDOrderInfoMessage(BaseISMessageDO isMessageDO)
        {
            BDOrderInfoMessage bulldogMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapOrderInfoListISMessageDOToBDOrderInfoMessage");

            try
            {
                OrderInfoListISMessageDO orderInfoListDO = isMessageDO as OrderInfoListISMessageDO;

                if (orderInfoListDO != null)
                {
                    bulldogMessage = new BDOrderInfoMessage();
                    base._MapDMLHeaderToPOCT1Header(isMessageDO, bulldogMessage);
                    foreach (OrderInfoISMessageDO item in orderInfoListDO.OrderInfoList)
                    {
                        OrderInfoItem orderInfoItem = new OrderInfoItem();
                        if (!string.IsNullOrEmpty(item.Order.UniversalServiceID)) { orderInfoItem.Order.UniversalServiceId.V = item.Order.UniversalServiceID; }
                        else
                        {
                            TraceLog.LogError(ObjectName.POCT1_TRACE, "ISMessageDO Missing Order Information: Universal Service ID");
                            throw new Exception("ISMessageDO Missing Order Information: Universal Service ID");
                        }
                        // Provider ID and accession number are checked only for null, so an empty
                        // string is still written to the outgoing message.
                        if (item.Order.OrderProviderID != null) { orderInfoItem.Order.OrderingProviderId.V = item.Order.OrderProviderID; }
                        if (item.Order.AccessionNum != null) { orderInfoItem.Order.OrderId.V = item.Order.AccessionNum; }
                        // When Patient is null, only the order fields are written for this item.
                        if (item.Patient != null)
                        {
                            if (item.Patient.MedicalRecordID != null) { orderInfoItem.Patient.PatientId.V = item.Patient.MedicalRecordID; }
                            if (!string.IsNullOrEmpty(item.Patient.FirstName))
                            {
                                orderInfoItem.Patient.Name.GIV = item.Patient.FirstName;
                                // The display name is built from the non-empty parts, each
                                // followed by a space except the last name. For example, "Ann", no
                                // middle name and "Lee" gives "Ann Lee", while "Ann" alone gives
                                // "Ann ". When the first name is empty, += on the null V starts
                                // the text with the middle name.
                                orderInfoItem.Patient.Name.V = item.Patient.FirstName + " ";
                            }
                            if (!string.IsNullOrEmpty(item.Patient.MiddleName))
                            {
                                orderInfoItem.Patient.Name.MID = item.Patient.MiddleName;
                                orderInfoItem.Patient.Name.V += item.Patient.MiddleName + " ";
                            }
                            if (!string.IsNullOrEmpty(item.Patient.LastName))
                            {
                                orderInfoItem.Patient.Name.FAM = item.Patient.LastName;
                                orderInfoItem.Patient.Name.V += item.Patient.LastName;
                            }
                            if (item.Patient.BirthDate.HasValue) { orderInfoItem.Patient.BirthDate.V = item.Patient.BirthDate.Value; }
                            // Gender is sent in upper case, for example "f" becomes "F".
                            if (!string.IsNullOrEmpty(item.Patient.Gender)) { orderInfoItem.Patient.Gender.V = item.Patient.Gender.ToUpper(); }
                        }
                        bulldogMessage.OrderInfoList.Add(orderInfoItem);
                    } //end foreach
                }
            }

            catch (Exception ex)
            {
                bulldogMessage = null;
                _FireWorkerThreadExceptionEvent(isMessageDO, "_MapOrderInfoListISMessageDOToBDOrderInfoMessage", ex);
            }
            return bulldogMessage;
        }

        /// <summary>
        /// Writes the query code string that matches QueryCode. A QueryCode other than ByPatientID
        /// or ByPatientName produces a message with only the header.
        /// </summary>
        private POCT1Message _MapQueryInfoISMessageDOToBDQueryInfoMessage(BaseISMessageDO isMessageDO)
        {
            BDQueryInfoMessage bulldogMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapQueryInfoISMessageDOToBDQueryInfoMessage");

            try
            {
                QueryInfoISMessageDO queryInforDO = isMessageDO as QueryInfoISMessageDO;
                if (queryInforDO != null)
                {
                    bulldogMessage = new BDQueryInfoMessage();
                    base._MapDMLHeaderToPOCT1Header(isMessageDO, bulldogMessage);
		    if (queryInforDO.QueryCode == QueryCode.ByPatientID)
                    {
                        bulldogMessage.Query.QueryCode.V = "QPTID";
                        bulldogMessage.Query.PatientID.V = queryInforDO.PatientID;
                    }
                    else if (queryInforDO.QueryCode == QueryCode.ByPatientName)
                    {
                        bulldogMessage.Query.QueryCode.V = "QPTNAME";
                        bulldogMessage.Query.PatientName.FAM = queryInforDO.PatientLastName;
                        bulldogMessage.Query.PatientName.GIV = queryInforDO.PatientFirstName;
                        // The display name is always first name, a space, then last name, even
                        // when one part is missing. For example, "Ann" and null gives "Ann ".
                        bulldogMessage.Query.PatientName.V = queryInforDO.PatientFirstName + " " + queryInforDO.PatientLastName;
                        bulldogMessage.Query.PatientBirthDate.V = queryInforDO.PatientBirthDate;
                    }
                }
            }
            catch (Exception ex)
            {
                bulldogMessage = null;
                _FireWorkerThreadExceptionEvent(isMessageDO, "_MapQueryInfoISMessageDOToBDQueryInfoMessage", ex);
            }
            return bulldogMessage;
        }

        /// <summary>
        /// Copies each extension item without any validation, so null values pass into the outgoing
        /// message unchanged, unlike the inbound mapper.
        /// </summary>
        private POCT1Message _MapPOCT1ExtISMessageDOToPOCT1ExtMessage(BaseISMessageDO isMessageDO)
        {
            POCT1ExtMessage extMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapPOCT1ExtISMessageDOToPOCT1ExtMessage");
            try
            {
                POCT1ExtISMessageDO isExtMessage = isMessageDO as POCT1ExtISMessageDO;
                if (isExtMessage != null)
                {
                    extMessage = new POCT1ExtMessage();
                    _MapDMLHeaderToPOCT1Header(isMessageDO, extMessage);
                    foreach (POCT1ExtMessageDO messageDO in isExtMessage.ExtendMessages)
                    {
                        // The nested initializers such as MessageName = { V = ... } set V on the
                        // objects that the new POCT1ExtMessageItem already holds; they do not
                        // replace those objects. This needs each of those properties to be
                        // non-null after construction.
                        POCT1ExtMessageItem item = new POCT1ExtMessageItem
                        {
                            MessageName = { V = messageDO.Name },
                            MessageType = { V = messageDO.Type },
                            TimeStamp = { V = messageDO.TimeStamp },
                            MessageData = { V = messageDO.MessageData }
                        };
                        extMessage.Messages.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                extMessage = null;
                _FireWorkerThreadExceptionEvent(isMessageDO, "_MapPOCT1ExtISMessageDOToPOCT1ExtMessage", ex);
            }
            return extMessage;
        }

        /// <summary>
        /// The reverse of the DFE inbound mapping. Blocks, entries and contents are rebuilt in
        /// order, and the operator data stored on each entry is folded back into a single operator
        /// per block.
        /// </summary>
        private POCT1Message _MapDfeISMessageDOToDFER01Message(BaseISMessageDO isMessageDO)
        {
            DFER01Message bulldogMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapDfeISMessageDOToDFER01Message");

            try
            {
                DfeISMessageDO dfeDO = isMessageDO as DfeISMessageDO;
                if (dfeDO != null)
                {
                    bulldogMessage = new DFER01Message();
                    base._MapDMLHeaderToPOCT1Header(isMessageDO, bulldogMessage);
                    foreach (DataFormBlock blockDO in dfeDO.DataFormBlockList)
                    {
                        DFEBlockItem dfeBlock = new DFEBlockItem();
                        dfeBlock.SequenceNumber.V = blockDO.SequenceNumber;
                        dfeBlock.Note.V = blockDO.Note;
                        foreach (DataFormEntryDataDO entryDO in blockDO.DataFormEntryDataList)
                        {
                            // Operator data is written only for an entry that has an OperatorID.
                            // Because a block holds one operator, each later entry with an ID
                            // replaces the one before it. For example, entries with operators A
                            // and then B leave B on the block.
                            if (!string.IsNullOrEmpty(entryDO.OperatorID))
                            {
                                OperatorItem oper = new OperatorItem();
                                oper.OperatorId.V = entryDO.OperatorID;
                                // The person name is built the same way as the patient name in the
                                // order mapping: non-empty parts only, each followed by a space
                                // except the last name.
                                HL7V3_PN pn = new HL7V3_PN();
                                if (!string.IsNullOrEmpty(entryDO.OperatorFirstName))
                                {
                                    pn.GIV = entryDO.OperatorFirstName;
                                    pn.V = entryDO.OperatorFirstName + " ";
                                }
                                if (!string.IsNullOrEmpty(entryDO.OperatorMiddleName))
                                {
                                    pn.MID = entryDO.OperatorMiddleName;
                                    pn.V += entryDO.OperatorMiddleName + " ";
                                }
                                if (!string.IsNullOrEmpty(entryDO.OperatorLastName))
                                {
                                    pn.FAM = entryDO.OperatorLastName;
                                    pn.V += entryDO.OperatorLastName;
                                }
                                oper.Name = pn;
                                // An AccessControlItem is always attached when an operator is
                                // written, even when both the password and the role name are
                                // empty.
                                AccessControlItem acItem = new AccessControlItem();
                                if (!string.IsNullOrEmpty(entryDO.OperatorPassword)) { acItem.Password.VT = entryDO.OperatorPassword; }
                                if (!string.IsNullOrEmpty(entryDO.OperatorRoleName)) { acItem.PermissionLevel.V = entryDO.OperatorRoleName; }
                                oper.AccessControl = acItem;
                                dfeBlock.Operator = oper;
                            }
                            //common message items
                            DFEEntryItem dfeEntry = new DFEEntryItem();
                            dfeEntry.Code.V = entryDO.Code;
                            dfeEntry.Code.DN = entryDO.Description;
                            dfeEntry.CreatorId.V = entryDO.CreatorID;
                            dfeEntry.CreatorName.V = entryDO.CreatorName;
                            dfeEntry.Status.V = entryDO.Status;
                            // CreateTime is set through NullableV only when it has a value, so an
                            // entry without a creation time leaves that field unset.
                            if (entryDO.CreateTime.HasValue) dfeEntry.CreateTime.NullableV = entryDO.CreateTime;
                            // An entry without contents (DataFormContentDatas null, as the inbound
                            // mapping leaves it) goes out with no contents.
                            foreach (DataFormContentDataDO contentDO in entryDO.DataFormContentDatas ?? new List<DataFormContentDataDO>())
                            {
                                DFEContentItem dfeContent = new DFEContentItem();
                                dfeContent.Prompt.V = contentDO.Description;
                                dfeContent.Content.V = contentDO.Value;
                                dfeContent.ContentID.V = contentDO.Code;
                                dfeEntry.Contents.Add(dfeContent);
                            }
                            dfeBlock.Entries.Add(dfeEntry);
                        }
                        bulldogMessage.DFEBlocks.Add(dfeBlock);
                    }
                }
            }
            catch (Exception ex)
            {
                bulldogMessage = null;
                _FireWorkerThreadExceptionEvent(isMessageDO, "_MapDfeISMessageDOToDFER01Message", ex);
            }
            return bulldogMessage;
        }
        /// <summary>
        /// Copies the header, then turns each cartridge lot into a reagent item with
        /// ReagentItem.MapCartridgeLotToRGLR01, keeping the list order.
        /// </summary>
        private POCT1Message _MapCartridgeLotsMessageToRGLR01Message(BaseISMessageDO isMessageDO)
        {
            RGLR01Message bulldogMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters BulldogMessage Translator: _MapCartridgeLotsMessageToRGLR01Message");

            try
            {
                CartridgeLotsDMLDO cartridegLotsDO = isMessageDO as CartridgeLotsDMLDO;
                if (cartridegLotsDO != null)
                {
                    bulldogMessage = new RGLR01Message();
                    base._MapDMLHeaderToPOCT1Header(isMessageDO, bulldogMessage);
                    foreach (RCMCartridgeLot cartridgeLot in cartridegLotsDO.CartridgeLotList)
                    {
                        ReagentItem reagentItem = ReagentItem.MapCartridgeLotToRGLR01(cartridgeLot);
                        bulldogMessage.ReagentItems.Add(reagentItem);
                    }
                }
            }
            catch (Exception ex)
            {
                bulldogMessage = null;
                _FireWorkerThreadExceptionEvent(isMessageDO, "_MapCartridgeLotsMessageToRGLR01Message", ex);
            }
            return bulldogMessage;
        }
        /// <summary>
        /// Called only after the base parser has returned null. It returns null for null or empty
        /// input, for a root element it does not recognise, and for a second node that is not an
        /// element.
        /// </summary>
        private POCT1Message _ParseBDMessage(string xmlMessage)
        {
            this._LogInfo("Enters BulldogMessage Translator: _ParseBDMessage");
            POCT1Message result = null;
            if (!string.IsNullOrEmpty(xmlMessage))
            {
                // The string is turned back into UTF-8 bytes without a byte-order mark so
                // XmlReader can read it from a stream. The configured _textEncoding is not used
                // here.
                UTF8Encoding uTF8Encoding = new UTF8Encoding(false);
                byte[] buffer = uTF8Encoding.GetBytes(xmlMessage);
                MemoryStream input = new MemoryStream(buffer);
                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.IgnoreWhitespace = true;
                xmlReaderSettings.IgnoreComments = true;
                XmlReader xmlReader = XmlReader.Create(input, xmlReaderSettings);
                // The first Read lands on the first node, which these checks expect to be the XML
                // declaration. The second Read moves to the root element, so the input is assumed
                // to start with a declaration.
                xmlReader.Read();
                xmlReader.Read();
                // Root names are matched exactly and case-sensitively. The chosen message's
                // ReadXml receives the reader still positioned on the root element.
                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    if (xmlReader.Name == "BD.DEVICESTATUS")
                    {
                        BDDeviceStatusChangeMessage bDDeviceStatusChangeMessage = new BDDeviceStatusChangeMessage();
                        bDDeviceStatusChangeMessage.ReadXml(xmlReader);
                        result = bDDeviceStatusChangeMessage;
                        return result;
                    }
                    if (xmlReader.Name == "BD.ORDERINFO")
                    {
                        BDOrderInfoMessage bDOrderInfoMessage = new BDOrderInfoMessage();
                        bDOrderInfoMessage.ReadXml(xmlReader);
                        result = bDOrderInfoMessage;
                        return result;
                    }
                    if (xmlReader.Name == "BD.QUERYINFO")
                    {
                        BDQueryInfoMessage bDQueryInfoMessage = new BDQueryInfoMessage();
                        bDQueryInfoMessage.ReadXml(xmlReader);
                        result = bDQueryInfoMessage;
                        return result;
                    }
                    if (xmlReader.Name == "CYTEBEX.EXTEND")
                    {
                        POCT1ExtMessage pOCT1ExtMessage = new POCT1ExtMessage();
                        pOCT1ExtMessage.ReadXml(xmlReader);
                        result = pOCT1ExtMessage;
                        return result;
                    }
                    if (xmlReader.Name == "DFE.R01")
                    {
                        DFER01Message dFER01Message = new DFER01Message();
                        dFER01Message.ReadXml(xmlReader);
                        result = dFER01Message;
                        return result;
                    }
                    if (xmlReader.Name == "RGL.R01")
                    {
                        RGLR01Message rGLR01Message = new RGLR01Message();
                        rGLR01Message.ReadXml(xmlReader);
                        result = rGLR01Message;
                        return result;
                    }
                }
                // Reached when the root element's name is not one of the six Bulldog names, or
                // when the node after two reads is not an element.
                result = null;
                return result;
            }
            return result;
        }
        /// <summary>
        /// Writes the message to the POCT1 trace log. The Convert and Parse entry points use this,
        /// while most mappers call TraceLog directly.
        /// </summary>
        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, message);
        }
        #endregion
    }
}
