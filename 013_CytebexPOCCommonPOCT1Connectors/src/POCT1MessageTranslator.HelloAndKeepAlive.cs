/*
 * Converts between internal DML message objects and POCT1 messages for device events (EVSR01), the
 * device hello exchange (HELR01) and keep-alive (KPAR01 to and from Ping), and also converts
 * EUI-64 strings to and from long values. Each mapping method casts its input to the one DML or
 * POCT1 type it handles and returns null when the cast fails. Otherwise it copies the header
 * through the shared header-mapping helpers and then copies the body fields. Exceptions are
 * reported through _FireWorkerThreadExceptionEvent instead of being rethrown, so the caller gets
 * whatever was built before the failure. Topic and directive codes go through
 * _supportedTopicsDictionary and _deviceCommandDictionary: by key when writing POCT1 and by value
 * when reading it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.ExceptionHandling;
using Cytebex.POC.Common.TransportChannels;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1Connectors
{
    /// <summary>
    /// Translates messages between POC-Ts internal representation and POCT1A
    /// </summary>
    public partial class POCT1MessageTranslator
    {
        #region Private Methods

        /// <summary>
        /// Translates Events DML message to EVSR01 message
        /// </summary>
        /// <param name="incomingMessage">Events DML Message</param>
        /// <returns>EVSR01 Message</returns>
        private EVSR01Message _MapEventsDMLToEVSR01Message(BaseISMessageDO incomingMessage)
        {
            // Stays null unless the input is an EventsISMessageDO, so callers must handle a null
            // result.
            EVSR01Message evsr01Message = null;

            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapEventsDMLToEVSR01Message");
            try
            {
                EventsISMessageDO eventsDML = incomingMessage as EventsISMessageDO;

                if (eventsDML != null)
                {
                    evsr01Message = new EVSR01Message();

                    // The header is filled before any events are added, so a failure inside the
                    // loop still returns a message that carries a header.
                    _MapDMLHeaderToPOCT1Header(incomingMessage, evsr01Message);

                    DeviceEventItem evsr01Event;

                    // Each operation log becomes one DeviceEventItem, added in list order. An
                    // empty list gives a message with no events. A null list throws inside the
                    // try, and the message is returned with its header only.
                    foreach (OperationLogDO operationLog in eventsDML.OperationLogList)
                    {
                        evsr01Event = new DeviceEventItem();

                        evsr01Event.EventTime.V = operationLog.CreateTime.DateTime;

                        // Description is chosen by priority: Description first, then VerboseText,
                        // then TroubleShooting. TroubleShooting is only checked for null, so an
                        // empty string is still copied. If all three are missing, Description.V is
                        // left unset.
                        if (!string.IsNullOrEmpty(operationLog.Description))
                        {
                            evsr01Event.Description.V = operationLog.Description;
                        }
                        else if (!string.IsNullOrEmpty(operationLog.VerboseText))
                        {
                            evsr01Event.Description.V = operationLog.VerboseText;
                        }
                        else if (operationLog.TroubleShooting != null)
                        {
                            evsr01Event.Description.V = operationLog.TroubleShooting;
                        }

                        // Matching is exact and case-sensitive. Fatal or Severe map to C and
                        // Warning maps to W. Anything else, including "warning" in lower case or a
                        // null code, falls to default and becomes N.
                        switch (operationLog.SeverityCode)
                        {
                            case "Fatal":
                            case "Severe":
                                evsr01Event.SeverityCode.V = "C";
                                break;
                            case "Warning":
                                evsr01Event.SeverityCode.V = "W";
                                break;
                            default:
                                evsr01Event.SeverityCode.V = "N";
                                break;
                        }

                        // Operator id and name are filled only when the log has an operator;
                        // otherwise they keep the defaults of a new DeviceEventItem.
                        if (operationLog.Operator != null)
                        {
                            evsr01Event.Operator.OperatorId.V = operationLog.Operator.Code;
                            evsr01Event.Operator.Name = this._MapOperatorNameToPOCT1(operationLog.Operator);
                        }
                        // Category is copied for every event without any null or empty check.
                        evsr01Event.TorrelixEventType.V = operationLog.Category;

                        evsr01Message.Events.Add(evsr01Event);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed, so evsr01Message may come back partly
                // filled, or null if the failure happened before it was created.
                this._FireWorkerThreadExceptionEvent(incomingMessage, "_MapEventsDMLToEVSR01Message", ex);
            }
            return evsr01Message;
        }

        #region HELR deserializer

        /// <summary>
        /// Translate POCT1 HELR01Message to Hello DML
        /// </summary>
        /// <param name="incomingMessage">HELR01Message</param>
        /// <returns>HelloDMLDO</returns>
        private HelloDMLDO _MapHELR01MessageToHelloDML(POCT1Message incomingMessage)
        {
            // Stays null unless the input is a HELR01Message.
            HelloDMLDO helloDML = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapHELR01MessageToHelloDML");
            try
            {

                HELR01Message helr01Message = incomingMessage as HELR01Message;
                if (helr01Message != null)
                {
                    helloDML = new HelloDMLDO();
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, helloDML);

                    helloDML.Device = new DeviceDO();
                    helloDML.Device.DeviceModel = new DeviceModelDO();

                    // DeviceId is written to SerialID first as a fallback. A valid SerialId
                    // further down overwrites it, so the DML serial comes from DeviceId only when
                    // SerialId fails validation.
                    helloDML.Device.SerialID = helr01Message.Device.DeviceId.V;

                    // Each optional POCT1 field is copied only when its Validate() succeeds;
                    // otherwise the matching DML property keeps the value of a freshly created
                    // object.
                    if (helr01Message.Device.ModelId.Validate())
                    {
                        // ModelId lands in DeviceModel.Type here, while the HELR01 writer below
                        // fills ModelId from DeviceModel.Name.
                        helloDML.Device.DeviceModel.Type = helr01Message.Device.ModelId.V;
                    }

                    if (helr01Message.Device.SerialId.Validate())
                    {
                        helloDML.Device.SerialID = helr01Message.Device.SerialId.V;
                    }

                    if (helr01Message.Device.ManufacturerName.Validate())
                    {
                        helloDML.Device.DeviceModel.ManufacturerName = helr01Message.Device.ManufacturerName.V;
                    }

                    if (helr01Message.Device.HwVersion.Validate())
                    {
                        helloDML.Device.HWVersion = helr01Message.Device.HwVersion.V;
                    }

                    if (helr01Message.Device.SwVersion.Validate())
                    {
                        helloDML.Device.SWVersion = helr01Message.Device.SwVersion.V;
                    }

                    if (helr01Message.Device.DeviceName.Validate())
                    {
                        helloDML.Device.Name = helr01Message.Device.DeviceName.V;
                    }

                    if (helr01Message.Device.DeviceCapabilties.Validate())
                    {
                        // The cast to long drops any fractional part, so a timeout of 30.7 becomes
                        // 30. The writer below casts the long back to float.
                        helloDML.Device.DeviceModel.Timeout =(long)helr01Message.Device.DeviceCapabilties.ApplicationTimeout.V;
                    }

                    if (helr01Message.Device.DeviceStaticCapabilities.Validate())
                    {
                        // Connection profile, topics, directives and maximum message size are read
                        // only when the static capabilities block as a whole validates.
                        if(helr01Message.Device.DeviceStaticCapabilities.ConnectionProfileCode.Validate())
                        {
                            helloDML.ConnectionProfileCode = helr01Message.Device.DeviceStaticCapabilities.ConnectionProfileCode.V;
                        }

                        // The DML topic list is assigned only when at least one code is present;
                        // with no codes DeviceSupportedTopics is left as it was.
                        if (helr01Message.Device.DeviceStaticCapabilities.TopicsSupportedCode.Count > 0)
                        {
                            List<Topic> supportedTopics = new List<Topic>();
                            foreach (HL7V3_CV topic in helr01Message.Device.DeviceStaticCapabilities.TopicsSupportedCode)
                            {
                                string topicString = topic.V;

                                // Reverse lookup by value: Single throws if no entry, or more than
                                // one entry, has this code. The exception goes to the catch block,
                                // so one unknown topic stops the mapping and returns the partly
                                // filled helloDML.
                                Topic foundTopic = _supportedTopicsDictionary.Single(x => x.Value == topicString).Key;
                                supportedTopics.Add(foundTopic);
                            }
                            helloDML.DeviceSupportedTopics = supportedTopics;
                        }

                        if (helr01Message.Device.DeviceStaticCapabilities.DirectivesSupportedCode.Count > 0)
                        {
                            List<DeviceCommands> supportedCommands = new List<DeviceCommands>();
                            foreach (HL7V3_CV deviceCommand in helr01Message.Device.DeviceStaticCapabilities.DirectivesSupportedCode)
                            {
                                string directiveString = deviceCommand.V;

                                // Same reverse lookup as for topics: an unknown or duplicated
                                // directive code throws and ends the mapping at this point.
                                DeviceCommands foundDirective = _deviceCommandDictionary.Single(x => x.Value == directiveString).Key;
                                supportedCommands.Add(foundDirective);
                                
                            }
                            helloDML.DeviceSupportedCommands = supportedCommands;
                        }

                        // Copied whenever the capabilities block validates, with no separate check
                        // on MaxMessageSize itself.
                        helloDML.Device.DeviceModel.MaxMessageSize = helr01Message.Device.DeviceStaticCapabilities.MaxMessageSize.V;
                    }
                }
            }
            catch (Exception ex)
            {
                this._FireWorkerThreadExceptionEvent(incomingMessage, "_MapHELR01MessageToHelloDML", ex);
            }
            return helloDML;
        }

        #endregion

        /// <summary>
        /// Translate EUI-64 string to a long value
        /// </summary>
        /// <param name="euiString">Incoming EUI-64 String</param>
        /// <returns>Long value corresponding to EUI-64 string</returns>
        private long _ConvertEUI64ToLong(string euiString)
        {
            long result = 0;
            // Dashes are stripped and the rest is parsed as hexadecimal. For example,
            // "00-00-00-00-00-00-01-0A" becomes "000000000000010A", which parses to 266. Sixteen
            // digits with the top bit set, such as all F, parse as a negative two's-complement
            // value (-1). More than sixteen digits throw OverflowException. Nothing here catches
            // exceptions, so parse errors reach the caller.
            string removedDashString = euiString.Replace("-", string.Empty);
            result = Int64.Parse(removedDashString, System.Globalization.NumberStyles.HexNumber);
            return result;
        }

        /// <summary>
        /// Translates Hello DML to HELR01 Message
        /// </summary>
        /// <param name="incomingMessage">HelloDML message</param>
        /// <returns></returns>
        private HELR01Message _MapHelloDMLToHELR01Message(BaseISMessageDO incomingMessage)
        {
            // Stays null unless the input is a HelloDMLDO.
            HELR01Message helr01Message = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapHelloDMLToHELR01Message");
            try
            {
                HelloDMLDO helloDML = incomingMessage as HelloDMLDO;

                if (helloDML != null)
                {
                    helr01Message = new HELR01Message();
                    _MapDMLHeaderToPOCT1Header(incomingMessage, helr01Message);

                    // DeviceId and SerialId both take the DML serial; DeviceId is set even when
                    // the serial is empty.
                    helr01Message.Device.DeviceId.V = helloDML.Device.SerialID;
                    // VendorId only needs a non-null manufacturer name, while ManufacturerName
                    // below also rejects an empty string. So an empty name sets VendorId but not
                    // ManufacturerName.
                    if (helloDML.Device.DeviceModel.ManufacturerName != null)
                    {
                        helr01Message.Device.VendorId.V = helloDML.Device.DeviceModel.ManufacturerName;
                    }                    
                    
                    if(!string.IsNullOrEmpty(helloDML.Device.DeviceModel.Name))
                    {
                        helr01Message.Device.ModelId.V = helloDML.Device.DeviceModel.Name;
                    }

                    if (!string.IsNullOrEmpty(helloDML.Device.SerialID))
                    {
                        helr01Message.Device.SerialId.V = helloDML.Device.SerialID;
                    }

                    if (!string.IsNullOrEmpty(helloDML.Device.DeviceModel.ManufacturerName))
                    {
                        helr01Message.Device.ManufacturerName.V = helloDML.Device.DeviceModel.ManufacturerName;
                    }

                    if (!string.IsNullOrEmpty(helloDML.Device.HWVersion))
                    {
                        helr01Message.Device.HwVersion.V = helloDML.Device.HWVersion;
                    }

                    if (!string.IsNullOrEmpty(helloDML.Device.SWVersion))
                    {
                        helr01Message.Device.SwVersion.V = helloDML.Device.SWVersion;
                    }

                    if (!string.IsNullOrEmpty(helloDML.Device.Name))
                    {
                        helr01Message.Device.DeviceName.V = helloDML.Device.Name;
                    }

                    // The nullable long timeout is cast to float, and POCT1 leaves
                    // ApplicationTimeout unset when the DML has none.
                    if (helloDML.Device.DeviceModel.Timeout.HasValue)
                    {
                        helr01Message.Device.DeviceCapabilties.ApplicationTimeout.V = (float)helloDML.Device.DeviceModel.Timeout.Value;
                    }

                    if (!string.IsNullOrEmpty(helloDML.ConnectionProfileCode))
                    {
                        helr01Message.Device.DeviceStaticCapabilities.ConnectionProfileCode.V = helloDML.ConnectionProfileCode;
                    }

                    // Each topic must be a key of _supportedTopicsDictionary. A missing key throws
                    // KeyNotFoundException, which the catch block reports, and the message is
                    // returned without the remaining topics, directives and size.
                    if (helloDML.DeviceSupportedTopics.Count > 0)
                    {
                        foreach (Topic topic in helloDML.DeviceSupportedTopics)
                        {
                            HL7V3_CV topicCV = new HL7V3_CV();
                            topicCV.V = _supportedTopicsDictionary[topic];

                            helr01Message.Device.DeviceStaticCapabilities.TopicsSupportedCode.Add(topicCV);
                        }
                    }

                    // Directives follow the same rule: a command missing from
                    // _deviceCommandDictionary throws and ends the mapping here.
                    if (helloDML.DeviceSupportedCommands.Count > 0)
                    {
                        foreach (DeviceCommands deviceCommand in helloDML.DeviceSupportedCommands)
                        {
                            HL7V3_CV deviceCommandCV = new HL7V3_CV();
                            deviceCommandCV.V = _deviceCommandDictionary[deviceCommand];
                            helr01Message.Device.DeviceStaticCapabilities.DirectivesSupportedCode.Add(deviceCommandCV);
                        }
                    }

                    // MaxMessageSize is copied only when it has a value, and the cast to int
                    // truncates anything outside the int range.
                    if (helloDML.Device.DeviceModel.MaxMessageSize.HasValue)
                    {
                        helr01Message.Device.DeviceStaticCapabilities.MaxMessageSize.V = (int)helloDML.Device.DeviceModel.MaxMessageSize.Value;
                    }
                }

            }
            catch (Exception ex)
            {
                // Reported and swallowed like the other mappers, so a partly built HELR01Message
                // can be returned.
                this._FireWorkerThreadExceptionEvent(incomingMessage, "_MapHelloDMLToHELR01Message", ex);
            }

            return helr01Message;
        }

        /// <summary>
        /// Translate Long value to EUI-64 string
        /// </summary>
        /// <param name="value">Incoming long value</param>
        /// <returns>EUI-64 String corresponding to the value</returns>
        private string _ConvertLongToEUI64(long value)
        {
            string result = string.Empty;
            // "X16" always gives exactly sixteen upper-case hex digits, left-padded with zeros.
            // Negative values appear in two's complement, so -1 becomes sixteen F characters.
            string hexString = value.ToString("X16");
            // Takes two digits at a time and appends a dash after each pair. For example, 266
            // gives "000000000000010A" and then "00-00-00-00-00-00-01-0A-" before the final trim.
            while (hexString.Length > 0)
            {
                result += hexString.Substring(0, 2) + "-";
                hexString = hexString.Substring(2);
            }

            // The loop always leaves a trailing dash, so this removes it. The result is eight
            // pairs separated by dashes, and _ConvertEUI64ToLong reads that format back into the
            // same value.
            if (result.LastIndexOf('-') == (result.Length - 1))
            {
                result = result.Substring(0, result.Length - 1);
            }

            return result;
        }

        /// <summary>
        /// Translate POCT1 KPAR01Message to Ping DML
        /// </summary>
        /// <param name="incomingMessage">KPAR01Message</param>
        /// <returns></returns>
        private PingDMLDO _MapKPAR01MessageToPingDMLDO(POCT1Message incomingMessage)
        {
            PingDMLDO pingDML = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapKPAR01MessageToPingDMLDO");

            try
            {
                KPAR01Message kpar01Message = incomingMessage as KPAR01Message;

                if (kpar01Message != null)
                {
                    // KPAR01 carries no body fields that are mapped, so the Ping DML holds only
                    // the copied header.
                    pingDML = new PingDMLDO();
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, pingDML);
                }
            }
            catch (Exception ex)
            {
                this._FireWorkerThreadExceptionEvent(incomingMessage, "_MapKPAR01MessageToPingDMLDO", ex);
            }

            return pingDML;
        }

        /// <summary>
        /// Translates Ping DML to KPAR01 Message
        /// </summary>
        /// <param name="incomingMessage">Ping DML incoming message</param>
        /// <returns></returns>
        private KPAR01Message _MapPingDMLToKPAR01Message(BaseISMessageDO incomingMessage)
        {
            KPAR01Message kpar01Message = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapPingDMLToKPAR01Message");
            try
            {
                PingDMLDO pingDML = incomingMessage as PingDMLDO;

                if (pingDML != null)
                {
                    // Only the header is mapped; nothing else from the Ping DML is carried into
                    // the KPAR01 message.
                    kpar01Message = new KPAR01Message();
                    _MapDMLHeaderToPOCT1Header(incomingMessage, kpar01Message);

                }
            }
            catch (Exception ex)
            {
                // Reported and swallowed; the result is null if the failure happens before
                // construction, or a message with a partly copied header if it happens after.
                this._FireWorkerThreadExceptionEvent(incomingMessage, "_MapPingDMLToKPAR01Message", ex);
            }
            return kpar01Message;
        }
        #endregion

    }
}
