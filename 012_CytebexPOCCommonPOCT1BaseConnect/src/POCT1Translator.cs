/*
 * Converts between the program's DTOs and POCT1 XML messages built from HL7 V3 typed elements, in
 * both directions. Each outbound ...ToXml method fills a message object, stamps it with
 * _CreateMessageHeader, serializes it with XmlSerializer into a MemoryStream through
 * _CreateXmlWriter, and decodes the bytes as a UTF-8 string. Inbound text enters through
 * ParseMessage, which reads the root element name with GetMessageHeader, validates and
 * deserializes against an embedded XSD in _DeserializeMessageWithSchema, then hands the object to
 * the matching XmlTo... method. Readers return null and fill the ref errorNote instead of
 * throwing, and no method keeps state apart from constants.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    /// <summary>
    /// Every member is static, so no instance is needed and calls do not depend on each other's
    /// order.
    /// </summary>
    public class POCT1Translator
    {
        /// <summary>
        /// Prefix for the embedded XSD resource names. _DeserializeMessageWithSchema appends a file
        /// name such as "HEL.R01.xsd" to it, so the schemas must be compiled into this assembly
        /// under exactly this prefix.
        /// </summary>
        private const string SchemaResourceNamespace = "Cytebex.POC.Common.POCT1BaseConnector.Schemas.";

        /// <summary>
        /// Timestamp pattern for every HL7 TS value written here. FF prints up to two fraction
        /// digits, truncating and dropping trailing zeros, and zzz prints the offset as +hh:mm or
        /// -hh:mm, so a time at 345 ms in UTC+2 ends in ".34+02:00".
        /// </summary>
        private const string TSFormatString = "yyyy-MM-ddTHH:mm:ss.FFzzz";

        /// <summary>
        /// General format for each error message string.
        /// </summary>
        protected const string _errorMessage = "{0}. ErrorCode={1}";

        #region Acknowledge
        /// <summary>
        /// Builds an ACK.R01 reply for the message named by ResponsedMessageID and returns its XML
        /// text; the acknowledgement's own control id comes from acknowledge.MessageID.
        /// </summary>
        public static string AcknowledgeToXml(AcknowledgeDTO acknowledge)
        {
            ACKR01Message acknowledgeMessage = new ACKR01Message();

            // The header uses the caller's MessageID as its control id; _CreateMessageHeader adds
            // the creation time, the version and the message type.
            acknowledgeMessage.Header = _CreateMessageHeader(acknowledge.MessageID, "ACK.R01");

            acknowledgeMessage.AckItem = new AcknowledgementItem();
            // The acknowledged message's id goes into the ack item, so the receiver can match this
            // reply to the message it sent.
            acknowledgeMessage.AckItem.AckControlId.V = acknowledge.ResponsedMessageID;
            // Only IsAccepted chooses the code: true writes "AA", false writes "AE".
            // XmlToAcknowledge reads back true only for "AA".
            acknowledgeMessage.AckItem.TypeCode.V = acknowledge.IsAccepted ? "AA" : "AE";

            // Optional elements are created only when there is text, so an empty or null
            // ErrorDetail leaves the element out of the XML entirely rather than writing an empty
            // value.
            if (!string.IsNullOrEmpty(acknowledge.ErrorDetail))
            {
                acknowledgeMessage.AckItem.ErrorDetail = new Common.HL7V3DataTypes.HL7V3_CV();
                acknowledgeMessage.AckItem.ErrorDetail.V = acknowledge.ErrorDetail;
            }

            if (!string.IsNullOrEmpty(acknowledge.Note))
            {
                acknowledgeMessage.AckItem.NoteText = new Common.HL7V3DataTypes.HL7V3_ST();
                acknowledgeMessage.AckItem.NoteText.V = acknowledge.Note;
            }

            // The steps from here to the return are shared by every ...ToXml method: serialize
            // into memory, close the writer, then decode only the bytes that were written.
            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(ACKR01Message));

            // An empty prefix and namespace pair stops XmlSerializer from adding xmlns:xsi and
            // xmlns:xsd declarations to the root element, so the output holds only the message's
            // own markup.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, acknowledgeMessage, ns);

            // Closing flushes the writer's buffered output into memoryStream; reading the buffer
            // before this could return a truncated or empty document.
            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            // GetBuffer exposes the stream's whole internal array, which is usually larger than
            // the data, so only the first Length bytes are decoded. The writer emits no byte-order
            // mark, so nothing has to be stripped from the front.
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Maps a deserialized ACK.R01 object to an AcknowledgeDTO. Any other object type yields
        /// null without touching errorNote; an exception while reading fields, such as a null
        /// required element, yields null with the exception message in errorNote.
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
                    // MessageID here is the control id of the incoming acknowledgement itself; the
                    // AckControlId of the acknowledged message is not copied into the DTO.
                    acknowledge.MessageID = acknowledgeMessage.Header.ControlId.V;
                    // Any type code other than "AA", including "AE" or an unknown code, is read as
                    // rejected.
                    acknowledge.IsAccepted = acknowledgeMessage.AckItem.TypeCode.V == "AA" ? true : false;
                    
                    if (acknowledgeMessage.AckItem.NoteText != null)
                        acknowledge.Note = acknowledgeMessage.AckItem.NoteText.V;

                    if (acknowledgeMessage.AckItem.ErrorDetail != null)
                        acknowledge.ErrorDetail = acknowledgeMessage.AckItem.ErrorDetail.V;
                }
                catch (Exception ex)
                {
                    // Returning null with the message lets ParseMessage report a failure to its
                    // caller without throwing; the same catch pattern is used by every XmlTo...
                    // method.
                    errorNote = ex.Message;
                    acknowledge = null;
                }
            }

            return acknowledge;
        }
        #endregion Acknowledge

        #region DeviceEvent
        /// <summary>
        /// Builds one EVS.R01 message with an event item per DTO, in list order. A null list throws
        /// on the foreach; an empty list produces a message holding only the header.
        /// </summary>
        public static string DeviceEventsToXml(string messageID, List<DeviceEventDTO> deviceEvents)
        {
            EVSR01Message eventsMessage = new EVSR01Message();

            eventsMessage.Header = _CreateMessageHeader(messageID, "EVS.R01");
            foreach (DeviceEventDTO deviceEvent in deviceEvents)
            {
                DeviceEventItem eventItem = new DeviceEventItem();
                eventItem.Description.V = deviceEvent.Description;
                // Event times use TSFormatString so that XmlToDeviceEvents can parse them back
                // with DateTimeOffset.Parse.
                eventItem.EventTime.V = deviceEvent.EventTime.ToString(TSFormatString);
                eventItem.SeverityCode.V = deviceEvent.SeverityCode;

                // The operator element is added only for a non-empty OperatorID; otherwise the
                // event carries no operator at all.
                if (!string.IsNullOrEmpty(deviceEvent.OperatorID))
                {
                    eventItem.Operator = new OperatorItem();
                    eventItem.Operator.OperatorId.V = deviceEvent.OperatorID;
                }

                eventsMessage.Events.Add(eventItem);
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(EVSR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, eventsMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Converts each event item into a DeviceEventDTO, in document order. Returns null when the
        /// object is not an EVS.R01 message, or when any item throws, in which case the events
        /// already converted are dropped and errorNote holds the exception message.
        /// </summary>
        public static List<DeviceEventDTO> XmlToDeviceEvents(object messageObject, ref string errorNote)
        {
            List<DeviceEventDTO> events = null;

            EVSR01Message eventsMessage = messageObject as EVSR01Message;
            if (eventsMessage != null)
            {
                try
                {
                    events = new List<DeviceEventDTO>();

                    foreach (DeviceEventItem eventItem in eventsMessage.Events)
                    {
                        DeviceEventDTO deviceEvent = new DeviceEventDTO();
                        deviceEvent.Description = eventItem.Description.V;
                        // An unparseable or null-flavored event time does not fail the message: it
                        // becomes DateTimeOffset.MinValue, which callers can test for.
                        deviceEvent.EventTime = _ConvertDateTimeStringToObject(eventItem.EventTime) ?? DateTimeOffset.MinValue;
                        deviceEvent.SeverityCode = eventItem.SeverityCode.V;

                        char[] inputDelimiter = { ':' };

                        // Get EventType and message from description
                        if (!string.IsNullOrEmpty(deviceEvent.Description))
                        {
                            // Splitting on ':' recovers an event type packed in front of the text.
                            // "Door:Open" gives EventType "Door" and Description "Open"; "Open" or
                            // "A:B:C" (one or three parts) keep the whole text as Description and
                            // leave EventType unset.
                            string[] event_info = deviceEvent.Description.Split(inputDelimiter);
                            if (event_info.Length == 2)
                            {
                                deviceEvent.EventType = event_info[0];
                                deviceEvent.Description = event_info[1];
                            }
                        }

                        // The operator is optional in the event; without it OperatorID keeps the
                        // DTO default.
                        if (eventItem.Operator != null)
                            deviceEvent.OperatorID = eventItem.Operator.OperatorId.V;

                        events.Add(deviceEvent);
                    }
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    events = null;
                }
            }

            return events;
        }
        #endregion DeviceEvent

        #region DeviceStatus
        /// <summary>
        /// Builds a DST.R01 status message. The header id is fixed at "1" and the status time is
        /// taken from the clock at call time, not from the DTO.
        /// </summary>
        public static string DeviceStatusToXml(DeviceStatusDTO deviceStatus)
        {
            DSTR01Message deviceStatusMessage = new DSTR01Message();
            deviceStatusMessage.Header = _CreateMessageHeader("1", "DST.R01");
            deviceStatusMessage.DeviceStatus.StatusTime.V = DateTimeOffset.Now.ToString(TSFormatString);
            // The new-observation count is always written, even when zero, while the event and DFE
            // counts below are written only when greater than zero; XmlToDeviceStatus leaves a
            // missing count at the DTO default.
            deviceStatusMessage.DeviceStatus.NewObservationsQty.V = deviceStatus.NewObservationCount;
            if (deviceStatus.NewEventCount > 0)
            {
                deviceStatusMessage.DeviceStatus.NewEventsQty = new Common.HL7V3DataTypes.HL7V3_INT();
                deviceStatusMessage.DeviceStatus.NewEventsQty.V = deviceStatus.NewEventCount;
            }

            if (deviceStatus.NewDFECount > 0)
            {
                deviceStatusMessage.DeviceStatus.TorrelixNewDFEQty = new Common.HL7V3DataTypes.HL7V3_INT();
                deviceStatusMessage.DeviceStatus.TorrelixNewDFEQty.V = deviceStatus.NewDFECount;
            }


            // Only DeviceCondition.Locked writes "L"; every other condition writes "R".
            deviceStatusMessage.DeviceStatus.ConditionCode.V = deviceStatus.DeviceCondition == DeviceCondition.Locked ? "L" : "R";

            // Each update time and CRC below is nullable in the DTO; a null value omits its
            // element, and a present time is written with TSFormatString.
            if (deviceStatus.OBSUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.ObservationsUpdateTime = new Common.HL7V3DataTypes.HL7V3_TS();
                deviceStatusMessage.DeviceStatus.ObservationsUpdateTime.V = deviceStatus.OBSUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.EventUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.EventsUpdateTime = new Common.HL7V3DataTypes.HL7V3_TS();
                deviceStatusMessage.DeviceStatus.EventsUpdateTime.V = deviceStatus.EventUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.DFEUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixDFEUpdateTime = new Common.HL7V3DataTypes.HL7V3_TS();
                deviceStatusMessage.DeviceStatus.TorrelixDFEUpdateTime.V = deviceStatus.DFEUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.ReagentLotListUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixLotListUpdateTime = new Common.HL7V3DataTypes.HL7V3_TS();
                deviceStatusMessage.DeviceStatus.TorrelixLotListUpdateTime.V = deviceStatus.ReagentLotListUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.OperatorUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.OperatorsUpdateTime = new Common.HL7V3DataTypes.HL7V3_TS();
                deviceStatusMessage.DeviceStatus.OperatorsUpdateTime.V = deviceStatus.OperatorUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.PatientUpdateDTT != null)
            {
                deviceStatusMessage.DeviceStatus.PatientsUpdateTime = new Common.HL7V3DataTypes.HL7V3_TS();
                deviceStatusMessage.DeviceStatus.PatientsUpdateTime.V = deviceStatus.PatientUpdateDTT.Value.ToString(TSFormatString);
            }

            if (deviceStatus.OprIDCRC != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixOpCRC = new Common.HL7V3DataTypes.HL7V3_INT();
                deviceStatusMessage.DeviceStatus.TorrelixOpCRC.V = deviceStatus.OprIDCRC.Value;
            }

            if (deviceStatus.PatientIDCRC != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixPatIdCRC = new Common.HL7V3DataTypes.HL7V3_INT();
                deviceStatusMessage.DeviceStatus.TorrelixPatIdCRC.V = deviceStatus.PatientIDCRC.Value;
            }

            if (deviceStatus.ReagentLotListCRC != null)
            {
                deviceStatusMessage.DeviceStatus.TorrelixLotListCRC = new Common.HL7V3DataTypes.HL7V3_INT();
                deviceStatusMessage.DeviceStatus.TorrelixLotListCRC.V = deviceStatus.ReagentLotListCRC.Value;
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(DSTR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, deviceStatusMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Copies a DST.R01 status into a DeviceStatusDTO, reading each optional element only when
        /// present. Returns null for an object that is not DST.R01, or when reading throws, with
        /// the exception message in errorNote.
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
                        deviceStatus.NewEventCount = deviceStatusMessage.DeviceStatus.NewEventsQty.V;

                    if (deviceStatusMessage.DeviceStatus.TorrelixNewDFEQty != null)
                        deviceStatus.NewDFECount = deviceStatusMessage.DeviceStatus.TorrelixNewDFEQty.V;

                    // Any condition code other than "L" reads as Ready, mirroring the writer's
                    // two-way choice.
                    deviceStatus.DeviceCondition = deviceStatusMessage.DeviceStatus.ConditionCode.V == "L" ? DeviceCondition.Locked : DeviceCondition.Ready;

                    // Update times that are present but unparseable become null through
                    // _ConvertDateTimeStringToObject, the same result as an absent element.
                    if (deviceStatusMessage.DeviceStatus.ObservationsUpdateTime != null)
                        deviceStatus.OBSUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.ObservationsUpdateTime);

                    if (deviceStatusMessage.DeviceStatus.EventsUpdateTime != null)
                        deviceStatus.EventUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.EventsUpdateTime);

                    if (deviceStatusMessage.DeviceStatus.TorrelixDFEUpdateTime != null)
                        deviceStatus.DFEUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.TorrelixDFEUpdateTime);

                    if (deviceStatusMessage.DeviceStatus.PatientsUpdateTime != null)
                        deviceStatus.PatientUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.PatientsUpdateTime);

                    if (deviceStatusMessage.DeviceStatus.TorrelixLotListUpdateTime != null)
                        deviceStatus.ReagentLotListUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.TorrelixLotListUpdateTime);

                    if (deviceStatusMessage.DeviceStatus.OperatorsUpdateTime != null)
                        deviceStatus.OperatorUpdateDTT = _ConvertDateTimeStringToObject(deviceStatusMessage.DeviceStatus.OperatorsUpdateTime);

                    if (deviceStatusMessage.DeviceStatus.TorrelixOpCRC != null)
                        deviceStatus.OprIDCRC = deviceStatusMessage.DeviceStatus.TorrelixOpCRC.V;

                    if (deviceStatusMessage.DeviceStatus.TorrelixPatIdCRC != null)
                        deviceStatus.PatientIDCRC = deviceStatusMessage.DeviceStatus.TorrelixPatIdCRC.V;

                    if (deviceStatusMessage.DeviceStatus.TorrelixLotListCRC != null)
                        deviceStatus.ReagentLotListCRC = deviceStatusMessage.DeviceStatus.TorrelixLotListCRC.V;
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    deviceStatus = null;
                }
            }

            return deviceStatus;
        }
        #endregion DeviceStatus

        #region Directive

        /// <summary>
        /// Builds a DTV.R01 directive with one directive item per command code, in list order, plus
        /// the directive time. CommandCodes must be non-null for the foreach.
        /// </summary>
        public static string DirectiveToXml(DirectivesDTO directive)
        {
            DTVR01Message directiveMessage = new DTVR01Message();

            // The control id comes from the DTO here, unlike DeviceStatusToXml, which uses a fixed
            // id.
            directiveMessage.Header = _CreateMessageHeader(directive.MessageID, "DTV.R01");
            foreach (string commandCode in directive.CommandCodes)
            {
                DirectiveItem directiveItem = new DirectiveItem();
                directiveItem.CommandCode.V = commandCode;
                directiveMessage.Directives.Add(directiveItem);
            }
            // Time is not nullable, so the directive time element is always written.
            directiveMessage.Time.Time.V = directive.Time.ToString(TSFormatString);

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(DTVR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, directiveMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Reads every command code and the directive time into a DirectivesDTO; a missing or
        /// unparseable time becomes DateTimeOffset.MinValue. Returns null for another message type
        /// or when reading throws.
        /// </summary>
        public static DirectivesDTO XmlToDirective(object messageObject, ref string errorNote)
        {
            DirectivesDTO directive = null;

            DTVR01Message directiveMessage = messageObject as DTVR01Message;
            if (directiveMessage != null)
            {
                try
                {
                    directive = new DirectivesDTO()
                        {
                            CommandCodes = new List<string>(),
                            Time = _ConvertDateTimeStringToObject(directiveMessage.Time.Time) ?? DateTimeOffset.MinValue,
                        };

                    // Command codes are copied in document order; a message without directive
                    // items leaves CommandCodes empty, not null.
                    foreach (DirectiveItem directiveItem in directiveMessage.Directives)
                    {
                        directive.CommandCodes.Add(directiveItem.CommandCode.V);
                    }
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    directive = null;
                }
            }

            return directive;
        }

        /// <summary>
        /// Builds a DTV.R02 set-time directive. Only the first entry of CommandCodes is sent, so
        /// the list must hold at least one code or the indexing throws; any later codes are
        /// ignored.
        /// </summary>
        public static string DirectiveSetTimeToXml(DirectivesSetTimeDTO directive)
        {
            DTVR02Message directiveMessage = new DTVR02Message();

            directiveMessage.Header = _CreateMessageHeader(directive.MessageID, "DTV.R02");

            directiveMessage.Directive.CommandCode.V = directive.CommandCodes[0];
            directiveMessage.DeviceTimeSetting.Time.V = directive.Time.ToString(TSFormatString);

            // The whole time-zone block hinges on TimeZoneOffset: if it is null or empty, label,
            // new time, new offset and new label are not sent even when they are set.
            if (!string.IsNullOrEmpty(directive.TimeZoneOffset))
            {
                directiveMessage.DeviceTimeZone = new TimeZoneItem();
                directiveMessage.DeviceTimeZone.Offset.V = directive.TimeZoneOffset;

                if (!string.IsNullOrEmpty(directive.TimeZoneLabel))
                {
                    directiveMessage.DeviceTimeZone.Label = new Common.HL7V3DataTypes.HL7V3_ST
                    {
                        V = directive.TimeZoneLabel
                    };
                }

                // MinValue and MaxValue both mean no scheduled change, so either one omits
                // NewTime; the reader turns an absent or unparseable NewTime back into MinValue,
                // keeping the round trip consistent.
                if (directive.TimeZoneNewTime != DateTimeOffset.MinValue && directive.TimeZoneNewTime != DateTimeOffset.MaxValue)
                {
                    directiveMessage.DeviceTimeZone.NewTime = new Common.HL7V3DataTypes.HL7V3_TS
                    {
                        V = directive.TimeZoneNewTime.ToString(TSFormatString)
                    };
                }

                if (!string.IsNullOrEmpty(directive.TimeZoneNewOffset))
                {
                    directiveMessage.DeviceTimeZone.NewOffset = new Common.HL7V3DataTypes.HL7V3_ST
                    {
                        V = directive.TimeZoneNewOffset
                    };
                }

                if (!string.IsNullOrEmpty(directive.TimeZoneNewLabel))
                {
                    directiveMessage.DeviceTimeZone.NewLabel = new Common.HL7V3DataTypes.HL7V3_ST
                    {
                        V = directive.TimeZoneNewLabel
                    };
                }
            }

            // A cumulative leap-second count of 0 omits the leap-second block together with its
            // new time and new cumulative value, whatever those hold.
            if (directive.LeapSecondCumulative != 0)
            {
                directiveMessage.DeviceLeapSecond = new LeapSecondItem();
                directiveMessage.DeviceLeapSecond.Cumulative.V = directive.LeapSecondCumulative;

                if (directive.LeapSecondNewTime != DateTimeOffset.MinValue && directive.LeapSecondNewTime != DateTimeOffset.MaxValue)
                {
                    directiveMessage.DeviceLeapSecond.NewTime = new Common.HL7V3DataTypes.HL7V3_TS
                    {
                        V = directive.LeapSecondNewTime.ToString(TSFormatString)
                    };
                }

                // NewCumulative is also written only when non-zero; the reader leaves it at the
                // DTO default when the element is absent.
                if (directive.LeapSecondNewCumulative != 0)
                {
                    directiveMessage.DeviceLeapSecond.NewCumulative = new Common.HL7V3DataTypes.HL7V3_INT
                    {
                        V = directive.LeapSecondNewCumulative
                    };
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(DTVR02Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, directiveMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Rebuilds a DirectivesSetTimeDTO from DTV.R02, the single command code becoming a
        /// one-item CommandCodes list. Optional blocks are read only when present, matching the
        /// omissions made by DirectiveSetTimeToXml.
        /// </summary>
        public static DirectivesSetTimeDTO XmlToDirectiveSetTime(object messageObject, ref string errorNote)
        {
            DirectivesSetTimeDTO directive = null;

            DTVR02Message directiveMessage = messageObject as DTVR02Message;
            if (directiveMessage != null)
            {
                try
                {
                    directive = new DirectivesSetTimeDTO()
                    {
                        CommandCodes = new List<string>() { directiveMessage.Directive.CommandCode.V },
                        Time = _ConvertDateTimeStringToObject(directiveMessage.DeviceTimeSetting.Time) ?? DateTimeOffset.MinValue
                    };

                    if (directiveMessage.DeviceTimeZone != null)
                    {
                        // Offset is read without a null check inside the block, as
                        // DirectiveSetTimeToXml always writes it whenever the block exists.
                        directive.TimeZoneOffset = directiveMessage.DeviceTimeZone.Offset.V;

                        if (directiveMessage.DeviceTimeZone.Label != null)
                        {
                            directive.TimeZoneLabel = directiveMessage.DeviceTimeZone.Label.V;
                        }

                        if (directiveMessage.DeviceTimeZone.NewTime != null)
                        {
                            directive.TimeZoneNewTime = _ConvertDateTimeStringToObject(directiveMessage.DeviceTimeZone.NewTime) ?? DateTimeOffset.MinValue;
                        }

                        if (directiveMessage.DeviceTimeZone.NewOffset != null)
                        {
                            directive.TimeZoneNewOffset = directiveMessage.DeviceTimeZone.NewOffset.V;
                        }

                        if (directiveMessage.DeviceTimeZone.NewLabel != null)
                        {
                            directive.TimeZoneNewLabel = directiveMessage.DeviceTimeZone.NewLabel.V;
                        }
                    }

                    if (directiveMessage.DeviceLeapSecond != null)
                    {
                        // Cumulative is likewise read unguarded inside the leap-second block,
                        // because the writer includes it every time it creates the block.
                        directive.LeapSecondCumulative = directiveMessage.DeviceLeapSecond.Cumulative.V;
                        if (directiveMessage.DeviceLeapSecond.NewTime != null)
                        {
                            directive.LeapSecondNewTime = _ConvertDateTimeStringToObject(directiveMessage.DeviceLeapSecond.NewTime) ?? DateTimeOffset.MinValue;
                        }

                        if (directiveMessage.DeviceLeapSecond.NewCumulative != null)
                        {
                            directive.LeapSecondNewCumulative = directiveMessage.DeviceLeapSecond.NewCumulative.V;
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    directive = null;
                }
            }

            return directive;
        }
        #endregion Directive
        #region EndofTopic

        /// <summary>
        /// Reads an EOT.R01 message: header id and topic code always, update time, originating
        /// request id and CRC only when present. Returns null for another message type or when
        /// reading throws.
        /// </summary>
        public static TopicEndDTO XmlToEndofTopic(object messageObject, ref string errorNote)
        {
            TopicEndDTO endOfTopic = null;

            EOTR01Message eotR01Message = messageObject as EOTR01Message;
            if (eotR01Message != null)
            {
                try
                {
                    endOfTopic = new TopicEndDTO();
                    endOfTopic.MessageID = eotR01Message.Header.ControlId.V;
                    endOfTopic.Topic = eotR01Message.EndOfTopic.TopicCode.V;
                    // An update time that fails to parse leaves UpdateTime null, the same as an
                    // absent element.
                    if (eotR01Message.EndOfTopic.UpdateTime != null)
                        endOfTopic.UpdateTime = _ConvertDateTimeStringToObject(eotR01Message.EndOfTopic.UpdateTime);
                    // A request id element with empty text counts as absent, leaving
                    // TopicRequestMessageID at its default.
                    if (eotR01Message.EndOfTopic.EndOfTopicControlId != null && !string.IsNullOrEmpty(eotR01Message.EndOfTopic.EndOfTopicControlId.V))
                        endOfTopic.TopicRequestMessageID = eotR01Message.EndOfTopic.EndOfTopicControlId.V;

                    if (eotR01Message.EndOfTopic.TorrelixCRC != null)
                        endOfTopic.TorrelixCRC = eotR01Message.EndOfTopic.TorrelixCRC.V;
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    endOfTopic = null;
                }
            }

            return endOfTopic;
        }

        /// <summary>
        /// Builds an EOT.R01 message closing a topic; the topic code is always written, the request
        /// id, update time and CRC only when set.
        /// </summary>
        public static string EndofTopicToXml(TopicEndDTO topicEnd)
        {
            EOTR01Message eotR01Message = new EOTR01Message();
            // The message id is caller supplied; TopicRequestMessageID below links this message to
            // the request that opened the topic.
            eotR01Message.Header = _CreateMessageHeader(topicEnd.MessageID, "EOT.R01");
            eotR01Message.EndOfTopic = new EndOfTopicItem();
            eotR01Message.EndOfTopic.TopicCode.V = topicEnd.Topic;

            if (!string.IsNullOrEmpty(topicEnd.TopicRequestMessageID))
            {
                eotR01Message.EndOfTopic.EndOfTopicControlId = new Common.HL7V3DataTypes.HL7V3_ST();
                eotR01Message.EndOfTopic.EndOfTopicControlId.V = topicEnd.TopicRequestMessageID;
            }

            if (topicEnd.UpdateTime != null)
            {
                eotR01Message.EndOfTopic.UpdateTime = new Common.HL7V3DataTypes.HL7V3_TS();
                eotR01Message.EndOfTopic.UpdateTime.V = topicEnd.UpdateTime.Value.ToString(TSFormatString);
            }

            if (topicEnd.TorrelixCRC != null)
            {
                eotR01Message.EndOfTopic.TorrelixCRC = new Common.HL7V3DataTypes.HL7V3_INT();
                eotR01Message.EndOfTopic.TorrelixCRC.V = topicEnd.TorrelixCRC;
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(EOTR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, eotR01Message, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }
        #endregion EndofTopic

        #region Escape

        /// <summary>
        /// Builds an ESC.R01 message. The escape control id names the escaped message,
        /// TopicRequestMessageID, as XmlToEscape reads it back.
        /// </summary>
        public static string EscapeToXml(EscapeDTO escape)
        {
            ESCR01Message escapeMessage = new ESCR01Message();

            escapeMessage.Header = _CreateMessageHeader(escape.MessageID, "ESC.R01");
            escapeMessage.Escape = new EscapeItem();
            escapeMessage.Escape.EscapeControlId.V = escape.TopicRequestMessageID;

            if (!string.IsNullOrEmpty(escape.Note))
            {
                escapeMessage.Escape.NoteText = new Common.HL7V3DataTypes.HL7V3_ST();
                escapeMessage.Escape.NoteText.V = escape.Note;
            }

            escapeMessage.Escape.DetailCode.V = escape.Detail;

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(ESCR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, escapeMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Reads an ESC.R01 message into an EscapeDTO. Note is set only when NoteText exists and
        /// has text; returns null for another message type or when reading throws.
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
                        escape.Note = escapeMessage.Escape.NoteText.V;
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    escape = null;
                }
            }

            return escape;
        }
        #endregion Escape

        #region Hello

        /// <summary>
        /// Builds a HEL.R01 hello describing this device: the device id always, and vendor, serial
        /// number, software and hardware versions and device name only when each is non-empty.
        /// </summary>
        public static string HelloToXml(HelloDTO hello)
        {
            HELR01Message helloMessage = new HELR01Message();

            helloMessage.Header = _CreateMessageHeader(hello.MessageID, "HEL.R01");
            helloMessage.Device = new DeviceItem();
            // DeviceId is always written, and XmlToHello copies it without a null check.
            helloMessage.Device.DeviceId.V = hello.DeviceID;

            
            if (!string.IsNullOrEmpty(hello.VendorID))
            {
                helloMessage.Device.VendorId = new Common.HL7V3DataTypes.HL7V3_ST();
                helloMessage.Device.VendorId.V = hello.VendorID;
            }

            if (!string.IsNullOrEmpty(hello.DeviceSN))
            {
                helloMessage.Device.SerialId = new Common.HL7V3DataTypes.HL7V3_ST();
                helloMessage.Device.SerialId.V = hello.DeviceSN;
            }

            if (!string.IsNullOrEmpty(hello.SWVersion))
            {
                helloMessage.Device.SwVersion = new Common.HL7V3DataTypes.HL7V3_ST();
                
                helloMessage.Device.SwVersion.V = hello.SWVersion;
            }

            if (!string.IsNullOrEmpty(hello.HWVersion))
            {
                helloMessage.Device.HwVersion = new Common.HL7V3DataTypes.HL7V3_ST();
                helloMessage.Device.HwVersion.V = hello.HWVersion;
            }

            if (!string.IsNullOrEmpty(hello.DeviceName))
            {
                helloMessage.Device.DeviceName = new Common.HL7V3DataTypes.HL7V3_ST();
                helloMessage.Device.DeviceName.V = hello.DeviceName;
            }

            // Both capability blocks are always sent: the dynamic one carries the application
            // timeout, the static one a fixed connection profile code and the maximum message
            // size. Supported topics and directives are not filled on this path.
            helloMessage.Device.DeviceCapabilties = new DeviceCapabilityItem();
            helloMessage.Device.DeviceCapabilties.ApplicationTimeout.V = hello.ApplicationTimeOut;

            helloMessage.Device.DeviceStaticCapabilities = new DeviceStaticCapabilityItem();
            helloMessage.Device.DeviceStaticCapabilities.ConnectionProfileCode.V = "SA";
            helloMessage.Device.DeviceStaticCapabilities.MaxMessageSize.V = hello.MaxMessageSize;

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(HELR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, helloMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Reads a HEL.R01 device description. Absent optional elements leave the matching HelloDTO
        /// fields at their defaults; returns null for another message type or when reading throws.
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
                        hello.VendorID = helloMessage.Device.VendorId.V;

                    if (helloMessage.Device.SerialId != null)
                        hello.DeviceSN = helloMessage.Device.SerialId.V;

                    if (helloMessage.Device.SwVersion != null)
                        hello.SWVersion = helloMessage.Device.SwVersion.V;

                    if (helloMessage.Device.HwVersion != null)
                        hello.HWVersion = helloMessage.Device.HwVersion.V;

                    if (helloMessage.Device.DeviceName != null)
                        hello.DeviceName = helloMessage.Device.DeviceName.V;

                    if (helloMessage.Device.DeviceCapabilties != null)
                        hello.ApplicationTimeOut = helloMessage.Device.DeviceCapabilties.ApplicationTimeout.V;

                    if (helloMessage.Device.DeviceStaticCapabilities != null)
                    {
                        hello.MaxMessageSize = helloMessage.Device.DeviceStaticCapabilities.MaxMessageSize.V;
                        // Supported topics and directives are copied only when the static
                        // capabilities block exists; each list keeps the document order of its
                        // codes.
                        hello.TopicsSupported = (from t in helloMessage.Device.DeviceStaticCapabilities.TopicsSupportedCode
                                                 select t.V).ToList();
                        hello.SupportedDirectives = (from d in helloMessage.Device.DeviceStaticCapabilities.DirectivesSupportedCode
                                                     select d.V).ToList();
                    }
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    hello = null;
                }
            }

            return hello;
        }
        #endregion Hello

        #region PatientObservation

        /// <summary>
        /// Builds an OBS.R01 message holding one patient service item from a single test input.
        /// Optional parts such as patient details, test items, simulator channels, operator,
        /// specimen, reagent, environment and notes are added only when the DTO has data for them.
        /// </summary>
        public static string PatientObservationToXml(string messageID, DFPatientTestInputDTO observation)
        {
            OBSR01Message patientObservationMessage = new OBSR01Message();
            patientObservationMessage.Header = _CreateMessageHeader(messageID, "OBS.R01");
            patientObservationMessage.Services = new List<PatientServiceItem>();

            // Normal and over-range tests map to "OBS"; any other TestTypeName keeps "UNK".
            string actClassCode = "UNK";

            switch (observation.TestTypeName)
            {
                case TestResultType.OverRangeTest:
                case TestResultType.NormalTest:
                    actClassCode = "OBS";
                    break;
            }

            // Nested initializers such as RoleCode = { V = ... } set V on element objects the item
            // already holds, so they rely on those members being non-null after construction; a
            // null member would throw here.
            PatientServiceItem serviceItem = new PatientServiceItem
            {
                RoleCode = { V = actClassCode },
                ObservationTime = { V = observation.TestTime.ToString(TSFormatString) },
                StatusCode = { V = "NRM"},
                TorrelixStatus = { V = observation.ResultStatus.ToString() },
                TorrelixStarCode = { V = observation.HasStarValue ? "STR" : "NST" },
                Patient = new PatientObservationsItem
                {
                    PatientId = { V = observation.PatientDTO.PatientID },
                }
            };

            if (!string.IsNullOrEmpty(observation.Reason))
            {
                serviceItem.ReasonCode = new Common.HL7V3DataTypes.HL7V3_CS
                {
                    V = observation.Reason
                };
            }

            // RecordKey must be a decimal integer string within Int32 range; Convert.ToInt32
            // throws otherwise, and nothing in this method catches it, so the exception reaches
            // the caller.
            if (!string.IsNullOrEmpty(observation.RecordKey))
                serviceItem.SequenceNumber = new Common.HL7V3DataTypes.HL7V3_INT { V = Convert.ToInt32(observation.RecordKey) };

            if (!string.IsNullOrEmpty(observation.QCCCode))
            {
                serviceItem.TorrelixQCC = new Common.HL7V3DataTypes.HL7V3_ST
                {
                    V = observation.QCCCode
                };
            }
            if (!string.IsNullOrEmpty(observation.QCCDescription))
            {
                serviceItem.TorrelixQCCDesc = new Common.HL7V3DataTypes.HL7V3_ST
                {
                    V = observation.QCCDescription
                };
            }

            if (!string.IsNullOrEmpty(observation.PatientDTO.PatientLocation))
                serviceItem.Patient.Location = new Common.HL7V3DataTypes.HL7V3_ST() { V = observation.PatientDTO.PatientLocation };

            // Name parts are filled independently: whichever of last, middle or first name is
            // present creates the name element on first use, and later parts are added to the same
            // element.
            if (!string.IsNullOrEmpty(observation.PatientDTO.LastName))
                serviceItem.Patient.Name = new Common.HL7V3DataTypes.HL7V3_PN()
                {                    
                    FAM = new Common.HL7V3DataTypes.HL7V3_PN.FamilyName() { V = observation.PatientDTO.LastName }
                };

            if (!string.IsNullOrEmpty(observation.PatientDTO.MiddleName))
            {
                if (serviceItem.Patient.Name == null)
                    serviceItem.Patient.Name = new Common.HL7V3DataTypes.HL7V3_PN();

                serviceItem.Patient.Name.MID = new Common.HL7V3DataTypes.HL7V3_PN.MiddleName() { V = observation.PatientDTO.MiddleName };
            }

            if (!string.IsNullOrEmpty(observation.PatientDTO.FirstName))
            {
                if (serviceItem.Patient.Name == null)
                    serviceItem.Patient.Name = new Common.HL7V3DataTypes.HL7V3_PN();

                serviceItem.Patient.Name.GIV = new Common.HL7V3DataTypes.HL7V3_PN.GivenName() { V = observation.PatientDTO.FirstName };
            }

            // DOB is checked only for null, so an empty DOB string still produces a birth-date
            // element with empty text.
            if (observation.PatientDTO.DOB != null)
                serviceItem.Patient.BirthDate = new Common.HL7V3DataTypes.HL7V3_TS { V = observation.PatientDTO.DOB };

            if (!string.IsNullOrEmpty(observation.PatientDTO.Gender))
                serviceItem.Patient.Gender = new Common.HL7V3DataTypes.HL7V3_CS { V = observation.PatientDTO.Gender };

            // Weight is written when either the value or its unit is present; the missing half
            // becomes an empty string, so Weight "70" with no unit writes V "70" and U "".
            if (!string.IsNullOrEmpty(observation.PatientDTO.Weight) || !string.IsNullOrEmpty(observation.PatientDTO.WeightUnit))
                serviceItem.Patient.Weight = new Common.HL7V3DataTypes.HL7V3_PQ() { V = observation.PatientDTO.Weight ?? string.Empty, U = observation.PatientDTO.WeightUnit ?? string.Empty };

            if (!string.IsNullOrEmpty(observation.PatientDTO.Height) || !string.IsNullOrEmpty(observation.PatientDTO.HeightUnit))
                serviceItem.Patient.Height = new Common.HL7V3DataTypes.HL7V3_PQ() { V = observation.PatientDTO.Height ?? string.Empty, U = observation.PatientDTO.HeightUnit ?? string.Empty };

            // The entry method is always written: "SCN" when the ID was scanned, otherwise "MAN".
            // Readers treat anything but "SCN" as not scanned.
            serviceItem.Patient.TorrelixPatientIDEntryMethod = new Common.HL7V3DataTypes.HL7V3_CS { V = observation.PatientDTO.PatientIDScanned ? "SCN" : "MAN" };
            
            if (!string.IsNullOrEmpty(observation.PatientDTO.Age) || !string.IsNullOrEmpty(observation.PatientDTO.AgeUnit))
                serviceItem.Patient.TorrelixAge = new Common.HL7V3DataTypes.HL7V3_PQ() { V = observation.PatientDTO.Age ?? string.Empty, U = observation.PatientDTO.AgeUnit ?? string.Empty };

            // Validation codes use "P" for Pass, "F" for Fail and "X" for any other value; readers
            // map "X" and any unknown code back to NotPerformed.
            string valCode = "X";
            if (observation.PatientDTO.TORRELIXValidationCode == ValidationCode.Pass)
                valCode = "P";
            else if (observation.PatientDTO.TORRELIXValidationCode == ValidationCode.Fail)
                valCode = "F";
            serviceItem.Patient.TorrelixValidationCode = new Common.HL7V3DataTypes.HL7V3_CS { V = valCode };

            // Each collection is translated only when non-null and non-empty, because the helper
            // translators iterate their input without a null check.
            if (observation.TestItems != null && observation.TestItems.Length > 0)
                serviceItem.Patient.Observations = _TranslateTestItemInputDTOsToObservationItems(observation.TestItems);

            if (observation.InternalSimulators != null && observation.InternalSimulators.Count > 0)
                serviceItem.Patient.InternalSimulatorChannels = _TranslateInternalSimInputDTOsToInternalSimulatorChannelItems(observation.InternalSimulators);

            if (observation.OperatorDTO != null && !string.IsNullOrEmpty(observation.OperatorDTO.OperatorID))
                serviceItem.Operator = _TranslateOperatorInputDTOToOperatorItem(observation.OperatorDTO);

            // The specimen element carries SepcimenType as its id and the test time as its time;
            // XmlToPatientObservation later reads that id into SampleID.
            if (!string.IsNullOrEmpty(observation.SepcimenType))
            {
                SpecimenItem specimenItem = new SpecimenItem
                {
                    SpecimenTime = { V = observation.TestTime.ToString(TSFormatString) },
                    SpecimenId = new Common.HL7V3DataTypes.HL7V3_CV() { V = observation.SepcimenType }
                };

                serviceItem.Specimen = specimenItem;
            }

            // The reagent is sent only with a non-empty TypeName;
            // _TranslateReagentInputDTOToReagentItem then always writes expiry and validation
            // elements.
            if (observation.ReagentDTO != null && !string.IsNullOrEmpty(observation.ReagentDTO.TypeName))
                serviceItem.Reagent = _TranslateReagentInputDTOToReagentItem(observation.ReagentDTO);

            if (observation.Environment != null)
                serviceItem.Environment = _TranslateEnvInputDTOToEnvironmentItem(observation.Environment);

            if (observation.ResultNotes != null && observation.ResultNotes.Count > 0)
                serviceItem.ResultNotes = _TranslateResultNoteInputDTOsToResultNoteItems(observation.ResultNotes);

            if (observation.Notes != null && observation.Notes.Count > 0)
                serviceItem.Notes = _TranslateNotesToNoteItems(observation.Notes);

            // Services holds exactly one item on this path, though the reader accepts any number
            // of them.
            patientObservationMessage.Services.Add(serviceItem);

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(OBSR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, patientObservationMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 
                0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Converts every patient service item of an OBS.R01 message into a
        /// CommonPatientResultInputDTO. An unparseable observation time stops the whole parse with
        /// ValueOutOfRange; any thrown exception returns null with its message in errorNote but
        /// leaves errorDetailCode unchanged.
        /// </summary>
        public static List<CommonPatientResultInputDTO> XmlToPatientObservation(object messageObject, ref string errorNote,
            ref DMLMessage.ErrorDetailCode errorDetailCode)
        {
            List<CommonPatientResultInputDTO> results = null;

            OBSR01Message testResultMessage = messageObject as OBSR01Message;
            if (testResultMessage != null)
            {
                try
                {
                    results = new List<CommonPatientResultInputDTO>();

                    foreach (PatientServiceItem serviceItem in testResultMessage.Services)
                    {
                        // The time is validated first so a bad timestamp is reported with the
                        // offending text, e.g. "Invalid SVC.observation_dttm: abc", instead of
                        // surfacing later as a default date. Results built for earlier items are
                        // discarded by the early return.
                        DateTimeOffset? observationTime = _ConvertDateTimeStringToObject(serviceItem.ObservationTime);
                        if (observationTime == null)
                        {
                            errorDetailCode = DMLMessage.ErrorDetailCode.ValueOutOfRange;
                            errorNote = "Invalid SVC.observation_dttm: " + serviceItem.ObservationTime.V;
                            return null;
                        }
                    
                        // Construct PatientInputDTO Structure
                        PatientInputDTO patientInputDTO = new PatientInputDTO(serviceItem.Patient.Name == null || serviceItem.Patient.Name.GIV == null ? 
                            string.Empty : serviceItem.Patient.Name.GIV.V, 
                            serviceItem.Patient.Name == null || serviceItem.Patient.Name.FAM == null ? 
                            string.Empty : serviceItem.Patient.Name.FAM.V, 
                            serviceItem.Patient.Name == null || serviceItem.Patient.Name.MID == null ? 
                            string.Empty : serviceItem.Patient.Name.MID.V, 
                            serviceItem.Patient.PatientId.V, 
                            serviceItem.Patient.Gender == null ? 
                            string.Empty : serviceItem.Patient.Gender.V,
                            serviceItem.Patient.BirthDate == null ?
                             string.Empty : serviceItem.Patient.BirthDate.V);

                        // Location is copied only when present; otherwise the DTO keeps whatever
                        // its constructor set.
                        if (serviceItem.Patient.Location != null)
                            patientInputDTO.PatientLocation = serviceItem.Patient.Location.V;

                        // A PQ element carrying a NULL flavor is skipped, so Age and AgeUnit stay
                        // unset rather than receiving empty text; the same rule applies to weight
                        // and height below.
                        if (serviceItem.Patient.TorrelixAge != null && string.IsNullOrEmpty(serviceItem.Patient.TorrelixAge.NULL))
                        {
                            patientInputDTO.Age = serviceItem.Patient.TorrelixAge.V;
                            patientInputDTO.AgeUnit = serviceItem.Patient.TorrelixAge.U;
                        }

                        if (serviceItem.Patient.Weight != null && string.IsNullOrEmpty(serviceItem.Patient.Weight.NULL))
                        {
                            patientInputDTO.Weight = serviceItem.Patient.Weight.V;
                            patientInputDTO.WeightUnit = serviceItem.Patient.Weight.U;
                        }

                        if (serviceItem.Patient.Height != null && string.IsNullOrEmpty(serviceItem.Patient.Height.NULL))
                        {
                            patientInputDTO.Height = serviceItem.Patient.Height.V;
                            patientInputDTO.HeightUnit = serviceItem.Patient.Height.U;
                        }

                        // NotPerformed is set first so a missing validation element still yields a
                        // defined value; only "P" and "F" change it.
                        patientInputDTO.TORRELIXValidationCode = ValidationCode.NotPerformed;

                        if (serviceItem.Patient.TorrelixValidationCode != null)
                        {
                            if (serviceItem.Patient.TorrelixValidationCode.V == "P")
                                patientInputDTO.TORRELIXValidationCode = ValidationCode.Pass;
                            else if (serviceItem.Patient.TorrelixValidationCode.V == "F")
                                patientInputDTO.TORRELIXValidationCode = ValidationCode.Fail;
                            else
                                patientInputDTO.TORRELIXValidationCode = ValidationCode.NotPerformed;
                        }

                        // Starts from false so that only an explicit "SCN" entry method marks the
                        // ID as scanned.
                        patientInputDTO.PatientIDScanned = false;
                        if (serviceItem.Patient.TorrelixPatientIDEntryMethod != null)
                            patientInputDTO.PatientIDScanned = serviceItem.Patient.TorrelixPatientIDEntryMethod.V == "SCN";

                        // Construct TestItemInputDTO[] Structure
                        TestItemInputDTO[] testItems = _TranslateObservationItemsToDTO(serviceItem.Patient.Observations);

                        // Construct OperatorInputDTO Structure
                        OperatorInputDTO operatorInputDTO = _TranslateOperatorItemToDTO(serviceItem.Operator);

                        // Construct Order information
                        string orderNumber = string.Empty;
                        // Order and specimen are optional; without them OrderNumber and SampleID
                        // are empty strings, never null.
                        if (serviceItem.Order != null && serviceItem.Order.OrderId != null)
                        {
                            orderNumber = serviceItem.Order.OrderId.V;
                        }

                        // Construct SampleID information
                        string SampleID = string.Empty;
                        if (serviceItem.Specimen != null && serviceItem.Specimen.SpecimenId != null)
                        {
                            SampleID = serviceItem.Specimen.SpecimenId.V;
                        }

                        // Construct ReagentInputDTO Structure
                        ReagentInputDTO reagentInputDTO = _TranslateReagentItemToDTO(serviceItem.Reagent);

                        // Construct ResultNoteInputDTO Structure
                        List<ResultNoteInputDTO> resultNoteInputDTOs = _TranslateResultNoteItemsToDTOs(serviceItem.ResultNotes);

                        // Construct Note List
                        List<string> notes = _TranslateNoteItemsToDTOs(serviceItem.Notes);

                        // Patient results are always given status Normal. TorrelixStatus is not read
                        // back on this path.
                        ResultStatus resultStatus = ResultStatus.Normal;
                        // The type is derived from the status code: "OVR" gives OverRangeTest and
                        // every other code gives NormalTest, so UnknownResult never survives this
                        // branch.
                        TestResultType testResultType = TestResultType.UnknownResult;
                        if (serviceItem.StatusCode.V == "OVR")
                            testResultType = TestResultType.OverRangeTest;
                        else
                            testResultType = TestResultType.NormalTest;

                        // The observation time is parsed a second time here; the check at the top
                        // of the loop guarantees a value, so GetValueOrDefault never falls back to
                        // the default on this path.
                        CommonPatientResultInputDTO result = new CommonPatientResultInputDTO(operatorInputDTO, reagentInputDTO, testItems,
                            serviceItem.SequenceNumber == null ? string.Empty : serviceItem.SequenceNumber.V.ToString(), 
                            _ConvertDateTimeStringToObject(serviceItem.ObservationTime).GetValueOrDefault(), 
                            testResultType,
                            resultStatus, serviceItem.StatusCode.V == "OVR" ? true : false,
                            SampleID, patientInputDTO)
                        {
                            HasStarValue = serviceItem.TorrelixStarCode.V == "STR",
                        };

                        // QCC code and description are optional and stay unset on the result when
                        // their elements are absent.
                        if (serviceItem.TorrelixQCC != null)
                            result.QCCCode = serviceItem.TorrelixQCC.V;
                        if (serviceItem.TorrelixQCCDesc != null)
                            result.QCCDescription = serviceItem.TorrelixQCCDesc.V;

                        result.OrderNumber = orderNumber;
                        // Notes is null when the service has no note elements, because
                        // _TranslateNoteItemsToDTOs returns null for an empty list.
                        result.Notes = notes;

                        results.Add(result);
                    }
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    results = null;
                }
            }

            return results;
        }
        #endregion PatientObservation
        #region NonPatientObservation

        /// <summary>
        /// Builds an OBS.R02 message with one QC service item from a control,
        /// calibration-verification or proficiency test. Unlike the patient path, the message id is
        /// a fresh GUID created here rather than one passed in by the caller.
        /// </summary>
        public static string NonPatientObservationToXml(DFQCTestInputDTO observation)
        {
            OBSR02Message outObservationMessage = new OBSR02Message();

            string messageID = Guid.NewGuid().ToString();
            outObservationMessage.Header = _CreateMessageHeader(messageID, "OBS.R02");
            outObservationMessage.Services = new List<QCServiceItem>();
            // CalVer, LiquidQC, ElectronicQC and ProficiencyTest map to the codes below; any other
            // type keeps "UNK". XmlToNonPatientObservation reverses exactly these four codes.
            string actClassCode = "UNK";

            switch (observation.TestTypeName)
            {
                case TestResultType.CalVer:
                    actClassCode = "CVR";
                    break;
                case TestResultType.LiquidQC:
                    actClassCode = "LQC";
                    break;
                case TestResultType.ElectronicQC:
                    actClassCode = "EQC";
                    break;
                case TestResultType.ProficiencyTest:
                    actClassCode = "PRF";
                    break;
            }

            // ControlDTO is dereferenced for the calibration name, so it must be non-null; a null
            // control throws before any XML is written.
            QCServiceItem serviceItem = new QCServiceItem
            {
                RoleCode = { V = actClassCode },
                ObservationTime = { V = observation.TestTime.ToString(TSFormatString) },
                StatusCode = { V = "NRM" },
                TorrelixStatus = { V = observation.ResultStatus.ToString() },
                TorrelixStarCode = { V = observation.HasStarValue ? "STR" : "NST" },
                Calibration = new ControlCalibrationItem()
                {
                    Name = { V = observation.ControlDTO.Name },
                }
            };
            // Reason, sequence number, QCC code and QCC description follow the same rules as in
            // PatientObservationToXml, including the integer requirement on RecordKey.
            if (!string.IsNullOrEmpty(observation.Reason))
            {
                serviceItem.ReasonCode = new Common.HL7V3DataTypes.HL7V3_CS
                {
                    V = observation.Reason
                };
            }
            if (!string.IsNullOrEmpty(observation.RecordKey))
                serviceItem.SequenceNumber = new Common.HL7V3DataTypes.HL7V3_INT { V = Convert.ToInt32(observation.RecordKey) };
            if (!string.IsNullOrEmpty(observation.QCCCode))
            {
                serviceItem.TorrelixQCC = new Common.HL7V3DataTypes.HL7V3_ST
                {
                    V = observation.QCCCode
                };
            }
            if (!string.IsNullOrEmpty(observation.QCCDescription))
            {
                serviceItem.TorrelixQCCDesc = new Common.HL7V3DataTypes.HL7V3_ST
                {
                    V = observation.QCCDescription
                };
            }

            // The lot element packs two values: DN holds the lot number and V the product id. The
            // reader takes DN back as the lot and V as the last ControlInputDTO argument.
            if (!string.IsNullOrEmpty(observation.ControlDTO.LotNum))
                serviceItem.Calibration.LotNumber = new Common.HL7V3DataTypes.HL7V3_CS() { DN = observation.ControlDTO.LotNum,V= observation.ControlDTO.ProductID};

            if (observation.ControlDTO.ExpirationDate != null)
                serviceItem.Calibration.ExpirationDate = new Common.HL7V3DataTypes.HL7V3_TS() { V = observation.ControlDTO.ExpirationDate.Value.ToString(TSFormatString)};

            // Level code and outcome are written only when non-empty, and the reader turns their
            // absence into empty strings.
            if (!string.IsNullOrEmpty(observation.ControlDTO.LevelCode))
                serviceItem.Calibration.LevelCode = new Common.HL7V3DataTypes.HL7V3_CV() { V = observation.ControlDTO.LevelCode};

            // The repetition count is always written, 0 included, so the reader always finds
            // CalVerRepetition in messages from this method.
            serviceItem.Calibration.CalVerRepetition = new Common.HL7V3DataTypes.HL7V3_INT() { V = observation.CalVerRepeat};

            if (!string.IsNullOrEmpty(observation.ControlDTO.Outcome))
                serviceItem.Calibration.TorrelixOutcome = new Common.HL7V3DataTypes.HL7V3_CS() { V = observation.ControlDTO.Outcome };

            // Observation and simulator collections go inside the calibration element here,
            // whereas the patient path places them under the patient element.
            if (observation.TestItems != null && observation.TestItems.Length > 0)
                serviceItem.Calibration.Observations = _TranslateTestItemInputDTOsToObservationItems(observation.TestItems);

            if (observation.InternalSimulators != null && observation.InternalSimulators.Count > 0)
                serviceItem.Calibration.InternalSimulatorChannels = _TranslateInternalSimInputDTOsToInternalSimulatorChannelItems(observation.InternalSimulators);

            if (observation.OperatorDTO != null && !string.IsNullOrEmpty(observation.OperatorDTO.OperatorID))
                serviceItem.Operator = _TranslateOperatorInputDTOToOperatorItem(observation.OperatorDTO);

            if (observation.ReagentDTO != null && !string.IsNullOrEmpty(observation.ReagentDTO.TypeName))
                serviceItem.Reagent = _TranslateReagentInputDTOToReagentItem(observation.ReagentDTO);

            if (observation.Environment != null)
                serviceItem.Environment = _TranslateEnvInputDTOToEnvironmentItem(observation.Environment);

            if (observation.ResultNotes != null && observation.ResultNotes.Count > 0)
                serviceItem.ResultNotes = _TranslateResultNoteInputDTOsToResultNoteItems(observation.ResultNotes);

            if (observation.Notes != null && observation.Notes.Count > 0)
                serviceItem.Notes = _TranslateNotesToNoteItems(observation.Notes);

            outObservationMessage.Services.Add(serviceItem);

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(OBSR02Message));
            // Serialized without the empty namespace list used by the other writers, so the root
            // element also carries the default xsi and xsd namespace declarations.
            ser.Serialize(writer, outObservationMessage);
            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string Result = encoder.GetString(memoryStream.GetBuffer(),
                                              0, (int)memoryStream.Length);

            return Result;
        }

        /// <summary>
        /// Converts every QC service item of an OBS.R02 message into a CommonQCResultInputDTO.
        /// Error handling matches XmlToPatientObservation: a bad observation time returns null with
        /// ValueOutOfRange, and any thrown exception returns null with errorNote set.
        /// </summary>
        public static List<CommonQCResultInputDTO> XmlToNonPatientObservation(object messageObject, ref string errorNote,
            ref DMLMessage.ErrorDetailCode errorDetailCode)
        {
            List<CommonQCResultInputDTO> results = null;

            OBSR02Message testResultMessage = messageObject as OBSR02Message;
            if (testResultMessage != null)
            {
                try
                {
                    results = new List<CommonQCResultInputDTO>();

                    foreach (QCServiceItem serviceItem in testResultMessage.Services)
                    {
                        DateTimeOffset? observationTime = _ConvertDateTimeStringToObject(serviceItem.ObservationTime);
                        if (observationTime == null)
                        {
                            errorDetailCode = DMLMessage.ErrorDetailCode.ValueOutOfRange;
                            errorNote = "Invalid SVC.observation_dttm: " + serviceItem.ObservationTime.V;
                            return null;
                        }

                        // Construct ControlInputDTO Structure
                        ControlInputDTO controlInputDTO = new ControlInputDTO(serviceItem.Calibration.Name.V,
                            serviceItem.Calibration.LotNumber == null ? string.Empty : serviceItem.Calibration.LotNumber.DN,
                            _ConvertDateTimeStringToObject(serviceItem.Calibration.ExpirationDate),
                            serviceItem.Calibration.LevelCode == null ? string.Empty : serviceItem.Calibration.LevelCode.V,
                            serviceItem.Calibration.TorrelixOutcome == null ? string.Empty : serviceItem.Calibration.TorrelixOutcome.V,
                            serviceItem.Calibration.LotNumber == null ? string.Empty : serviceItem.Calibration.LotNumber.V);

                        // Construct TestItemInputDTO[] Structure
                        TestItemInputDTO[] testItems = _TranslateObservationItemsToDTO(serviceItem.Calibration.Observations);

                        // Construct InternalSimulatorChannel List structure
                        List<InternalSIMInputDTO> isims = _TranslateInternalSimulatorChannelItemsToDTOs(serviceItem.Calibration.InternalSimulatorChannels);

                        // Construct OperatorInputDTO Structure
                        OperatorInputDTO operatorInputDTO = _TranslateOperatorItemToDTO(serviceItem.Operator);

                        // Construct ReagentInputDTO Structure
                        ReagentInputDTO reagentInputDTO = _TranslateReagentItemToDTO(serviceItem.Reagent);

                        // Construct EnvInputDTO Structure
                        EnvInputDTO environmentInputDTO = _TranslateEnvironmentItemToDTO(serviceItem.Environment);

                        // Construct ResultNoteInputDTO Structure
                        List<ResultNoteInputDTO> resultNoteInputDTOs = _TranslateResultNoteItemsToDTOs(serviceItem.ResultNotes);

                        // Construct Note List
                        List<string> notes = _TranslateNoteItemsToDTOs(serviceItem.Notes);

                        // RoleCode is mapped back to a test type; an unrecognised code, "UNK"
                        // included, leaves UnknownResult.
                        TestResultType testResultType = TestResultType.UnknownResult;
                        switch (serviceItem.RoleCode.V)
                        {
                            case "LQC":
                                testResultType = TestResultType.LiquidQC;
                                break;
                            case "EQC":
                                testResultType = TestResultType.ElectronicQC;
                                break;
                            case "CVR":
                                testResultType = TestResultType.CalVer;
                                break;
                            case "PRF":
                                testResultType = TestResultType.ProficiencyTest;
                                break;
                        }
                        
                        // The status text is parsed by enum name, case-sensitively; an unknown or
                        // missing value is swallowed by the empty catch and leaves Normal. A
                        // numeric string parses as the underlying value even if no member has it.
                        ResultStatus resultStatus = ResultStatus.Normal;
                        try
                        {
                            resultStatus = (ResultStatus)Enum.Parse(typeof(ResultStatus), serviceItem.TorrelixStatus.V);
                        }
                        catch (Exception)
                        {
                        }

                        CommonQCResultInputDTO result = new CommonQCResultInputDTO(operatorInputDTO, reagentInputDTO, testItems,
                            serviceItem.SequenceNumber == null ? string.Empty : serviceItem.SequenceNumber.V.ToString(),
                            _ConvertDateTimeStringToObject(serviceItem.ObservationTime).GetValueOrDefault(),
                            testResultType, resultStatus, serviceItem.StatusCode.V == "OVR" ? true : false, controlInputDTO)
                        {
                            HasStarValue = serviceItem.TorrelixStarCode.V == "STR",
                        };

                        if (serviceItem.TorrelixQCC != null)
                            result.QCCCode = serviceItem.TorrelixQCC.V;
                        if (serviceItem.TorrelixQCCDesc != null)
                            result.QCCDescription = serviceItem.TorrelixQCCDesc.V;
                        // CalVerRepeat is set only when the element exists, keeping the DTO
                        // default otherwise.
                        if (serviceItem.Calibration.CalVerRepetition != null)
                            result.CalVerRepeat = serviceItem.Calibration.CalVerRepetition.V;
                        result.Notes = notes;

                        results.Add(result);
                    }
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    results = null;
                }
            }

            return results;
        }
        #endregion NonPatientObservation

        #region Observation Items

        /// <summary>
        /// Converts observation items into a TestItemInputDTO array of the same length and order. A
        /// null or empty list returns null, not an empty array, so callers receive null test items
        /// for a service without observations.
        /// </summary>
        private static TestItemInputDTO[] _TranslateObservationItemsToDTO(List<ObservationItem> observationItems)
        {
            TestItemInputDTO[] testItems = null;

            if (observationItems != null && observationItems.Count > 0)
            {
                testItems = new TestItemInputDTO[observationItems.Count];
                // index starts at -1 and is incremented at the top of each pass, so the first item
                // lands in slot 0 and the array is filled without gaps.
                int index = -1;

                foreach (ObservationItem observationItem in observationItems)
                {
                    index++;

                    // Each observation gets its own notes list, empty rather than null when the
                    // item has no notes.
                    List<string> notes = new List<string>();
                    if (observationItem.Notes != null && observationItem.Notes.Count > 0)
                    {
                        foreach (NoteItem noteItem in observationItem.Notes)
                        {
                            notes.Add(noteItem.Text.V);
                        }
                    }

                    // The value text is unescaped, and a NULL-flavored or empty value becomes an
                    // empty string, matching the "UNK" null flavor written by
                    // _TranslateTestItemInputDTOsToObservationItems.
                    string value = _ReformatXmlReferenceStringToString(observationItem.Value);

                    // Each limit pair comes from the interval's LowerLimit and UpperLimit via
                    // ToString; a missing interval gives empty strings for both bounds, and
                    // optional text elements become empty strings.
                    testItems[index] = new TestItemInputDTO(observationItem.ObservationId.V,
                        observationItem.TorrelixDescription == null ? string.Empty : observationItem.TorrelixDescription.V,
                        value,
                        observationItem.Value.U ?? string.Empty,
                        observationItem.NormalLowHighLimit == null ? string.Empty : observationItem.NormalLowHighLimit.LowerLimit.ToString(),
                        observationItem.NormalLowHighLimit == null ? string.Empty : observationItem.NormalLowHighLimit.UpperLimit.ToString(),
                        observationItem.CriticalLowHighLimit == null ? string.Empty : observationItem.CriticalLowHighLimit.LowerLimit.ToString(),
                        observationItem.CriticalLowHighLimit == null ? string.Empty : observationItem.CriticalLowHighLimit.UpperLimit.ToString(),
                        observationItem.TorrelixInstLowHighLimit == null ? string.Empty : observationItem.TorrelixInstLowHighLimit.LowerLimit.ToString(),
                        observationItem.TorrelixInstLowHighLimit == null ? string.Empty : observationItem.TorrelixInstLowHighLimit.UpperLimit.ToString(),
                        observationItem.InterpretationCode == null ? string.Empty : observationItem.InterpretationCode.V,
                        observationItem.StatusCode == null ? string.Empty : observationItem.StatusCode.V,
                        observationItem.MethodCode.V,
                        notes,
                        true);

                    // The three internal QC levels follow one pattern: default NotPerformed, then
                    // "P" gives Pass and "F" gives Fail.
                    testItems[index].InternalSimL1Result = ValidationCode.NotPerformed;
                    if (observationItem.TorrelixIntQcL1 != null)
                    {
                        if (observationItem.TorrelixIntQcL1.V == "P")
                            testItems[index].InternalSimL1Result = ValidationCode.Pass;
                        else if (observationItem.TorrelixIntQcL1.V == "F")
                            testItems[index].InternalSimL1Result = ValidationCode.Fail;
                        else
                            testItems[index].InternalSimL1Result = ValidationCode.NotPerformed;
                    }

                    testItems[index].InternalSimL2Result = ValidationCode.NotPerformed;
                    if (observationItem.TorrelixIntQcL2 != null)
                    {
                        if (observationItem.TorrelixIntQcL2.V == "P")
                            testItems[index].InternalSimL2Result = ValidationCode.Pass;
                        else if (observationItem.TorrelixIntQcL2.V == "F")
                            testItems[index].InternalSimL2Result = ValidationCode.Fail;
                        else
                            testItems[index].InternalSimL2Result = ValidationCode.NotPerformed;
                    }

                    testItems[index].InternalSimL3Result = ValidationCode.NotPerformed;
                    if (observationItem.TorrelixIntQcL3 != null)
                    {
                        if (observationItem.TorrelixIntQcL3.V == "P")
                            testItems[index].InternalSimL3Result = ValidationCode.Pass;
                        else if (observationItem.TorrelixIntQcL3.V == "F")
                            testItems[index].InternalSimL3Result = ValidationCode.Fail;
                        else
                            testItems[index].InternalSimL3Result = ValidationCode.NotPerformed;
                    }
                }
            }

            return testItems;
        }

        /// <summary>
        /// Maps simulator channel elements to InternalSIMInputDTOs, in order; channel, config and
        /// outcome are read unguarded, while absent optional levels, units and analytes become
        /// empty strings. A null or empty list returns null.
        /// </summary>
        private static List<InternalSIMInputDTO> _TranslateInternalSimulatorChannelItemsToDTOs(List<InternalSimulatorChannelItem> internalSimulatorChannels)
        {
            List<InternalSIMInputDTO> internalSimulators = null;

            if (internalSimulatorChannels != null && internalSimulatorChannels.Count > 0)
            {
                internalSimulators = new List<InternalSIMInputDTO>();

                foreach (InternalSimulatorChannelItem channelItem in internalSimulatorChannels)
                {
                    InternalSIMInputDTO internalSimulator = new InternalSIMInputDTO(channelItem.TorrelixChannel.V,
                        channelItem.TorrelixConfig.V,
                        channelItem.TorrelixChanOutcome.V,
                        channelItem.TorrelixChanUnits == null ? string.Empty : channelItem.TorrelixChanUnits.V,
                        channelItem.TorrelixChanL1 == null ? string.Empty : channelItem.TorrelixChanL1.V,
                        channelItem.TorrelixChanL1Outcome == null ? string.Empty : channelItem.TorrelixChanL1Outcome.V,
                        channelItem.TorrelixChanL2 == null ? string.Empty : channelItem.TorrelixChanL2.V,
                        channelItem.TorrelixChanL2Outcome == null ? string.Empty : channelItem.TorrelixChanL2Outcome.V,
                        channelItem.TorrelixChanL3 == null ? string.Empty : channelItem.TorrelixChanL3.V,
                        channelItem.TorrelixChanL3Outcome == null ? string.Empty : channelItem.TorrelixChanL3Outcome.V,
                        channelItem.TorrelixAnalytes == null ? string.Empty : channelItem.TorrelixAnalytes.V);

                    internalSimulators.Add(internalSimulator);
                }
            }

            return internalSimulators;
        }

        /// <summary>
        /// Returns null for a null operator item. The validation result is passed to the DTO as the
        /// enum member's name, a string, defaulting to NotPerformed's name.
        /// </summary>
        private static OperatorInputDTO _TranslateOperatorItemToDTO(OperatorItem operatorItem)
        {
            OperatorInputDTO operatorInputDTO = null;

            if (operatorItem != null)
            {
                string validationCode = ValidationCode.NotPerformed.ToString();
                if (operatorItem.TorrelixValidationCode != null)
                {
                    if (operatorItem.TorrelixValidationCode.V == "P")
                        validationCode = ValidationCode.Pass.ToString();
                    else if (operatorItem.TorrelixValidationCode.V == "F")
                        validationCode = ValidationCode.Fail.ToString();
                }

                // The constructor order is given, middle, family name, then id, which differs from
                // PatientInputDTO's given, family, middle order used above; keep each call aligned
                // with its own constructor.
                operatorInputDTO = new OperatorInputDTO(
                    operatorItem.Name == null || operatorItem.Name.GIV == null ? string.Empty : operatorItem.Name.GIV.V,
                    operatorItem.Name == null || operatorItem.Name.MID == null ? string.Empty : operatorItem.Name.MID.V,
                    operatorItem.Name == null || operatorItem.Name.FAM == null ? string.Empty : operatorItem.Name.FAM.V,
                    operatorItem.OperatorId.V,
                    validationCode,
                    operatorItem.TorrelixOperatorIDEntryMethod == null ? null : operatorItem.TorrelixOperatorIDEntryMethod.V);
            }

            return operatorInputDTO;
        }

        /// <summary>
        /// Expects a non-null reagent item; a null one throws a NullReferenceException that the
        /// calling XmlTo... method catches, returning null for the whole message with errorNote
        /// set.
        /// </summary>
        private static ReagentInputDTO _TranslateReagentItemToDTO(ReagentItem reagentItem)
        {
            ReagentInputDTO reagentInputDTO = new ReagentInputDTO(reagentItem.Name.V, reagentItem.LotNumber.V);
            // A missing, NULL-flavored or unparseable expiry gives a null ExpiryDate, so the "NA"
            // flavor written for a missing date reads back as null.
            reagentInputDTO.ExpiryDate = _ConvertDateTimeStringToObject(reagentItem.ExpirationDate);

            reagentInputDTO.TORRELIXValidationCode = ValidationCode.NotPerformed;
            if (reagentItem.TorrelixValidationCode != null)
            {
                if (reagentItem.TorrelixValidationCode.V == "P")
                    reagentInputDTO.TORRELIXValidationCode = ValidationCode.Pass;
                else if (reagentItem.TorrelixValidationCode.V == "F")
                    reagentInputDTO.TORRELIXValidationCode = ValidationCode.Fail;
                else
                    reagentInputDTO.TORRELIXValidationCode = ValidationCode.NotPerformed;
            }

            return reagentInputDTO;
        }

        /// <summary>
        /// Returns null for a null environment item; otherwise all eight elements are read, so each
        /// of them must be present.
        /// </summary>
        private static EnvInputDTO _TranslateEnvironmentItemToDTO(EnvironmentItem environmentItem)
        {
            EnvInputDTO envInputDTO = null;

            if (environmentItem != null)
            {
                envInputDTO = new EnvInputDTO(environmentItem.Temperature.V, environmentItem.Pressure.V, environmentItem.Battery.V,
                    environmentItem.CLEW.V, environmentItem.PrefName.V, environmentItem.PrefGuid.V,
                    environmentItem.MMAppName.V, environmentItem.CoreSoftwareName.V);
            }

            return envInputDTO;
        }

        /// <summary>
        /// Result notes keep document order. A missing id, prompt, content or entry becomes an
        /// empty string, and Chartable is true only for the exact code "Y".
        /// </summary>
        private static List<ResultNoteInputDTO> _TranslateResultNoteItemsToDTOs(List<ResultNoteItem> resultNoteItems)
        {
            List<ResultNoteInputDTO> resultNotes = null;

            if (resultNoteItems != null && resultNoteItems.Count > 0)
            {
                resultNotes = new List<ResultNoteInputDTO>();

                foreach (ResultNoteItem resultNoteItem in resultNoteItems)
                {
                    ResultNoteInputDTO resultNote = new ResultNoteInputDTO(
                        resultNoteItem.Id == null ? string.Empty : resultNoteItem.Id.V,
                        resultNoteItem.Prompt == null ? string.Empty : resultNoteItem.Prompt.V,
                        resultNoteItem.Content == null ? string.Empty : resultNoteItem.Content.V,
                        resultNoteItem.Chartable != null && resultNoteItem.Chartable.V == "Y",
                        resultNoteItem.Entry == null ? string.Empty : resultNoteItem.Entry.V);

                    resultNotes.Add(resultNote);
                }
            }

            return resultNotes;
        }

        /// <summary>
        /// Plain notes become their text values; a null or empty note list returns null rather than
        /// an empty list.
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

        /// <summary>
        /// Builds one observation element per test item, in order. The array must be non-null,
        /// which the callers check first. Every element gets an id with a fixed SN, a method code,
        /// a value and the three internal QC level codes.
        /// </summary>
        private static List<ObservationItem> _TranslateTestItemInputDTOsToObservationItems(TestItemInputDTO[] testItems)
        {
            List<ObservationItem> observationItems = new List<ObservationItem>();

            foreach (TestItemInputDTO testItem in testItems)
            {
                ObservationItem observationItem = new ObservationItem
                {
                    ObservationId = { V = testItem.Name, SN = "ABT" },
                    MethodCode = { V = testItem.Method }
                };

                // The value is escaped before assignment; an empty result writes a value element
                // with NULL flavor "UNK" and no unit instead of an empty number.
                string value = _ReformatStringToXmlReferenceString(testItem.Value);
                observationItem.Value = string.IsNullOrEmpty(value) ? new Common.HL7V3DataTypes.HL7V3_PQ { NULL = "UNK" } :
                    new Common.HL7V3DataTypes.HL7V3_PQ { V = value, U = testItem.Unit };

                if (!string.IsNullOrEmpty(testItem.StatusCode))
                    observationItem.StatusCode = new Common.HL7V3DataTypes.HL7V3_CS { V = testItem.StatusCode };

                if (!string.IsNullOrEmpty(testItem.Interpretation))
                    observationItem.InterpretationCode = new Common.HL7V3DataTypes.HL7V3_CS { V = testItem.Interpretation };

                // Limits are parsed with double.Parse under the current culture and stored as
                // float; text that is not a number in that culture throws. A high bound alone
                // still creates the interval, leaving the low bound unset.
                if (!string.IsNullOrEmpty(testItem.NormalLow))
                    observationItem.NormalLowHighLimit = new Common.HL7V3DataTypes.HL7V3_IVLPQ { LowerLimit = (float)double.Parse(testItem.NormalLow) };

                if (!string.IsNullOrEmpty(testItem.NormalHigh))
                {
                    if (observationItem.NormalLowHighLimit == null)
                        observationItem.NormalLowHighLimit = new Common.HL7V3DataTypes.HL7V3_IVLPQ();

                    observationItem.NormalLowHighLimit.UpperLimit = (float)double.Parse(testItem.NormalHigh);
                }

                if (!string.IsNullOrEmpty(testItem.CriticallLow))
                    observationItem.CriticalLowHighLimit = new Common.HL7V3DataTypes.HL7V3_IVLPQ { LowerLimit = (float)double.Parse(testItem.CriticallLow) };

                if (!string.IsNullOrEmpty(testItem.CriticalHigh))
                {
                    if (observationItem.CriticalLowHighLimit == null)
                        observationItem.CriticalLowHighLimit = new Common.HL7V3DataTypes.HL7V3_IVLPQ();

                    observationItem.CriticalLowHighLimit.UpperLimit = (float)double.Parse(testItem.CriticalHigh);
                }

                if (!string.IsNullOrEmpty(testItem.DisplayName))
                    observationItem.TorrelixDescription = new Common.HL7V3DataTypes.HL7V3_ST { V = testItem.DisplayName };

                if (!string.IsNullOrEmpty(testItem.MsrlLow))
                    observationItem.TorrelixInstLowHighLimit = new Common.HL7V3DataTypes.HL7V3_IVLPQ { LowerLimit = (float)double.Parse(testItem.MsrlLow) };

                if (!string.IsNullOrEmpty(testItem.MsrHigh))
                {
                    if (observationItem.TorrelixInstLowHighLimit == null)
                        observationItem.TorrelixInstLowHighLimit = new Common.HL7V3DataTypes.HL7V3_IVLPQ();

                    observationItem.TorrelixInstLowHighLimit.UpperLimit = (float)double.Parse(testItem.MsrHigh);
                }

                // Internal QC levels are always written, "X" standing for any result other than
                // Pass or Fail.
                string l1Code = "X";
                if (testItem.InternalSimL1Result == ValidationCode.Pass)
                    l1Code = "P";
                else if (testItem.InternalSimL1Result == ValidationCode.Fail)
                    l1Code = "F";
                observationItem.TorrelixIntQcL1 = new Common.HL7V3DataTypes.HL7V3_CS { V = l1Code };

                string l2Code = "X";
                if (testItem.InternalSimL2Result == ValidationCode.Pass)
                    l2Code = "P";
                else if (testItem.InternalSimL2Result == ValidationCode.Fail)
                    l2Code = "F";
                observationItem.TorrelixIntQcL2 = new Common.HL7V3DataTypes.HL7V3_CS { V = l2Code };

                string l3Code = "X";
                if (testItem.InternalSimL3Result == ValidationCode.Pass)
                    l3Code = "P";
                else if (testItem.InternalSimL3Result == ValidationCode.Fail)
                    l3Code = "F";
                observationItem.TorrelixIntQcL3 = new Common.HL7V3DataTypes.HL7V3_CS { V = l3Code };

                // Observation notes are copied as one note element per string, only when the list
                // has entries.
                if (testItem.Notes != null && testItem.Notes.Count > 0)
                {
                    observationItem.Notes = new List<NoteItem>();
                    foreach (string note in testItem.Notes)
                    {
                        NoteItem noteItem = new NoteItem { Text = { V = note } };
                        observationItem.Notes.Add(noteItem);
                    }
                }

                observationItems.Add(observationItem);
            }

            return observationItems;
        }

        /// <summary>
        /// Builds channel elements from the simulator DTOs; channel, config and outcome are always
        /// written, and each optional level, outcome, unit or analyte list only when non-empty. The
        /// list must be non-null.
        /// </summary>
        private static List<InternalSimulatorChannelItem> _TranslateInternalSimInputDTOsToInternalSimulatorChannelItems(List<InternalSIMInputDTO> internalSimulators)
        {
            List<InternalSimulatorChannelItem> channelItems = new List<InternalSimulatorChannelItem>();

            foreach (InternalSIMInputDTO internalSimulator in internalSimulators)
            {
                InternalSimulatorChannelItem channelItem = new InternalSimulatorChannelItem
                {
                    TorrelixChannel = { V = internalSimulator.Channel },
                    TorrelixConfig = { V = internalSimulator.Config },
                    TorrelixChanOutcome = { V = internalSimulator.ChanOutcome }
                };

                if (!string.IsNullOrEmpty(internalSimulator.ChanUnits))
                    channelItem.TorrelixChanUnits = new Common.HL7V3DataTypes.HL7V3_ST { V = internalSimulator.ChanUnits };

                if (!string.IsNullOrEmpty(internalSimulator.ChanL1))
                    channelItem.TorrelixChanL1 = new Common.HL7V3DataTypes.HL7V3_ST { V = internalSimulator.ChanL1 };

                if (!string.IsNullOrEmpty(internalSimulator.ChanL1OutCome))
                    channelItem.TorrelixChanL1Outcome = new Common.HL7V3DataTypes.HL7V3_CS { V = internalSimulator.ChanL1OutCome };

                if (!string.IsNullOrEmpty(internalSimulator.ChanL2))
                    channelItem.TorrelixChanL2 = new Common.HL7V3DataTypes.HL7V3_ST { V = internalSimulator.ChanL2 };

                if (!string.IsNullOrEmpty(internalSimulator.ChhanL2OutCome))
                    channelItem.TorrelixChanL2Outcome = new Common.HL7V3DataTypes.HL7V3_CS { V = internalSimulator.ChhanL2OutCome };

                if (!string.IsNullOrEmpty(internalSimulator.ChanL3))
                    channelItem.TorrelixChanL3 = new Common.HL7V3DataTypes.HL7V3_ST { V = internalSimulator.ChanL3 };

                if (!string.IsNullOrEmpty(internalSimulator.ChanL3OutCome))
                    channelItem.TorrelixChanL3Outcome = new Common.HL7V3DataTypes.HL7V3_CS { V = internalSimulator.ChanL3OutCome };

                if (!string.IsNullOrEmpty(internalSimulator.Analytes))
                    channelItem.TorrelixAnalytes = new Common.HL7V3DataTypes.HL7V3_ST { V = internalSimulator.Analytes };

                channelItems.Add(channelItem);
            }

            return channelItems;
        }

        /// <summary>
        /// Builds the reagent element of an observation. Expiry is always present: a null date
        /// writes NULL flavor "NA", which _ConvertDateTimeStringToObject later reads back as null.
        /// </summary>
        private static ReagentItem _TranslateReagentInputDTOToReagentItem(ReagentInputDTO reagentDTO)
        {
            ReagentItem reagentItem = new ReagentItem
            {
                Name = { V = reagentDTO.TypeName },
                LotNumber = { V = reagentDTO.LotNum }
            };

            reagentItem.ExpirationDate = reagentDTO.ExpiryDate == null ? new Common.HL7V3DataTypes.HL7V3_TS { NULL = "NA" } :
                new Common.HL7V3DataTypes.HL7V3_TS { V = reagentDTO.ExpiryDate.Value.ToString(TSFormatString) };

            if (!string.IsNullOrEmpty(reagentDTO.TorrelixManufactureID))
                reagentItem.TorrelixManufactureId = new Common.HL7V3DataTypes.HL7V3_CE { V = reagentDTO.TorrelixManufactureID };

            if (!string.IsNullOrEmpty(reagentDTO.TorrelixProductID))
                reagentItem.TorrelixProductId = new Common.HL7V3DataTypes.HL7V3_CE { V = reagentDTO.TorrelixProductID };

            if (reagentDTO.TorrelixCustExpiryDate != null)
                reagentItem.TorrelixExpirationDate = new Common.HL7V3DataTypes.HL7V3_TS { V = reagentDTO.TorrelixCustExpiryDate.Value.ToString(TSFormatString) };

            string valCode = "X";
            if (reagentDTO.TORRELIXValidationCode == ValidationCode.Pass)
                valCode = "P";
            else if (reagentDTO.TORRELIXValidationCode == ValidationCode.Fail)
                valCode = "F";
            reagentItem.TorrelixValidationCode = new Common.HL7V3DataTypes.HL7V3_CS { V = valCode };

            if (!string.IsNullOrEmpty(reagentDTO.TorrelixFluidCode))
                reagentItem.TorrelixFluidCode = new Common.HL7V3DataTypes.HL7V3_ST { V = reagentDTO.TorrelixFluidCode };

            if (!string.IsNullOrEmpty(reagentDTO.TorrelixSensorCode))
                reagentItem.TorrelixSensorCode = new Common.HL7V3DataTypes.HL7V3_ST { V = reagentDTO.TorrelixSensorCode };

            return reagentItem;
        }

        /// <summary>
        /// Temperature, pressure, battery and CLEW are always written from the DTO; preference
        /// name, preference GUID, app name and core software name only when non-empty.
        /// </summary>
        private static EnvironmentItem _TranslateEnvInputDTOToEnvironmentItem(EnvInputDTO envInputDTO)
        {
            EnvironmentItem environmentItem = new EnvironmentItem
            {
                Temperature = { V = envInputDTO.Temperature },
                Pressure = { V = envInputDTO.Pressure },
                Battery = { V = envInputDTO.Voltage },
                CLEW = { V = envInputDTO.CLEW_Name }
            };

            if (!string.IsNullOrEmpty(envInputDTO.PrefName))
                environmentItem.PrefName = new Common.HL7V3DataTypes.HL7V3_ST { V = envInputDTO.PrefName };

            if (!string.IsNullOrEmpty(envInputDTO.PrefGuid))
                environmentItem.PrefGuid = new Common.HL7V3DataTypes.HL7V3_ST { V = envInputDTO.PrefGuid };

            if (!string.IsNullOrEmpty(envInputDTO.mmAppName))
                environmentItem.MMAppName = new Common.HL7V3DataTypes.HL7V3_ST { V = envInputDTO.mmAppName };

            if (!string.IsNullOrEmpty(envInputDTO.CoreSftName))
                environmentItem.CoreSoftwareName = new Common.HL7V3DataTypes.HL7V3_ST { V = envInputDTO.CoreSftName };

            return environmentItem;
        }

        /// <summary>
        /// Builds result-note elements; Chartable is always written as "Y" or "N", and the other
        /// parts only when non-empty. The input list must be non-null.
        /// </summary>
        private static List<ResultNoteItem> _TranslateResultNoteInputDTOsToResultNoteItems(List<ResultNoteInputDTO> resultNoteInputDTOs)
        {
            List<ResultNoteItem> resultNoteItems = new List<ResultNoteItem>();

            foreach (ResultNoteInputDTO resultNote in resultNoteInputDTOs)
            {
                ResultNoteItem resultNoteItem = new ResultNoteItem();

                if (!string.IsNullOrEmpty(resultNote.InputLabel))
                    resultNoteItem.Prompt = new Common.HL7V3DataTypes.HL7V3_ST { V = resultNote.InputLabel };

                if (!string.IsNullOrEmpty(resultNote.InputValue))
                    resultNoteItem.Content = new Common.HL7V3DataTypes.HL7V3_ST { V = resultNote.InputValue };

                if (!string.IsNullOrEmpty(resultNote.TorrelixID))
                    resultNoteItem.Id = new Common.HL7V3DataTypes.HL7V3_CV { V = resultNote.TorrelixID };

                resultNoteItem.Chartable = new Common.HL7V3DataTypes.HL7V3_CS { V = resultNote.Chartable ? "Y" : "N" };

                if (!string.IsNullOrEmpty(resultNote.InputPhase))
                    resultNoteItem.Entry = new Common.HL7V3DataTypes.HL7V3_CS { V = resultNote.InputPhase };

                resultNoteItems.Add(resultNoteItem);
            }

            return resultNoteItems;
        }

        private static List<NoteItem> _TranslateNotesToNoteItems(List<string> notes)
        {
            List<NoteItem> noteItems = new List<NoteItem>();

            foreach (string note in notes)
            {
                NoteItem noteItem = new NoteItem { Text = { V = note } };
                noteItems.Add(noteItem);
            }

            return noteItems;
        }

        /// <summary>
        /// Escapes XML special characters in a value. &amp; is replaced first so the &amp; of
        /// entities added afterwards is not escaped again: "a&lt;b&amp;c" becomes
        /// "a&amp;lt;b&amp;amp;c". The serializer escapes this text once more on output, and
        /// _ReformatXmlReferenceStringToString undoes this step after parsing.
        /// </summary>
        private static string _ReformatStringToXmlReferenceString(string valueString)
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(valueString))
            {
                result = valueString;
                result = result.Replace("&", "&amp;");
                result = result.Replace("'", "&apos;");
                result = result.Replace("\"", "&quot;");
                result = result.Replace("<", "&lt;");
                result = result.Replace(">", "&gt;");
            }

            return result;
        }

        /// <summary>
        /// Reverses the escaping on a parsed value; a null element, a NULL flavor or empty text
        /// gives an empty string. &amp;lt; and &amp;gt; are restored before &amp;amp;, so escaped
        /// text "&amp;amp;lt;" becomes "&amp;lt;" rather than "&lt;".
        /// </summary>
        private static string _ReformatXmlReferenceStringToString(Common.HL7V3DataTypes.HL7V3_PQ valueElement)
        {
            string result = string.Empty;

            if (valueElement != null && string.IsNullOrEmpty(valueElement.NULL) && !string.IsNullOrEmpty(valueElement.V))
            {
                result = valueElement.V;
                result = result.Replace("&lt;", "<");
                result = result.Replace("&gt;", ">");
                result = result.Replace("&amp;", "&");
                result = result.Replace("&apos;", "'");
                result = result.Replace("&quot;", "\"");
            }

            return result;
        }
        #endregion Observation Items

        #region Operator
        /// <summary>
        /// Builds the operator element attached to an observation: the id always, given, middle and
        /// family name parts when present, and always an entry method and a validation code.
        /// </summary>
        private static OperatorItem _TranslateOperatorInputDTOToOperatorItem(OperatorInputDTO operatorDTO)
        {
            OperatorItem operatorItem = new OperatorItem
            {
                OperatorId = { V = operatorDTO.OperatorID }
            };
            if (!string.IsNullOrEmpty(operatorDTO.FirstName))
            {
                operatorItem.Name = new Common.HL7V3DataTypes.HL7V3_PN()
                    {
                        GIV = new Common.HL7V3DataTypes.HL7V3_PN.GivenName () { V = operatorDTO.FirstName}
                    };
            }

            if (!string.IsNullOrEmpty(operatorDTO.MiddleInitial))
            {
                if (operatorItem.Name == null)
                    operatorItem.Name = new Common.HL7V3DataTypes.HL7V3_PN();

                operatorItem.Name.MID = new Common.HL7V3DataTypes.HL7V3_PN.MiddleName() { V = operatorDTO.MiddleInitial };
            }

            if (!string.IsNullOrEmpty(operatorDTO.LastName))
            {
                if (operatorItem.Name == null)
                    operatorItem.Name = new Common.HL7V3DataTypes.HL7V3_PN();

                operatorItem.Name.FAM = new Common.HL7V3DataTypes.HL7V3_PN.FamilyName() { V = operatorDTO.LastName };
            }
            

            // The entry method is "SCN" for a scanned ID, else "MAN"; validation uses the same P,
            // F and X codes as the patient and reagent elements.
            operatorItem.TorrelixOperatorIDEntryMethod = new Common.HL7V3DataTypes.HL7V3_CS { V = operatorDTO.OperatorIDScanned ? "SCN" : "MAN" };
            string valCode = "X";
            if (operatorDTO.OperatorIDValidated == ValidationCode.Pass)
                valCode = "P";
            else if (operatorDTO.OperatorIDValidated == ValidationCode.Fail)
                valCode = "F";
            operatorItem.TorrelixValidationCode = new Common.HL7V3DataTypes.HL7V3_CS { V = valCode };

            return operatorItem;
        }

        /// <summary>
        /// Builds the operator element for operator list downloads. Unlike the observation form,
        /// the name is one string in Name.V made of first and last name joined by a space, so "A"
        /// and "B" give "A B"; the middle initial is not used.
        /// </summary>
        private static OperatorItem _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(OperatorInputDTO operatorDTO)
        {
            OperatorItem operatorItem = new OperatorItem
            {
                OperatorId = { V = operatorDTO.OperatorID }
            };

            string opr_name = string.Empty;

            if (!string.IsNullOrEmpty(operatorDTO.FirstName))
                opr_name = operatorDTO.FirstName;

            if (!string.IsNullOrEmpty(operatorDTO.LastName))
            {
                if (!string.IsNullOrEmpty(opr_name))
                    opr_name += (" " + operatorDTO.LastName);
                else
                    opr_name = operatorDTO.LastName;
            }

            // Name is null on a freshly built item, so this branch always runs and Name.V is set
            // even when both name parts are empty.
            if (operatorItem.Name == null)
            {
                operatorItem.Name = new Common.HL7V3DataTypes.HL7V3_PN();
                operatorItem.Name.V = opr_name;
            }

            // Access control always carries the single method code "ALL"; password, active date,
            // expiry and permission are added only when present. The expiry is written as a date
            // only, without time or offset.
            AccessControlItem accessControl = new AccessControlItem();
            accessControl.MethodCode.Add(new Common.HL7V3DataTypes.HL7V3_CV { V = "ALL" });

            if (!string.IsNullOrEmpty(operatorDTO.Password))
                accessControl.Password = new Common.HL7V3DataTypes.HL7V3_INTEXT { V = operatorDTO.Password };

            if (operatorDTO.ActiveDate != null)
                accessControl.ActiveDate = new Common.HL7V3DataTypes.HL7V3_TS { V = operatorDTO.ActiveDate.Value.ToString(TSFormatString) };

            if (operatorDTO.ExpiryDate != null)
                accessControl.ExpirationDate = new Common.HL7V3DataTypes.HL7V3_TS { V = operatorDTO.ExpiryDate.Value.ToString("yyyy-MM-dd") };

            if (!string.IsNullOrEmpty(operatorDTO.Permission))
                accessControl.PermissionLevel = new Common.HL7V3DataTypes.HL7V3_CV { V = operatorDTO.Permission };

            operatorItem.AccessControl = accessControl;

            return operatorItem;
        }

        /// <summary>
        /// Reads an operator list element back into an OperatorInputDTO. Names come from the given,
        /// middle and family parts, not from the combined Name.V. AccessControl must be present, as
        /// it is dereferenced without a null check.
        /// </summary>
        private static OperatorInputDTO _TranslatePOCT1MessageOperatorItemToDTO(OperatorItem operatorItem)
        {
            string operatorID = operatorItem.OperatorId.V;
            string firstName = operatorItem.Name == null || operatorItem.Name.GIV == null ? string.Empty : operatorItem.Name.GIV.V;
            string middleName = operatorItem.Name == null || operatorItem.Name.MID == null ? string.Empty : operatorItem.Name.MID.V;
            string lastName = operatorItem.Name == null || operatorItem.Name.FAM == null ? string.Empty : operatorItem.Name.FAM.V;

            DateTimeOffset? activeDate = operatorItem.AccessControl.ActiveDate == null ?
                null : _ConvertDateTimeStringToObject(operatorItem.AccessControl.ActiveDate);

            DateTimeOffset? expiryDate = operatorItem.AccessControl.ExpirationDate == null ?
                null : _ConvertDateTimeStringToObject(operatorItem.AccessControl.ExpirationDate);

            OperatorInputDTO operatorInputDTO = new OperatorInputDTO(operatorID, firstName, middleName, lastName, activeDate, expiryDate,
                operatorItem.AccessControl.PermissionLevel == null ? string.Empty : operatorItem.AccessControl.PermissionLevel.V,
                operatorItem.AccessControl.Password == null ? string.Empty : operatorItem.AccessControl.Password.V);

            // Validation changes only when the element exists: "F" gives Fail, "P" Pass and
            // anything else NotPerformed; otherwise the DTO keeps its constructor default.
            if (operatorItem.TorrelixValidationCode != null)
            {
                if (operatorItem.TorrelixValidationCode.V == "F")
                    operatorInputDTO.OperatorIDValidated = ValidationCode.Fail;
                else if (operatorItem.TorrelixValidationCode.V == "P")
                    operatorInputDTO.OperatorIDValidated = ValidationCode.Pass;
                else
                    operatorInputDTO.OperatorIDValidated = ValidationCode.NotPerformed;
            }

            if (operatorItem.TorrelixOperatorIDEntryMethod != null)
                operatorInputDTO.OperatorIDScanned = operatorItem.TorrelixOperatorIDEntryMethod.V == "SCN";

            return operatorInputDTO;
        }

        /// <summary>
        /// Builds an OPL.R01 full operator list. Only a DTO in Full mode contributes operators, and
        /// InsertList must then be non-null; any other mode yields a header-only message.
        /// </summary>
        public static string FullOperatorListToXml(string messageID, OperatorDownloadOutputDTO operatorGroupList)
        {
            OPLR01Message outputMessage = new OPLR01Message();

            outputMessage.Header = _CreateMessageHeader(messageID, "OPL.R01");

            if (operatorGroupList.ActionMode == DownloadMode.Full)
            {
                foreach (OperatorInputDTO operatorDTO in operatorGroupList.InsertList)
                {
                    OperatorItem operatorItem = _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(operatorDTO);
                    outputMessage.Operators.Add(operatorItem);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(OPLR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, outputMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 
                0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Reads an OPL.R01 list into a Full-mode OperatorDownloadOutputDTO holding every operator
        /// in document order; one failing item makes the whole result null with errorNote set.
        /// </summary>
        public static OperatorDownloadOutputDTO XmlToFullOperatorList(object messageObject, ref string errorNote)
        {
            OperatorDownloadOutputDTO operatorDto = null;

            OPLR01Message operatorMessage = messageObject as OPLR01Message;
            if (operatorMessage != null)
            {
                try
                {
                    List<OperatorInputDTO> operators = new List<OperatorInputDTO>();
                    foreach (OperatorItem operatorItem in operatorMessage.Operators)
                    {
                        OperatorInputDTO operatorDTO = _TranslatePOCT1MessageOperatorItemToDTO(operatorItem);
                        operators.Add(operatorDTO);
                    }

                    // The leading 0 and the Full mode are fixed here; neither is read from the
                    // message.
                    operatorDto = new OperatorDownloadOutputDTO(0, DownloadMode.Full, operators);
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    operatorDto = null;
                }
            }

            return operatorDto;
        }

        /// <summary>
        /// Builds an OPL.R02 incremental update with up to two action groups, "I" for InsertList
        /// and "D" for DeleteList, in that order. A null or empty list adds no group, and a DTO not
        /// in Incremental mode gives a header-only message.
        /// </summary>
        public static string IncrementalOperatorListToXml(string messageID, OperatorDownloadOutputDTO operatorGroupList)
        {
            OPLR02Message outputMessage = new OPLR02Message();

            outputMessage.Header = _CreateMessageHeader(messageID, "OPL.R02");

            if (operatorGroupList.ActionMode == DownloadMode.Incremental)
            {
                if (operatorGroupList.InsertList != null && operatorGroupList.InsertList.Count > 0)
                {
                    OperatorUpdateActionItem actionItem = new OperatorUpdateActionItem();
                    actionItem.ActionCode.V = "I";

                    foreach (OperatorInputDTO operatorDTO in operatorGroupList.InsertList)
                    {
                        OperatorItem operatorItem = _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(operatorDTO);
                        actionItem.Operators.Add(operatorItem);
                    }

                    outputMessage.Actions.Add(actionItem);
                }

                if (operatorGroupList.DeleteList != null && operatorGroupList.DeleteList.Count > 0)
                {
                    OperatorUpdateActionItem actionItem = new OperatorUpdateActionItem();
                    actionItem.ActionCode.V = "D";

                    foreach (OperatorInputDTO operatorDTO in operatorGroupList.DeleteList)
                    {
                        OperatorItem operatorItem = _TranslateOperatorInputDTOToPOCT1MessageOperatorItem(operatorDTO);
                        actionItem.Operators.Add(operatorItem);
                    }

                    outputMessage.Actions.Add(actionItem);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(OPLR02Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, outputMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(),
                0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Sorts the operators of each action group into insert or delete lists by action code;
        /// groups with any code other than "I" or "D" are skipped without error. On success both
        /// lists are non-null, possibly empty.
        /// </summary>
        public static OperatorDownloadOutputDTO XmlToIncrementalOperatorList(object messageObject, ref string errorNote)
        {
            OperatorDownloadOutputDTO operatorDto = null;

            OPLR02Message operatorMessage = messageObject as OPLR02Message;
            if (operatorMessage != null)
            {
                try
                {
                    List<OperatorInputDTO> insertOperators = new List<OperatorInputDTO>();
                    List<OperatorInputDTO> deleteOperators = new List<OperatorInputDTO>();
                    foreach (OperatorUpdateActionItem operatorItem in operatorMessage.Actions)
                    {
                        switch (operatorItem.ActionCode.V)
                        {
                            case "I":
                                {
                                    foreach (OperatorItem item in operatorItem.Operators)
                                    {
                                        OperatorInputDTO operatorDTO = _TranslatePOCT1MessageOperatorItemToDTO(item);
                                        insertOperators.Add(operatorDTO);
                                    }
                                }
                                break;
                            case "D":
                                {
                                    foreach (OperatorItem item in operatorItem.Operators)
                                    {
                                        OperatorInputDTO operatorDTO = _TranslatePOCT1MessageOperatorItemToDTO(item);
                                        deleteOperators.Add(operatorDTO);
                                    }
                                }
                                break;
                        }
                    }

                    operatorDto = new OperatorDownloadOutputDTO(0, DownloadMode.Incremental, insertOperators, deleteOperators);
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    operatorDto = null;
                }
            }

            return operatorDto;
        }
        #endregion Operator
        #region Patient

        /// <summary>
        /// Builds a patient list element. The name goes into Name.V as the present parts joined by
        /// single spaces in first, middle, last order, so "A", empty, "C" gives "A C".
        /// </summary>
        private static PatientItem _TranslatePatientInptDTOToPTLMessagePatientItem(PatientInputDTO patientDTO)
        {
            PatientItem patientItem = new PatientItem()
            {
                PatientId = { V = patientDTO.PatientID }
            };

            if (!string.IsNullOrEmpty(patientDTO.PatientLocation))
                patientItem.Location = new Common.HL7V3DataTypes.HL7V3_ST() { V = patientDTO.PatientLocation };

            string pat_name = string.Empty;

            if (!string.IsNullOrEmpty(patientDTO.FirstName))
            {
                pat_name = patientDTO.FirstName;
            }

            if (!string.IsNullOrEmpty(patientDTO.MiddleName))
            {
                if (patientItem.Name == null)
                    patientItem.Name = new Common.HL7V3DataTypes.HL7V3_PN();

                if (!string.IsNullOrEmpty(pat_name))
                    pat_name += (" " + patientDTO.MiddleName);
                else
                    pat_name = patientDTO.MiddleName;
            }

            if (!string.IsNullOrEmpty(patientDTO.LastName))
            {
                if (patientItem.Name == null)
                    patientItem.Name = new Common.HL7V3DataTypes.HL7V3_PN();

                if (!string.IsNullOrEmpty(pat_name))
                    pat_name += (" " + patientDTO.LastName);
                else
                    pat_name = patientDTO.LastName;
            }

            if(patientItem.Name != null)
                patientItem.Name.V = pat_name;

            // DOB has three outcomes: null omits the birth date, an empty string writes NULL
            // flavor "NAV", and any other text is written as is, without date parsing.
            if (patientDTO.DOB != null)
                patientItem.BirthDate = patientDTO.DOB == string.Empty ? new Common.HL7V3DataTypes.HL7V3_TS { NULL = "NAV" } :
                    new Common.HL7V3DataTypes.HL7V3_TS { V = patientDTO.DOB };

            if (!string.IsNullOrEmpty(patientDTO.Gender))
                patientItem.Gender = new Common.HL7V3DataTypes.HL7V3_CS { V = patientDTO.Gender };

            if (!string.IsNullOrEmpty(patientDTO.Weight) || !string.IsNullOrEmpty(patientDTO.WeightUnit))
                patientItem.Weight = new Common.HL7V3DataTypes.HL7V3_PQ() { V = patientDTO.Weight ?? string.Empty, U = patientDTO.WeightUnit ?? string.Empty };

            if (!string.IsNullOrEmpty(patientDTO.Height) || !string.IsNullOrEmpty(patientDTO.HeightUnit))
                patientItem.Height = new Common.HL7V3DataTypes.HL7V3_PQ() { V = patientDTO.Height ?? string.Empty, U = patientDTO.HeightUnit ?? string.Empty };

            return patientItem;
        }

        /// <summary>
        /// Reads a patient list element into a PatientInputDTO using the structured name parts.
        /// NULL-flavored age, weight and height are skipped; validation changes only when its
        /// element exists, and PatientIDScanned is true only for "SCN".
        /// </summary>
        private static PatientInputDTO TranslatePTLMessagePatientItemToDTO(PatientItem patientItem)
        {
            PatientInputDTO patientInputDTO = new PatientInputDTO(
                patientItem.Name == null || patientItem.Name.GIV == null ? string.Empty : patientItem.Name.GIV.V, 
                patientItem.Name == null || patientItem.Name.FAM == null ? string.Empty : patientItem.Name.FAM.V, 
                patientItem.Name == null || patientItem.Name.MID == null ? string.Empty : patientItem.Name.MID.V, 
                patientItem.PatientId.V, 
                patientItem.Gender == null ? string.Empty : patientItem.Gender.V,
                patientItem.BirthDate == null ? string.Empty : patientItem.BirthDate.V);

            if (patientItem.Location != null)
                patientInputDTO.PatientLocation = patientItem.Location.V;

            if (patientItem.TorrelixAge != null && string.IsNullOrEmpty(patientItem.TorrelixAge.NULL))
            {
                patientInputDTO.Age = patientItem.TorrelixAge.V;
                patientInputDTO.AgeUnit = patientItem.TorrelixAge.U;
            }

            if (patientItem.Weight != null && string.IsNullOrEmpty(patientItem.Weight.NULL))
            {
                patientInputDTO.Weight = patientItem.Weight.V;
                patientInputDTO.WeightUnit = patientItem.Weight.U;
            }

            if (patientItem.Height != null && string.IsNullOrEmpty(patientItem.Height.NULL))
            {
                patientInputDTO.Height = patientItem.Height.V;
                patientInputDTO.HeightUnit = patientItem.Height.U;
            }

            if (patientItem.TorrelixValidationCode != null)
            {
                if(patientItem.TorrelixValidationCode.V == "P")
                    patientInputDTO.TORRELIXValidationCode = ValidationCode.Pass;
                else if (patientItem.TorrelixValidationCode.V == "F")
                    patientInputDTO.TORRELIXValidationCode = ValidationCode.Fail;
                else
                    patientInputDTO.TORRELIXValidationCode = ValidationCode.NotPerformed;
            }

            patientInputDTO.PatientIDScanned = false;
            if (patientItem.TorrelixPatientIDEntryMethod != null)
                patientInputDTO.PatientIDScanned = patientItem.TorrelixPatientIDEntryMethod.V == "SCN";

            return patientInputDTO;
        }

        /// <summary>
        /// Builds a PTL.R01 full patient list; as with operators, only Full mode adds patients, and
        /// InsertList must then be non-null.
        /// </summary>
        public static string FullPatientListToXml(string messageID, PatientDownloadOutputDTO patientGroupList)
        {
            PTLR01Message outputMessage = new PTLR01Message();

            outputMessage.Header = _CreateMessageHeader(messageID, "PTL.R01");

            if (patientGroupList.ActionMode == DownloadMode.Full)
            {
                foreach (PatientInputDTO patientDTO in patientGroupList.InsertList)
                {
                    PatientItem patientItem = _TranslatePatientInptDTOToPTLMessagePatientItem(patientDTO);
                    outputMessage.Patients.Add(patientItem);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(PTLR01Message));
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            ser.Serialize(writer, outputMessage, ns);
            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(),
                0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Reads a PTL.R01 list into a Full-mode PatientDownloadOutputDTO. A null messageObject,
        /// which ParseMessage passes on after a failed deserialization, yields null and leaves
        /// errorNote as the deserializer set it.
        /// </summary>
        public static PatientDownloadOutputDTO XmlToFullPatientList(object messageObject, ref string errorNote)
        {
            PatientDownloadOutputDTO patientDto = null;

            PTLR01Message patientMessage = messageObject as PTLR01Message;
            if (patientMessage != null)
            {
                try
                {
                    List<PatientInputDTO> patients = new List<PatientInputDTO>();
                    foreach (PatientItem patientItem in patientMessage.Patients)
                    {
                        PatientInputDTO patientInputDTO = TranslatePTLMessagePatientItemToDTO(patientItem);
                        patients.Add(patientInputDTO);
                    }

                    patientDto = new PatientDownloadOutputDTO(0, DownloadMode.Full, patients);
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    patientDto = null;
                }
            }

            return patientDto;
        }

        /// <summary>
        /// Builds a PTL.R02 incremental update with an "I" group for inserts and a "D" group for
        /// deletes, each only when its list has entries; a DTO not in Incremental mode gives a
        /// header-only message.
        /// </summary>
        public static string IncrementalPatientListToXml(string messageID, PatientDownloadOutputDTO patientGroupList)
        {
            PTLR02Message outputMessage = new PTLR02Message();

            outputMessage.Header = _CreateMessageHeader(messageID, "PTL.R02");

            if (patientGroupList.ActionMode == DownloadMode.Incremental)
            {
                if (patientGroupList.InsertList != null && patientGroupList.InsertList.Count > 0)
                {
                    PatientUpdateActionItem actionItem = new PatientUpdateActionItem();
                    actionItem.ActionCode.V = "I";

                    foreach (PatientInputDTO patientDTO in patientGroupList.InsertList)
                    {
                        PatientItem patientItem = _TranslatePatientInptDTOToPTLMessagePatientItem(patientDTO);
                        actionItem.Patients.Add(patientItem);
                    }

                    outputMessage.Actions.Add(actionItem);
                }

                if (patientGroupList.DeleteList != null && patientGroupList.DeleteList.Count > 0)
                {
                    PatientUpdateActionItem actionItem = new PatientUpdateActionItem();
                    actionItem.ActionCode.V = "D";

                    foreach (PatientInputDTO patientDTO in patientGroupList.DeleteList)
                    {
                        PatientItem patientItem = _TranslatePatientInptDTOToPTLMessagePatientItem(patientDTO);
                        actionItem.Patients.Add(patientItem);
                    }

                    outputMessage.Actions.Add(actionItem);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(PTLR02Message));
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            ser.Serialize(writer, outputMessage, ns);
            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Splits PTL.R02 action groups into insert and delete patient lists; unknown action codes
        /// are skipped, and any exception makes the whole result null.
        /// </summary>
        public static PatientDownloadOutputDTO XmlToIncrementalPatientList(object messageObject, ref string errorNote)
        {
            PatientDownloadOutputDTO patientDto = null;

            PTLR02Message patientMessage = messageObject as PTLR02Message;
            if (patientMessage != null)
            {
                try
                {
                    List<PatientInputDTO> insertPatients = new List<PatientInputDTO>();
                    List<PatientInputDTO> deletePatients = new List<PatientInputDTO>();
                    foreach (PatientUpdateActionItem patientItem in patientMessage.Actions)
                    {
                        switch (patientItem.ActionCode.V)
                        {
                            case "I":
                                {
                                    foreach (PatientItem item in patientItem.Patients)
                                    {
                                        PatientInputDTO patientInputDTO = TranslatePTLMessagePatientItemToDTO(item);
                                        insertPatients.Add(patientInputDTO);
                                    }
                                }
                                break;
                            case "D":
                                {
                                    foreach (PatientItem item in patientItem.Patients)
                                    {
                                        PatientInputDTO patientInputDTO = TranslatePTLMessagePatientItemToDTO(item);
                                        deletePatients.Add(patientInputDTO);
                                    }
                                }
                                break;
                        }
                    }

                    patientDto = new PatientDownloadOutputDTO(0, DownloadMode.Incremental, insertPatients, deletePatients);
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    patientDto = null;
                }
            }

            return patientDto;
        }
        #endregion Patient
        #region Reagent

        /// <summary>
        /// Builds a reagent list element. A null expiry and a QCDate equal to
        /// DateTimeOffset.MinValue both become NULL flavor "NA"; the QC directive is written by
        /// enum name and the method text is fixed.
        /// </summary>
        private static ReagentListItem _TranslateReagentInptDTOToRGLMessageReagentItem(ReagentInputDTO reagentDTO)
        {
            ReagentListItem reagentItem = new ReagentListItem
            {
                Name = { V = reagentDTO.TypeName },
                LotNumber = { V = reagentDTO.LotNum }
            };

            reagentItem.ExpirationDate = reagentDTO.ExpiryDate == null ? new Common.HL7V3DataTypes.HL7V3_TS { NULL = "NA" } :
                new Common.HL7V3DataTypes.HL7V3_TS { V = reagentDTO.ExpiryDate.Value.ToString(TSFormatString) };

            ReagentAttributeItem attribute = new ReagentAttributeItem
            {
                TorrelixQCDate = reagentDTO.QCDate == DateTimeOffset.MinValue ? new Common.HL7V3DataTypes.HL7V3_TS { NULL = "NA" } :
                    new Common.HL7V3DataTypes.HL7V3_TS { V = reagentDTO.QCDate.ToString(TSFormatString) },
                TorrelixQCDirective = new Common.HL7V3DataTypes.HL7V3_CS { V = reagentDTO.QCDirective.ToString() },
                TorrelixMethod = new Common.HL7V3DataTypes.HL7V3_ST { V = "i-STAT" }
            };

            reagentItem.ReagentAttribute = attribute;

            if (reagentDTO.TorrelixCustExpiryDate != null)
                reagentItem.TorrelixExpirationDate = new Common.HL7V3DataTypes.HL7V3_TS { V = reagentDTO.TorrelixCustExpiryDate.Value.ToString(TSFormatString) };

            return reagentItem;
        }

        /// <summary>
        /// Reads a reagent list element. The attribute block must be present, as it is dereferenced
        /// without a null check; optional ids, custom expiry, fluid and sensor codes are copied
        /// only when their elements exist.
        /// </summary>
        private static ReagentInputDTO _TranslateRGLMessageReagentItemToDTO(ReagentListItem reagentItem)
        {
            ReagentInputDTO reagentInputDTO = new ReagentInputDTO(reagentItem.Name.V, reagentItem.LotNumber.V);
            reagentInputDTO.ExpiryDate = _ConvertDateTimeStringToObject(reagentItem.ExpirationDate);

            if(reagentItem.TorrelixManufactureId != null)
                reagentInputDTO.TorrelixManufactureID = reagentItem.TorrelixManufactureId.V;

            if(reagentItem.TorrelixProductId != null)
                reagentInputDTO.TorrelixProductID = reagentItem.TorrelixProductId.V;

            if(reagentItem.TorrelixExpirationDate != null)
                reagentInputDTO.TorrelixCustExpiryDate = _ConvertDateTimeStringToObject(reagentItem.TorrelixExpirationDate);

            if (reagentItem.TorrelixValidationCode != null)
            {
                if (reagentItem.TorrelixValidationCode.V == "P")
                    reagentInputDTO.TORRELIXValidationCode = ValidationCode.Pass;
                else if (reagentItem.TorrelixValidationCode.V == "F")
                    reagentInputDTO.TORRELIXValidationCode = ValidationCode.Fail;
                else
                    reagentInputDTO.TORRELIXValidationCode = ValidationCode.NotPerformed;
            }

            if(reagentItem.TorrelixFluidCode != null)
                reagentInputDTO.TorrelixFluidCode = reagentItem.TorrelixFluidCode.V;

            if(reagentItem.TorrelixSensorCode != null)
                reagentInputDTO.TorrelixSensorCode = reagentItem.TorrelixSensorCode.V;

            // GetValueOrDefault turns a NULL "NA" QC date into the default DateTimeOffset, which
            // equals MinValue, so the writer's MinValue check round-trips.
            reagentInputDTO.QCDate = _ConvertDateTimeStringToObject(reagentItem.ReagentAttribute.TorrelixQCDate).GetValueOrDefault();
            // Enum.Parse accepts a member name or a number; any other text throws and, through the
            // caller's catch, makes the whole reagent list null.
            reagentInputDTO.QCDirective = (RCMStatus)Enum.Parse(typeof(RCMStatus), reagentItem.ReagentAttribute.TorrelixQCDirective.V);

            return reagentInputDTO;
        }

        /// <summary>
        /// Builds an RGL.R01 full reagent list; only Full mode adds reagents, and InsertList must
        /// then be non-null.
        /// </summary>
        public static string FullReagentListToXml(string messageID, ReagentDownloadOutputDTO reagentGroupList)
        {
            RGLR01Message reagentMessage = new RGLR01Message();

            reagentMessage.Header = _CreateMessageHeader(messageID, "RGL.R01");

            if (reagentGroupList.ActionMode == DownloadMode.Full)
            {
                foreach (ReagentInputDTO reagentDTO in reagentGroupList.InsertList)
                {
                    ReagentListItem reagentItem = _TranslateReagentInptDTOToRGLMessageReagentItem(reagentDTO);
                    reagentMessage.Reagents.Add(reagentItem);
                }
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(RGLR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, reagentMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(),
                0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Reads an RGL.R01 list into a Full-mode ReagentDownloadOutputDTO; a null messageObject
        /// yields null, and one bad item makes the whole list null with errorNote set.
        /// </summary>
        public static ReagentDownloadOutputDTO XmlToFullReagentList(object messageObject, ref string errorNote)
        {
            ReagentDownloadOutputDTO reagentDto = null;

            RGLR01Message reagentMessage = messageObject as RGLR01Message;
            if (reagentMessage != null)
            {
                try
                {
                    List<ReagentInputDTO> reagents = new List<ReagentInputDTO>();
                    foreach (ReagentListItem reagentItem in reagentMessage.Reagents)
                    {
                        ReagentInputDTO reagentInputDTO = _TranslateRGLMessageReagentItemToDTO(reagentItem);
                        reagents.Add(reagentInputDTO);
                    }

                    reagentDto = new ReagentDownloadOutputDTO(0, DownloadMode.Full, reagents);
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    reagentDto = null;
                }
            }

            return reagentDto;
        }
        #endregion Reagent

        #region Request

        /// <summary>
        /// Builds a REQ.R01 request carrying only the header and the request code.
        /// </summary>
        public static string RequestToXml(RequestDTO request)
        {
            REQR01Message requestMessage = new REQR01Message();

            requestMessage.Header = _CreateMessageHeader(request.MessageID, "REQ.R01");
            requestMessage.Request = new RequestItem();
            requestMessage.Request.RequestCode.V = request.RequestCode;

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(REQR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, requestMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Reads a REQ.R01 request; returns null for another message type or when the header or
        /// request element is missing.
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
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    request = null;
                }
            }

            return request;
        }
        #endregion Request

        #region Terminate

        /// <summary>
        /// Builds an END.R01 termination with its reason code and a note only when the note has
        /// text.
        /// </summary>
        public static string TerminateToXml(TerminateDTO terminate)
        {
            ENDR01Message terminateMessage = new ENDR01Message();

            terminateMessage.Header = _CreateMessageHeader(terminate.MessageID, "END.R01");
            terminateMessage.Termination = new TerminationItem();
            terminateMessage.Termination.ReasonCode.V = terminate.Reason;

            if (!string.IsNullOrEmpty(terminate.Note))
            {
                terminateMessage.Termination.NoteText = new Common.HL7V3DataTypes.HL7V3_ST();
                terminateMessage.Termination.NoteText.V = terminate.Note;
            }

            MemoryStream memoryStream = new MemoryStream();
            XmlWriter writer = _CreateXmlWriter(memoryStream);
            XmlSerializer ser = new XmlSerializer(typeof(ENDR01Message));

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            ser.Serialize(writer, terminateMessage, ns);

            writer.Close();

            UTF8Encoding encoder = new UTF8Encoding(true);
            string xml = encoder.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);

            return xml;
        }

        /// <summary>
        /// Reads an END.R01 termination; the note is copied only when its element is present.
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
                        terminate.Note = terminateMessage.Termination.NoteText.V;
                }
                catch (Exception ex)
                {
                    errorNote = ex.Message;
                    terminate = null;
                }
            }

            return terminate;
        }
        #endregion Terminate
        #region General & Utility Functions

        /// <summary>
        /// Reads just enough of the XML to route it: MessageType is the name of the first node, the
        /// root element for text without an XML declaration, and MessageID is the V attribute of
        /// the first HDR.control_id element. If no such element exists, MessageID stays unset.
        /// </summary>
        public static MessageHeaderDTO GetMessageHeader(string xmlMessage)
        {
            MessageHeaderDTO messageHeader = new MessageHeaderDTO();

            XmlReader reader = _CreateXmlReader(xmlMessage);
            // _CreateXmlReader has already positioned the reader on the first node, so its name is
            // taken before the loop moves on.
            messageHeader.MessageType = reader.Name;

            // The loop stops at the first match, so the rest of the document is not read;
            // malformed XML before that point makes Read throw to the caller.
            while (reader.Read())
            {
                if (reader.LocalName == "HDR.control_id")
                {
                    string attribute = reader.GetAttribute("V");
                    messageHeader.MessageID = attribute;
                    break;
                }

            }
            // Closed here because _CreateXmlReader hands ownership of the reader to its caller.
            reader.Close();

            return messageHeader;
        }

        /// <summary>
        /// Entry point for inbound text. Routes by root element name to schema-validated
        /// deserialization and the matching XmlTo... translator, returning that translator's DTO or
        /// list typed as object, so callers must check the runtime type. Returns null on failure,
        /// with errorNote set and, for format problems, errorDetailCode.
        /// </summary>
        public static object ParseMessage(string xmlMessage, DMLogger dmLogger, ref string errorNote,
            ref DMLMessage.ErrorDetailCode errorDetailCode)
        {
            // Only the exact empty string is caught here; a null message reaches GetMessageHeader,
            // where encoding it throws ArgumentNullException.
            if (xmlMessage == string.Empty)
            {
                errorDetailCode = DMLMessage.ErrorDetailCode.InvalidDataFormat;
                errorNote = "Empty message received";
                return null;
            }

            // The header is read with a plain, non-validating reader first; text that is not
            // well-formed XML makes that reader throw, and the exception leaves ParseMessage.
            MessageHeaderDTO messageHeader = GetMessageHeader(xmlMessage);
            string schemaFile = string.Empty;
            string schemaPath = string.Empty;
            Type type = null;
            object messageObject = null;

            // Each case pairs a root name with its embedded schema file and message class; the
            // file must match a resource name under SchemaResourceNamespace, and the class must
            // have a serializer registered in XMLSerializerMgr.
            switch (messageHeader.MessageType)
            {
                case "HEL.R01":
                    {
                        schemaFile = "HEL.R01.xsd";
                        type = typeof(HELR01Message);
                        schemaPath = "HEL.R01";
                        // A deserialization failure fills errorNote and errorDetailCode and
                        // returns null, which skips the translator and falls through to the final
                        // return null.
                        messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                            ref errorNote, ref errorDetailCode);
                        if (messageObject != null)
                            return (object)XmlToHello(messageObject, ref errorNote);
                        break;
                    }
                case "DST.R01":
                    schemaFile = "DST.R01.xsd";
                    type = typeof(DSTR01Message);
                    schemaPath = "DST.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToDeviceStatus(messageObject, ref errorNote);
                    break;
                case "ESC.R01":
                    schemaFile = "ESC.R01.xsd";
                    type = typeof(ESCR01Message);
                    schemaPath = "ESC.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToEscape(messageObject, ref errorNote);
                    break;
                case "EOT.R01":
                    schemaFile = "EOT.R01.xsd";
                    type = typeof(EOTR01Message);
                    schemaPath = "EOT.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToEndofTopic(messageObject, ref errorNote);
                    break;
                case "END.R01":
                    schemaFile = "END.R01.xsd";
                    type = typeof(ENDR01Message);
                    schemaPath = "END.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToTerminate(messageObject, ref errorNote);
                    break;
                case "REQ.R01":
                    schemaFile = "REQ.R01.xsd";
                    type = typeof(REQR01Message);
                    schemaPath = "REQ.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToRequest(messageObject, ref errorNote);
                    break;
                case "ACK.R01":
                    schemaFile = "ACK.R01.xsd";
                    type = typeof(ACKR01Message);
                    schemaPath = "ACK.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToAcknowledge(messageObject, ref errorNote);
                    break;
                case "OBS.R01":
                    schemaFile = "OBS.R01.xsd";
                    type = typeof(OBSR01Message);
                    schemaPath = "OBS.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        // Patient observations are logged whenever errorNote is non-empty after
                        // translation, while the OBS.R02 case below logs only when the result is
                        // null.
                        object result = XmlToPatientObservation(messageObject, ref errorNote, ref errorDetailCode);
                        if (!string.IsNullOrEmpty(errorNote))
                            _LogError(dmLogger, schemaPath, errorNote, xmlMessage);

                        return result;
                    }
                    break;
                case "OBS.R02":
                    schemaFile = "OBS.R02.xsd";
                    type = typeof(OBSR02Message);
                    schemaPath = "OBS.R02";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger, 
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                    {
                        object result = XmlToNonPatientObservation(messageObject, ref errorNote, ref errorDetailCode);
                        if (result == null)
                            _LogError(dmLogger, schemaPath, errorNote, xmlMessage);

                        return result;
                    }
                    break;
                case "OPL.R01":
                    schemaFile = "OPL.R01.xsd";
                    type = typeof(OPLR01Message);
                    schemaPath = "OPL.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToFullOperatorList(messageObject, ref errorNote);
                    break;
                case "OPL.R02":
                    schemaFile = "OPL.R02.xsd";
                    type = typeof(OPLR02Message);
                    schemaPath = "OPL.R02";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToIncrementalOperatorList(messageObject, ref errorNote);
                    break;
                case "PTL.R01":
                    schemaFile = "PTL.R01.xsd";
                    type = typeof(PTLR01Message);
                    schemaPath = "PTL.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    // PTL.R01 and RGL.R01 call their translators without a null check; the
                    // translator's type test turns a null object into a null result.
                    return XmlToFullPatientList(messageObject, ref errorNote);                    
                case "PTL.R02":
                    schemaFile = "PTL.R02.xsd";
                    type = typeof(PTLR02Message);
                    schemaPath = "PTL.R02";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToIncrementalPatientList(messageObject, ref errorNote);
                    break;
                case "RGL.R01":
                    schemaFile = "RGL.R01.xsd";
                    type = typeof(RGLR01Message);
                    schemaPath = "RGL.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    return XmlToFullReagentList(messageObject, ref errorNote);
                case "DTV.R01":
                    schemaFile = "DTV.R01.xsd";
                    type = typeof(DTVR01Message);
                    schemaPath = "DTV.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToDirective(messageObject, ref errorNote);
                    break;
                case "DTV.R02":
                    schemaFile = "DTV.R02.xsd";
                    type = typeof(DTVR02Message);
                    schemaPath = "DTV.R02";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToDirectiveSetTime(messageObject, ref errorNote);
                    break;
                case "EVS.R01":
                    schemaFile = "EVS.R01.xsd";
                    type = typeof(EVSR01Message);
                    schemaPath = "EVS.R01";
                    messageObject = _DeserializeMessageWithSchema(xmlMessage, schemaFile, type, schemaPath, dmLogger,
                        ref errorNote, ref errorDetailCode);
                    if (messageObject != null)
                        return XmlToDeviceEvents(messageObject, ref errorNote);
                    break;
                default:
                    {
                        // Unknown message types are reported as InvalidDataFormat and logged, with
                        // the raw XML attached when the logger is verbose.
                        errorDetailCode = DMLMessage.ErrorDetailCode.InvalidDataFormat;
                        errorNote = string.Format("Message, {0}, is not supported.", messageHeader.MessageType);
                        _LogError(dmLogger, messageHeader.MessageType, errorNote, xmlMessage);
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Creates a reader over the UTF-8 bytes of the string, skipping whitespace and comments,
        /// and advances it to the first node. The caller owns the reader and must close it.
        /// </summary>
        private static XmlReader _CreateXmlReader(string xmlMessage)
        {
            UTF8Encoding encoder = new UTF8Encoding(true);
            byte[] bytes = encoder.GetBytes(xmlMessage);
            MemoryStream memoryStream = new MemoryStream(bytes);

            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            xmlReaderSettings.IgnoreWhitespace = true;
            xmlReaderSettings.IgnoreComments = true;

            XmlReader reader = XmlReader.Create(memoryStream, xmlReaderSettings);

            reader.Read();

            return reader;
        }

        /// <summary>
        /// Writer settings shared by every ...ToXml method: UTF-8 without a byte-order mark and no
        /// XML declaration, so the output begins directly with the root element, the form
        /// GetMessageHeader reads the message type from.
        /// </summary>
        public static XmlWriter _CreateXmlWriter(MemoryStream memoryStream)
        {
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Encoding = new UTF8Encoding(false);
            writerSettings.OmitXmlDeclaration = true;

            XmlWriter writer = XmlWriter.Create(memoryStream, writerSettings);

            return writer;
        }

        /// <summary>
        /// Builds the common header. The version id is always "POCT1", and the message type element
        /// is added only when a type is given.
        /// </summary>
        public static HeaderItem _CreateMessageHeader(string messageID, string messageType)
        {
            HeaderItem header = new HeaderItem();
            header.ControlId.V = messageID;

            DateTimeOffset tmp = DateTimeOffset.Now;
            // Rebuilding from the date parts drops the sub-second ticks, so milliseconds never
            // appear in the creation time; the offset is kept so the local time and zone stay as
            // read from the clock.
            DateTimeOffset creationTime_tmp = new DateTimeOffset(tmp.Year, tmp.Month, tmp.Day, tmp.Hour, tmp.Minute, tmp.Second, tmp.Offset);
            header.CreationTime.V = creationTime_tmp.ToString(TSFormatString);

            header.VersionId.V = "POCT1";
            if (!string.IsNullOrEmpty(messageType))
            {
                header.MessageType = new Common.HL7V3DataTypes.HL7V3_CV();
                header.MessageType.V = messageType;
            }

            return header;
        }

        /// <summary>
        /// Validates and deserializes in one pass: the embedded XSD is loaded into reader settings,
        /// and the XmlSerializer cached in XMLSerializerMgr for messageType reads from the
        /// validating reader. Format failures return null with InvalidDataFormat and log the error
        /// under rootName; failures before parsing are logged as internal and rethrown.
        /// </summary>
        public static object _DeserializeMessageWithSchema(string xmlMessage, string schema, Type messageType, string rootName, DMLogger dmLogger,
            ref string errorNote, ref DMLMessage.ErrorDetailCode errorDetailCode)
        {
            object message = null;

            try
            {
                // Schemas are embedded resources of this assembly; a missing one yields a null
                // stream, and the failure that follows falls to the outer catch.
                Assembly _assembly = Assembly.GetExecutingAssembly();                
                Stream _textStreamReader = _assembly.GetManifestResourceStream(SchemaResourceNamespace + schema);

                XmlReaderSettings validationSettings = new XmlReaderSettings();
                validationSettings.Schemas.Add(null, new XmlTextReader(_textStreamReader));
                validationSettings.ValidationType = ValidationType.Schema;
                // DTDs are ignored instead of processed; with no ValidationEventHandler attached,
                // validation errors are raised as exceptions and end up in the catch blocks below.
                validationSettings.DtdProcessing = DtdProcessing.Ignore;
                validationSettings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.AllowXmlAttributes;
                validationSettings.IgnoreProcessingInstructions = true;
                validationSettings.IgnoreWhitespace = true;
                validationSettings.IgnoreComments = true;

                try
                {
                    UTF8Encoding encoder = new UTF8Encoding(true);

                    MemoryStream memorystream = new
                    MemoryStream(encoder.GetBytes(xmlMessage));

                    // The validating reader wraps the message's UTF-8 bytes, so validation happens
                    // while the serializer consumes the document rather than as a separate pass.
                    XmlReader reader = XmlReader.Create(memorystream, validationSettings);
                    XmlSerializer serializer = null;
                    // If no serializer is registered for messageType, serializer stays null and
                    // Deserialize throws; the general catch below reports this as
                    // InvalidDataFormat.
                    XMLSerializerMgr.Instance.Serializers.TryGetValue(messageType, out serializer);                    
                    message = serializer.Deserialize(reader);
                }
                catch (XmlSchemaException ex)
                {
                    errorDetailCode = DMLMessage.ErrorDetailCode.InvalidDataFormat;
                    // _ResolveErrorElement adds the markup around the position named in the
                    // exception message, when the message carries one.
                    errorNote = string.Format("{0} {1}", ex.Message, _ResolveErrorElement(xmlMessage, ex.Message));
                    _LogError(dmLogger, rootName, errorNote, xmlMessage);
                    // A second entry logs the stack trace with no XML attached.
                    _LogError(dmLogger, rootName, string.Format("{0} {1}", "Exception:", ex.StackTrace), string.Empty);
                }
                catch (Exception ex)
                {
                    errorDetailCode = DMLMessage.ErrorDetailCode.InvalidDataFormat;
                    errorNote = string.Format("{0} {1}", ex.Message, _ResolveErrorElement(xmlMessage, ex.Message));

                    _LogError(dmLogger, rootName, errorNote, xmlMessage);
                    _LogError(dmLogger, rootName, string.Format("{0} {1}", "Exception:", ex.StackTrace), string.Empty);
                }
            }
            catch (Exception ex)
            {
                // This outer failure concerns setup rather than the message content, so it gets
                // InvalidInternalProcedureError and the exception is rethrown rather than returned
                // as null.
                errorDetailCode = DMLMessage.ErrorDetailCode.InvalidInternalProcedureError;                   
                errorNote = string.Format("{0} StackTrace:{1}", ex.Message, ex.StackTrace.ToString());
                _LogError(dmLogger, "Internal ", errorNote, string.Empty);
                throw ex;
            }

            return message;
        }

        /// <summary>
        /// Pulls the line and column from the first parenthesised text of an exception message, as
        /// in "... (3, 15)", and returns the markup around that spot. For (3, 15) it reads the
        /// third line, splits it before character 15, and joins the text from the last '&lt;'
        /// before the split to the first '&gt;' after it.
        /// </summary>
        private static string _ResolveErrorElement(string xmlMessage, string errorMessage)
        {
            string errorElement = string.Empty;
            int PosError1 = errorMessage.IndexOf("(");
            int PosError2 = errorMessage.IndexOf(")");

            // Without a "(" followed later by ")", no position can be taken and an empty string is
            // returned.
            if (PosError1 >= 0 && PosError2 >= 0 && PosError2 > PosError1)
            {
                string errorCoordinate = errorMessage.Substring(PosError1 + 1, PosError2 - PosError1 - 1);
                string[] seperator = { "," };
                string[] errorCoords = errorCoordinate.Split(seperator,StringSplitOptions.None);
                // Both parts must convert to integers; Convert.ToInt32 accepts the space after the
                // comma, but text that is not a number, or a single value without a comma, throws.
                int errLineNbr = Convert.ToInt32(errorCoords[0]);
                // Positions in the message are 1-based, so one is subtracted to get a 0-based
                // split index.
                int errPos = Convert.ToInt32(errorCoords[1]) - 1;

                string line = string.Empty;
                int i = 0;
                UTF8Encoding encoder = new UTF8Encoding(true);

                MemoryStream memorystream = new MemoryStream(encoder.GetBytes(xmlMessage));
                StreamReader reader = new StreamReader(memorystream);

                // ReadLine is called errLineNbr times, leaving the wanted line in line; if the
                // text has fewer lines, ReadLine returns null and the element is not resolved.
                for (; i < errLineNbr; i++)
                {
                    line = reader.ReadLine();
                }

                reader.Close();

                if (!string.IsNullOrEmpty(line))
                {
                    // errPos must not exceed the line length, or Substring throws.
                    string leftString = line.Substring(0, errPos);
                    string rightString = line.Substring(errPos);
                    PosError1 = leftString.LastIndexOf("<");
                    PosError2 = rightString.IndexOf(">");

                    string beginTag = string.Empty;
                    // With no '<' before the split, the begin part is empty; with no '>' after it,
                    // the whole rest of the line is used as the end part.
                    if (PosError1 >= 0)
                        beginTag = leftString.Substring(PosError1);

                    string endTag = string.Empty;
                    if (PosError2 >= 0)
                        endTag = rightString.Substring(0, PosError2 + 1);
                    else
                        endTag = rightString;

                    errorElement = "Error Element: " + beginTag + endTag;
                }
            }

            return errorElement;
        }

        /// <summary>
        /// Writes one error entry under messageType; nothing happens without a logger. With a
        /// verbose configuration and non-empty XML, the raw message is appended on a new line after
        /// the error text.
        /// </summary>
        public static void _LogError(DMLogger dmLogger, string messageType, string errorMessage, string xmlMessage)
        {
            if (dmLogger != null)
            {
                string message = errorMessage;
                if (dmLogger.ConfigDTO.Verbose && !string.IsNullOrEmpty(xmlMessage))
                    message = message + "\r\n" + xmlMessage;

                dmLogger.LogError("Error    " + message, messageType);
            }
        }

        /// <summary>
        /// Parses an HL7 TS into a DateTimeOffset. Returns null for a null element, a NULL flavor,
        /// empty text, or text that DateTimeOffset.Parse rejects with FormatException; text without
        /// an offset is taken as local time. Parsing follows the current culture.
        /// </summary>
        public static DateTimeOffset? _ConvertDateTimeStringToObject(Common.HL7V3DataTypes.HL7V3_TS timeStamp)
        {
            DateTimeOffset? value = null;

            if (timeStamp != null && string.IsNullOrEmpty(timeStamp.NULL) && !string.IsNullOrEmpty(timeStamp.V))
            {              
                try
                {
                    value = DateTimeOffset.Parse(timeStamp.V);
                }
                catch (FormatException)
                {
                    value = null;
                }
            }

            return value;
        }


        #endregion General & Utility Functions
    }
}
