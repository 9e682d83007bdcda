/*
 * Converts between POCT1 XML messages and the framework's DTOs, in both directions. Going out,
 * each *ToXml method fills a message class from a DTO, takes its header from _CreateMessageHeader,
 * and serializes it through _CreateXmlWriter into a UTF-8 string with no XML declaration. Coming
 * in, ParseMessage reads the root element name with GetMessageHeader, validates and deserializes
 * the text against an embedded XSD chosen by that name, and hands the object to the matching
 * XmlTo* method, which returns a DTO or null and reports failures through errorNote. Shared
 * private helpers translate nested parts such as operators, reagents, observations and notes, and
 * map short codes like "P", "F" and "X" to ValidationCode. Writers and readers therefore have to
 * change in pairs. The class keeps no state of its own between calls.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Cytebex.POC.Common.HL7V3DataTypes;
    using Cytebex.POC.Common.Utilities.Logger;
    using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
    using Cytebex.POC.Framework;
    using DMLMessage = Cytebex.POC.Framework.DMLMessage;

    /// <summary>
    /// Holds only constants and static methods, so callers never create an instance and may call
    /// the methods in any order. The only thing reused across calls is the serializer cache that
    /// _DeserializeMessageWithSchema reads from XMLSerializerMgr.
    /// </summary>
    public class POCT1Translator 
    {
        /// <summary>
        /// Prefix for manifest resource names. _DeserializeMessageWithSchema appends a file name
        /// such as "OBS.R01.xsd", so each schema must be embedded under this namespace with exactly
        /// that file name; otherwise no stream is found and the schema load fails.
        /// </summary>
        private const string SchemaResourceNamespace = "Cytebex.POC.DM.DragonflyConnectivity.Schemas.";
        /// <summary>
        /// Layout of every timestamp this class writes. "FF" prints up to two fraction digits and
        /// drops trailing zeros; when the fraction is zero the dot is dropped as well. Whole
        /// seconds therefore come out as "HH:mm:ss" followed directly by "zzz", an offset such as
        /// "+02:00".
        /// </summary>
        private const string TSFormatString = "yyyy-MM-ddTHH:mm:ss.FFzzz";

        /// <summary>
        /// Composite format for an error text with a code. For example,
        /// string.Format(_errorMessage, "Timeout", 7) yields "Timeout. ErrorCode=7".
        /// </summary>
        protected const string _errorMessage = "{0}. ErrorCode={1}";

        #region Message Serialization

        /// <summary>
        /// Serializes an ACK.R01 acknowledgement of the message whose id is in ResponsedMessageID.
        /// IsAccepted becomes "AA" and false becomes "AE"; XmlToAcknowledge counts only "AA" as
        /// accepted, so the flag round-trips. The error detail and note elements are created only
        /// for non-empty strings, so a null or an empty string both leave them out of the XML.
        /// </summary>
        public static string AcknowledgeToXml(AcknowledgeDTO acknowledge)
        {
            ACKR01Message acknowledgeMessage = new ACKR01Message();
            
            // The header carries this acknowledgement's own id. The id being acknowledged goes
            // into AckControlId just below, so the two ids must not be swapped.
            acknowledgeMessage.Header = _CreateMessageHeader(acknowledge.MessageID, "ACK.R01");

            acknowledgeMessage.AckItem = new AcknowledgementItem();
            acknowledgeMessage.AckItem.AckControlId.V = acknowledge.ResponsedMessageID;
            acknowledgeMessage.AckItem.TypeCode.V = acknowledge.IsAccepted ? "AA" : "AE";

            if (!string.IsNullOrEmpty(acknowledge.ErrorDetail))
            {
                acknowledgeMessage.AckItem.ErrorDetail = new HL7V3_CV();
                acknowledgeMessage.AckItem.ErrorDetail.V = acknowledge.ErrorDetail;
            }

            if (!string.IsNullOrEmpty(acknowledge.Note))
            {
                acknowledgeMessage.AckItem.NoteText = new HL7V3_ST();
                acknowledgeMessage.AckItem.NoteText.V = acknowledge.Note;
            }

            // The XML is written into a byte stream instead of a string writer, so the UTF-8
            // encoding chosen in _CreateXmlWriter decides the bytes. That encoding writes no byte
            // order mark.
            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            // A serializer for the message type is built on each call. The parse path looks
            // serializers up in the shared XMLSerializerMgr cache instead.
            XmlSerializer serializer = new XmlSerializer(typeof(ACKR01Message));

            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xmlns:xsi and xmlns:xsd declarations to the root element.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, acknowledgeMessage, ns);
            // Closing flushes any buffered output into the stream. Reading the buffer before this
            // step could return a cut-off document. The memory stream itself stays open, because
            // XmlWriterSettings.CloseOutput defaults to false.
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            // GetBuffer returns the whole internal array, which is usually larger than the data
            // written. Length limits the decode: 300 written bytes in a 512-byte buffer decode
            // only the first 300. Since no byte order mark was written, the string starts with the
            // root element's "<".
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Serializes one data form entry as a DFE.R01 message whose DFEEntries list holds a single
        /// item, under the message id the caller supplies. Creation time, status, creator, operator
        /// and content rows are mapped as shown below, and XmlToDataFormEntry reverses each of
        /// those mappings.
        /// </summary>
        public static string DataFormEntryToXml(string messageID, DFEEntryDTO dfeEntryInput)
        {
            DFER01Message dfer01Message = new DFER01Message() { Header = _CreateMessageHeader(messageID, "DFE.R01") };

            // Code is copied as given; a null or empty code is not checked here.
            DFEEntryItem dfeEntry = new DFEEntryItem() { Code = { V = dfeEntryInput.Code } };

            // A missing creation time is sent as a null-flavored timestamp instead of being left
            // out. On the way back, _ConvertDateTimeStringToObject turns any null flavor into
            // null, so a null CreateTime round-trips as null.
            if (dfeEntryInput.CreateTime != null)
            {
                dfeEntry.CreateTime.V = dfeEntryInput.CreateTime.Value.ToString(TSFormatString);
            }
            else
            {
                dfeEntry.CreateTime.NULL = "NA";
            }

            // Status is a single letter: Pass gives "P", Fail gives "F", and any other
            // ValidationCode gives "N". The reader maps "P" and "F" back and turns everything
            // else, "N" included, into NotChecked.
            string status = "N";

            if (dfeEntryInput.Status == ValidationCode.Pass)
            {
                status = "P";
            } 
            else if (dfeEntryInput.Status == ValidationCode.Fail)
            {
                status = "F";
            }

            dfeEntry.Status.V = status;

            // Creator id and name are optional. An empty string is treated like null and produces
            // no element, so the reader then leaves them unset.
            if (!string.IsNullOrEmpty(dfeEntryInput.CreatorID))
            {
                dfeEntry.CreatorId = new HL7V3_ST() { V = dfeEntryInput.CreatorID };
            }

            if (!string.IsNullOrEmpty(dfeEntryInput.CreatorName))
            {
                dfeEntry.CreatorName = new HL7V3_ST() { V = dfeEntryInput.CreatorName };
            }

            // The DFE operator goes through the list-style translator, which also writes an access
            // control block. The reader uses _TranslatePOCT1MessageOperatorItemToDTO, which
            // expects that block to be present.
            if (dfeEntryInput.OperatorInput != null)
            {
                OperatorInputDTO operatorInput = dfeEntryInput.OperatorInput;
                dfeEntry.Operator = _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(operatorInput);
            }

            // Contents is created only when there is at least one row, so null and an empty list
            // are both sent without it. XmlToDataFormEntry then leaves DFEContentList null rather
            // than empty.
            if (dfeEntryInput.DFEContentList != null && dfeEntryInput.DFEContentList.Count > 0)
            {
                dfeEntry.Contents = new List<DFEContentItem>();
                foreach (DFEContentDTO contentDTO in dfeEntryInput.DFEContentList)
                {
                    // InputName goes to Prompt, InputValue to Content and InputID to ContentID.
                    // The reader maps them back one to one, so renaming one side requires renaming
                    // the other.
                    DFEContentItem contentItem = new DFEContentItem() { Prompt = { V = contentDTO.InputName }, Content = { V = contentDTO.InputValue }, ContentID = { V = contentDTO.InputID } };
                    dfeEntry.Contents.Add(contentItem);
                }
            }

            // A message built here always holds exactly one entry, although XmlToDataFormEntry
            // accepts any number.
            dfer01Message.DFEEntries.Add(dfeEntry);

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(DFER01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, dfer01Message, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Serializes a list of device events into one EVS.R01 message, with one item per DTO in
        /// list order. An empty list yields a message with a header and no events. deviceEvents is
        /// enumerated directly, so it must not be null.
        /// </summary>
        public static string DeviceEventsToXml(string messageID, List<DeviceEventDTO> deviceEvents)
        {
            EVSR01Message eventMessage = new EVSR01Message() { Header = _CreateMessageHeader(messageID, "EVS.R01") };
            
            foreach (var deviceEvent in deviceEvents)
            {
                // Description, event time and severity are written for every event. EventTime is a
                // non-nullable value, so a default DateTimeOffset is formatted like any other time
                // rather than omitted.
                DeviceEventItem deviceEventItem = new DeviceEventItem() { Description = { V = deviceEvent.Description }, EventTime = { V = deviceEvent.EventTime.ToString(TSFormatString) }, SeverityCode = { V = deviceEvent.SeverityCode } };

                // An empty event type leaves the element unset; XmlToDeviceEvents then leaves
                // EventType unset too.
                if (!string.IsNullOrEmpty(deviceEvent.EventType))
                {
                    deviceEventItem.TorrelixEventType.V = deviceEvent.EventType;
                }

                // Only the operator id is written for an event, without names. An event read back
                // therefore carries at most an OperatorID.
                if (!string.IsNullOrEmpty(deviceEvent.OperatorID))
                {
                    deviceEventItem.Operator = new OperatorItem() { OperatorId = { V = deviceEvent.OperatorID } };
                }

                eventMessage.Events.Add(deviceEventItem);
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(EVSR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, eventMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Serializes device status into DST.R01. The control id is always the literal "1", and the
        /// status time is the current local time rather than a DTO value. Event and DFE counts
        /// appear only when above zero, and each update time or CRC only when its nullable DTO
        /// value is set. XmlToDeviceStatus treats a missing element as "leave the DTO default".
        /// </summary>
        public static string DeviceStatusToXml(DeviceStatusDTO deviceStatus)
        {
            DSTR01Message deviceStatusMessage = new DSTR01Message();

            deviceStatusMessage.Header = _CreateMessageHeader("1", "DST.R01");

            // Stamped at serialization time. XmlToDeviceStatus does not read this value back.
            deviceStatusMessage.DeviceStatus.StatusTime.V = DateTimeOffset.Now.ToString(TSFormatString);
            // The observation count is written even when it is 0, unlike the two counts that
            // follow.
            deviceStatusMessage.DeviceStatus.NewObservationsQty.V = deviceStatus.NewObservationCount;

            // A count of 0 or less omits NewEventsQty. The reader then keeps whatever
            // NewEventCount the DTO constructor set.
            if (deviceStatus.NewEventCount > 0)
            {
                deviceStatusMessage.DeviceStatus.NewEventsQty = new HL7V3_INT();
                deviceStatusMessage.DeviceStatus.NewEventsQty.V = deviceStatus.NewEventCount;
            }

            // Same rule for the new DFE count: the element exists only for positive values.
            if (deviceStatus.NewDFECount > 0)
            {
                deviceStatusMessage.DeviceStatus.TorrelixNewDFEQty = new HL7V3_INT();
                deviceStatusMessage.DeviceStatus.TorrelixNewDFEQty.V = deviceStatus.NewDFECount;
            }

            // Only Sleeping maps to "L"; every other condition is sent as "R". The reader turns
            // "L" into Sleeping and any other code into Waking.
            deviceStatusMessage.DeviceStatus.ConditionCode.V = deviceStatus.DeviceCondition == DeviceCondition.Sleeping ? "L" : "R";

            // Each update-time block follows the same pattern. The element is created only when
            // the nullable holds a value, the value is formatted with TSFormatString, and
            // XmlToDeviceStatus parses it back with _ConvertDateTimeStringToObject.
            if (deviceStatus.OBSUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.ObservationsUpdateTime = new HL7V3_TS();
                deviceStatusMessage.DeviceStatus.ObservationsUpdateTime.V = deviceStatus.OBSUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.EventUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.EventsUpdateTime = new HL7V3_TS();
                deviceStatusMessage.DeviceStatus.EventsUpdateTime.V = deviceStatus.EventUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.DFEUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixDFEUpdateTime = new HL7V3_TS();
                deviceStatusMessage.DeviceStatus.TorrelixDFEUpdateTime.V = deviceStatus.DFEUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.ReagentLotListUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixLotListUpdateTime = new HL7V3_TS();
                deviceStatusMessage.DeviceStatus.TorrelixLotListUpdateTime.V = deviceStatus.ReagentLotListUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.OperatorUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.OperatorsUpdateTime = new HL7V3_TS();
                deviceStatusMessage.DeviceStatus.OperatorsUpdateTime.V = deviceStatus.OperatorUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.PatientUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.PatientsUpdateTime = new HL7V3_TS();
                deviceStatusMessage.DeviceStatus.PatientsUpdateTime.V = deviceStatus.PatientUpdateDTT.Value.ToString(TSFormatString);
            }

            // CRC elements test only for null, so a CRC of 0 is still written, unlike the counts
            // above. The reader copies each one back when its element exists.
            if (deviceStatus.OprIDCRC != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixOpCRC = new HL7V3_INT();
                deviceStatusMessage.DeviceStatus.TorrelixOpCRC.V = deviceStatus.OprIDCRC.Value;
            }

            if (deviceStatus.PatientIDCRC != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixPatIdCRC = new HL7V3_INT();
                deviceStatusMessage.DeviceStatus.TorrelixPatIdCRC.V = deviceStatus.PatientIDCRC.Value;
            }

            if (deviceStatus.ReagentLotListCRC != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixLotListCRC = new HL7V3_INT();
                deviceStatusMessage.DeviceStatus.TorrelixLotListCRC.V = deviceStatus.ReagentLotListCRC.Value;
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(DSTR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, deviceStatusMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Serializes a DTV.R01 directive with one DirectiveItem per command code, in list order,
        /// plus a single directive time. CommandCodes is enumerated directly, so it must not be
        /// null; an empty list produces a message with no directive items.
        /// </summary>
        public static string DirectiveToXml(DirectivesDTO directive)
        {
            DTVR01Message dtvMessage = new DTVR01Message() { Header = _CreateMessageHeader(directive.MessageID, "DTV.R01") };

            foreach (string commandCode in directive.CommandCodes)
            {
                DirectiveItem directiveMessage = new DirectiveItem() { CommandCode = { V = commandCode } };
                dtvMessage.Directives.Add(directiveMessage);
            }

            // Time is a non-nullable value and is always written. XmlToDirective substitutes
            // DateTimeOffset.MinValue when the time cannot be parsed back.
            dtvMessage.Time.Time.V = directive.Time.ToString(TSFormatString);

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(DTVR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, dtvMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Serializes a DTV.R02 set-time directive. Only the first command code is sent, so
        /// CommandCodes needs at least one entry; with none, the indexer throws
        /// ArgumentOutOfRangeException before any XML is built. Time-zone and leap-second blocks
        /// are optional and are controlled by the sentinel checks below.
        /// </summary>
        public static string DirectiveSetTimeToXml(DirectivesSetTimeDTO directive)
        {
            DTVR02Message dtvMessage = new DTVR02Message() { Header = _CreateMessageHeader(directive.MessageID, "DTV.R02") };
            dtvMessage.Directive.CommandCode.V = directive.CommandCodes[0];
            // The device time to set is always written.
            dtvMessage.DeviceTimeSetting.Time.V = directive.Time.ToString(TSFormatString);

            // The time-zone block exists only when TimeZoneOffset is non-empty. Label, new time,
            // new offset and new label are nested inside it, so they are dropped whenever the
            // offset is missing, even if they hold values.
            if (!string.IsNullOrEmpty(directive.TimeZoneOffset))
            {
                dtvMessage.DeviceTimeZone = new TimeZoneItem() { Offset = { V = directive.TimeZoneOffset } };

                if (!string.IsNullOrEmpty(directive.TimeZoneLabel))
                {
                    dtvMessage.DeviceTimeZone.Label = new HL7V3_ST() { V = directive.TimeZoneLabel }; 
                }

                // DateTimeOffset.MinValue and MaxValue mark "no value" for this non-nullable
                // field. The reader falls back to MinValue when the element is absent or
                // unreadable, so an unset time round-trips as MinValue.
                if (directive.TimeZoneNewTime != DateTimeOffset.MinValue && directive.TimeZoneNewTime != DateTimeOffset.MaxValue)
                {
                    dtvMessage.DeviceTimeZone.NewTime = new HL7V3_TS() { V = directive.TimeZoneNewTime.ToString(TSFormatString) };
                }

                if (!string.IsNullOrEmpty(directive.TimeZoneNewOffset))
                {
                    dtvMessage.DeviceTimeZone.NewOffset = new HL7V3_ST() { V = directive.TimeZoneNewOffset };
                }

                if (!string.IsNullOrEmpty(directive.TimeZoneNewLabel))
                {
                    dtvMessage.DeviceTimeZone.NewLabel = new HL7V3_ST() { V = directive.TimeZoneNewLabel };
                }
            }

            // A cumulative count of 0 means "no leap-second data": the whole block and its nested
            // values are omitted. XmlToDirectiveSetTime then leaves LeapSecondCumulative at its
            // default.
            if (directive.LeapSecondCumulative != 0)
            {
                dtvMessage.DeviceLeapSecond = new LeapSecondItem() { Cumulative = { V = directive.LeapSecondCumulative } };

                // Same MinValue/MaxValue sentinel rule as the time-zone new time above.
                if (directive.LeapSecondNewTime != DateTimeOffset.MinValue && directive.LeapSecondNewTime != DateTimeOffset.MaxValue)
                {
                    dtvMessage.DeviceLeapSecond.NewTime = new HL7V3_TS() { V = directive.LeapSecondNewTime.ToString(TSFormatString) };
                }

                // A new cumulative count of 0 is likewise treated as unset and omitted.
                if (directive.LeapSecondNewCumulative != 0)
                {
                    dtvMessage.DeviceLeapSecond.NewCumulative = new HL7V3_INT() { V = directive.LeapSecondNewCumulative };
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(DTVR02Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, dtvMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Builds an EOT.R01 message. TorrelixCRC is always written, including zero. The control id and
        /// update time are optional.
        /// </summary>
        public static string EndofTopicToXml(TopicEndDTO topicEnd)
        {
            // The end-of-topic message marks the end of a topic's transfer. Its header id comes
            // from the DTO, while the id of the request that opened the topic is optional.
            EOTR01Message endOfTopicMessage = new EOTR01Message();
            
            endOfTopicMessage.Header = _CreateMessageHeader(topicEnd.MessageID, "EOT.R01");

            endOfTopicMessage.EndOfTopic = new EndOfTopicItem();
            endOfTopicMessage.EndOfTopic.TopicCode.V = topicEnd.Topic;

            // An empty TopicRequestMessageID is treated like null. XmlToEndofTopic also treats an
            // empty control id as absent, so both sides agree.
            if (!string.IsNullOrEmpty(topicEnd.TopicRequestMessageID))
            {
                endOfTopicMessage.EndOfTopic.EndOfTopicControlId = new HL7V3_ST();
                endOfTopicMessage.EndOfTopic.EndOfTopicControlId.V = topicEnd.TopicRequestMessageID;
            }

            if (topicEnd.UpdateTime != null)
            {
                endOfTopicMessage.EndOfTopic.UpdateTime = new HL7V3_TS();
                // The cast unwraps the nullable; the null test just above guarantees a value.
                endOfTopicMessage.EndOfTopic.UpdateTime.V = ((DateTimeOffset)topicEnd.UpdateTime).ToString(TSFormatString);
            }

            endOfTopicMessage.EndOfTopic.TorrelixCRC = new HL7V3_INT();
            endOfTopicMessage.EndOfTopic.TorrelixCRC.V = topicEnd.TorrelixCRC;

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(EOTR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, endOfTopicMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Builds an ESC.R01 message. EscapeControlId names the escaped message,
        /// TopicRequestMessageID, as XmlToEscape reads it back.
        /// </summary>
        public static string EscapeToXml(EscapeDTO escape)
        {
            ESCR01Message escapeMessage = new ESCR01Message();
            
            escapeMessage.Header = _CreateMessageHeader(escape.MessageID, "ESC.R01");

            escapeMessage.Escape = new EscapeItem();
            // The escaped request id is written even when it is null or empty. No optional element
            // is used for it.
            escapeMessage.Escape.EscapeControlId.V = escape.TopicRequestMessageID;

            if (!string.IsNullOrEmpty(escape.Note))
            {
                escapeMessage.Escape.NoteText = new HL7V3_ST();
                escapeMessage.Escape.NoteText.V = escape.Note;
            }

            // DetailCode is always written with the DTO's Detail value, after the optional note.
            escapeMessage.Escape.DetailCode.V = escape.Detail;

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(ESCR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, escapeMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Serializes a HEL.R01 hello describing this side's device. The device id is always sent.
        /// Vendor, serial number, software and hardware versions, name and model are sent only when
        /// non-empty. The capability blocks always carry the application timeout, the maximum
        /// message size and a fixed connection profile code. XmlToHello can also fill supported
        /// topics and directives, which this writer does not emit.
        /// </summary>
        public static string HelloToXml(HelloDTO hello)
        {
            HELR01Message helloMessage = new HELR01Message();
            
            helloMessage.Header = _CreateMessageHeader(hello.MessageID, "HEL.R01");

            helloMessage.Device = new DeviceItem();
            helloMessage.Device.DeviceId.V = hello.DeviceID;

            // The optional fields below all follow the same rule: an empty string or null produces
            // no element, and XmlToHello leaves the DTO field unset.
            if (!string.IsNullOrEmpty(hello.VendorID))
            {
                helloMessage.Device.VendorId = new HL7V3_ST();
                helloMessage.Device.VendorId.V = hello.VendorID;
            }

            if (!string.IsNullOrEmpty(hello.DeviceSN))
            {
                helloMessage.Device.SerialId = new HL7V3_ST();
                helloMessage.Device.SerialId.V = hello.DeviceSN;
            }
            
            if (!string.IsNullOrEmpty(hello.SWVersion))
            {
                helloMessage.Device.SwVersion = new HL7V3_ST();
                helloMessage.Device.SwVersion.V = hello.SWVersion;
            }

            if (!string.IsNullOrEmpty(hello.HWVersion))
            {
                helloMessage.Device.HwVersion = new HL7V3_ST();
                helloMessage.Device.HwVersion.V = hello.HWVersion;
            }

            if (!string.IsNullOrEmpty(hello.DeviceName))
            {
                helloMessage.Device.DeviceName = new HL7V3_ST();
                helloMessage.Device.DeviceName.V = hello.DeviceName;
            }

            if (!string.IsNullOrEmpty(hello.ModelID))
            {
                helloMessage.Device.ModelId = new HL7V3_ST();
                helloMessage.Device.ModelId.V = hello.ModelID;
            }

            helloMessage.Device.DeviceCapabilties = new DeviceCapabilityItem();
            helloMessage.Device.DeviceCapabilties.ApplicationTimeout.V = hello.ApplicationTimeOut;

            helloMessage.Device.DeviceStaticCapabilities = new DeviceStaticCapabilityItem();
            // The connection profile code is a fixed literal, not a DTO value.
            helloMessage.Device.DeviceStaticCapabilities.ConnectionProfileCode.V = "SA";
            helloMessage.Device.DeviceStaticCapabilities.MaxMessageSize.V = hello.MaxMessageSize;

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(HELR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, helloMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Builds an OBS.R01 message holding exactly one patient service from one test result. The
        /// result type chooses the role code, flags become short codes, and the patient, operator,
        /// specimen, reagent, environment and note sections are added only when their inputs carry
        /// data. XmlToPatientObservation reverses these mappings. Nothing here is caught, so an
        /// exception such as one from a non-numeric RecordKey reaches the caller.
        /// </summary>
        public static string PatientObservationToXml(string messageID, DFPatientTestInputDTO observation)
        {
            OBSR01Message observationMessage = new OBSR01Message() { Header = _CreateMessageHeader(messageID, "OBS.R01"), Services = new List<PatientServiceItem>() };
            // PTResult gives "OBS", TTResult gives "TRN", and any other type stays "UNK". On read,
            // "OBS" and "TRN" map back, while "UNK" becomes TestResultType.MaxValue.
            string roleCode = "UNK";

            switch (observation.TestTypeName)
            {
                case TestResultType.PTResult:
                    roleCode = "OBS";
                    break;
                case TestResultType.TTResult:
                    roleCode = "TRN";
                    break;
            }

            // StatusCode is always "NRM". TorrelixStatus carries the ResultStatus name, which
            // XmlToPatientObservation turns back into the enum with Enum.Parse.
            PatientServiceItem service = new PatientServiceItem() { RoleCode = { V = roleCode }, ObservationTime = { V = observation.TestTime.ToString(TSFormatString) }, StatusCode = { V = "NRM" }, TorrelixStatus = { V = observation.ResultStatus.ToString() }, TorrelixStarCode = { V = observation.HasStarValue ? "STR" : "NST" }, Patient = new PatientObservationsItem() { PatientId = { V = observation.PatientDTO.PatientID } } };

            if (!string.IsNullOrEmpty(observation.Reason))
            {
                service.ReasonCode = new HL7V3_CS() { V = observation.Reason };
            }

            // RecordKey must be an integer string. "42" becomes SequenceNumber 42, and the reader
            // returns "42" through ToString. A value such as "A7", or one outside the Int32 range,
            // throws from Convert.ToInt32.
            if (!string.IsNullOrEmpty(observation.RecordKey))
            {
                service.SequenceNumber = new HL7V3_INT() { V = Convert.ToInt32(observation.RecordKey) };
            }

            // The QCC code and description are each optional and are written only when non-empty.
            if (!string.IsNullOrEmpty(observation.QCCCode))
            {
                service.TorrelixQCC = new HL7V3_ST() { V = observation.QCCCode };
            }

            if (!string.IsNullOrEmpty(observation.QCCDescription))
            {
                service.TorrelixQCCDesc = new HL7V3_ST() { V = observation.QCCDescription };
            }

            if (!string.IsNullOrEmpty(observation.PatientDTO.PatientLocation))
            {
                service.Patient.Location = new HL7V3_ST() { V = observation.PatientDTO.PatientLocation };
            }

            // Name parts are attached one at a time. The first non-empty part creates the HL7V3_PN
            // and later parts reuse it, so a patient with only a first name still gets a Name
            // element holding just GIV. No combined Name.V is set here, unlike the patient list
            // writer.
            if (!string.IsNullOrEmpty(observation.PatientDTO.LastName))
            {
                service.Patient.Name = new HL7V3_PN() { FAM = new HL7V3_PN.FamilyName() { V = observation.PatientDTO.LastName } };
            }

            if (!string.IsNullOrEmpty(observation.PatientDTO.MiddleName))
            {
                if (service.Patient.Name == null)
                {
                    service.Patient.Name = new HL7V3_PN();
                }

                service.Patient.Name.MID = new HL7V3_PN.MiddleName() { V = observation.PatientDTO.MiddleName };
            }

            if (!string.IsNullOrEmpty(observation.PatientDTO.FirstName))
            {
                if (service.Patient.Name == null)
                {
                    service.Patient.Name = new HL7V3_PN();
                }

                service.Patient.Name.GIV = new HL7V3_PN.GivenName() { V = observation.PatientDTO.FirstName };
            }

            // DOB is a string passed through unchanged. A non-null empty string still creates a
            // BirthDate element with an empty V, which the reader returns as "".
            if (observation.PatientDTO.DOB != null)
            {
                service.Patient.BirthDate = new HL7V3_TS() { V = observation.PatientDTO.DOB }; 
            }

            if (!string.IsNullOrEmpty(observation.PatientDTO.Gender))
            {
                service.Patient.Gender = new HL7V3_CS() { V = observation.PatientDTO.Gender };
            }

            // Weight is written when either the value or the unit is present, and the missing half
            // becomes "". For example, Weight "70" with a null unit gives V "70" and U "". The
            // reader copies both back only when the element has no null flavor. Height and age
            // follow the same rule.
            if (!string.IsNullOrEmpty(observation.PatientDTO.Weight) || !string.IsNullOrEmpty(observation.PatientDTO.WeightUnit))
            {
                service.Patient.Weight = new HL7V3_PQ() { V = observation.PatientDTO.Weight ?? string.Empty, U = observation.PatientDTO.WeightUnit ?? string.Empty };
            }

            if (!string.IsNullOrEmpty(observation.PatientDTO.Height) || !string.IsNullOrEmpty(observation.PatientDTO.HeightUnit))
            {
                service.Patient.Height = new HL7V3_PQ() { V = observation.PatientDTO.Height ?? string.Empty, U = observation.PatientDTO.HeightUnit ?? string.Empty };
            }
                
            // The ID entry method is always written: scanned gives "SCN", otherwise "MAN". The
            // reader counts only "SCN" as scanned.
            service.Patient.TorrelixPatientIDEntryMethod = new HL7V3_CS() { V = observation.PatientDTO.PatientIDScanned ? "SCN" : "MAN" };

            if (!string.IsNullOrEmpty(observation.PatientDTO.Age) || !string.IsNullOrEmpty(observation.PatientDTO.AgeUnit))
            {
                service.Patient.TorrelixAge = new HL7V3_PQ() { V = observation.PatientDTO.Age ?? string.Empty, U = observation.PatientDTO.AgeUnit ?? string.Empty };
            }

            // Pass gives "P", Fail gives "F", and any other ValidationCode gives "X". The reader
            // maps "P" and "F" back and reads anything else as NotChecked, so NotChecked survives
            // a round trip.
            string validationCode = "X";
            
            if (observation.PatientDTO.TORRELIXValidationCode == ValidationCode.Pass)
            {
                validationCode = "P";
            } 
            else if (observation.PatientDTO.TORRELIXValidationCode == ValidationCode.Fail)
            {
                validationCode = "F";
            }

            service.Patient.TorrelixValidationCode = new HL7V3_CS() { V = validationCode };

            // The collection helpers enumerate their input without null checks. These count guards
            // are their precondition, and they also make null and empty collections both omit the
            // element.
            if (observation.TestItems != null && observation.TestItems.Length > 0)
            {
                service.Patient.Observations = _TranslateTestItemInputDTOsToObservationItems(observation.TestItems);
            }

            if (observation.InternalSimulators != null && observation.InternalSimulators.Count > 0)
            {
                service.Patient.InternalSimulatorChannels = _TranslateInternalSimInputDTOsToInternalSimulatorChannelItems(observation.InternalSimulators);
            }

            // The operator is sent only when it has an id, using the observation-style translator,
            // which writes no access control block.
            if (observation.OperatorDTO != null && !string.IsNullOrEmpty(observation.OperatorDTO.OperatorID))
            {
                service.Operator = _TranslateOperatorInputDTOToOperatorItem(observation.OperatorDTO);
            }

            // The specimen's time reuses TestTime, and SpecimenId carries the specimen type. The
            // reader reads SpecimenId.V back as the specimen type.
            if (!string.IsNullOrEmpty(observation.SepcimenType))
            {
                SpecimenItem specimen = new SpecimenItem() { SpecimenTime = { V = observation.TestTime.ToString(TSFormatString) }, SpecimenId = new HL7V3_CV() { V = observation.SepcimenType } };

                service.Specimen = specimen;
            }

            // A reagent without a type name is not sent. The reader needs a reagent element for
            // every service, because it reads the reagent name and lot number directly.
            if (observation.ReagentDTO != null && !string.IsNullOrEmpty(observation.ReagentDTO.TypeName))
            {
                service.Reagent = _TranslateReagentInputDTOToReagentItem(observation.ReagentDTO);
            }

            // The environment is sent whenever the DTO is non-null. Its required fields are always
            // written, and its optional names only when non-empty.
            if (observation.Environment != null)
            {
                service.Environment = _TranslateEnvInputDTOToEnvironmentItem(observation.Environment);
            }

            if (observation.ResultNotes != null && observation.ResultNotes.Count > 0)
            {
                service.ResultNotes = _TranslateResultNoteInputDTOsToResultNoteItems(observation.ResultNotes);
            }

            if (observation.Notes != null && observation.Notes.Count > 0)
            {
                service.Notes = _TranslateNotesToNoteItems(observation.Notes);
            }

            observationMessage.Services.Add(service);

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(OBSR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, observationMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Builds an OBS.R02 message with one non-patient result service. The control id is a new
        /// GUID on each call, so two calls never share an id. ControlDTO must not be null, because
        /// its Name is read unconditionally. Other sections follow the same optional-element rules
        /// as the patient writer.
        /// </summary>
        public static string NonPatientObservationToXml(DFQCTestInputDTO observation)
        {
            OBSR02Message observationMessage = new OBSR02Message() { Header = _CreateMessageHeader(System.Guid.NewGuid().ToString(), "OBS.R02"), Services = new List<QCServiceItem>() };

            // CVResult gives "CVR", LQCResult gives "LQC", EQCResult gives "EQC", PFResult gives
            // "PRF", and any other type stays "UNK". XmlToNonPatientObservation maps the four
            // codes back and turns anything else into MaxValue.
            string roleCode = "UNK";

            switch (observation.TestTypeName)
            {
                case TestResultType.CVResult:
                    roleCode = "CVR";
                    break;
                case TestResultType.LQCResult:
                    roleCode = "LQC";
                    break;
                case TestResultType.EQCResult:
                    roleCode = "EQC";
                    break;
                case TestResultType.PFResult:
                    roleCode = "PRF";
                    break;
            }

            // The calibration section starts with just the control name. Lot, expiry, level,
            // repetition, outcome and observations are added below.
            QCServiceItem service = new QCServiceItem() { RoleCode = { V = roleCode }, ObservationTime = { V = observation.TestTime.ToString(TSFormatString) }, StatusCode = { V = "NRM" }, TorrelixStatus = { V = observation.ResultStatus.ToString() }, TorrelixStarCode = { V = observation.HasStarValue ? "STR" : "NST" }, Calibration = new ControlCalibrationItem() { Name = { V = observation.ControlDTO.Name} } };

            if (!string.IsNullOrEmpty(observation.Reason))
            {
                service.ReasonCode = new HL7V3_CS() { V = observation.Reason };
            }

            if (!string.IsNullOrEmpty(observation.RecordKey))
            {
                service.SequenceNumber = new HL7V3_INT() { V = Convert.ToInt32(observation.RecordKey) };
            }

            if (!string.IsNullOrEmpty(observation.QCCCode))
            {
                service.TorrelixQCC = new HL7V3_ST() { V = observation.QCCCode };
            }

            if (!string.IsNullOrEmpty(observation.QCCDescription))
            {
                service.TorrelixQCCDesc = new HL7V3_ST() { V = observation.QCCDescription };
            }

            // LotNumber carries two values: DN holds the lot number and V holds the product id,
            // and XmlToNonPatientObservation reads them back the same way. Both are skipped when
            // LotNum is empty, so a product id without a lot number is not sent.
            if (!string.IsNullOrEmpty(observation.ControlDTO.LotNum))
            {
                service.Calibration.LotNumber = new HL7V3_CS() { DN =  observation.ControlDTO.LotNum, V = observation.ControlDTO.ProductID };
            }

            // The expiration date is sent only when set, formatted with TSFormatString. A missing
            // one comes back as null.
            if (observation.ControlDTO.ExpirationDate != null)
            {
                service.Calibration.ExpirationDate = new HL7V3_TS() { V = observation.ControlDTO.ExpirationDate.Value.ToString(TSFormatString) }; 
            }

            if (!string.IsNullOrEmpty(observation.ControlDTO.LevelCode))
            {
                service.Calibration.LevelCode = new HL7V3_CV() { V = observation.ControlDTO.LevelCode };
            }

            // The repetition count is always written, including 0. The reader copies it back
            // whenever the element exists.
            service.Calibration.CalVerRepetition = new HL7V3_INT() { V = observation.CalVerRepeat};

            // The outcome is optional; the reader substitutes "" when the element is missing.
            if (!string.IsNullOrEmpty(observation.ControlDTO.Outcome))
            {
                service.Calibration.TorrelixOutcome = new HL7V3_CS() { V = observation.ControlDTO.Outcome };
            }

            if (observation.TestItems != null && observation.TestItems.Length > 0)
            {
                service.Calibration.Observations = _TranslateTestItemInputDTOsToObservationItems(observation.TestItems);
            }

            if (observation.InternalSimulators != null && observation.InternalSimulators.Count > 0)
            {
                service.Calibration.InternalSimulatorChannels = _TranslateInternalSimInputDTOsToInternalSimulatorChannelItems(observation.InternalSimulators);
            }

            if (observation.OperatorDTO != null && !string.IsNullOrEmpty(observation.OperatorDTO.OperatorID))
            {
                service.Operator = _TranslateOperatorInputDTOToOperatorItem(observation.OperatorDTO);
            }

            if (observation.ReagentDTO != null && !string.IsNullOrEmpty(observation.ReagentDTO.TypeName))
            {
                service.Reagent = _TranslateReagentInputDTOToReagentItem(observation.ReagentDTO);
            }

            if (observation.Environment != null)
            {
                service.Environment = _TranslateEnvInputDTOToEnvironmentItem(observation.Environment);
            }

            if (observation.ResultNotes != null && observation.ResultNotes.Count > 0)
            {
                service.ResultNotes = _TranslateResultNoteInputDTOsToResultNoteItems(observation.ResultNotes);
            }

            if (observation.Notes != null && observation.Notes.Count > 0)
            {
                service.Notes = _TranslateNotesToNoteItems(observation.Notes);
            }

            observationMessage.Services.Add(service);

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(OBSR02Message));

            serializer.Serialize(xmlWriter, observationMessage);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        #endregion Message Serialization

        #region XML to Native Message

        /// <summary>
        /// Converts a deserialized ACK.R01 into an AcknowledgeDTO. Every XmlTo* method shares this
        /// contract. When messageObject is not the expected class, the method returns null and
        /// leaves errorNote untouched. When reading a property throws, errorNote receives the
        /// exception message and null is returned. Callers therefore must check both the result and
        /// errorNote.
        /// </summary>
        public static AcknowledgeDTO XmlToAcknowledge(object messageObject, ref string errorNote)
        {
            AcknowledgeDTO acknowledge = null;

            ACKR01Message acknowledgeMessage = messageObject as ACKR01Message;
            if (acknowledgeMessage != null)
            {
                try
                {
                    acknowledge = new AcknowledgeDTO();
                    // MessageID is the acknowledgement's own header id. The acknowledged id in
                    // AckControlId is not copied to ResponsedMessageID here.
                    acknowledge.MessageID = acknowledgeMessage.Header.ControlId.V;

                    // Only exactly "AA" counts as accepted. "AE", or any other code, gives false.
                    acknowledge.IsAccepted = acknowledgeMessage.AckItem.TypeCode.V == "AA" ? true : false;

                    // The optional note and error detail are copied only when their elements
                    // exist, so missing ones stay null in the DTO.
                    if (acknowledgeMessage.AckItem.NoteText != null)
                    {
                        acknowledge.Note = acknowledgeMessage.AckItem.NoteText.V;
                    }

                    if (acknowledgeMessage.AckItem.ErrorDetail != null)
                    {
                        acknowledge.ErrorDetail = acknowledgeMessage.AckItem.ErrorDetail.V;
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    acknowledge = null;
                }
            }

            return acknowledge;
        }

        /// <summary>
        /// Turns each DFE entry of a DFE.R01 message into a DFEEntryDTO, keeping their order. An
        /// exception in any entry discards the whole list and returns null with errorNote set.
        /// </summary>
        public static List<DFEEntryDTO> XmlToDataFormEntry(object messageObject, ref string errorNote)
        {
            List<DFEEntryDTO> dfeEntries = null;

            DFER01Message dfeMessage = messageObject as DFER01Message;
            if (dfeMessage != null)
            {
                try
                {
                    dfeEntries = new List<DFEEntryDTO>();

                    foreach (DFEEntryItem dfeItem in dfeMessage.DFEEntries)
                    {
                        // CreateTime becomes null when the element is null-flavored, empty or
                        // unparseable. This is how the writer's null-flavor marker comes back as
                        // null.
                        DFEEntryDTO dtoEntry = new DFEEntryDTO() { Code = dfeItem.Code.V, CreateTime = _ConvertDateTimeStringToObject(dfeItem.CreateTime) };

                        // Reverse of the writer's status letters. "P" and "F" are recognized, and
                        // everything else, the writer's "N" included, becomes NotChecked.
                        if (dfeItem.Status.V == "P")
                        {
                            dtoEntry.Status = ValidationCode.Pass;
                        }
                        else if (dfeItem.Status.V == "F")
                        {
                            dtoEntry.Status = ValidationCode.Fail;
                        }
                        else
                        {
                            dtoEntry.Status = ValidationCode.NotChecked;
                        }

                        if (dfeItem.CreatorId != null)
                        {
                            dtoEntry.CreatorID = dfeItem.CreatorId.V;
                        }

                        if (dfeItem.CreatorName != null)
                        {
                            dtoEntry.CreatorName = dfeItem.CreatorName.V;
                        }

                        if (dfeItem.Operator != null)
                        {
                            OperatorInputDTO operatorInput = _TranslatePOCT1MessageOperatorItemToDTO(dfeItem.Operator);
                            dtoEntry.OperatorInput = operatorInput;
                        }

                        // DFEContentList stays null when there are no content rows, mirroring the
                        // writer, which omits Contents for empty lists.
                        if (dfeItem.Contents != null && dfeItem.Contents.Count > 0)
                        {
                            dtoEntry.DFEContentList = new List<DFEContentDTO>();
                            foreach (DFEContentItem contentItem in dfeItem.Contents)
                            {
                                DFEContentDTO contentDTO = new DFEContentDTO() { InputName = contentItem.Prompt.V, InputValue = contentItem.Content.V, InputID = contentItem.ContentID.V };

                                dtoEntry.DFEContentList.Add(contentDTO);
                            }
                        }

                        dfeEntries.Add(dtoEntry);
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    dfeEntries = null;
                }
            }

            return dfeEntries;
        }

        /// <summary>
        /// Turns each EVS.R01 event into a DeviceEventDTO, in message order. Event type and
        /// operator id are filled only when their elements exist.
        /// </summary>
        public static List<DeviceEventDTO> XmlToDeviceEvents(object messageObject, ref string errorNote)
        {
            List<DeviceEventDTO> deviceEvents = null;

            EVSR01Message eventMessage = messageObject as EVSR01Message;
            if (eventMessage != null)
            {
                try
                {
                    deviceEvents = new List<DeviceEventDTO>();

                    foreach (DeviceEventItem deviceEvent in eventMessage.Events)
                    {
                        // EventTime is non-nullable in the DTO. A missing, null-flavored or
                        // unparseable time becomes DateTimeOffset.MinValue rather than failing the
                        // whole list.
                        DeviceEventDTO eventDTO = new DeviceEventDTO() { Description = deviceEvent.Description.V, EventTime = _ConvertDateTimeStringToObject(deviceEvent.EventTime) ?? DateTimeOffset.MinValue, SeverityCode = deviceEvent.SeverityCode.V };

                        if (deviceEvent.TorrelixEventType != null)
                        {
                            eventDTO.EventType = deviceEvent.TorrelixEventType.V;
                        }

                        if (deviceEvent.Operator != null)
                        {
                            eventDTO.OperatorID = deviceEvent.Operator.OperatorId.V;
                        }

                        deviceEvents.Add(eventDTO);
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    deviceEvents = null;
                }
            }

            return deviceEvents;
        }

        /// <summary>
        /// Rebuilds a DeviceStatusDTO from DST.R01. Only the observation count and condition code
        /// are read unconditionally; every other field is copied only when its element exists. The
        /// status time element is not read.
        /// </summary>
        public static DeviceStatusDTO XmlToDeviceStatus(object messageObject, ref string errorNote)
        {
            DeviceStatusDTO deviceStatus = null;

            DSTR01Message deviceStatusMessage = messageObject as DSTR01Message;
            if (deviceStatusMessage != null)
            {
                try
                {
                    deviceStatus = new DeviceStatusDTO();

                    deviceStatus.NewObservationCount = deviceStatusMessage.DeviceStatus.NewObservationsQty.V;

                    if (deviceStatusMessage.DeviceStatus.NewEventsQty != null)
                    {
                        deviceStatus.NewEventCount = deviceStatusMessage.DeviceStatus.NewEventsQty.V;
                    }

                    if (deviceStatusMessage.DeviceStatus.TorrelixNewDFEQty != null)
                    {
                        deviceStatus.NewDFECount = deviceStatusMessage.DeviceStatus.TorrelixNewDFEQty.V;
                    }

                    // "L" means Sleeping and any other code means Waking, the reverse of the
                    // writer's Sleeping to "L" mapping.
                    deviceStatus.DeviceCondition = deviceStatusMessage.DeviceStatus.ConditionCode.V == "L" ? DeviceCondition.Sleeping : DeviceCondition.Waking;

                    // Each update time is converted with _ConvertDateTimeStringToObject, so an
                    // element that is present but unparseable still yields null.
                    if (deviceStatusMessage.DeviceStatus.ObservationsUpdateTime != null)
                    {
                        deviceStatus.OBSUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.ObservationsUpdateTime);
                    }

                    if (deviceStatusMessage.DeviceStatus.EventsUpdateTime != null)
                    {
                        deviceStatus.EventUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.EventsUpdateTime);
                    }

                    if (deviceStatusMessage.DeviceStatus.TorrelixDFEUpdateTime != null)
                    {
                        deviceStatus.DFEUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.TorrelixDFEUpdateTime);
                    }

                    if (deviceStatusMessage.DeviceStatus.PatientsUpdateTime != null)
                    {
                        deviceStatus.PatientUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.PatientsUpdateTime);
                    }

                    if (deviceStatusMessage.DeviceStatus.TorrelixLotListUpdateTime != null)
                    {
                        deviceStatus.ReagentLotListUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.TorrelixLotListUpdateTime);
                    }

                    if (deviceStatusMessage.DeviceStatus.OperatorsUpdateTime != null)
                    {
                        deviceStatus.OperatorUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.OperatorsUpdateTime);
                    }

                    // CRC values are copied only when their elements exist, leaving the DTO's
                    // nullable CRCs null otherwise.
                    if (deviceStatusMessage.DeviceStatus.TorrelixOpCRC != null)
                    {
                        deviceStatus.OprIDCRC = deviceStatusMessage.DeviceStatus.TorrelixOpCRC.V;
                    }

                    if (deviceStatusMessage.DeviceStatus.TorrelixPatIdCRC != null)
                    {
                        deviceStatus.PatientIDCRC = deviceStatusMessage.DeviceStatus.TorrelixPatIdCRC.V;
                    }

                    if (deviceStatusMessage.DeviceStatus.TorrelixLotListCRC != null)
                    {
                        deviceStatus.ReagentLotListCRC = deviceStatusMessage.DeviceStatus.TorrelixLotListCRC.V;
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    deviceStatus = null;
                }
            }

            return deviceStatus;
        }

        /// <summary>
        /// Rebuilds a DirectivesDTO from DTV.R01: one command code per directive item, in order,
        /// plus the directive time.
        /// </summary>
        public static DirectivesDTO XmlToDirective(object messageObject, ref string errorNote)
        {
            DirectivesDTO directive = null;

            DTVR01Message dtvMessage = messageObject as DTVR01Message;
            if (dtvMessage != null)
            {
                try
                {
                    // The time falls back to DateTimeOffset.MinValue when it cannot be parsed.
                    // CommandCodes starts as an empty list, so it is never null even when the
                    // message has no directives.
                    directive = new DirectivesDTO()
                    {
                        CommandCodes = new List<string>(),
                        Time = _ConvertDateTimeStringToObject(dtvMessage.Time.Time) ?? DateTimeOffset.MinValue
                    };

                    foreach (DirectiveItem dtvItem in dtvMessage.Directives)
                    {
                        directive.CommandCodes.Add(dtvItem.CommandCode.V);
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    directive = null;
                }
            }

            return directive;
        }

        /// <summary>
        /// Rebuilds a set-time directive from DTV.R02. The single command code becomes a one-item
        /// list. Nested time-zone and leap-second values are read only when their enclosing block
        /// exists, matching the writer's omission rules.
        /// </summary>
        public static DirectivesSetTimeDTO XmlToDirectiveSetTime(object messageObject, ref string errorNote)
        {
            DirectivesSetTimeDTO directive = null;

            DTVR02Message dtv2Message = messageObject as DTVR02Message;
            if (dtv2Message != null)
            {
                try
                {
                    directive = new DirectivesSetTimeDTO()
                    {
                        CommandCodes = new List<string> { dtv2Message.Directive.CommandCode.V },
                        Time = _ConvertDateTimeStringToObject(dtv2Message.DeviceTimeSetting.Time) ?? DateTimeOffset.MinValue
                    };

                    // The offset inside the time-zone block is read unconditionally, because the
                    // writer creates this block only when it has an offset.
                    if (dtv2Message.DeviceTimeZone != null)
                    {
                        directive.TimeZoneOffset = dtv2Message.DeviceTimeZone.Offset.V;

                        if (dtv2Message.DeviceTimeZone.Label != null)
                        {
                            directive.TimeZoneLabel = dtv2Message.DeviceTimeZone.Label.V;
                        }

                        if (dtv2Message.DeviceTimeZone.NewTime != null)
                        {
                            // An absent or unreadable new time becomes MinValue, the same sentinel
                            // the writer uses to skip this element.
                            directive.TimeZoneNewTime = _ConvertDateTimeStringToObject(dtv2Message.DeviceTimeZone.NewTime) ?? DateTimeOffset.MinValue;
                        }

                        if (dtv2Message.DeviceTimeZone.NewOffset != null)
                        {
                            directive.TimeZoneNewOffset = dtv2Message.DeviceTimeZone.NewOffset.V;
                        }

                        if (dtv2Message.DeviceTimeZone.NewLabel != null)
                        {
                            directive.TimeZoneNewLabel = dtv2Message.DeviceTimeZone.NewLabel.V;
                        }
                    }

                    // LeapSecondCumulative is read only inside the block. A missing block leaves
                    // the DTO default, which the writer's "0 means omit" rule produces.
                    if (dtv2Message.DeviceLeapSecond != null)
                    {
                        directive.LeapSecondCumulative = dtv2Message.DeviceLeapSecond.Cumulative.V;

                        if (dtv2Message.DeviceLeapSecond.NewTime != null)
                        {
                            directive.LeapSecondNewTime = _ConvertDateTimeStringToObject(dtv2Message.DeviceLeapSecond.NewTime) ?? DateTimeOffset.MinValue;
                        }

                        if (dtv2Message.DeviceLeapSecond.NewCumulative != null)
                        {
                            directive.LeapSecondNewCumulative = dtv2Message.DeviceLeapSecond.NewCumulative.V;
                        }
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    directive = null;
                }
            }

            return directive;
        }

        /// <summary>
        /// Rebuilds a TopicEndDTO from EOT.R01. Topic and header id are required; update time,
        /// request id and CRC are copied only when present.
        /// </summary>
        public static TopicEndDTO XmlToEndofTopic(object messageObject, ref string errorNote)
        {
            TopicEndDTO topicEnd = null;

            EOTR01Message endOfTopicMessage = messageObject as EOTR01Message;
            if (endOfTopicMessage != null)
            {
                try
                {
                    topicEnd = new TopicEndDTO();
                    topicEnd.MessageID = endOfTopicMessage.Header.ControlId.V;
                    topicEnd.Topic = endOfTopicMessage.EndOfTopic.TopicCode.V;

                    if (endOfTopicMessage.EndOfTopic.UpdateTime != null)
                    {
                        topicEnd.UpdateTime = _ConvertDateTimeStringToObject(endOfTopicMessage.EndOfTopic.UpdateTime);
                    }

                    // A control id element with an empty value is treated as missing, so
                    // TopicRequestMessageID stays unset instead of becoming "".
                    if (endOfTopicMessage.EndOfTopic.EndOfTopicControlId != null && !string.IsNullOrEmpty(endOfTopicMessage.EndOfTopic.EndOfTopicControlId.V))
                    {
                        topicEnd.TopicRequestMessageID = endOfTopicMessage.EndOfTopic.EndOfTopicControlId.V;
                    }

                    if (endOfTopicMessage.EndOfTopic.TorrelixCRC != null)
                    {
                        topicEnd.TorrelixCRC = endOfTopicMessage.EndOfTopic.TorrelixCRC.V;
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    topicEnd = null;
                }
            }

            return topicEnd;
        }

        /// <summary>
        /// Rebuilds an EscapeDTO from ESC.R01. The escaped request id and detail code are required;
        /// the note is copied only when non-empty.
        /// </summary>
        public static EscapeDTO XmlToEscape(object messageObject, ref string errorNote)
        {
            EscapeDTO escape = null;

            ESCR01Message escapeMessage = messageObject as ESCR01Message;
            if (escapeMessage != null)
            {
                try
                {
                    escape = new EscapeDTO();
                    escape.MessageID = escapeMessage.Header.ControlId.V;
                    escape.TopicRequestMessageID = escapeMessage.Escape.EscapeControlId.V;
                    escape.Detail = escapeMessage.Escape.DetailCode.V;

                    if (escapeMessage.Escape.NoteText != null && !string.IsNullOrEmpty(escapeMessage.Escape.NoteText.V))
                    {
                        escape.Note = escapeMessage.Escape.NoteText.V;
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    escape = null;
                }
            }

            return escape;
        }

        /// <summary>
        /// Rebuilds a HelloDTO from HEL.R01. Optional device fields are copied only when present.
        /// Capability values, including the supported topic and directive lists, are read only when
        /// their capability blocks exist.
        /// </summary>
        public static HelloDTO XmlToHello(object messageObject, ref string errorNote)
        {
            HelloDTO hello = null;

            HELR01Message helloMessage = messageObject as HELR01Message;
            if (helloMessage != null)
            {
                try
                {
                    hello = new HelloDTO();
                    hello.MessageID = helloMessage.Header.ControlId.V;
                    hello.DeviceID = helloMessage.Device.DeviceId.V;

                    if (helloMessage.Device.VendorId != null)
                    {
                        hello.VendorID = helloMessage.Device.VendorId.V;
                    }

                    if (helloMessage.Device.ModelId != null)
                    {
                        hello.ModelID = helloMessage.Device.ModelId.V;
                    }

                    if (helloMessage.Device.SerialId != null)
                    {
                        hello.DeviceSN = helloMessage.Device.SerialId.V;
                    }

                    if (helloMessage.Device.SwVersion != null)
                    {
                        hello.SWVersion = helloMessage.Device.SwVersion.V;
                    }

                    if (helloMessage.Device.HwVersion != null)
                    {
                        hello.HWVersion = helloMessage.Device.HwVersion.V;
                    }

                    if (helloMessage.Device.DeviceName != null)
                    {
                        hello.DeviceName = helloMessage.Device.DeviceName.V;
                    }

                    if (helloMessage.Device.DeviceCapabilties != null)
                    {
                        hello.ApplicationTimeOut = helloMessage.Device.DeviceCapabilties.ApplicationTimeout.V;
                    }

                    if (helloMessage.Device.DeviceStaticCapabilities != null)
                    {
                        hello.MaxMessageSize = helloMessage.Device.DeviceStaticCapabilities.MaxMessageSize.V;
                        // Each supported topic and directive element is reduced to its V string.
                        // The lists keep message order.
                        hello.TopicsSupported = helloMessage.Device.DeviceStaticCapabilities.TopicsSupportedCode.Select(t => t.V).ToList();
                        hello.SupportedDirectives = helloMessage.Device.DeviceStaticCapabilities.DirectivesSupportedCode.Select(d => d.V).ToList();
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    hello = null;
                }
            }

            return hello;
        }

        /// <summary>
        /// Converts every patient service in an OBS.R01 message into a DFPatientTestInputDTO. A
        /// service whose observation time cannot be parsed stops the whole conversion, setting
        /// errorDetailCode and errorNote; other failures are caught and reported through errorNote
        /// only. Any failure returns null for the entire message, never a partial list.
        /// </summary>
        public static List<DFPatientTestInputDTO> XmlToPatientObservation(object messageObject, ref string errorNote, ref DMLMessage.ErrorDetailCode errorDetailCode)
        {
            List<DFPatientTestInputDTO> dfPatientTestInput = null;

            OBSR01Message obs01Message = messageObject as OBSR01Message;
            if (obs01Message != null)
            {
                try
                {
                    dfPatientTestInput = new List<DFPatientTestInputDTO>();

                    foreach (PatientServiceItem service in obs01Message.Services)
                    {
                        // The time is checked before anything else is built. Returning null here
                        // discards results already converted for earlier services in the same
                        // message.
                        DateTimeOffset? testTime = _ConvertDateTimeStringToObject(service.ObservationTime);
                        if (testTime == null)
                        {
                            errorDetailCode = DMLMessage.ErrorDetailCode.InvalidEntryInUploadData_Major;
                            errorNote = "Invalid SVC.observation_dttm: " + service.ObservationTime.V;
                            return null;
                        }

                        // The PatientInputDTO constructor takes first name, last name, middle
                        // name, id, gender and birth date in that order. Any missing name part,
                        // gender or birth date becomes "".
                        PatientInputDTO patientInput = new PatientInputDTO(service.Patient.Name != null && service.Patient.Name.GIV != null ? service.Patient.Name.GIV.V : string.Empty, service.Patient.Name != null && service.Patient.Name.FAM != null ? service.Patient.Name.FAM.V : string.Empty, service.Patient.Name != null && service.Patient.Name.MID != null ? service.Patient.Name.MID.V : string.Empty, service.Patient.PatientId.V, service.Patient.Gender != null ? service.Patient.Gender.V : string.Empty, service.Patient.BirthDate != null ? service.Patient.BirthDate.V : string.Empty);

                        if (service.Patient.Location != null)
                        {
                            patientInput.PatientLocation = service.Patient.Location.V;
                        }

                        // Age, weight and height are copied only when the element exists and has
                        // no null flavor. Value and unit are copied together.
                        if (service.Patient.TorrelixAge != null && string.IsNullOrEmpty(service.Patient.TorrelixAge.NULL))
                        {
                            patientInput.Age = service.Patient.TorrelixAge.V;
                            patientInput.AgeUnit = service.Patient.TorrelixAge.U;
                        }

                        if (service.Patient.Weight != null && string.IsNullOrEmpty(service.Patient.Weight.NULL))
                        {
                            patientInput.Weight = service.Patient.Weight.V;
                            patientInput.WeightUnit = service.Patient.Weight.U;
                        }

                        if (service.Patient.Height != null && string.IsNullOrEmpty(service.Patient.Height.NULL))
                        {
                            patientInput.Height = service.Patient.Height.V;
                            patientInput.HeightUnit = service.Patient.Height.U;
                        }

                        // Defaults to NotChecked, so a missing validation element and an unknown
                        // code give the same result.
                        patientInput.TORRELIXValidationCode = ValidationCode.NotChecked;

                        if (service.Patient.TorrelixValidationCode != null)
                        {
                            if (service.Patient.TorrelixValidationCode.V == "P")
                            {
                                patientInput.TORRELIXValidationCode = ValidationCode.Pass;
                            }
                            else if (service.Patient.TorrelixValidationCode.V == "F")
                            {
                                patientInput.TORRELIXValidationCode = ValidationCode.Fail;
                            }
                            else
                            {
                                patientInput.TORRELIXValidationCode = ValidationCode.NotChecked;
                            }
                        }

                        // Defaults to manual entry, so a missing entry-method element reads as not
                        // scanned.
                        patientInput.PatientIDScanned = false;

                        if (service.Patient.TorrelixPatientIDEntryMethod != null)
                        {
                            patientInput.PatientIDScanned = (service.Patient.TorrelixPatientIDEntryMethod.V == "SCN") ? true : false;
                        }

                        // These helpers return null for a missing or empty collection, so the
                        // DTO's collection fields may be null rather than empty.
                        TestItemInputDTO[] testItemInput = _TranslateObservationItemsToDTO(service.Patient.Observations);

                        List<InternalSIMInputDTO> internalSimInput = _TranslateInternalSimulatorChannelItemsToDTOs(service.Patient.InternalSimulatorChannels);

                        // Returns null when the service has no operator element.
                        OperatorInputDTO operatorInput = _TranslateOperatorItemToDTO(service.Operator);

                        // PatientObservationToXml never writes an order element, so a message it
                        // produced comes back with OrderNumber "".
                        string orderNumber = string.Empty;
                        if (service.Order != null && service.Order.OrderId != null)
                        {
                            orderNumber = service.Order.OrderId.V;
                        }

                        string specimenType = string.Empty;
                        if (service.Specimen != null && service.Specimen.SpecimenId != null)
                        {
                            specimenType = service.Specimen.SpecimenId.V;
                        }

                        // Every service must carry a reagent element, because
                        // _TranslateReagentItemToDTO reads its name and lot number directly.
                        ReagentInputDTO reagentInput = _TranslateReagentItemToDTO(service.Reagent);

                        CriticalNotificationInputDTO criticalNotification = null;
                        // The readback flag is trimmed and upper-cased before comparison, so " y "
                        // counts as yes. Patient name and comment default to "", while time and
                        // caregiver are read directly.
                        if (service.CriticalNotification != null)
                        {
                            criticalNotification = new CriticalNotificationInputDTO(service.CriticalNotification.Readback.V.Trim().ToUpper() == "Y" ? true : false, service.CriticalNotification.NotificationTime.V, service.CriticalNotification.Caregiver.V, service.CriticalNotification.PatientName == null ? string.Empty : service.CriticalNotification.PatientName.V, service.CriticalNotification.Comment == null ? string.Empty : service.CriticalNotification.Comment.V);
                        }

                        EnvInputDTO environmentInput = _TranslateEnvironmentItemToDTO(service.Environment);

                        List<ResultNoteInputDTO> resultNoteInput = _TranslateResultNoteItemsToDTOs(service.ResultNotes);

                        List<string> notes = _TranslateNoteItemsToDTOs(service.Notes);
      
                        // If TorrelixStatus is not the name or number of a ResultStatus member,
                        // Enum.Parse throws. The empty catch keeps Incomplete so one bad status
                        // does not drop the result.
                        ResultStatus resultStatus = ResultStatus.Incomplete;

                        try
                        {
                            resultStatus = (ResultStatus)Enum.Parse(typeof(ResultStatus), service.TorrelixStatus.V);
                        }
                        catch(Exception)
                        {
                        }

                        // Reverse of the writer's role codes. "OBS" and "TRN" are recognized, and
                        // anything else, including "UNK", becomes MaxValue.
                        TestResultType testResultType = TestResultType.MaxValue;

                        switch (service.RoleCode.V)
                        {
                            case "OBS":
                                testResultType = TestResultType.PTResult;
                                break;
                            case "TRN":
                                testResultType = TestResultType.TTResult;
                                break;
                        }

                        // SequenceNumber returns as a string, for example 42 becomes "42". The
                        // time is parsed again, but it already passed the check above, so the
                        // MinValue fallback is not reached. The boolean argument is true only for
                        // role "TRN".
                        DFPatientTestInputDTO patientTest = new DFPatientTestInputDTO(operatorInput, reagentInput, testItemInput, service.SequenceNumber != null ? service.SequenceNumber.V.ToString() : string.Empty, _ConvertDateTimeStringToObject(service.ObservationTime) ?? DateTimeOffset.MinValue, testResultType, resultStatus, (service.RoleCode.V == "TRN") ? true : false, specimenType, patientInput, criticalNotification)
                        {
                            HasStarValue = (service.TorrelixStarCode.V == "STR") ? true : false
                        };

                        if (service.TorrelixQCC != null)
                        {
                            patientTest.QCCCode = service.TorrelixQCC.V;
                        }

                        if (service.TorrelixQCCDesc != null)
                        {
                            patientTest.QCCDescription = service.TorrelixQCCDesc.V;
                        }

                        // OrderNumber is always assigned and is "" when no order element exists.
                        patientTest.OrderNumber = orderNumber;

                        patientTest.Environment = environmentInput;
                        patientTest.InternalSimulators = internalSimInput;
                        patientTest.ResultNotes = resultNoteInput;
                        patientTest.Notes = notes;

                        dfPatientTestInput.Add(patientTest);
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    dfPatientTestInput = null;
                }
            }

            return dfPatientTestInput;
        }

        /// <summary>
        /// Converts every non-patient service in an OBS.R02 message into a DFQCTestInputDTO. It
        /// uses the same early return for an unreadable observation time and the same catch-all as
        /// XmlToPatientObservation. Calibration data becomes a ControlInputDTO carrying name, lot,
        /// expiry, level, outcome and product id.
        /// </summary>
        public static List<DFQCTestInputDTO> XmlToNonPatientObservation(object messageObject, ref string errorNote, ref DMLMessage.ErrorDetailCode errorDetailCode)
        {
            List<DFQCTestInputDTO> qcTestInput = null;
            
            OBSR02Message obs02Message = messageObject as OBSR02Message;
            if (obs02Message != null)
            {
                try
                {
                    qcTestInput = new List<DFQCTestInputDTO>();

                    foreach (QCServiceItem service in obs02Message.Services)
                    {
                        DateTimeOffset? testTime = _ConvertDateTimeStringToObject(service.ObservationTime);
                        if (testTime == null)
                        {
                            errorDetailCode = DMLMessage.ErrorDetailCode.InvalidEntryInUploadData_Major;
                            errorNote = "Invalid SVC.observation_dttm: " + service.ObservationTime.V;
                            return null;
                        }

                        // The ControlInputDTO arguments are name, lot number from LotNumber.DN,
                        // expiration, level, outcome and product id from LotNumber.V, mirroring
                        // how the writer packs lot and product into one element.
                        ControlInputDTO controlInput = new ControlInputDTO(service.Calibration.Name.V, service.Calibration.LotNumber != null ? service.Calibration.LotNumber.DN : string.Empty, _ConvertDateTimeStringToObject(service.Calibration.ExpirationDate), service.Calibration.LevelCode != null ? service.Calibration.LevelCode.V : string.Empty, service.Calibration.TorrelixOutcome != null ? service.Calibration.TorrelixOutcome.V : string.Empty, service.Calibration.LotNumber != null ? service.Calibration.LotNumber.V : string.Empty);

                        TestItemInputDTO[] testItemInput = _TranslateObservationItemsToDTO(service.Calibration.Observations);

                        List<InternalSIMInputDTO> internalSimInput = _TranslateInternalSimulatorChannelItemsToDTOs(service.Calibration.InternalSimulatorChannels);

                        OperatorInputDTO operatorInput = _TranslateOperatorItemToDTO(service.Operator);

                        ReagentInputDTO reagentInput = _TranslateReagentItemToDTO(service.Reagent);

                        EnvInputDTO environmentInput = _TranslateEnvironmentItemToDTO(service.Environment);

                        List<ResultNoteInputDTO> resultNoteInput = _TranslateResultNoteItemsToDTOs(service.ResultNotes);

                        List<string> notes = _TranslateNoteItemsToDTOs(service.Notes);

                        // Reverse of the writer's QC role codes. An unrecognized code becomes
                        // MaxValue.
                        TestResultType testResultType = TestResultType.MaxValue;
                        switch (service.RoleCode.V)
                        {
                            case "LQC":
                                testResultType = TestResultType.LQCResult;
                                break;
                            case "EQC":
                                testResultType = TestResultType.EQCResult;
                                break;
                            case "CVR":
                                testResultType = TestResultType.CVResult;
                                break;
                            case "PRF":
                                testResultType = TestResultType.PFResult;
                                break;

                        }

                        // The status falls back to Incomplete when the status name cannot be
                        // parsed into a ResultStatus member, so one bad status does not discard
                        // the result.
                        ResultStatus resultStatus = ResultStatus.Incomplete;

                        try
                        {
                            resultStatus = (ResultStatus) Enum.Parse(typeof(ResultStatus), service.TorrelixStatus.V);
                        }
                        catch(Exception)
                        {
                        }

                        // Built like the patient case: SequenceNumber is turned back into a string
                        // and HasStarValue is true only for "STR".
                        DFQCTestInputDTO qcTest = new DFQCTestInputDTO(operatorInput, reagentInput, testItemInput, service.SequenceNumber != null ? service.SequenceNumber.V.ToString() : string.Empty, _ConvertDateTimeStringToObject(service.ObservationTime) ?? DateTimeOffset.MinValue, testResultType, resultStatus, (service.RoleCode.V == "TRN") ? true : false, controlInput)
                        {
                            HasStarValue = (service.TorrelixStarCode.V == "STR") ? true : false
                        };

                        if (service.TorrelixQCC != null)
                        {
                            qcTest.QCCCode = service.TorrelixQCC.V;
                        }

                        if (service.TorrelixQCCDesc != null)
                        {
                            qcTest.QCCDescription = service.TorrelixQCCDesc.V;
                        }

                        // The repetition count is copied only when present, leaving the DTO
                        // default otherwise.
                        if (service.Calibration.CalVerRepetition != null)
                        {
                            qcTest.CalVerRepeat = service.Calibration.CalVerRepetition.V;
                        }

                        qcTest.Environment = environmentInput;
                        qcTest.InternalSimulators = internalSimInput;
                        qcTest.ResultNotes = resultNoteInput;
                        qcTest.Notes = notes;

                        qcTestInput.Add(qcTest);
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    qcTestInput = null;
                }
            }

            return qcTestInput;
        }
     
        #endregion XML to Native Message

        #region Parse Message 

        /// <summary>
        /// Main entry point for incoming XML. The root element name chooses the schema file, the
        /// message class and the translator. The result is the translated DTO, or a list of DTOs,
        /// returned as object, so callers must check its runtime type. Every failure returns null,
        /// with errorNote and errorDetailCode set by this method or by the helpers it calls.
        /// </summary>
        public static object ParseMessage(string xmlMessage, DMLogger dmLogger, ref string errorNote, ref DMLMessage.ErrorDetailCode errorDetailCode)
        {
            // Only the exact empty string is handled here, and it is reported as minor data
            // corruption.
            if (xmlMessage == string.Empty)
            {
                errorDetailCode = DMLMessage.ErrorDetailCode.DataCorrupted_Minor;
                errorNote = "Empty message received";
                return null;
            }

            // The header is read before validation, so the root name alone decides which schema
            // will check the message.
            MessageHeaderDTO header = GetMessageHeader(xmlMessage);

            string schema = string.Empty;
            string rootName = string.Empty;
            Type messageType = null;
            object messageObject = null;

            // Each case sets the schema file, message class and root name used for logging. It
            // then deserializes and passes a non-null object to the matching translator.
            switch (header.MessageType)
            {
                case "HEL.R01":
                    schema = "HEL.R01.xsd";
                    messageType = typeof(HELR01Message);
                    rootName = "HEL.R01";

                    // On a validation or deserialization failure messageObject is null, errorNote
                    // and errorDetailCode are already set and the error is logged. The case then
                    // breaks and the method returns null.
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToHello(messageObject, ref errorNote);
                    }

                    break;
                case "DST.R01":
                    schema = "DST.R01.xsd";
                    messageType = typeof(DSTR01Message);
                    rootName = "DST.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToDeviceStatus(messageObject, ref errorNote);
                    }
                    
                    break;
                case "ESC.R01":
                    schema = "ESC.R01.xsd";
                    messageType = typeof(ESCR01Message);
                    rootName = "ESC.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToEscape(messageObject, ref errorNote);
                    }

                    break;
                case "EOT.R01":
                    schema = "EOT.R01.xsd";
                    messageType = typeof(EOTR01Message);
                    rootName = "EOT.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToEndofTopic(messageObject, ref errorNote);
                    }

                    break;
                case "END.R01":
                    schema = "END.R01.xsd";
                    messageType = typeof(ENDR01Message);
                    rootName = "END.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToTerminate(messageObject, ref errorNote);
                    }
                    
                    break;
                case "REQ.R01":
                    schema = "REQ.R01.xsd";
                    messageType = typeof(REQR01Message);
                    rootName = "REQ.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToRequest(messageObject, ref errorNote);
                    }
                    
                    break;
                case "ACK.R01":
                    schema = "ACK.R01.xsd";
                    messageType = typeof(ACKR01Message);
                    rootName = "ACK.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToAcknowledge(messageObject, ref errorNote);
                    }
                    
                    break;
                case "OBS.R01":
                    schema = "OBS.R01.xsd";
                    messageType = typeof(OBSR01Message);
                    rootName = "OBS.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        // For patient observations, errors are logged whenever errorNote is
                        // non-empty. This covers both a bad observation time and an exception
                        // inside the translator.
                        var result = XmlToPatientObservation(messageObject, ref errorNote, ref errorDetailCode);
                        if (!string.IsNullOrEmpty(errorNote))
                        {
                            _LogError(dmLogger, rootName, errorNote, xmlMessage);
                        }

                        return result;
                    }

                    break;
                case "OBS.R02":
                    schema = "OBS.R02.xsd";
                    messageType = typeof(OBSR02Message);
                    rootName = "OBS.R02";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        // For non-patient observations, logging depends on a null result instead
                        // of on errorNote.
                        var result = XmlToNonPatientObservation(messageObject, ref errorNote, ref errorDetailCode);
                        if (result == null)
                        {
                            _LogError(dmLogger, rootName, errorNote, xmlMessage);
                        }

                        return result;
                    }

                    break;
                case "OPL.R01":
                    schema = "OPL.R01.xsd";
                    messageType = typeof(OPLR01Message);
                    rootName = "OPL.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToFullOperatorList(messageObject, ref errorNote);
                    }

                    break;
                case "OPL.R02":
                    schema = "OPL.R02.xsd";
                    messageType = typeof(OPLR02Message);
                    rootName = "OPL.R02";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToIncrementalOperatorList(messageObject, ref errorNote);
                    }

                    break;
                case "PTL.R01":
                    schema = "PTL.R01.xsd";
                    messageType = typeof(PTLR01Message);
                    rootName = "PTL.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    // The object is passed on even when it is null. The "as" cast in
                    // XmlToFullPatientList then yields null, so the result is still null.
                    return XmlToFullPatientList(messageObject, ref errorNote);
                case "PTL.R02":
                    schema = "PTL.R02.xsd";
                    messageType = typeof(PTLR02Message);
                    rootName = "PTL.R02";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToIncrementalPatientList(messageObject, ref errorNote);
                    }

                    break;
                case "RGL.R01":
                    schema = "RGL.R01.xsd";
                    messageType = typeof(RGLR01Message);
                    rootName = "RGL.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    // Same pass-through as the full patient list. A null object gives a null
                    // reagent list.
                    return XmlToFullReagentList(messageObject, ref errorNote);
                case "DFE.R01":
                    schema = "DFE.R01.xsd";
                    messageType = typeof(DFER01Message);
                    rootName = "DFE.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToDataFormEntry(messageObject, ref errorNote);
                    }

                    break;
                case "DTV.R01":
                    schema = "DTV.R01.xsd";
                    messageType = typeof(DTVR01Message);
                    rootName = "DTV.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToDirective(messageObject, ref errorNote);
                    }

                    break;
                case "DTV.R02":
                    schema = "DTV.R02.xsd";
                    messageType = typeof(DTVR02Message);
                    rootName = "DTV.R02";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToDirectiveSetTime(messageObject, ref errorNote);
                    }

                    break;
                case "EVS.R01":
                    schema = "EVS.R01.xsd";
                    messageType = typeof(EVSR01Message);
                    rootName = "EVS.R01";

                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schema, messageType, rootName, dmLogger, ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        return XmlToDeviceEvents(messageObject, ref errorNote);
                    }

                    break;
                // An unknown root name is reported as minor data corruption and logged with the
                // raw XML.
                default:
                    errorDetailCode = DMLMessage.ErrorDetailCode.DataCorrupted_Minor;
                    errorNote = string.Format("Message, {0}, is not supported.", header.MessageType);
                    _LogError(dmLogger, header.MessageType, errorNote, xmlMessage);
                    break;
            }

            return null;
        }

        #endregion Parse Message

        #region Private Methods

        #region XML Helper

        /// <summary>
        /// Reads the message type and control id without any schema check. The reader from
        /// _CreateXmlReader is already on the first node, whose name becomes MessageType, for
        /// example "OBS.R01". The scan stops at the first element whose local name is
        /// "HDR.control_id"; if none exists, MessageID stays null.
        /// </summary>
        public static MessageHeaderDTO GetMessageHeader(string xmlMessage)
        {
            MessageHeaderDTO mhDTO = new MessageHeaderDTO();

            XmlReader xmlReader = _CreateXmlReader(xmlMessage);

            mhDTO.MessageType = xmlReader.Name;

            // LocalName ignores any namespace prefix, so a prefixed control-id element is found as
            // well.
            while (xmlReader.Read())
            {
                if (xmlReader.LocalName == "HDR.control_id")
                {
                    // Retrieve the value of the "V" attribute
                    string id = xmlReader.GetAttribute("V");
                    mhDTO.MessageID = id;
                    break;
                }
            }

            // Closing the reader here is required, because _CreateXmlReader hands ownership of the
            // reader to its caller.
            xmlReader.Close();

            return mhDTO;
        }

        /// <summary>
        /// Encodes the string as UTF-8 (GetBytes adds no byte order mark) and opens a reader that
        /// skips whitespace and comments. One Read moves the reader onto the first node, so the
        /// caller can read its name at once. The caller must close the reader.
        /// </summary>
        private static XmlReader _CreateXmlReader(string xmlMessage)
        {
            UTF8Encoding encoding = new UTF8Encoding(true);
            byte[] bytes = encoding.GetBytes(xmlMessage);
            MemoryStream memoryStream = new MemoryStream(bytes);

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreWhitespace = true;
            readerSettings.IgnoreComments = true;
            XmlReader xmlReader = XmlReader.Create(memoryStream, readerSettings);

            xmlReader.Read();

            return xmlReader;
        }

        /// <summary>
        /// UTF-8 without a byte order mark and with no XML declaration, so serialized text begins
        /// with the root element. That same shape is what lets GetMessageHeader take the first
        /// node's name as the message type.
        /// </summary>
        private static XmlWriter _CreateXmlWriter(MemoryStream memoryStream)
        {
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Encoding = new UTF8Encoding(false);
            writerSettings.OmitXmlDeclaration = true;
            XmlWriter xmlWriter = XmlWriter.Create(memoryStream, writerSettings);

            return xmlWriter;
        }

        /// <summary>
        /// Builds the common header: control id, creation time, the fixed version "POCT1" and, when
        /// messageType is non-empty, the message type code.
        /// </summary>
        private static HeaderItem _CreateMessageHeader(string messageID, string messageType)
        {
            HeaderItem header = new HeaderItem();

            header.ControlId.V = messageID;

            var currentLocalTime = DateTimeOffset.Now;
            // Rebuilding the value from its parts drops the milliseconds. With a zero fraction,
            // "FF" and its dot print nothing, so the header time ends like "14:03:07+02:00".
            var dateTimeWithOffset = new DateTimeOffset(currentLocalTime.Year, currentLocalTime.Month, currentLocalTime.Day, currentLocalTime.Hour, currentLocalTime.Minute, currentLocalTime.Second, currentLocalTime.Offset);

            header.CreationTime.V = dateTimeWithOffset.ToString(TSFormatString);
            header.VersionId.V = "POCT1";

            // With a null or empty type, the MessageType element is left out of the header.
            if (!string.IsNullOrEmpty(messageType))
            {
                header.MessageType = new HL7V3_CV();
                header.MessageType.V = messageType;
            }

            return header;
        }

        /// <summary>
        /// Validates and deserializes one message in a single pass. On success it returns the
        /// message object. Bad input sets DataCorrupted_Minor, builds a note that adds the failing
        /// element when it can be found, logs the note with the XML and then the stack trace, and
        /// returns null. Setup failures are marked DMLInternalError, logged and rethrown.
        /// </summary>
        private static object _DeserializeMessageWithSchema(string xmlMessage, string schema, Type messageType, string rootName, DMLogger dmLogger, ref string errorNote, ref DMLMessage.ErrorDetailCode errorDetailCode)
        {
            object messageObject = null;

            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                // GetManifestResourceStream returns null when no resource has that name. The
                // schema load on the next steps then throws, which lands in the outer catch.
                Stream stream = assembly.GetManifestResourceStream(SchemaResourceNamespace + schema);

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // A null target namespace lets the set take the namespace declared inside the
                // schema itself.
                readerSettings.Schemas.Add(null, new XmlTextReader(stream));
                // With schema validation and no ValidationEventHandler, validation errors are
                // thrown while reading. Warnings are reported but ignored when no handler is
                // attached.
                readerSettings.ValidationType = ValidationType.Schema;
                // Any DOCTYPE is skipped rather than processed or rejected.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                // AllowXmlAttributes lets xml:* attributes such as xml:lang pass validation
                // without being declared in the schema.
                readerSettings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.AllowXmlAttributes;
                readerSettings.IgnoreProcessingInstructions = true;
                readerSettings.IgnoreWhitespace = true;
                readerSettings.IgnoreComments = true;

                try
                {
                    UTF8Encoding encoding = new UTF8Encoding(true);
                    // Same UTF-8 round trip as _CreateXmlReader. The reader gets bytes, so it
                    // decides the encoding from the content.
                    MemoryStream memoryStream = new MemoryStream(encoding.GetBytes(xmlMessage));

                    XmlReader xmlReader = XmlReader.Create(memoryStream, readerSettings);


                    XmlSerializer serializer = null;
                    // The serializer comes from a shared cache keyed by message class rather than
                    // being built per call.
                    XMLSerializerMgr.Instance.Serializers.TryGetValue(messageType, out serializer);
                    // Deserialize reads through the validating reader, so schema errors surface as
                    // exceptions during deserialization. XmlSerializer wraps such failures in a
                    // message containing "(line, position)", which _ResolveErrorElement extracts.
                    messageObject = serializer.Deserialize(xmlReader);
                }
                catch (XmlSchemaException xmlSchemaException)
                {
                    // Bad input, not a program error: reported as minor data corruption with the
                    // failing element appended, and logged twice, first the note with the XML and
                    // then the stack trace.
                    errorDetailCode = DMLMessage.ErrorDetailCode.DataCorrupted_Minor;
                    errorNote = string.Format("{0} {1}", xmlSchemaException.Message, _ResolveErrorElement(xmlMessage, xmlSchemaException.Message));
                    _LogError(dmLogger, rootName, errorNote, xmlMessage);
                    _LogError(dmLogger, rootName, string.Format("{0} {1}", "Exception:", xmlSchemaException.StackTrace), string.Empty);
                }
                catch (Exception exception)
                {
                    // Any other failure while reading, including XmlSerializer's wrapped
                    // validation errors, is treated the same way as a schema exception.
                    errorDetailCode = DMLMessage.ErrorDetailCode.DataCorrupted_Minor;
                    errorNote = string.Format("{0} {1}", exception.Message, _ResolveErrorElement(xmlMessage, exception.Message));
                    _LogError(dmLogger, rootName, errorNote, xmlMessage);
                    _LogError(dmLogger, rootName, string.Format("{0} {1}", "Exception:", exception.StackTrace), string.Empty);
                }
            }
            catch (Exception exception)
            {
                // Failures outside the inner block, such as a missing or unreadable schema
                // resource, count as internal errors rather than bad input. They are logged
                // without the XML and thrown again to the caller.
                errorDetailCode = DMLMessage.ErrorDetailCode.DMLInternalError;
                errorNote = string.Format("{0} StackTrace:{1}", exception.Message, exception.StackTrace.ToString());
                _LogError(dmLogger, "Internal ", errorNote, string.Empty);
                throw exception;
            }

            return messageObject;
        }

        #endregion XML Helper

        #region Error 

        private static string _ResolveErrorElement(string xmlMessage, string errorMessage)
        {
            string result = string.Empty;

            int indexOfLeftParenthsis = errorMessage.IndexOf("(");
            int indexOfRightParenthsis = errorMessage.IndexOf(")");

            // Both parentheses must exist with the closing one after the opening one; otherwise no
            // position is parsed and "" is returned.
            if (indexOfLeftParenthsis >= 0 && indexOfRightParenthsis >= 0 && indexOfRightParenthsis > indexOfLeftParenthsis)
            {
                string strErrorPosition = errorMessage.Substring(indexOfLeftParenthsis + 1, indexOfRightParenthsis - indexOfLeftParenthsis - 1);
                string[] errorPosition = strErrorPosition.Split(',');

                // Convert.ToInt32 accepts surrounding whitespace, so the " 7" after the comma
                // parses as 7.
                int lineNumber = Convert.ToInt32(errorPosition[0]);
                // The reported column is 1-based, while Substring needs a 0-based index.
                int linePosition = Convert.ToInt32(errorPosition[1]) - 1;

                string line = string.Empty;
                int counter = 0;

                UTF8Encoding encoding = new UTF8Encoding(true);
                MemoryStream memoryStream = new MemoryStream(encoding.GetBytes(xmlMessage));
                StreamReader reader = new StreamReader(memoryStream);

                for (; counter < lineNumber; counter++)
                {
                    line = reader.ReadLine();
                }

                reader.Close();

                // If the line is missing or empty, no element text is built and "" is returned.
                if (!string.IsNullOrEmpty(line))
                {
                    string left = line.Substring(0, linePosition);
                    string right = line.Substring(linePosition);

                    // Searches for the nearest "<" before the position and the first ">" after it.
                    indexOfLeftParenthsis = left.LastIndexOf("<");
                    indexOfRightParenthsis = right.IndexOf(">");

                    string leftPart = string.Empty;
                    if (indexOfLeftParenthsis >= 0)
                    {
                        leftPart = left.Substring(indexOfLeftParenthsis);
                    }

                    string rightPart = string.Empty;
                    if (indexOfRightParenthsis >= 0)
                    {
                        rightPart = right.Substring(0, indexOfRightParenthsis + 1);
                    }
                    else
                    {
                        // Without a ">" the rest of the line is used, so an element cut off at
                        // line end is still shown.
                        rightPart = right;
                    }

                    result = "Error Element: " + leftPart + rightPart;
                }
            }

            return result;
        }

        /// <summary>
        /// Writes an error line with the message type as the logger's second argument. Nothing is
        /// logged when no logger is given. In verbose mode the raw XML is added after a CRLF, but
        /// only when XML text was passed; stack-trace calls pass "" and never include it.
        /// </summary>
        private static void _LogError(DMLogger dmLogger, string messageType, string errorMessage, string xmlMessage)
        { 
            if (dmLogger != null)
            {
                string message = errorMessage;
                if (dmLogger.ConfigDTO.Verbose && !string.IsNullOrEmpty(xmlMessage))
                {
                    message = message + "\r\n" + xmlMessage;
                }

                dmLogger.LogError("Error    " + message, messageType, null);
            }
        }
        #endregion Error

        #region Translation Related Methods
        /// <summary>
        /// Converts an HL7 timestamp to DateTimeOffset. A null element, any null flavor, an empty
        /// value or a FormatException all give null, so callers can treat "absent" and "unreadable"
        /// alike. A value such as "...T14:03:07+02:00" keeps its +02:00 offset;
        /// DateTimeOffset.Parse gives a value without an offset the local offset.
        /// </summary>
        private static DateTimeOffset? _ConvertDateTimeStringToObject(HL7V3_TS timeStamp)
        {
            DateTimeOffset? result = null;

            if (timeStamp != null && string.IsNullOrEmpty(timeStamp.NULL) && !string.IsNullOrEmpty(timeStamp.V))
            {
                try
                {
                    result = DateTimeOffset.Parse(timeStamp.V);
                }
                catch (FormatException)
                {
                    result = null;
                }
            }

            return result;
        }
        #endregion

        #region Translate POCT1 Message Class to Native DTO Class

        /// <summary>
        /// Turns observation items into test item DTOs of the same count and order, or returns null
        /// for a null or empty list. Values are unescaped, limits are turned into strings, missing
        /// optional parts become "" or null, and internal QC letters become ValidationCode.
        /// </summary>
        private static TestItemInputDTO[] _TranslateObservationItemsToDTO(List<ObservationItem> observationItems)
        {
            TestItemInputDTO[] testItems = null;

            if (observationItems != null && observationItems.Count > 0)
            {
                testItems = new TestItemInputDTO[observationItems.Count];

                // The index starts at -1 and is incremented at the top of each pass, so the first
                // item fills slot 0.
                int index = -1;
                foreach (ObservationItem observation in observationItems)
                {
                    index++;
                    // Each item always gets a note list, empty when there are no notes, unlike the
                    // message-level notes helper, which returns null.
                    List<string> itemNotes = new List<string>();
                    if (observation.Notes != null && observation.Notes.Count > 0)
                    {
                        foreach (NoteItem tempNoteItem in observation.Notes)
                        {
                            itemNotes.Add(tempNoteItem.Text.V);
                        }
                    }

                    // Reverses _ReformatStringToXmlReferenceString. A missing or null-flavored
                    // value becomes "".
                    string value = _ReformatXmlReferenceStringToString(observation.Value);

                    // Limits are floats turned back into text, so 7.35f becomes "7.35" and an
                    // absent interval gives "". The constructor arguments run name, description,
                    // value, unit, normal, critical and instrument low/high, interpretation,
                    // status, method, notes, then a fixed true.
                    testItems[index] = new TestItemInputDTO(observation.ObservationId.V, observation.TorrelixDescription != null ? observation.TorrelixDescription.V : string.Empty, value, observation.Value.U ?? string.Empty, observation.NormalLowHighLimit != null ? observation.NormalLowHighLimit.LowerLimit.ToString() : string.Empty, observation.NormalLowHighLimit != null ? observation.NormalLowHighLimit.UpperLimit.ToString() : string.Empty, observation.CriticalLowHighLimit != null ? observation.CriticalLowHighLimit.LowerLimit.ToString() : string.Empty, observation.CriticalLowHighLimit != null ? observation.CriticalLowHighLimit.UpperLimit.ToString() : string.Empty, observation.TorrelixInstLowHighLimit != null ? observation.TorrelixInstLowHighLimit.LowerLimit.ToString() : string.Empty, observation.TorrelixInstLowHighLimit != null ? observation.TorrelixInstLowHighLimit.UpperLimit.ToString() : string.Empty, observation.InterpretationCode != null ? observation.InterpretationCode.V : string.Empty, observation.StatusCode != null ? observation.StatusCode.V : string.Empty, observation.MethodCode.V, itemNotes, true)
                    {
                        NormalLowIndicator = observation.NormalLowHighLimit != null ? observation.NormalLowHighLimit.LowerLimitIndicator : null,
                        NormalHighIndicator = observation.NormalLowHighLimit != null ? observation.NormalLowHighLimit.UpperLimitIndicator : null,
                        CriticalLowIndicator = observation.CriticalLowHighLimit != null ? observation.CriticalLowHighLimit.LowerLimitIndicator : null,
                        CriticalHighIndicator = observation.CriticalLowHighLimit != null ? observation.CriticalLowHighLimit.UpperLimitIndicator : null,
                        MsrLowIndicator = observation.TorrelixInstLowHighLimit != null ? observation.TorrelixInstLowHighLimit.LowerLimitIndicator : null,
                        MsrHighIndicator = observation.TorrelixInstLowHighLimit != null ? observation.TorrelixInstLowHighLimit.UpperLimitIndicator : null,
                    };

                    // Each internal QC level starts as NotChecked and is overwritten only when its
                    // element exists: "P" gives Pass, "F" gives Fail, and anything else, including
                    // the writer's "X", stays NotChecked.
                    testItems[index].InternalSimL1Result = ValidationCode.NotChecked;
                    if (observation.TorrelixIntQcL1 != null)
                    {
                        if (observation.TorrelixIntQcL1.V == "P")
                        {
                            testItems[index].InternalSimL1Result = ValidationCode.Pass;
                        }
                        else if (observation.TorrelixIntQcL1.V == "F")
                        {
                            testItems[index].InternalSimL1Result = ValidationCode.Fail;
                        }
                        else
                        {
                            testItems[index].InternalSimL1Result = ValidationCode.NotChecked;
                        }
                    }

                    testItems[index].InternalSimL2Result = ValidationCode.NotChecked;
                    if (observation.TorrelixIntQcL2 != null)
                    {
                        if (observation.TorrelixIntQcL2.V == "P")
                        {
                            testItems[index].InternalSimL2Result = ValidationCode.Pass;
                        }
                        else if (observation.TorrelixIntQcL2.V == "F")
                        {
                            testItems[index].InternalSimL2Result = ValidationCode.Fail;
                        }
                        else
                        {
                            testItems[index].InternalSimL2Result = ValidationCode.NotChecked;
                        }
                    }

                    testItems[index].InternalSimL3Result = ValidationCode.NotChecked;
                    if (observation.TorrelixIntQcL3 != null)
                    {
                        if (observation.TorrelixIntQcL3.V == "P")
                        {
                            testItems[index].InternalSimL3Result = ValidationCode.Pass;
                        }
                        else if (observation.TorrelixIntQcL3.V == "F")
                        {
                            testItems[index].InternalSimL3Result = ValidationCode.Fail;
                        }
                        else
                        {
                            testItems[index].InternalSimL3Result = ValidationCode.NotChecked;
                        }
                    }
                }
            }

            return testItems;
        }

        /// <summary>
        /// Turns internal simulator channel items into DTOs, or returns null for a null or empty
        /// list. Channel, config and outcome are read directly; every other field becomes "" when
        /// its element is missing.
        /// </summary>
        private static List<InternalSIMInputDTO> _TranslateInternalSimulatorChannelItemsToDTOs(List<InternalSimulatorChannelItem> internalSimulatorChannels)
        {
            List<InternalSIMInputDTO> internalSims = null;

            if (internalSimulatorChannels != null && internalSimulatorChannels.Count > 0)
            {
                internalSims = new List<InternalSIMInputDTO>();

                foreach (InternalSimulatorChannelItem simulator in internalSimulatorChannels)
                {
                    InternalSIMInputDTO oneInternalSim = new InternalSIMInputDTO(simulator.TorrelixChannel.V, simulator.TorrelixConfig.V, simulator.TorrelixChanOutcome.V, simulator.TorrelixChanUnits != null ? simulator.TorrelixChanUnits.V : string.Empty, simulator.TorrelixChanL1 != null ? simulator.TorrelixChanL1.V : string.Empty, simulator.TorrelixChanL1Outcome != null ? simulator.TorrelixChanL1Outcome.V : string.Empty, simulator.TorrelixChanL2 != null ? simulator.TorrelixChanL2.V : string.Empty, simulator.TorrelixChanL2Outcome != null ? simulator.TorrelixChanL2Outcome.V : string.Empty, simulator.TorrelixChanL3 != null ? simulator.TorrelixChanL3.V : string.Empty, simulator.TorrelixChanL3Outcome != null ? simulator.TorrelixChanL3Outcome.V : string.Empty, simulator.TorrelixAnalytes != null ? simulator.TorrelixAnalytes.V : string.Empty);

                    internalSims.Add(oneInternalSim);
                }
            }

            return internalSims;
        }

        /// <summary>
        /// Translates an observation operator, returning null when none is present. The validation
        /// result is passed as an enum name string, "Pass", "Fail" or "NotChecked", rather than as
        /// a ValidationCode. The entry method is passed as its raw code, or null when missing.
        /// </summary>
        private static OperatorInputDTO _TranslateOperatorItemToDTO(OperatorItem operatorItem)
        {
            OperatorInputDTO operatorInput = null;

            if (operatorItem != null)
            {
                string operatorValidated = ValidationCode.NotChecked.ToString();
                if (operatorItem.TorrelixValidationCode != null)
                {
                    if (operatorItem.TorrelixValidationCode.V == "P")
                    {
                        operatorValidated = ValidationCode.Pass.ToString();
                    }
                    else if (operatorItem.TorrelixValidationCode.V == "F")
                    {
                        operatorValidated = ValidationCode.Fail.ToString();
                    }
                }

                operatorInput = new OperatorInputDTO(operatorItem.Name != null && operatorItem.Name.GIV != null ? operatorItem.Name.GIV.V : string.Empty, operatorItem.Name != null && operatorItem.Name.MID != null ? operatorItem.Name.MID.V : string.Empty, operatorItem.Name != null && operatorItem.Name.FAM != null ? operatorItem.Name.FAM.V : string.Empty, operatorItem.OperatorId.V, operatorValidated, operatorItem.TorrelixOperatorIDEntryMethod != null ? operatorItem.TorrelixOperatorIDEntryMethod.V : null);
            }

            return operatorInput;
        }

        /// <summary>
        /// Rebuilds a reagent DTO from a reagent item. Name and lot number are required; the expiry
        /// dates go through _ConvertDateTimeStringToObject, so the writer's null-flavored expiry
        /// comes back as null. Validation letters follow the usual P/F/other mapping.
        /// </summary>
        private static ReagentInputDTO _TranslateReagentItemToDTO(ReagentItem reagentItem)
        {
            ReagentInputDTO reagent = new ReagentInputDTO(reagentItem.Name.V, reagentItem.LotNumber.V) { ExpiryDate = _ConvertDateTimeStringToObject(reagentItem.ExpirationDate) };

            if (reagentItem.TorrelixManufactureId != null)
            {
                reagent.TorrelixManufactureID = reagentItem.TorrelixManufactureId.V;
            }

            if (reagentItem.TorrelixProductId != null)
            {
                reagent.TorrelixProductID = reagentItem.TorrelixProductId.V;
            }

            if (reagentItem.TorrelixExpirationDate != null)
            {
                reagent.TorrelixCustExpiryDate = _ConvertDateTimeStringToObject(reagentItem.TorrelixExpirationDate);
            }

            reagent.TORRELIXValidationCode = ValidationCode.NotChecked;
            if (reagentItem.TorrelixValidationCode != null)
            {
                if (reagentItem.TorrelixValidationCode.V == "P")
                {
                    reagent.TORRELIXValidationCode = ValidationCode.Pass;
                }
                else if (reagentItem.TorrelixValidationCode.V == "F")
                {
                    reagent.TORRELIXValidationCode = ValidationCode.Fail;
                }
                else
                {
                    reagent.TORRELIXValidationCode = ValidationCode.NotChecked;
                }
            }

            if (reagentItem.TorrelixFluidCode != null)
            {
                reagent.TorrelixFluidCode = reagentItem.TorrelixFluidCode.V;
            }

            if (reagentItem.TorrelixSensorCode != null)
            {
                reagent.TorrelixSensorCode = reagentItem.TorrelixSensorCode.V;
            }

            return reagent;
        }

        /// <summary>
        /// Returns null when no environment element exists. Otherwise all eight values are read
        /// straight from their elements.
        /// </summary>
        private static EnvInputDTO _TranslateEnvironmentItemToDTO(EnvironmentItem environmentItem)
        {
            EnvInputDTO environment = null;

            if (environmentItem != null)
            {
                environment = new EnvInputDTO(environmentItem.Temperature.V, environmentItem.Pressure.V, environmentItem.Battery.V, environmentItem.CLEW.V, environmentItem.PrefName.V, environmentItem.PrefGuid.V, environmentItem.MMAppName.V, environmentItem.CoreSoftwareName.V);
            }

            return environment;
        }

        /// <summary>
        /// Returns null for a null or empty list. Each missing field becomes "", and Chartable is
        /// true only for exactly "Y".
        /// </summary>
        private static List<ResultNoteInputDTO> _TranslateResultNoteItemsToDTOs(List<ResultNoteItem> resultNoteItems)
        {
            List<ResultNoteInputDTO> resultNotes = null;

            if (resultNoteItems != null && resultNoteItems.Count > 0)
            {
                resultNotes = new List<ResultNoteInputDTO>();
                foreach (ResultNoteItem resultNote in resultNoteItems)
                {
                    ResultNoteInputDTO resultNoteTranslated = new ResultNoteInputDTO(resultNote.Id != null ? resultNote.Id.V : string.Empty, resultNote.Prompt != null ? resultNote.Prompt.V : string.Empty, resultNote.Content != null ? resultNote.Content.V : string.Empty, resultNote.Chartable != null ? (resultNote.Chartable.V == "Y") : false, resultNote.Entry != null ? resultNote.Entry.V : string.Empty);

                    resultNotes.Add(resultNoteTranslated);
                }
            }

            return resultNotes;
        }

        /// <summary>
        /// Returns null for a null or empty list, so callers see null rather than an empty list.
        /// </summary>
        private static List<string> _TranslateNoteItemsToDTOs(List<NoteItem> noteItems)
        {
            List<string> notes = null;

            if (noteItems != null && noteItems.Count > 0)
            {
                notes = new List<string>();
                foreach (NoteItem noteItem in noteItems)
                {
                    notes.Add(noteItem.Text.V);
                }
            }

            return notes;
        }
        #endregion Translate POCT1 Message Class to Native DTO Class

        #region Translate Native DTO Class to POCT1 Message Class

        /// <summary>
        /// Builds an observation item for each test item, in order. The array must not be null,
        /// because it is enumerated directly. Values are escaped, limits are parsed into float
        /// intervals, internal QC results become "P", "F" or "X", and notes are added when present.
        /// </summary>
        private static List<ObservationItem> _TranslateTestItemInputDTOsToObservationItems(TestItemInputDTO[] testItems)
        {
            List<ObservationItem> observationList = new List<ObservationItem>();
            foreach (TestItemInputDTO item in testItems)
            {
                // The observation id also carries a fixed code in its SN field. The method code is
                // always written.
                ObservationItem observation = new ObservationItem() { ObservationId = { V = item.Name, SN="ABT"}, MethodCode = { V = item.Method } };

                string valueString = _ReformatStringToXmlReferenceString(item.Value);
                // An empty value after escaping is sent with the "UNK" null flavor and no unit.
                // The reader turns that back into "".
                observation.Value = string.IsNullOrEmpty(valueString) ? new HL7V3_PQ() { NULL = "UNK" } : new HL7V3_PQ() { V = valueString, U = item.Unit };

                if (!string.IsNullOrEmpty(item.StatusCode))
                {
                    observation.StatusCode = new HL7V3_CS() { V = item.StatusCode };
                }

                if (!string.IsNullOrEmpty(item.Interpretation))
                {
                    observation.InterpretationCode = new HL7V3_CS() { V = item.Interpretation };
                }

                // A bound creates the interval if it does not exist yet, so either bound may be
                // sent alone. For example, NormalLow "7.35" and NormalHigh "7.45" give one
                // interval with LowerLimit 7.35 and UpperLimit 7.45. A non-numeric string throws
                // from Double.Parse.
                if (!string.IsNullOrEmpty(item.NormalLow))
                {
                    observation.NormalLowHighLimit = new HL7V3_IVLPQ() { LowerLimit = (float)Double.Parse(item.NormalLow) };
                }

                if (!string.IsNullOrEmpty(item.NormalHigh))
                {
                    if (observation.NormalLowHighLimit == null)
                    {
                        observation.NormalLowHighLimit = new HL7V3_IVLPQ();
                    }

                    observation.NormalLowHighLimit.UpperLimit = (float)Double.Parse(item.NormalHigh);
                }

                // Critical limits follow the same interval rules as the normal limits above.
                if (!string.IsNullOrEmpty(item.CriticallLow))
                {
                    observation.CriticalLowHighLimit = new HL7V3_IVLPQ() { LowerLimit = (float)Double.Parse(item.CriticallLow) };
                }

                if (!string.IsNullOrEmpty(item.CriticalHigh))
                {
                    if (observation.CriticalLowHighLimit == null)
                    {
                        observation.CriticalLowHighLimit = new HL7V3_IVLPQ();
                    }

                    observation.CriticalLowHighLimit.UpperLimit = (float)Double.Parse(item.CriticalHigh);
                }

                if (!string.IsNullOrEmpty(item.DisplayName))
                {
                    observation.TorrelixDescription = new HL7V3_ST() { V = item.DisplayName };
                }

                // Instrument (measurement) limits use the same pattern again in their own interval
                // element.
                if (!string.IsNullOrEmpty(item.MsrlLow))
                {
                    observation.TorrelixInstLowHighLimit = new HL7V3_IVLPQ() { LowerLimit = (float)Double.Parse(item.MsrlLow) };
                }

                if (!string.IsNullOrEmpty(item.MsrHigh))
                {
                    if (observation.TorrelixInstLowHighLimit == null)
                    {
                        observation.TorrelixInstLowHighLimit = new HL7V3_IVLPQ();
                    }

                    observation.TorrelixInstLowHighLimit.UpperLimit = (float)Double.Parse(item.MsrHigh);
                }

                // All three internal QC levels are always written. Pass gives "P", Fail gives "F",
                // and anything else gives "X".
                string internalSimL1Code = "X";

                if (item.InternalSimL1Result == ValidationCode.Pass)
                {
                    internalSimL1Code = "P";
                }
                else if (item.InternalSimL1Result == ValidationCode.Fail)
                {
                    internalSimL1Code = "F";
                }

                observation.TorrelixIntQcL1 = new HL7V3_CS() { V = internalSimL1Code };

                string internalSimL2Code = "X";

                if (item.InternalSimL2Result == ValidationCode.Pass)
                {
                    internalSimL2Code = "P";
                }
                else if (item.InternalSimL2Result == ValidationCode.Fail)
                {
                    internalSimL2Code = "F";
                }
            
                observation.TorrelixIntQcL2 = new HL7V3_CS() { V = internalSimL2Code };

                string internalSimL3Code = "X";

                if (item.InternalSimL3Result == ValidationCode.Pass)
                {
                    internalSimL3Code = "P";
                }
                else if (item.InternalSimL3Result == ValidationCode.Fail)
                {
                    internalSimL3Code = "F";
                }

                observation.TorrelixIntQcL3 = new HL7V3_CS() { V = internalSimL3Code };

                // Item notes are written only when present. Each string becomes one NoteItem.
                if (item.Notes != null && item.Notes.Count > 0)
                {
                    observation.Notes = new List<NoteItem>();
                    foreach (string noteString in item.Notes)
                    {
                        NoteItem noteItem = new NoteItem() { Text = { V = noteString } };
                        observation.Notes.Add(noteItem);
                    }
                }

                observationList.Add(observation);
            }

            return observationList;
        }

        /// <summary>
        /// Builds simulator channel items from DTOs, in order. The list must not be null. Channel,
        /// config and outcome are always written, and the other fields only when non-empty, which
        /// matches the reader's "" defaults.
        /// </summary>
        private static List<InternalSimulatorChannelItem> _TranslateInternalSimInputDTOsToInternalSimulatorChannelItems(List<InternalSIMInputDTO> internalSimulators)
        {
            List<InternalSimulatorChannelItem> internalSimulatorChannels = new List<InternalSimulatorChannelItem>();
            foreach (InternalSIMInputDTO internalSim in internalSimulators)
            {
                InternalSimulatorChannelItem simulatorChannel = new InternalSimulatorChannelItem() { TorrelixChannel = { V = internalSim.Channel }, TorrelixConfig = { V = internalSim.Config }, TorrelixChanOutcome = { V = internalSim.ChanOutcome } };

                if (!string.IsNullOrEmpty(internalSim.ChanUnits))
                {
                    simulatorChannel.TorrelixChanUnits = new HL7V3_ST() { V = internalSim.ChanUnits };
                }

                if (!string.IsNullOrEmpty(internalSim.ChanL1))
                {
                    simulatorChannel.TorrelixChanL1 = new HL7V3_ST() { V = internalSim.ChanL1 };
                }

                if (!string.IsNullOrEmpty(internalSim.ChanL1OutCome))
                {
                    simulatorChannel.TorrelixChanL1Outcome = new HL7V3_CS() { V = internalSim.ChanL1OutCome };
                }

                if (!string.IsNullOrEmpty(internalSim.ChanL2))
                {
                    simulatorChannel.TorrelixChanL2 = new HL7V3_ST() { V = internalSim.ChanL2 };
                }

                if (!string.IsNullOrEmpty(internalSim.ChhanL2OutCome))
                {
                    simulatorChannel.TorrelixChanL2Outcome = new HL7V3_CS() { V = internalSim.ChhanL2OutCome };
                }

                if (!string.IsNullOrEmpty(internalSim.ChanL3))
                {
                    simulatorChannel.TorrelixChanL3 = new HL7V3_ST() { V = internalSim.ChanL3 };
                }

                if (!string.IsNullOrEmpty(internalSim.ChanL3OutCome))
                {
                    simulatorChannel.TorrelixChanL3Outcome = new HL7V3_CS() { V = internalSim.ChanL3OutCome };
                }

                if (!string.IsNullOrEmpty(internalSim.Analytes))
                {
                    simulatorChannel.TorrelixAnalytes = new HL7V3_ST() { V = internalSim.Analytes };
                }

                internalSimulatorChannels.Add(simulatorChannel);
            }

            return internalSimulatorChannels;
        }

        /// <summary>
        /// Used for the operator in observation messages. It writes the name parts, entry method
        /// and validation code, but no access control. List and DFE messages use
        /// _TranslateOperatorInputDTOToPOCT1MessageOperatorItem instead.
        /// </summary>
        private static OperatorItem _TranslateOperatorInputDTOToOperatorItem(OperatorInputDTO operatorDTO)
        {
            OperatorItem operatorItem = new OperatorItem() { OperatorId = { V = operatorDTO.OperatorID } };

            if (!string.IsNullOrEmpty(operatorDTO.FirstName))
            {
                operatorItem.Name = new HL7V3_PN() { GIV = new HL7V3_PN.GivenName() { V = operatorDTO.FirstName } };
            }

            if (!string.IsNullOrEmpty(operatorDTO.MiddleInitial))
            {
                if (operatorItem.Name == null)
                {
                    operatorItem.Name = new HL7V3_PN();
                }
                operatorItem.Name.MID = new HL7V3_PN.MiddleName() { V = operatorDTO.MiddleInitial };
            }

            if (!string.IsNullOrEmpty(operatorDTO.LastName))
            {
                if (operatorItem.Name == null)
                {
                    operatorItem.Name = new HL7V3_PN();
                }
                operatorItem.Name.FAM = new HL7V3_PN.FamilyName() { V = operatorDTO.LastName };
            }

            operatorItem.TorrelixOperatorIDEntryMethod = new HL7V3_CS() { V = operatorDTO.OperatorIDScanned ? "SCN" : "MAN" };

            // The validation result is written as a letter. _TranslateOperatorItemToDTO turns "X",
            // or any other letter, back into the name "NotChecked".
            string validationCode = "X";

            if (operatorDTO.OperatorIDValidated == ValidationCode.Pass)
            {
                validationCode = "P";
            }
            else if (operatorDTO.OperatorIDValidated == ValidationCode.Fail)
            {
                validationCode = "F";
            }

            operatorItem.TorrelixValidationCode = new HL7V3_CS() { V = validationCode };
            return operatorItem;
        }

        /// <summary>
        /// Builds a reagent item for an observation. A missing expiry date becomes the "NA" null
        /// flavor, which the reader turns back into null. Validation becomes "P", "F" or "X".
        /// Optional identifiers and codes are sent only when non-empty.
        /// </summary>
        private static ReagentItem _TranslateReagentInputDTOToReagentItem(ReagentInputDTO reagentDTO)
        {
            ReagentItem reagent = new ReagentItem() { Name = { V = reagentDTO.TypeName }, LotNumber = { V = reagentDTO.LotNum } };
            reagent.ExpirationDate = reagentDTO.ExpiryDate != null ? new HL7V3_TS() { V = ((DateTimeOffset)reagentDTO.ExpiryDate).ToString(TSFormatString) } : new HL7V3_TS() { NULL = "NA" };

            if (!string.IsNullOrEmpty(reagentDTO.TorrelixManufactureID))
            {
                reagent.TorrelixManufactureId = new HL7V3_CE() { V = reagentDTO.TorrelixManufactureID };
            }

            if (!string.IsNullOrEmpty(reagentDTO.TorrelixProductID))
            {
                reagent.TorrelixProductId = new HL7V3_CE() { V = reagentDTO.TorrelixProductID };
            }

            if (reagentDTO.TorrelixCustExpiryDate != null)
            {
                reagent.TorrelixExpirationDate = new HL7V3_TS() { V = ((DateTimeOffset)reagentDTO.TorrelixCustExpiryDate).ToString(TSFormatString) };
            }

            string validationCode = "X";

            if (reagentDTO.TORRELIXValidationCode == ValidationCode.Pass)
            {
                validationCode = "P";
            }
            else if (reagentDTO.TORRELIXValidationCode == ValidationCode.Fail)
            {
                validationCode = "F";
            }

            reagent.TorrelixValidationCode = new HL7V3_CS() { V = validationCode };

            if (!string.IsNullOrEmpty(reagentDTO.TorrelixFluidCode))
            {
                reagent.TorrelixFluidCode = new HL7V3_ST() { V = reagentDTO.TorrelixFluidCode };
            }

            if (!string.IsNullOrEmpty(reagentDTO.TorrelixSensorCode))
            {
                reagent.TorrelixSensorCode = new HL7V3_ST() { V = reagentDTO.TorrelixSensorCode };
            }

            return reagent;
        }

        /// <summary>
        /// Temperature, pressure, battery (from Voltage) and CLEW are always written. The four name
        /// fields are sent only when non-empty.
        /// </summary>
        private static EnvironmentItem _TranslateEnvInputDTOToEnvironmentItem(EnvInputDTO envInputDTO)
        {
            EnvironmentItem environment = new EnvironmentItem() { Temperature = { V = envInputDTO.Temperature }, Pressure = { V = envInputDTO.Pressure }, Battery = { V = envInputDTO.Voltage }, CLEW = { V = envInputDTO.CLEW_Name } };

            if (!string.IsNullOrEmpty(envInputDTO.PrefName))
            {
                environment.PrefName = new HL7V3_ST() { V = envInputDTO.PrefName };
            }

            if (!string.IsNullOrEmpty(envInputDTO.PrefGuid))
            {
                environment.PrefGuid = new HL7V3_ST() { V = envInputDTO.PrefGuid };
            }

            if (!string.IsNullOrEmpty(envInputDTO.mmAppName))
            {
                environment.MMAppName = new HL7V3_ST() { V = envInputDTO.mmAppName };
            }

            if (!string.IsNullOrEmpty(envInputDTO.CoreSftName))
            {
                environment.CoreSoftwareName = new HL7V3_ST() { V = envInputDTO.CoreSftName };
            }

            return environment;
        }

        /// <summary>
        /// Builds one result note item per DTO, in order; the list must not be null. Chartable is
        /// always written as "Y" or "N", and the other fields only when non-empty.
        /// </summary>
        private static List<ResultNoteItem> _TranslateResultNoteInputDTOsToResultNoteItems(List<ResultNoteInputDTO> resultNoteInputDTOs)
        {
            List<ResultNoteItem> resultNotes = new List<ResultNoteItem>();
            foreach (ResultNoteInputDTO dtoNote in resultNoteInputDTOs)
            {
                ResultNoteItem resultNote = new ResultNoteItem();

                if (!string.IsNullOrEmpty(dtoNote.InputLabel))
                {
                    resultNote.Prompt = new HL7V3_ST() { V = dtoNote.InputLabel };
                }

                if (!string.IsNullOrEmpty(dtoNote.InputValue))
                {
                    resultNote.Content = new HL7V3_ST() { V = dtoNote.InputValue };
                }

                if (!string.IsNullOrEmpty(dtoNote.TorrelixID))
                {
                    resultNote.Id = new HL7V3_CV() { V = dtoNote.TorrelixID };
                }

                resultNote.Chartable = new HL7V3_CS() { V = dtoNote.Chartable ? "Y" : "N" };

                if (!string.IsNullOrEmpty(dtoNote.InputPhase))
                {
                    resultNote.Entry = new HL7V3_CS() { V = dtoNote.InputPhase };
                }

                resultNotes.Add(resultNote);
            }

            return resultNotes;
        }

        /// <summary>
        /// Each string becomes one NoteItem, keeping its order; the list must not be null.
        /// </summary>
        private static List<NoteItem> _TranslateNotesToNoteItems(List<string> notes)
        {
            List<NoteItem> noteItems = new List<NoteItem>();
            foreach (string note in notes)
            {
                NoteItem noteItem = new NoteItem() { Text = { V = note } };

                noteItems.Add(noteItem);
            }

            return noteItems;
        }
        #endregion Translate Native DTO Class to POCT1 Message Class

        #region Escape Sequence Translation
        /// <summary>
        /// Escapes the five XML special characters. An example: "a&lt;b &amp; c" first becomes
        /// "a&lt;b &amp;amp; c" and then "a&amp;lt;b &amp;amp; c". Null or empty input returns "".
        /// </summary>
        private static string _ReformatStringToXmlReferenceString(string valueString)
        {
            string xmlNodeText = string.Empty;
            
            if (!string.IsNullOrEmpty(valueString))
            {
                xmlNodeText = valueString;

                // "&" must be replaced first. Otherwise the "&" inside the entities added on the
                // next lines would be encoded a second time, turning "<" into "&amp;lt;" inside
                // this layer.
                xmlNodeText = xmlNodeText.Replace("&", "&amp;");
                xmlNodeText = xmlNodeText.Replace("'", "&apos;");
                xmlNodeText = xmlNodeText.Replace("\"", "&quot;");
                xmlNodeText = xmlNodeText.Replace("<", "&lt;");
                xmlNodeText = xmlNodeText.Replace(">", "&gt;");
            }

            return xmlNodeText;
        }

        /// <summary>
        /// Reverses the escaping, but only for a present, non-null-flavored, non-empty value;
        /// otherwise it returns "". For example, "a&amp;lt;b &amp;amp; c" becomes "a&lt;b &amp; c".
        /// </summary>
        private static string _ReformatXmlReferenceStringToString(HL7V3_PQ valueElement)
        {
            string outputString = string.Empty;

            if (valueElement != null && string.IsNullOrEmpty(valueElement.NULL) && !string.IsNullOrEmpty(valueElement.V))
            {
                outputString = valueElement.V;

                // "&lt;" and "&gt;" are decoded before "&amp;". This way a literal "&amp;lt;"
                // comes out as "&lt;" and is not collapsed all the way to "<".
                outputString = outputString.Replace("&lt;", "<");
                outputString = outputString.Replace("&gt;", ">");
                outputString = outputString.Replace("&amp;", "&");
                outputString = outputString.Replace("&apos;", "'");
                outputString = outputString.Replace("&quot;", "\"");
            }

            return outputString;
        }
        #endregion

        #endregion Private Methods

        #region Operator
        /// <summary>
        /// Serializes a full operator list (OPL.R01). Operators are added only when ActionMode is
        /// Full; any other mode yields a message with a header and no operators. Each operator is
        /// written with its access control block.
        /// </summary>
        public static string FullOperatorListToXml(string messageID, OperatorDownloadOutputDTO operatorGroupList)
        {
            OPLR01Message opr01Message = new OPLR01Message() { Header = _CreateMessageHeader(messageID, "OPL.R01") };

            OperatorItem opl01Operator = null;
            if (operatorGroupList.ActionMode == DownloadMode.Full)
            {
                foreach (OperatorInputDTO operatorDTO in operatorGroupList.InsertList)
                {
                    opl01Operator = _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(operatorDTO);
                    opr01Message.Operators.Add(opl01Operator);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(OPLR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, opr01Message, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Rebuilds a full operator list. The resulting DTO always uses DownloadMode.Full and gets
        /// 0 as its first constructor argument.
        /// </summary>
        public static OperatorDownloadOutputDTO XmlToFullOperatorList(object messageObject, ref string errorNote)
        {
            OperatorDownloadOutputDTO operatorsDTO = null;

            OPLR01Message opr01Message = messageObject as OPLR01Message;
            if (opr01Message != null)
            {
                try
                {
                    List<OperatorInputDTO> operatorList = new List<OperatorInputDTO>();
                    foreach (OperatorItem operatorItem in opr01Message.Operators)
                    {
                        OperatorInputDTO operatorDTO = _TranslatePOCT1MessageOperatorItemToDTO(operatorItem);
                        operatorList.Add(operatorDTO);
                    }

                    operatorsDTO = new OperatorDownloadOutputDTO(0, DownloadMode.Full, operatorList);
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    operatorsDTO = null;
                }
            }

            return operatorsDTO;
        }

        /// <summary>
        /// Serializes an incremental operator list (OPL.R02). When ActionMode is Incremental, an
        /// insert action "I" is followed by a delete action "D", each only for a non-empty list.
        /// Other modes produce a message with no actions.
        /// </summary>
        public static string IncrementalOperatorListToXml(string messageID, OperatorDownloadOutputDTO operatorGroupList)
        {
            OPLR02Message opr02Message = new OPLR02Message() { Header = _CreateMessageHeader(messageID, "OPL.R02") };

            if (operatorGroupList.ActionMode == DownloadMode.Incremental)
            {
                if (operatorGroupList.InsertList != null && operatorGroupList.InsertList.Count > 0)
                {
                    OperatorUpdateActionItem opr02OperatorInsertAction = new OperatorUpdateActionItem() { ActionCode = { V = "I" } };

                    OperatorItem opl02Operator = null;
                    foreach (OperatorInputDTO operatorDTO in operatorGroupList.InsertList)
                    {
                        opl02Operator = _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(operatorDTO);

                        opr02OperatorInsertAction.Operators.Add(opl02Operator);
                    }

                    opr02Message.Actions.Add(opr02OperatorInsertAction);
                }

                if (operatorGroupList.DeleteList != null && operatorGroupList.DeleteList.Count > 0)
                {
                    OperatorUpdateActionItem opr02OperatorDeleteAction = new OperatorUpdateActionItem() { ActionCode = { V = "D" } };

                    OperatorItem opl02Operator = null;
                    foreach (OperatorInputDTO operatorDTO in operatorGroupList.DeleteList)
                    {
                        opl02Operator = _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(operatorDTO);

                        opr02OperatorDeleteAction.Operators.Add(opl02Operator);
                    }

                    opr02Message.Actions.Add(opr02OperatorDeleteAction);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(OPLR02Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, opr02Message, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Rebuilds insert and delete lists from every action in message order. Action codes other
        /// than "I" and "D" are skipped, and both lists are always non-null.
        /// </summary>
        public static OperatorDownloadOutputDTO XmlToIncrementalOperatorList(object messageObject, ref string errorNote)
        {
            OperatorDownloadOutputDTO operatorsDTO = null;

            OPLR02Message opr02Message = messageObject as OPLR02Message;
            if (opr02Message != null)
            {
                try
                {
                    List<OperatorInputDTO> insertOperatorList = new List<OperatorInputDTO>();
                    List<OperatorInputDTO> deleteOperatorList = new List<OperatorInputDTO>();

                    foreach (OperatorUpdateActionItem operatorUpdateAction in opr02Message.Actions)
                    {
                        switch (operatorUpdateAction.ActionCode.V)
                        {
                            case "I":
                                foreach (OperatorItem operatorItem in operatorUpdateAction.Operators)
                                {
                                    OperatorInputDTO insertOperator = _TranslatePOCT1MessageOperatorItemToDTO(operatorItem);
                                    insertOperatorList.Add(insertOperator);
                                }
                                break;

                            case "D":
                                foreach (OperatorItem operatorItem in operatorUpdateAction.Operators)
                                {
                                    OperatorInputDTO deleteOperator = _TranslatePOCT1MessageOperatorItemToDTO(operatorItem);
                                    deleteOperatorList.Add(deleteOperator);
                                }
                                break;
                        }
                    }

                    operatorsDTO = new OperatorDownloadOutputDTO(0, DownloadMode.Incremental, insertOperatorList, deleteOperatorList);
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    operatorsDTO = null;
                }
            }

            return operatorsDTO;
        }

        /// <summary>
        /// Builds an operator item for list and DFE messages. GIV and FAM are set from first and
        /// last names, and Name.V holds them joined with a space: first "A" and last "B" give "A
        /// B", and only last "B" gives "B". The middle initial is not written. An access control
        /// block is always attached with a fixed method code, plus password, active and expiry
        /// dates, and permission when present.
        /// </summary>
        private static OperatorItem _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(OperatorInputDTO operatorDTO)
        {
            OperatorItem operatorItem = new OperatorItem() { OperatorId = { V = operatorDTO.OperatorID } };

            string strCombinedName = string.Empty;

            if (!string.IsNullOrEmpty(operatorDTO.FirstName))
            {
                operatorItem.Name = new HL7V3_PN() { GIV = new HL7V3_PN.GivenName() { V = operatorDTO.FirstName } };
                strCombinedName = operatorDTO.FirstName;
            }

            if (!string.IsNullOrEmpty(operatorDTO.LastName))
            {
                if (operatorItem.Name == null)
                {
                    operatorItem.Name = new HL7V3_PN();
                }
                operatorItem.Name.FAM = new HL7V3_PN.FamilyName() { V = operatorDTO.LastName };

                if (!string.IsNullOrEmpty(strCombinedName))
                {
                    strCombinedName = strCombinedName + " " + operatorDTO.LastName;
                }
                else
                {
                    strCombinedName = operatorDTO.LastName;
                }
            }

            // The combined name is stored only when at least one name part created the Name
            // element.
            if (operatorItem.Name != null)
            {
                operatorItem.Name.V = strCombinedName;
            }

            AccessControlItem accessControlItem = new AccessControlItem();
            accessControlItem.MethodCode.Add(new HL7V3_CV() { V = "i-STAT" });
            if (!string.IsNullOrEmpty(operatorDTO.Password))
            {
                accessControlItem.Password = new HL7V3_INTEXT() { V = operatorDTO.Password };
            }

            if (operatorDTO.ActiveDate != null)
            {
                accessControlItem.ActiveDate = new HL7V3_TS() { V = ((DateTimeOffset)operatorDTO.ActiveDate).ToString(TSFormatString) };
            }

            if (operatorDTO.ExpiryDate != null)
            {
                accessControlItem.ExpirationDate = new HL7V3_TS() { V = ((DateTimeOffset)operatorDTO.ExpiryDate).ToString(TSFormatString) };
            }

            if (!string.IsNullOrEmpty(operatorDTO.Permission))
            {
                accessControlItem.PermissionLevel = new HL7V3_CV() { V = operatorDTO.Permission };
            }

            operatorItem.AccessControl = accessControlItem;

            return operatorItem;
        }

        /// <summary>
        /// Reverses the list-style operator translation. AccessControl must be present, because its
        /// dates, permission and password are read from it. Validation and entry method are updated
        /// only when their elements exist, so otherwise the DTO's constructed values remain.
        /// </summary>
        private static OperatorInputDTO _TranslatePOCT1MessageOperatorItemToDTO(OperatorItem operatorItem)
        {
            string operatorID = operatorItem.OperatorId.V;
            string firstName = operatorItem.Name != null && operatorItem.Name.GIV != null ? operatorItem.Name.GIV.V : string.Empty;
            string middleInitial = operatorItem.Name != null && operatorItem.Name.MID != null ? operatorItem.Name.MID.V : string.Empty;
            string lastName = operatorItem.Name != null && operatorItem.Name.FAM != null ? operatorItem.Name.FAM.V : string.Empty;

            // A missing date and an unparseable date both become null.
            DateTimeOffset? activeDate = operatorItem.AccessControl.ActiveDate == null ? (DateTimeOffset?)null : _ConvertDateTimeStringToObject(operatorItem.AccessControl.ActiveDate);
            DateTimeOffset? expiryDate = operatorItem.AccessControl.ExpirationDate == null ? (DateTimeOffset?)null : _ConvertDateTimeStringToObject(operatorItem.AccessControl.ExpirationDate);

            OperatorInputDTO operatorDTO = new OperatorInputDTO(operatorID, firstName, middleInitial, lastName, activeDate, expiryDate, operatorItem.AccessControl.PermissionLevel != null ? operatorItem.AccessControl.PermissionLevel.V : string.Empty, operatorItem.AccessControl.Password != null ? operatorItem.AccessControl.Password.V : string.Empty);

            if (operatorItem.TorrelixValidationCode != null)
            {
                if (operatorItem.TorrelixValidationCode.V == "F")
                {
                    operatorDTO.OperatorIDValidated = ValidationCode.Fail;
                }
                else if (operatorItem.TorrelixValidationCode.V == "P")
                {
                    operatorDTO.OperatorIDValidated = ValidationCode.Pass;
                }
                else
                {
                    operatorDTO.OperatorIDValidated = ValidationCode.NotChecked;
                }
            }

            if (operatorItem.TorrelixOperatorIDEntryMethod != null)
            {
                operatorDTO.OperatorIDScanned = (operatorItem.TorrelixOperatorIDEntryMethod.V == "SCN") ? true : false;
            }

            return operatorDTO;
        }

        #endregion

        #region Patient
        /// <summary>
        /// Serializes a full patient list (PTL.R01). Patients are added only when ActionMode is
        /// Full; other modes give an empty list.
        /// </summary>
        public static string FullPatientListToXml(string messageID, PatientDownloadOutputDTO patientGroupList)
        {
            PTLR01Message ptl01Message = new PTLR01Message() { Header = _CreateMessageHeader(messageID, "PTL.R01") };

            PatientItem ptl01Patient = null;
            if (patientGroupList.ActionMode == DownloadMode.Full)
            {
                foreach (PatientInputDTO patientDTO in patientGroupList.InsertList)
                {
                    ptl01Patient = _TranslatePatientInptDTOToPTLMessagePatientItem(patientDTO);
                    ptl01Message.Patients.Add(ptl01Patient);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(PTLR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, ptl01Message, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Rebuilds a full patient list as a Full-mode DTO, using 0 as the first constructor
        /// argument.
        /// </summary>
        public static PatientDownloadOutputDTO XmlToFullPatientList(object messageObject, ref string errorNote)
        {
            PatientDownloadOutputDTO patientsDTO = null;

            PTLR01Message ptl01Message = messageObject as PTLR01Message;
            if (ptl01Message != null)
            {
                try
                {
                    List<PatientInputDTO> patientList = new List<PatientInputDTO>();
                    foreach (PatientItem patientItem in ptl01Message.Patients)
                    {
                        PatientInputDTO patientDTO = TranslatePTLMessagePatientItemToDTO(patientItem);

                        patientList.Add(patientDTO);
                    }

                    patientsDTO = new PatientDownloadOutputDTO(0, DownloadMode.Full, patientList);
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    patientsDTO = null;
                }
            }

            return patientsDTO;
        }

        /// <summary>
        /// Serializes an incremental patient list (PTL.R02): an insert action "I", then a delete
        /// action "D", each only for a non-empty list and only in Incremental mode.
        /// </summary>
        public static string IncrementalPatientListToXml(string messageID, PatientDownloadOutputDTO patientGroupList)
        {
            PTLR02Message ptl02Message = new PTLR02Message() { Header = _CreateMessageHeader(messageID, "PTL.R02") };

            if (patientGroupList.ActionMode == DownloadMode.Incremental)
            {
                if (patientGroupList.InsertList != null && patientGroupList.InsertList.Count > 0)
                {
                    PatientUpdateActionItem ptl02PatientInsertAction = new PatientUpdateActionItem() { ActionCode = { V = "I" } };

                    PatientItem ptl02Patient = null;
                    foreach (PatientInputDTO patientDTO in patientGroupList.InsertList)
                    {
                        ptl02Patient = _TranslatePatientInptDTOToPTLMessagePatientItem(patientDTO);

                        ptl02PatientInsertAction.Patients.Add(ptl02Patient);
                    }

                    ptl02Message.Actions.Add(ptl02PatientInsertAction);
                }

                if (patientGroupList.DeleteList != null && patientGroupList.DeleteList.Count > 0)
                {
                    PatientUpdateActionItem ptl02PatientDeleteAction = new PatientUpdateActionItem() { ActionCode = { V = "D" } };

                    PatientItem ptl02Patient = null;
                    foreach (PatientInputDTO patientDTO in patientGroupList.DeleteList)
                    {
                        ptl02Patient = _TranslatePatientInptDTOToPTLMessagePatientItem(patientDTO);

                        ptl02PatientDeleteAction.Patients.Add(ptl02Patient);
                    }

                    ptl02Message.Actions.Add(ptl02PatientDeleteAction);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(PTLR02Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, ptl02Message, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Rebuilds insert and delete lists from each action in order. Unknown action codes are
        /// skipped.
        /// </summary>
        public static PatientDownloadOutputDTO XmlToIncrementalPatientList(object messageObject, ref string errorNote)
        {
            PatientDownloadOutputDTO patientsDTO = null;

            PTLR02Message ptl02Message = messageObject as PTLR02Message;
            if (ptl02Message != null)
            {
                try
                {
                    List<PatientInputDTO> insertPatientList = new List<PatientInputDTO>();
                    List<PatientInputDTO> deletePatientList = new List<PatientInputDTO>();

                    foreach (PatientUpdateActionItem patientUpdateAction in ptl02Message.Actions)
                    {
                        switch (patientUpdateAction.ActionCode.V)
                        {
                            case "I":
                                foreach (PatientItem patientItem in patientUpdateAction.Patients)
                                {
                                    PatientInputDTO insertPatient = TranslatePTLMessagePatientItemToDTO(patientItem);
                                    insertPatientList.Add(insertPatient);
                                }
                                break;

                            case "D":
                                foreach (PatientItem patientItem in patientUpdateAction.Patients)
                                {
                                    PatientInputDTO deletePatient = TranslatePTLMessagePatientItemToDTO(patientItem);
                                    deletePatientList.Add(deletePatient);
                                }
                                break;
                        }
                    }

                    patientsDTO = new PatientDownloadOutputDTO(0, DownloadMode.Incremental, insertPatientList, deletePatientList);
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    patientsDTO = null;
                }
            }

            return patientsDTO;
        }

        /// <summary>
        /// Builds a list patient item. Name.V joins the non-empty parts with spaces, so "A", "" and
        /// "C" give "A C". A null DOB omits the birth date, an empty DOB sends the "NAV" null
        /// flavor, and any other DOB is sent as is. Weight and height follow the
        /// either-value-or-unit rule.
        /// </summary>
        private static PatientItem _TranslatePatientInptDTOToPTLMessagePatientItem(PatientInputDTO patientDTO)
        {
            PatientItem patientItem = new PatientItem() { PatientId = { V = patientDTO.PatientID } };

            if (!string.IsNullOrEmpty(patientDTO.PatientLocation))
            {
                patientItem.Location = new HL7V3_ST() { V = patientDTO.PatientLocation };
            }

            string strCombinedName = string.Empty;
            if (!string.IsNullOrEmpty(patientDTO.FirstName))
            {
                patientItem.Name = new HL7V3_PN() { GIV = new HL7V3_PN.GivenName() { V = patientDTO.FirstName } };
                strCombinedName = patientDTO.FirstName;
            }

            if (!string.IsNullOrEmpty(patientDTO.MiddleName))
            {
                if (patientItem.Name == null)
                {
                    patientItem.Name = new HL7V3_PN();
                }

                patientItem.Name.MID = new HL7V3_PN.MiddleName() { V = patientDTO.MiddleName };

                if (!string.IsNullOrEmpty(strCombinedName))
                {
                    strCombinedName = strCombinedName + " " + patientDTO.MiddleName;
                }
                else
                {
                    strCombinedName = patientDTO.MiddleName;
                }
            }

            if (!string.IsNullOrEmpty(patientDTO.LastName))
            {
                if (patientItem.Name == null)
                {
                    patientItem.Name = new HL7V3_PN();
                }
                patientItem.Name.FAM = new HL7V3_PN.FamilyName() { V = patientDTO.LastName };

                if (!string.IsNullOrEmpty(strCombinedName))
                {
                    strCombinedName = strCombinedName + " " + patientDTO.LastName;
                }
                else
                {
                    strCombinedName = patientDTO.LastName;
                }
            }

            if (patientItem.Name != null)
            {
                patientItem.Name.V = strCombinedName;
            }

            if (patientDTO.DOB != null)
            {
                patientItem.BirthDate = patientDTO.DOB == string.Empty ? new HL7V3_TS() { NULL = "NAV" } : new HL7V3_TS() { V = patientDTO.DOB }; 
            }

            if (!string.IsNullOrEmpty(patientDTO.Gender))
            {
                patientItem.Gender = new HL7V3_CS() { V = patientDTO.Gender };
            }

            if (!string.IsNullOrEmpty(patientDTO.Weight) || !string.IsNullOrEmpty(patientDTO.WeightUnit))
            {
                patientItem.Weight = new HL7V3_PQ() { V = patientDTO.Weight ?? string.Empty, U = patientDTO.WeightUnit ?? string.Empty };
            }

            if (!string.IsNullOrEmpty(patientDTO.Height) || !string.IsNullOrEmpty(patientDTO.HeightUnit))
            {
                patientItem.Height = new HL7V3_PQ() { V = patientDTO.Height ?? string.Empty, U = patientDTO.HeightUnit ?? string.Empty };
            }

            return patientItem;
        }

        /// <summary>
        /// Reverses the list patient translation. Any missing name part becomes "". Age is read
        /// when present, but the list writer never writes an age, so lists it produced come back
        /// without one. Validation is updated only when its element exists, while the scanned flag
        /// always starts at false.
        /// </summary>
        private static PatientInputDTO TranslatePTLMessagePatientItemToDTO(PatientItem patientItem)
        {
            string patientFirstName = patientItem.Name == null ? string.Empty : patientItem.Name.GIV != null ? patientItem.Name.GIV.V : string.Empty;
            string patientMiddleName = patientItem.Name == null ? string.Empty : patientItem.Name.MID != null ? patientItem.Name.MID.V : string.Empty;
            string patientLastName = patientItem.Name == null ? string.Empty : patientItem.Name.FAM != null ? patientItem.Name.FAM.V : string.Empty;

            PatientInputDTO patientDTO = new PatientInputDTO(patientFirstName, patientLastName, patientMiddleName, patientItem.PatientId.V, patientItem.Gender != null ? patientItem.Gender.V : string.Empty, patientItem.BirthDate != null ? patientItem.BirthDate.V : string.Empty);

            if (patientItem.Location != null)
            {
                patientDTO.PatientLocation = patientItem.Location.V;
            }

            if (patientItem.TorrelixAge != null && string.IsNullOrEmpty(patientItem.TorrelixAge.NULL))
            {
                patientDTO.Age = patientItem.TorrelixAge.V;
                patientDTO.AgeUnit = patientItem.TorrelixAge.U;
            }

            if (patientItem.Weight != null && string.IsNullOrEmpty(patientItem.Weight.NULL))
            {
                patientDTO.Weight = patientItem.Weight.V;
                patientDTO.WeightUnit = patientItem.Weight.U;
            }

            if (patientItem.Height != null && string.IsNullOrEmpty(patientItem.Height.NULL))
            {
                patientDTO.Height = patientItem.Height.V;
                patientDTO.HeightUnit = patientItem.Height.U;
            }

            if (patientItem.TorrelixValidationCode != null)
            {
                if (patientItem.TorrelixValidationCode.V == "P")
                {
                    patientDTO.TORRELIXValidationCode = ValidationCode.Pass;
                }
                else if (patientItem.TorrelixValidationCode.V == "F")
                {
                    patientDTO.TORRELIXValidationCode = ValidationCode.Fail;
                }
                else
                {
                    patientDTO.TORRELIXValidationCode = ValidationCode.NotChecked;
                }
            }

            patientDTO.PatientIDScanned = false;
            if (patientItem.TorrelixPatientIDEntryMethod != null)
            {
                patientDTO.PatientIDScanned = (patientItem.TorrelixPatientIDEntryMethod.V == "SCN") ? true : false;
            }

            return patientDTO;
        }

        #endregion

        #region Reagent
        /// <summary>
        /// Serializes a full reagent list (RGL.R01). Reagents are added only when ActionMode is
        /// Full.
        /// </summary>
        public static string FullReagentListToXml(string messageID, ReagentDownloadOutputDTO reagentGroupList)
        {
            RGLR01Message rgl01Message = new RGLR01Message() { Header = _CreateMessageHeader(messageID, "RGL.R01") };

            ReagentListItem rgl01Reagent = null;
            if (reagentGroupList.ActionMode == DownloadMode.Full)
            {
                foreach (ReagentInputDTO reagentDTO in reagentGroupList.InsertList)
                {
                    rgl01Reagent = _TranslateReagentInptDTOToRGLMessageReagentItem(reagentDTO);

                    rgl01Message.Reagents.Add(rgl01Reagent);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(RGLR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, rgl01Message, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Rebuilds a full reagent list. An exception from any one reagent, for example an unknown
        /// QC directive name, discards the whole list.
        /// </summary>
        public static ReagentDownloadOutputDTO XmlToFullReagentList(object messageObject, ref string errorNote)
        {
            ReagentDownloadOutputDTO reagentsDTO = null;

            RGLR01Message rgl01Message = messageObject as RGLR01Message;
            if (rgl01Message != null)
            {
                try
                {
                    List<ReagentInputDTO> reagentsList = new List<ReagentInputDTO>();
                    foreach (ReagentListItem reagentItem in rgl01Message.Reagents)
                    {
                        ReagentInputDTO reagentDTO = _TranslateRGLMessageReagentItemToDTO(reagentItem);

                        reagentsList.Add(reagentDTO);
                    }

                    reagentsDTO = new ReagentDownloadOutputDTO(0, DownloadMode.Full, reagentsList);
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    reagentsDTO = null;
                }
            }

            return reagentsDTO;
        }

        /// <summary>
        /// Builds a reagent list item. A missing expiry date becomes the "NA" null flavor. An
        /// attribute block is always attached with the QC date, the QC directive as its enum name,
        /// and a fixed method string.
        /// </summary>
        private static ReagentListItem _TranslateReagentInptDTOToRGLMessageReagentItem(ReagentInputDTO reagentDTO)
        {
            ReagentListItem reagentItem = new ReagentListItem() { Name = { V = reagentDTO.TypeName }, LotNumber = { V = reagentDTO.LotNum } };

            reagentItem.ExpirationDate = reagentDTO.ExpiryDate != null ? new HL7V3_TS() { V = ((DateTimeOffset)reagentDTO.ExpiryDate).ToString(TSFormatString) } : new HL7V3_TS() { NULL = "NA" };
            
            if (reagentDTO.TorrelixCustExpiryDate != null)
            {
                reagentItem.TorrelixExpirationDate = new HL7V3_TS() { V = ((DateTimeOffset)reagentDTO.TorrelixCustExpiryDate).ToString(TSFormatString) };
            }
                      
            // A QC date equal to DateTimeOffset.MinValue is sent as the "NA" null flavor. The
            // reader maps that back to MinValue, so "no QC date" round-trips.
            ReagentAttributeItem reagentAttribute = new ReagentAttributeItem() { TorrelixQCDate = ((DateTimeOffset)reagentDTO.QCDate == DateTimeOffset.MinValue) ? new HL7V3_TS() { NULL = "NA" } : new HL7V3_TS() { V = ((DateTimeOffset)reagentDTO.QCDate).ToString(TSFormatString) }, TorrelixQCDirective = new HL7V3_CS() { V = reagentDTO.QCDirective.ToString() }, TorrelixMethod = new HL7V3_ST() { V = "i-STAT" } };
            reagentItem.ReagentAttribute = reagentAttribute;

            return reagentItem;
        }

        /// <summary>
        /// ReagentAttribute must be present. An TorrelixQCDirective that is not an RCMStatus name
        /// throws, and XmlToFullReagentList then drops the whole list.
        /// </summary>
        private static ReagentInputDTO _TranslateRGLMessageReagentItemToDTO(ReagentListItem reagentItem)
        {
            // Name and lot number are required. A missing or null-flavored expiry date gives null.
            ReagentInputDTO reagent = new ReagentInputDTO(reagentItem.Name.V, reagentItem.LotNumber.V) { ExpiryDate = _ConvertDateTimeStringToObject(reagentItem.ExpirationDate) };

            if (reagentItem.TorrelixManufactureId != null)
            {
                reagent.TorrelixManufactureID = reagentItem.TorrelixManufactureId.V;
            }

            if (reagentItem.TorrelixProductId != null)
            {
                reagent.TorrelixProductID = reagentItem.TorrelixProductId.V;
            }

            if (reagentItem.TorrelixExpirationDate != null)
            {
                reagent.TorrelixCustExpiryDate = _ConvertDateTimeStringToObject(reagentItem.TorrelixExpirationDate);
            }

            if (reagentItem.TorrelixValidationCode != null)
            {
                if (reagentItem.TorrelixValidationCode.V == "P")
                {
                    reagent.TORRELIXValidationCode = ValidationCode.Pass;
                }
                else if (reagentItem.TorrelixValidationCode.V == "F")
                {
                    reagent.TORRELIXValidationCode = ValidationCode.Fail;
                }
                else
                {
                    reagent.TORRELIXValidationCode = ValidationCode.NotChecked;
                }
            }

            if (reagentItem.TorrelixFluidCode != null)
            {
                reagent.TorrelixFluidCode = reagentItem.TorrelixFluidCode.V;
            }

            if (reagentItem.TorrelixSensorCode != null)
            {
                reagent.TorrelixSensorCode = reagentItem.TorrelixSensorCode.V;
            }

            // A missing or unreadable QC date becomes DateTimeOffset.MinValue, the same marker the
            // writer sends as "NA".
            reagent.QCDate = _ConvertDateTimeStringToObject(reagentItem.ReagentAttribute.TorrelixQCDate) ?? DateTimeOffset.MinValue;

            reagent.QCDirective = (RCMStatus)(Enum.Parse(typeof(RCMStatus), reagentItem.ReagentAttribute.TorrelixQCDirective.V));

            return reagent;
        }
        #endregion

        #region Request
        /// <summary>
        /// Serializes a REQ.R01 request holding the header and a single request code.
        /// </summary>
        public static string RequestToXml(RequestDTO request)
        {
            REQR01Message requestMessage = new REQR01Message();
            requestMessage.Header = _CreateMessageHeader(request.MessageID, "REQ.R01");

            requestMessage.Request = new RequestItem();
            requestMessage.Request.RequestCode.V = request.RequestCode;

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(REQR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, requestMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Rebuilds a RequestDTO from the header id and the request code.
        /// </summary>
        public static RequestDTO XmlToRequest(object messageObject, ref string errorNote)
        {
            RequestDTO request = null;

            REQR01Message requestMessage = messageObject as REQR01Message;
            if (requestMessage != null)
            {
                try
                {
                    request = new RequestDTO();
                    request.MessageID = requestMessage.Header.ControlId.V;
                    request.RequestCode = requestMessage.Request.RequestCode.V;
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    request = null;
                }
            }

            return request;
        }

        #endregion

        #region Terminate
        /// <summary>
        /// Serializes an END.R01 termination with a required reason code and an optional note,
        /// which is skipped when empty.
        /// </summary>
        public static string TerminateToXml(TerminateDTO terminate)
        {
            ENDR01Message terminateMessage = new ENDR01Message();

            terminateMessage.Header = _CreateMessageHeader(terminate.MessageID, "END.R01");

            terminateMessage.Termination = new TerminationItem();
            terminateMessage.Termination.ReasonCode.V = terminate.Reason;

            if (!string.IsNullOrEmpty(terminate.Note))
            {
                terminateMessage.Termination.NoteText = new HL7V3_ST();
                terminateMessage.Termination.NoteText.V = terminate.Note;
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = _CreateXmlWriter(memoryStream);

            XmlSerializer serializer = new XmlSerializer(typeof(ENDR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            serializer.Serialize(xmlWriter, terminateMessage, ns);
            xmlWriter.Close();

            UTF8Encoding encoding = new UTF8Encoding(true);
            string xmlMessage = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xmlMessage;
        }

        /// <summary>
        /// Rebuilds a TerminateDTO from the header id and the reason code. The note is copied only
        /// when its element exists.
        /// </summary>
        public static TerminateDTO XmlToTerminate(object messageObject, ref string errorNote)
        {
            TerminateDTO terminate = null;

            ENDR01Message terminateMessage = messageObject as ENDR01Message;
            if (terminateMessage != null)
            {
                try
                {
                    terminate = new TerminateDTO();
                    terminate.MessageID = terminateMessage.Header.ControlId.V;
                    terminate.Reason = terminateMessage.Termination.ReasonCode.V;

                    if (terminateMessage.Termination.NoteText != null)
                    {
                        terminate.Note = terminateMessage.Termination.NoteText.V;
                    }
                }
                catch (Exception exception)
                {
                    errorNote = exception.Message;
                    terminate = null;
                }
            }

            return terminate;
        }

        #endregion
    }
}
