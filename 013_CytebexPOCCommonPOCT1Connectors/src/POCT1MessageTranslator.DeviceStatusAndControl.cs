/*
 * Translates device status, device directives, time sync, termination, end-of-topic, escape and
 * event messages between POCT1 message objects and DML data objects, mostly in pairs with one
 * method for each direction; events are translated only from POCT1 into DML. Each method casts its
 * argument to the one type it handles and returns null when the cast fails. On success it copies
 * the shared header through _MapPOCT1HeaderToDMLHeader or _MapDMLHeaderToPOCT1Header, then copies
 * the body fields. Code values go through shared dictionaries keyed by the DML value: the
 * POCT1-to-DML methods search them by value with Single, and the DML-to-POCT1 methods use the
 * indexer. An exception raised inside a method's try block is reported through
 * _FireWorkerThreadExceptionEvent with the method's name and is not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.ExceptionHandling;

using Cytebex.POC.Framework.DMLMessage;

using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1Connectors
{
    /// <summary>
    /// Class POCT1MessageTranslator
    /// </summary>
    public partial class POCT1MessageTranslator
    {
        #region Translate request to DML from ACT Device

        #region METHOD TRANSLATION SERVICE - QUERY

        /// <summary>
        /// map DSTR01 message to DeviceStatusDMLDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private DeviceStatusDMLDO _MapDSTR01MessageToDeviceStatusDML(POCT1Message incomingMessage)
        {
            // Stays null when the argument is not a DSTR01Message, and is reset to null when
            // mapping throws, so the caller sees null in both cases.
            DeviceStatusDMLDO messageDO = null;
            // The trace call sits outside the try block, so an exception from logging itself is
            // not caught by this method.
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapDSTR01MessageToDeviceStatusDML");

            try
            {
                 // A safe cast: any other POCT1Message subtype gives null and skips all mapping
                 // instead of throwing.
                 var sourceMessage = incomingMessage as DSTR01Message;

                 if (sourceMessage != null)
                 {
                     // Created only after the cast succeeds, so a message of the wrong type never
                     // reaches the header copy.
                     messageDO = new DeviceStatusDMLDO();

                     // The header is copied before any body field, using the same helper as every
                     // other inbound method in this file.
                     _MapPOCT1HeaderToDMLHeader(incomingMessage, messageDO);

                     // Observation quantity and update time are copied without a null-flavor
                     // check, unlike the events, operators and patients times below.
                     messageDO.NumofTeststoReport = sourceMessage.DeviceStatus.NewObservationsQty.V;
                     messageDO.LastTestResultsUpdateTime = sourceMessage.DeviceStatus.ObservationsUpdateTime.V;

                     // Reverse lookup: finds the single dictionary entry whose POCT1 code equals
                     // the incoming condition code and takes its DML key. Single throws when no
                     // entry or more than one entry matches, and that lands in the catch, which
                     // returns null.
                     messageDO.DeviceStatus = _deviceConditionDictionary.Single(x => x.Value == sourceMessage.DeviceStatus.ConditionCode.V).Key;

                     // Zero and negative counts both become 0. For example, a NewEventsQty of -2
                     // is stored as 0, while 3 is stored as 3.
                     if (sourceMessage.DeviceStatus.NewEventsQty.V > 0)
                     {
                         messageDO.NumofEventstoReport = sourceMessage.DeviceStatus.NewEventsQty.V;
                     }
                     else
                     {
                         messageDO.NumofEventstoReport = 0;
                     }

                     // A timestamp is copied only when its NULL marker is null or empty. Any
                     // marker text means the device sent no value, and the DML field is left
                     // unset.
                     if (string.IsNullOrEmpty(sourceMessage.DeviceStatus.EventsUpdateTime.NULL))
                     {
                         messageDO.LastEventsUpdateTime = sourceMessage.DeviceStatus.EventsUpdateTime.V;
                     }

                     if (string.IsNullOrEmpty(sourceMessage.DeviceStatus.OperatorsUpdateTime.NULL))
                     {
                         messageDO.LastOperatorsUpdateTime = sourceMessage.DeviceStatus.OperatorsUpdateTime.V;
                     }

                     if (string.IsNullOrEmpty(sourceMessage.DeviceStatus.PatientsUpdateTime.NULL))
                     {
                         messageDO.LastPatientsUpdateTime = sourceMessage.DeviceStatus.PatientsUpdateTime.V;
                     }

                     // Same clamp as the events count: a value at or below zero is stored as 0.
                     if (sourceMessage.DeviceStatus.TorrelixNewDFEQty.V > 0)
                     {
                         messageDO.TorrelixNumofDFEtoReport = sourceMessage.DeviceStatus.TorrelixNewDFEQty.V;
                     }
                     else
                     {
                         messageDO.TorrelixNumofDFEtoReport = 0;
                     }

                     // These two timestamps use IsNullOrWhiteSpace, so a NULL marker made only of
                     // spaces also counts as no marker and the value is copied.
                     if (string.IsNullOrWhiteSpace(sourceMessage.DeviceStatus.TorrelixDFEUpdateTime.NULL))
                     {
                         messageDO.TorrelixLastDFEUpdateTime = sourceMessage.DeviceStatus.TorrelixDFEUpdateTime.V;
                     }

                     if (string.IsNullOrWhiteSpace(sourceMessage.DeviceStatus.TorrelixLotListUpdateTime.NULL))
                     {
                         messageDO.TorrelixLastLotlistsUpdateTime = sourceMessage.DeviceStatus.TorrelixLotListUpdateTime.V;
                     }
                 }
            }
            catch (Exception ex)
            {
                // Reports the failure with the method name; the exception is not rethrown to the
                // caller.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapDSTR01MessageToDeviceStatusDML", ex);
                // Discards the partly filled object so the caller gets null rather than a status
                // with only some fields set.
                messageDO = null;
            }

            return messageDO;
        }

        /// <summary>
        /// map request DeviceStatusDMLDO to DSTR01 message
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private DSTR01Message _MapDeviceStatusDMLToDSTR01Message(BaseISMessageDO incomingMessage)
        {
            // Returned as null when the argument is not a DeviceStatusDMLDO.
            DSTR01Message responseMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapDeviceStatusDMLToDSTR01Message");

            try
            {
                // Accepts the base DML type; anything other than DeviceStatusDMLDO gives null
                // without an error.
                var sourceMessage = incomingMessage as DeviceStatusDMLDO;

                if (sourceMessage != null)
                {
                    responseMessage = new DSTR01Message();

                    _MapDMLHeaderToPOCT1Header(incomingMessage, responseMessage);

                    // The POCT1 status time comes from the DML object's CreationTime, not from any
                    // timestamp reported by the device.
                    responseMessage.DeviceStatus.StatusTime.V = sourceMessage.CreationTime;
                    // In this direction counts are copied as they are, with no clamping to zero.
                    responseMessage.DeviceStatus.NewObservationsQty.V = sourceMessage.NumofTeststoReport;                    

                    // Forward lookup by DML value. An unknown status is logged and raised as an
                    // exception, which the catch below reports.
                    if (_deviceConditionDictionary.ContainsKey(sourceMessage.DeviceStatus))
                    {
                        responseMessage.DeviceStatus.ConditionCode.V = _deviceConditionDictionary[sourceMessage.DeviceStatus];
                    }
                    else
                    {
                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Invalid device condition code.");
                        throw new Exception("INVALID MESSAGE, MISSING DEVICE CONDITION.");
                    }

                    responseMessage.DeviceStatus.NewEventsQty.V = sourceMessage.NumofEventstoReport;
                    
                    // The timestamps are written without any null-flavor handling, whatever value
                    // the DML object holds.
                    responseMessage.DeviceStatus.ObservationsUpdateTime.V = sourceMessage.LastTestResultsUpdateTime;                        
                    responseMessage.DeviceStatus.EventsUpdateTime.V = sourceMessage.LastEventsUpdateTime;
                    responseMessage.DeviceStatus.OperatorsUpdateTime.V = sourceMessage.LastOperatorsUpdateTime;
                    responseMessage.DeviceStatus.PatientsUpdateTime.V = sourceMessage.LastPatientsUpdateTime;
                    responseMessage.DeviceStatus.TorrelixNewDFEQty.V = sourceMessage.TorrelixNumofDFEtoReport;
                    responseMessage.DeviceStatus.TorrelixDFEUpdateTime.V = sourceMessage.TorrelixLastDFEUpdateTime;
                    responseMessage.DeviceStatus.TorrelixLotListUpdateTime.V = sourceMessage.TorrelixLastLotlistsUpdateTime;
                }
            }
            catch (Exception ex)
            {
                // Reports the exception under this method's name and does not rethrow it.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapDeviceStatusDMLToDSTR01Message", ex);
            }

            return responseMessage;
        }

        #endregion

        #region METHOD TRANSLATION SERVICE - REQUEST-RESPONSE

        /// <summary>
        /// map DTVR01 message to DeviceCommandDMLDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private DeviceCommandDMLDO _MapDTVR01MessageToDeviceCommandDML(POCT1Message incomingMessage)
        {
            DeviceCommandDMLDO messageDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapDTVR01MessageToDeviceCommandDML");

            try
            {
                // Only a DTVR01Message is mapped; any other type gives null.
                var sourceMessage = incomingMessage as DTVR01Message;

                if (sourceMessage != null)
                {
                    messageDO = new DeviceCommandDMLDO();

                    _MapPOCT1HeaderToDMLHeader(incomingMessage, messageDO);
                    
                    // Reverse lookup of the directive code. A code with no matching entry, or with
                    // more than one, makes Single throw, and the catch reports it.
                    messageDO.Command = _deviceCommandDictionary.Single(x => x.Value == sourceMessage.Directive.CommandCode.V).Key;
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapDTVR01MessageToDeviceCommandDML", ex);
            }

            return messageDO;
        }

        /// <summary>
        /// map request DeviceCommandDMLDO to DTVR01 message
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private DTVR01Message _MapDeviceCommandDMLToDTVR01Message(BaseISMessageDO incomingMessage)
        {
            DTVR01Message responseMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapDeviceCommandDMLToDTVR01Message");

            try
            {
                // Only a DeviceCommandDMLDO is mapped; any other DML type gives null.
                var sourceMessage = incomingMessage as DeviceCommandDMLDO;

                if (sourceMessage != null)
                {
                    responseMessage = new DTVR01Message();

                    _MapDMLHeaderToPOCT1Header(incomingMessage, responseMessage);

                    // The indexer throws KeyNotFoundException for a command that has no dictionary
                    // entry, and the catch below reports it.
                    responseMessage.Directive.CommandCode.V = _deviceCommandDictionary[sourceMessage.Command];
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapDeviceCommandDMLToDTVR01Message", ex);
            }

            return responseMessage;
        }

        #endregion

        #region SET METHOD TRANSLATION SERVICE - COMMAND
        
        /// <summary>
        /// map DTVR02 message to TimeSyncDeviceCommandDMLDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private TimeSyncDeviceCommandDMLDO _MapDTVR02MessageToTimeSyncDML(POCT1Message incomingMessage)
        {
            TimeSyncDeviceCommandDMLDO messageDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapDTVR02MessageToTimeSyncDML");

            try
            {
                // Only a DTVR02Message is mapped here; other messages give null.
                var sourceMessage = incomingMessage as DTVR02Message;

                if (sourceMessage != null)
                {
                    messageDO = new TimeSyncDeviceCommandDMLDO();

                    _MapPOCT1HeaderToDMLHeader(incomingMessage, messageDO);
                    
                    // The time setting is always copied. The remaining fields are optional and are
                    // copied only when their Validate() returns true.
                    messageDO.Time = sourceMessage.DeviceTimeSetting.Time.V;

                    // An accuracy that fails Validate() leaves the DML Accuracy unset.
                    if (sourceMessage.DeviceTimeSetting.Accuracy.Validate())
                    {
                        messageDO.Accuracy = sourceMessage.DeviceTimeSetting.Accuracy.V;
                    }

                    // The whole time-zone block is checked first. When it fails, none of its five
                    // sub-fields are read, even if some would pass on their own.
                    if (sourceMessage.DeviceTimeZone.Validate())
                    {
                        // Inside a valid block each sub-field is checked and copied on its own, so
                        // a zone can carry, say, a label but no offset.
                        if (sourceMessage.DeviceTimeZone.Offset.Validate())
                        {
                            messageDO.TimeZoneOffset = sourceMessage.DeviceTimeZone.Offset.V;
                        }

                        if (sourceMessage.DeviceTimeZone.Label.Validate())
                        {
                            messageDO.TimeZoneLabel = sourceMessage.DeviceTimeZone.Label.V;
                        }

                        if (sourceMessage.DeviceTimeZone.NewTime.Validate())
                        {
                            messageDO.NewTimeZoneTime = sourceMessage.DeviceTimeZone.NewTime.V;
                        }

                        if (sourceMessage.DeviceTimeZone.NewOffset.Validate())
                        {
                            messageDO.NewTimeZoneOffset = sourceMessage.DeviceTimeZone.NewOffset.V;
                        }

                        if (sourceMessage.DeviceTimeZone.NewLabel.Validate())
                        {
                            messageDO.NewTimeZoneLabel = sourceMessage.DeviceTimeZone.NewLabel.V;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapDTVR02MessageToTimeSyncDML", ex);
            }

            return messageDO;
        }

        /// <summary>
        /// map request TimeSyncDeviceCommandDMLDO to DTVR02 message
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private DTVR02Message _MapTimeSyncDMLToDTVR02Message(BaseISMessageDO incomingMessage)
        {
            DTVR02Message responseMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapTimeSyncDMLToDTVR02Message");

            try
            {
                // Only a TimeSyncDeviceCommandDMLDO is mapped; other DML types give null.
                var sourceMessage = incomingMessage as TimeSyncDeviceCommandDMLDO;

                if (sourceMessage != null)
                {
                    responseMessage = new DTVR02Message();

                    _MapDMLHeaderToPOCT1Header(incomingMessage, responseMessage);

                    // The directive code comes from the Command property through the shared
                    // command dictionary. A Command with no entry throws here, before any time
                    // field is written.
                    responseMessage.Directive.CommandCode.V = _deviceCommandDictionary[sourceMessage.Command];
                    // The time is written unconditionally. The fields below are written only when
                    // the DML object holds a value.
                    responseMessage.DeviceTimeSetting.Time.V = sourceMessage.Time;

                    // Accuracy is nullable; only a present value is cast to float and written.
                    if (sourceMessage.Accuracy.HasValue)
                    {
                        responseMessage.DeviceTimeSetting.Accuracy.V = (float)sourceMessage.Accuracy.Value;
                    }

                    // An empty string is treated like null and leaves the POCT1 field unset. The
                    // label, new offset and new label below follow the same rule.
                    if (!string.IsNullOrEmpty(sourceMessage.TimeZoneOffset))
                    {
                        responseMessage.DeviceTimeZone.Offset.V = sourceMessage.TimeZoneOffset;
                    }

                    if (!string.IsNullOrEmpty(sourceMessage.TimeZoneLabel))
                    {
                        responseMessage.DeviceTimeZone.Label.V = sourceMessage.TimeZoneLabel;
                    }

                    // A nullable new zone time is written only when present.
                    if (sourceMessage.NewTimeZoneTime.HasValue)
                    {
                        responseMessage.DeviceTimeZone.NewTime.V = sourceMessage.NewTimeZoneTime.Value;
                    }

                    if (!string.IsNullOrEmpty(sourceMessage.NewTimeZoneOffset))
                    {
                        responseMessage.DeviceTimeZone.NewOffset.V = sourceMessage.NewTimeZoneOffset;
                    }

                    if (!string.IsNullOrEmpty(sourceMessage.NewTimeZoneLabel))
                    {
                        responseMessage.DeviceTimeZone.NewLabel.V = sourceMessage.NewTimeZoneLabel;
                    }
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapTimeSyncDMLToDTVR02Message", ex);
            }

            return responseMessage;
        }

        #endregion

        #region SET METHOD TRANSLATION SERVICE - NOTIFICATION

        /// <summary>
        /// map ENDR01 message to TerminateDMLDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private TerminateDMLDO _MapENDR01MessageToTerminateDML(POCT1Message incomingMessage)
        {
            TerminateDMLDO messageDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapENDR01MessageToTerminateDML");

            try
            {
                // Only an ENDR01Message is mapped; other types give null.
                var sourceMessage = incomingMessage as ENDR01Message;

                if (sourceMessage != null)
                {
                    messageDO = new TerminateDMLDO();

                    _MapPOCT1HeaderToDMLHeader(incomingMessage, messageDO);
                    
                    // Reverse lookup of the termination reason code. No match, or more than one
                    // match, makes Single throw, and the catch reports it.
                    messageDO.TerminateReason = _terminationReasonDictionary.Single(x => x.Value == sourceMessage.Termination.ReasonCode.V).Key;

                    // The note is optional and is copied only when it passes Validate().
                    if (sourceMessage.Termination.NoteText.Validate())
                    {
                        messageDO.Description = sourceMessage.Termination.NoteText.V;
                    }
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapENDR01MessageToTerminateDML", ex);
            }

            return messageDO;
        }

        /// <summary>
        /// map request TerminateDMLDO to ENDR01 message
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private ENDR01Message _MapTerminateDMLToENDR01Message(BaseISMessageDO incomingMessage)
        {
            ENDR01Message responseMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapTerminateDMLToENDR01Message");

            try
            {
                // Only a TerminateDMLDO is mapped; other DML types give null.
                var sourceMessage = incomingMessage as TerminateDMLDO;

                if (sourceMessage != null)
                {
                    responseMessage = new ENDR01Message();

                    _MapDMLHeaderToPOCT1Header(incomingMessage, responseMessage);
                    
                    // The indexer throws for a TerminateReason that has no dictionary entry.
                    responseMessage.Termination.ReasonCode.V = _terminationReasonDictionary[sourceMessage.TerminateReason];

                    // An empty description leaves NoteText unset instead of writing an empty note.
                    if (!string.IsNullOrEmpty(sourceMessage.Description))
                    {
                        responseMessage.Termination.NoteText.V = sourceMessage.Description;
                    }
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapTerminateDMLToENDR01Message", ex);
            }

            return responseMessage;
        }

        /// <summary>
        /// map EOTR01 message to TopicEndDMLDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private TopicEndDMLDO _MapEOTR01MessageToTopicEndDML(POCT1Message incomingMessage)
        {
            TopicEndDMLDO messageDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapEOTR01MessageToTopicEndDML");

            try
            {
                // Only an EOTR01Message is mapped; other types give null.
                var sourceMessage = incomingMessage as EOTR01Message;

                if (sourceMessage != null)
                {
                    messageDO = new TopicEndDMLDO();

                    _MapPOCT1HeaderToDMLHeader(incomingMessage, messageDO);

                    // Reverse lookup of the topic code. No match, or more than one match, makes
                    // Single throw, and the catch reports it.
                    messageDO.Topic = _endOfTopicDictionary.Single(x => x.Value == sourceMessage.EndOfTopic.TopicCode.V).Key;
                    // The control id of the ended topic is copied without a validity check.
                    messageDO.TopicMessageId = sourceMessage.EndOfTopic.EndOfTopicControlId.V;

                    // An update time that fails Validate() leaves the DML UpdateTime unset.
                    if (sourceMessage.EndOfTopic.UpdateTime.Validate())
                    {
                        messageDO.UpdateTime = sourceMessage.EndOfTopic.UpdateTime.V;
                    }
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapEOTR01MessageToTopicEndDML", ex);
            }

            return messageDO;
        }

        /// <summary>
        /// map request TopicEndDMLDO to EOTR01 message
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private EOTR01Message _MapTopicEndDMLToEOTR01Message(BaseISMessageDO incomingMessage)
        {
            EOTR01Message responseMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapTopicEndDMLToEOTR01Message");

            try
            {
                // Only a TopicEndDMLDO is mapped; other DML types give null.
                var sourceMessage = incomingMessage as TopicEndDMLDO;

                if (sourceMessage != null)
                {
                    responseMessage = new EOTR01Message();

                    _MapDMLHeaderToPOCT1Header(incomingMessage, responseMessage);

                    // The topic code goes through the indexer, and a topic with no entry throws.
                    // After the control id, the update time falls back to DateTime.Now when the
                    // DML value is not after DateTime.MinValue. Because default(DateTime) equals
                    // DateTime.MinValue, an UpdateTime that was never set is sent as the current
                    // local time.
                    responseMessage.EndOfTopic.TopicCode.V = _endOfTopicDictionary[sourceMessage.Topic];
                    responseMessage.EndOfTopic.EndOfTopicControlId.V = sourceMessage.TopicMessageId;

                    // only update the response time with request time value if the incoming value is valid
                    if (sourceMessage.UpdateTime > DateTime.MinValue)
                        responseMessage.EndOfTopic.UpdateTime.V = sourceMessage.UpdateTime;
                    else
                        responseMessage.EndOfTopic.UpdateTime.V = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapTopicEndDMLToEOTR01Message", ex);
            }

            return responseMessage;
        }

        /// <summary>
        /// map ESCR01 message to TopicEscapeDMLDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private TopicEscapeDMLDO _MapESCR01MessageToEscapeDML(POCT1Message incomingMessage)
        {
            TopicEscapeDMLDO messageDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapESCR01MessageToEscapeDML");

            try
            {
                // Only an ESCR01Message is mapped; other types give null.
                var sourceMessage = incomingMessage as ESCR01Message;

                if (sourceMessage != null)
                {
                    messageDO = new TopicEscapeDMLDO();

                    _MapPOCT1HeaderToDMLHeader(incomingMessage, messageDO);
                    // The escape control id is copied before the detail code lookup, without a
                    // validity check.
                    messageDO.TopicMessageId = sourceMessage.Escape.EscapeControlId.V;

                    // Reverse lookup of the detail code. No match, or more than one match, makes
                    // Single throw, and the catch reports it.
                    messageDO.DetailCode = _topicEscapeDictionary.Single(x => x.Value == sourceMessage.Escape.DetailCode.V).Key;

                    // The note is optional and is copied only when it passes Validate().
                    if (sourceMessage.Escape.NoteText.Validate())
                    {
                        messageDO.Description = sourceMessage.Escape.NoteText.V;
                    }
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapESCR01MessageToEscapeDML", ex);
            }

            return messageDO;
        }

        /// <summary>
        /// map request TopicEscapeDMLDO to ESCR01 message
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private ESCR01Message _MapEscapeDMLToESCR01Message(BaseISMessageDO incomingMessage)
        {
            ESCR01Message responseMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapEscapeDMLToESCR01Message");

            try
            {
                // Only a TopicEscapeDMLDO is mapped; other DML types give null.
                var sourceMessage = incomingMessage as TopicEscapeDMLDO;

                if (sourceMessage != null)
                {
                    responseMessage = new ESCR01Message();

                    _MapDMLHeaderToPOCT1Header(incomingMessage, responseMessage);
                    responseMessage.Escape.EscapeControlId.V = sourceMessage.TopicMessageId;

                    // The indexer throws for a DetailCode that has no dictionary entry.
                    responseMessage.Escape.DetailCode.V = _topicEscapeDictionary[sourceMessage.DetailCode];

                    // An empty description leaves NoteText unset.
                    if (!string.IsNullOrEmpty(sourceMessage.Description))
                    {
                        responseMessage.Escape.NoteText.V = sourceMessage.Description;
                    }
                }
            }
            catch (Exception ex)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapEscapeDMLToESCR01Message", ex);
            }

            return responseMessage;
        }

        #endregion

        #region Translate events DML
        
        /// <summary>
        /// map EVSR01 message to EventsISMessageDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private EventsISMessageDO _MapEVSR01MessageToEventsDML(POCT1Message incomingMessage)
        {
            EventsISMessageDO messageDO = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapEVSR01MessageToEventsDML");

            try
            {
                // Only an EVSR01Message is mapped; other types give null.
                var sourceMessage = incomingMessage as EVSR01Message;

                if (sourceMessage != null)
                {
                    messageDO = new EventsISMessageDO();

                    _MapPOCT1HeaderToDMLHeader(incomingMessage, messageDO);
                    // Created before the loop, so a message with no events gives an empty list
                    // rather than null.
                    messageDO.OperationLogList = new List<OperationLogDO>();
                    // Declared once and assigned a fresh object on each pass, so every event gets
                    // its own log entry.
                    OperationLogDO operationLogDO;
                    Framework.OperatorDO operatorInDO;
                    // Each DeviceEventItem becomes one OperationLogDO, added in the same order as
                    // the events. A null Events collection throws here, and the catch reports it.
                    foreach (DeviceEventItem eventItem in sourceMessage.Events)
                    {
                        operationLogDO = new OperationLogDO();
                        operationLogDO.CreateTime = eventItem.EventTime.V;
                        // The event description fills both Description and VerboseText.
                        operationLogDO.Description = eventItem.Description.V;
                        operationLogDO.VerboseText = eventItem.Description.V;
                        // Single-letter severity codes become words: C to Severe, N to
                        // Information, W to Warning. Any other code leaves SeverityCode unset.
                        switch (eventItem.SeverityCode.V)
                        {
                            case "C":
                                operationLogDO.SeverityCode = "Severe";
                                break;
                            case "N":
                                operationLogDO.SeverityCode = "Information";
                                break;
                            case "W":
                                operationLogDO.SeverityCode = "Warning";
                                break;
                        }
                        // A new operator object for each event, whose Code is the event's operator
                        // id.
                        operationLogDO.Operator = new OperatorDO();
                        operationLogDO.Operator.Code = eventItem.Operator.OperatorId.V;
                        // The category comes from the Torrelix event type field of the event.
                        operationLogDO.Category = eventItem.TorrelixEventType.V;
                        // A property cannot be passed by ref, so the newly attached operator is
                        // held in a local. The name mapper is then given a reference to that same
                        // operator object.
                        operatorInDO = operationLogDO.Operator;
                        _MapOperatorNameToDO(eventItem.Operator.Name, ref operatorInDO);

                        // The entry is added only after all its fields are set. An exception on
                        // any event stops the loop, and the catch reports it.
                        messageDO.OperationLogList.Add(operationLogDO);
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Reports the failure under this method's name and does not rethrow it.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapEVSR01MessageToEventsDML", ex);
            }

            return messageDO;
        }

        #endregion

        #endregion
    }
}
