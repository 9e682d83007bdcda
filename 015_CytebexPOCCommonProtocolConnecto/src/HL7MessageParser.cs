/*
 * Turns a raw HL7 message into the domain objects and acknowledgement that the rest of the
 * connector works with. ParseMessage converts the text to XML, reads the message type from MSH.9,
 * runs the required-field validator, then hands the segments to _ProcessRecords. _ProcessRecords
 * picks a branch by substring of the type and walks the segments in order, sending each one by
 * name to a helper that fills an object through the shared HL7Mapper. Mapper and validator are
 * both built from the same mapping-table XML unless they are injected. Every path returns a list
 * that holds the ORIAckDO; what else it holds depends on the branch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    public class HL7MessageParser
    {
        /// <summary>
        /// Every segment helper goes through this mapper, passing a table name such as ADT, ORM,
        /// ACK, ACKR33, RSPK21 or RSPZ90 as the third argument.
        /// </summary>
        private readonly HL7Mapper _mapper;
        private readonly HL7MessageValidator _validator;

        /// <summary>
        /// Used only by the RSPZ90 branch. It is set once an ORC has started a test record, so the
        /// next ORC first files that record in the response list before it starts another.
        /// </summary>
        private bool TestRecordResultFlag;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="mapper">If not null, injected mapper</param>
        /// <param name="validator">If not null, injected validator</param>
        public HL7MessageParser(HL7Mapper mapper = null, HL7MessageValidator validator = null)
        {
            // Without injection the table file is read twice, once for the mapper and once for the
            // validator, because GetMappingTableRoot loads it on each call. GetMappingTableRoot is
            // virtual and called from this constructor, so an override runs before any derived
            // constructor body.
            _mapper = mapper ?? new HL7Mapper(GetMappingTableRoot());
            _validator = validator ?? new HL7MessageValidator(_mapper, GetMappingTableRoot());
        }

        /// <summary>
        /// Gets the root element of the HL7 message mapping table.
        /// </summary>
        /// <returns>
        /// The root element as an <see cref="XElement"/>
        /// </returns>
        /// <exception cref="IOException">
        /// An <see cref="IOException"/> is thrown if the mapping table cannot be
        /// found or loaded. Such exceptions will be propagated up to the caller if
        /// the mapping table is accessed by the HL7 message parser. 
        /// </exception>
        public virtual XElement GetMappingTableRoot()
        {
            // The table is looked up beside the executing assembly's file, so HL7MappingTable.xml
            // has to be deployed next to that assembly.
            string executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (executingPath == null)
            {
                // Path.GetDirectoryName yields null for a location with no directory part, such as
                // a root path. That case throws InvalidDataException rather than the IOException
                // described above.
                throw new InvalidDataException("Missing assembly location.");
            }
            XElement rootElement = XElement.Load(Path.Combine(executingPath,
                                                              "HL7MappingTable.xml"));
            // Wrapping the element in an XDocument lets Elements("MappingTable") test the root's
            // name. The loaded root is returned when it is named MappingTable; otherwise the
            // result is null.
            var xmlTree = new XDocument(rootElement);
            return xmlTree.Elements("MappingTable").FirstOrDefault();
        }

        /// <summary>
        /// Parses the HL7 message contained in the specified string.
        /// </summary>
        /// <param name="hl7Message">The HL7 message as a string</param>
        /// <returns>
        /// Returns a list containing the objects resulting from the parsing of the given message.
        /// </returns>
        public List<object> ParseMessage(string hl7Message)
        {
            // Convert the HL7 message to XML
            var converter = new HL7XmlConverter
            {
                XmlMessageTag = "HL7Message",
                HeaderIdentifier = "MSH",
                SegmentDelimiter = '\r'
            };

            // The converter is set up for carriage-return segment delimiters and an HL7Message
            // root tag, which the next line looks up.
            XDocument hl7Xml = converter.ConvertToXml(hl7Message);

            XElement rootElement = hl7Xml.Elements("HL7Message").FirstOrDefault();

            IEnumerable<XElement> segments = rootElement.Elements();
            // MSH.9 is searched at any depth and upper-cased. The branch tests in _ProcessRecords
            // and in the validator all match substrings of this value, so its exact text decides
            // which branch runs.
            string messageType =
                rootElement.Descendants().Where(
                    item => (item.Name == XName.Get("MSH.9"))).FirstOrDefault()
                    .Value.ToUpper().ToString();
            // Validation runs before any object is filled. It throws InvalidDataException when a
            // required element cannot be checked, which stops parsing; missing fields only mark
            // the acknowledgement it builds.
            _validator.Validate(rootElement, messageType);
            return _ProcessRecords(segments, messageType);
        }

        /// <summary>
        /// ADT is handled and returned early. ORM, RSPK21, RSPZ90, ACK and unknown types fall
        /// through to a shared tail that maps MSA and ERR onto the ack and applies the MSH.15 rule.
        /// The same resultDO and ack are threaded through the helpers, and each helper returns the
        /// object it filled, which may be a replacement.
        /// </summary>
        private List<object> _ProcessRecords(IEnumerable<XElement> segments, string messageType)
        {
            List<object> ositem = null;
            TestRecordISMessageDO ted;
            QueryResponseISMessageDO responseDO;
            var resultDO = new TestRecordDO();
            var ack = new ORIAckDO();
            string strmsh15 = null;

            // The first segment is taken as the header, and MSH.15 is read from its direct
            // children; if there are several, the last one wins. In HL7, MSH-15 is the accept
            // acknowledgement type, where AL means always.
            var rootElement = segments.FirstOrDefault();
            foreach (XElement elem in rootElement.Elements(XName.Get("MSH.15")))
            {
                strmsh15 = elem.Value;
            }

            // This test comes first, so a type containing ADT never reaches the later branches.
            // The branch returns without the shared tail below, so MSA/ERR mapping and the MSH.15
            // rule do not apply to ADT.
            if (messageType.Contains("ADT"))
            {
                ositem = new List<object>();
                ted = new TestRecordISMessageDO();
                PatientADTDO PatientADT = new PatientADTDO();
                var phys = new PhysicianDO();
                try
                {
                    foreach (var segment in segments)
                    {
                        switch (segment.Name.LocalName)
                        {
                            case "MSH":
                                ack = _ProcessMessageHeader(segment, ack, "ADT");
                                break;

                            case "EVN":
                                _ProcessEvent(segment);
                                break;

                            // PID replaces PatientADT with a fresh object, so fields mapped from a
                            // PV1 or MRG placed before the PID would be dropped. Correct results
                            // depend on PID coming first.
                            case "PID":
                                PatientADT = _ProcessPatientIdentificationADT(segment, resultDO, "ADT");
                                break;

                            // The same PV1 segment fills both the physician and the visit data.
                            // The physician is then attached to the patient object, so it travels
                            // with it into ted.Adt.
                            case "PV1":
                                phys = _ProcessPhysicianInfo(segment, phys, "ADT");
                                PatientADT = _ProcessPatientVisit(segment, PatientADT, resultDO, "ADT");
                                PatientADT.Physician = phys;
                                break;

                            case "MRG":
                                PatientADT = _ProcessPatientMerge(segment, PatientADT, "ADT");
                                break;
                        }
                    }

                    // The first match in this order wins, so a type holding both A08 and A31
                    // counts as A08. A08 and A31 mark the patient as current with a fresh
                    // CreateTime, and A03 marks it deleted. A01, A02 and A40 only set the ack
                    // trigger. Any other type leaves TriggerEvent unchanged and only clears
                    // Deleted.
                    if (messageType.ToUpper().Contains("A08"))
                    {
                        ack.TriggerEvent = "A08";
                        ack.MessageStructure = "ACK";
                        PatientADT.CreateTime = DateTime.Now;
                        PatientADT.Deleted = false;
                    }
                    else if (messageType.ToUpper().Contains("A31"))
                    {
                        ack.TriggerEvent = "A31";
                        ack.MessageStructure = "ACK";
                        PatientADT.CreateTime = DateTime.Now;
                        PatientADT.Deleted = false;
                    }

                    else if (messageType.ToUpper().Contains("A03"))
                    {
                        ack.TriggerEvent = "A03";
                        ack.MessageStructure = "ACK";
                        PatientADT.Deleted = true;
                    }

                    else if (messageType.ToUpper().Contains("A01"))
                    {
                        ack.TriggerEvent = "A01";
                        ack.MessageStructure = "ACK";
                    }

                    else if (messageType.ToUpper().Contains("A02"))
                    {
                        ack.TriggerEvent = "A02";
                        ack.MessageStructure = "ACK";
                    }

                    else if (messageType.ToUpper().Contains("A40"))
                    {
                        ack.TriggerEvent = "A40";
                        ack.MessageStructure = "ACK";
                    }

                    else
                    {
                        PatientADT.Deleted = false;
                    }

                    // Reached only when every segment mapped without throwing; AA accepts the
                    // message.
                    ack.MessageType = "ACK";
                    ack.TypeCode = ORIAckTypeCode.AA.ToString();
                }
                catch (Exception e)
                {
                    ack.MessageType = "ACK";
                    ack.TypeCode = ORIAckTypeCode.AR.ToString();
                    ack.LISMessage = e.Message;
                }
                ted.TestResult = resultDO;
                ted.Adt = PatientADT;
                // MsgType copies TriggerEvent. After a failure it holds whatever was set before
                // the throw.
                ted.Adt.MsgType = ack.TriggerEvent;

                // ADT results are positional: the test-record wrapper, then the acknowledgement,
                // then the physician.
                ositem.Add(ted);
                ositem.Add(ack);
                ositem.Add(phys);
                return ositem;
            }

            // ORM fills a single TestRecordDO: ORC creates its order, OBR maps onto that order,
            // and PID and PV1 build the patient. Unlike ADT, the catch stores no error text, only
            // the AR code.
            if (messageType.Contains("ORM"))
            {
                ositem = new List<object>();
                ted = new TestRecordISMessageDO();
                var PatientADT = new PatientADTDO();
                var order = new OrderDO();
                try
                {
                    foreach (var segment in segments)
                    {
                        switch (segment.Name.LocalName)
                        {
                            case "MSH":
                                ack = _ProcessMessageHeader(segment, ack, "ORM");
                                break;

                            case "PID":
                                PatientADT = _ProcessPatientIdentificationADT(segment, resultDO, "ORM");
                                break;

                            case "PV1":
                                PatientADT = _ProcessPatientVisit(segment, PatientADT, resultDO, "ORM");
                                break;

                            case "ORC":
                                resultDO = _ProcessCommonOrder(segment, resultDO, "ORM");
                                break;

                            case "OBR":
                                resultDO = _ProcessCommonObservationRequest(segment, resultDO, "ORM");
                                break;
                        }
                    }

                    ack.MessageType = "ACK";
                    ack.TypeCode = ORIAckTypeCode.AA.ToString();
                }
                catch
                {
                    ack.MessageType = "ACK";
                    ack.TypeCode = ORIAckTypeCode.AR.ToString();
                }
                ted.TestResult = resultDO;
                ted.Adt = PatientADT;
                ted.MessageType = "ORM";

                ositem.Add(ted);
                ositem.Add(ack);
            }

            else if (messageType.Contains("RSPK21"))
            {
                ositem = new List<object>();
                responseDO = new QueryResponseISMessageDO();
                foreach (var segment in segments)
                {
                    switch (segment.Name.LocalName)
                    {
                        case "MSH":
                            ack = _ProcessMessageHeader(segment, ack, "RSPK21");
                            break;

                        case "QAK":
                            responseDO = _ProcessQueryAcknowledgement(segment, responseDO, "RSPK21");
                            break;

                        case "PID":
                            resultDO = _ProcessPatientIdentification(segment, resultDO, "RSPK21");
                            break;
                    }
                }
                responseDO.record = resultDO;
                responseDO.MessageType = "RSPK21";
                ositem.Add(responseDO);
                // The query ack is forced to AA whatever the header mapping set; the shared tail
                // below still runs on it afterwards.
                ack = _SetUpQueryAck(ack);
                ositem.Add(ack);
            }

            else if (messageType.Contains("RSPZ90"))
            {
                ositem = new List<object>();
                responseDO = new QueryResponseISMessageDO();
                PatientADTDO patientADTDO = new PatientADTDO();
                PatientDO patientDO = new PatientDO();
                var orderDO = new OrderDO();

                foreach (var segment in segments)
                {
                    switch (segment.Name.LocalName)
                    {
                        case "MSH":
                            ack = _ProcessMessageHeader(segment, ack);
                            break;

                        case "QAK":
                            responseDO = _ProcessQueryAcknowledgement(segment, responseDO, "RSPZ90");
                            break;

                        case "PID":
                            patientDO = _ProcessPatientIdentification(segment, patientDO);
                            break;

                        case "PV1":
                            patientADTDO = _ProcessPatientVisit(segment, patientADTDO, resultDO);
                            break;

                        case "ORC":

                            // Worked case for ORC, OBR, OBX, ORC, OBR, OBX: the first ORC finds
                            // the flag false and just starts record one. The second ORC finds it
                            // true, adds record one to QueryResponseList and starts record two on
                            // a fresh TestRecordDO.
                            if (TestRecordResultFlag)
                            {
                                responseDO.record = resultDO;
                                responseDO.MessageType = "RSPZ90";
                                responseDO.QueryResponseList.Add(resultDO);
                                ositem.Add(responseDO);
                                resultDO = new TestRecordDO();
                                TestRecordResultFlag = false;
                            }

                            resultDO = _ProcessCommonOrder(segment, resultDO, "RSPZ90");
                            TestRecordResultFlag = true;
                            break;

                        case "OBR":
                            resultDO = _ProcessCommonObservationResponseLabResHistMessage(segment, resultDO,
                                                                                          "RSPZ90");
                            break;

                        case "OBX":
                            resultDO = _ProcessQueryResponseLabResHistMessage(segment, resultDO, "RSPZ90");
                            break;
                    }
                }
                // The record still being built when the segments run out belongs to the last ORC
                // group. It is attached and appended here, because no later ORC will file it.
                responseDO.record = resultDO;
                responseDO.adt = patientADTDO;
                responseDO.patient = patientDO;
                responseDO.MessageType = "RSPZ90";

                ositem.Add(responseDO);
                responseDO.QueryResponseList.Add(resultDO);
                ack = _SetUpQueryAck(ack);
                ositem.Add(ack);
            }

            else if (messageType.Contains("ACK"))
            {
                ack.MessageType = "ACK";
                ositem = new List<object>();

                foreach (var segment in segments)
                {
                    switch (segment.Name.LocalName)
                    {
                        case "MSH":
                            ack = _ProcessMessageHeaderAck(segment, ack);
                            break;

                        case "MSA":
                            ack = _ProcessMessageAcknowledgement(segment, ack);
                            break;

                        case "ERR":
                            ack = _ProcessMessageAcknowledgement(segment, ack);
                            ack = _ProcessRepeatSegmentField(segment, ack);
                            break;
                    }
                }

                ack.IsInboundAck = true;

                ositem.Add(ack);
            }

            // Keeps what the branch above added; a message of no known type gets a list holding
            // only the acknowledgement.
            if (ositem == null)
            {
                ositem = new List<object>();
            }

            // Runs for every non-ADT branch and for unknown types. MSA is mapped with the ACKR33
            // table and ERR with the ACK table, so an ACK message has its ERR mapped once more
            // here.
            _ProcessMessageAck(segments, ack);
            // MSA_1 copies the code before the MSH.15 rule below, so it keeps the value from
            // before that override.
            ack.MSA_1 = ack.TypeCode;
            if (!ositem.Contains(ack))
            {
                ositem.Add(ack);
            }

            // When MSH.15 is AL, the reply code is forced to AA after MSA_1 was set. Example: an
            // ORM whose mapping threw gets TypeCode AR and MSA_1 AR; with AL, TypeCode becomes AA
            // while MSA_1 stays AR.
            if (strmsh15 == "AL")
            {
                ack.TypeCode = ORIAckTypeCode.AA.ToString();
            }

            return ositem;
        }

        /// <summary>
        /// Map's result is assigned only to the local ack and is not returned, so changes reach the
        /// caller only through the object passed in.
        /// </summary>
        private void _ProcessMessageAck(IEnumerable<XElement> segments, ORIAckDO ack)
        {
            foreach (var segment in segments)
            {
                switch (segment.Name.LocalName)
                {
                    case "MSA":
                        ack = _ProcessMessageAcknowledgementR33(segment, ack);
                        ack.MSA_1 = ack.TypeCode;
                        break;

                    case "ERR":
                        ack = _ProcessMessageAcknowledgement(segment, ack);
                        break;
                }
            }
        }

        /// <summary>
        /// This overload always uses the ADT table; the RSPZ90 branch calls it for its MSH.
        /// </summary>
        private ORIAckDO _ProcessMessageHeader(XElement segment, ORIAckDO ack)
        {
            ack = (ORIAckDO)_mapper.Map(segment, ack, "ADT");
            return ack;
        }

        private ORIAckDO _ProcessMessageHeader(XElement segment, ORIAckDO ack, string messageName)
        {
            ack = (ORIAckDO)_mapper.Map(segment, ack, messageName);
            return ack;
        }

        private ORIAckDO _ProcessMessageHeaderAck(XElement segment, ORIAckDO ack)
        {
            ack = (ORIAckDO)_mapper.Map(segment, ack, "ACK");
            return ack;
        }

        private ORIAckDO _ProcessRepeatSegmentField(XElement segment, ORIAckDO ack)
        {
            ack = (ORIAckDO)_mapper.Map(segment, ack, "ACK", true);
            return ack;
        }

        private ORIAckDO _ProcessMessageAcknowledgement(XElement segment, ORIAckDO ack)
        {
            ack = (ORIAckDO)_mapper.Map(segment, ack, "ACK");
            return ack;
        }

        private ORIAckDO _ProcessMessageAcknowledgementR33(XElement segment, ORIAckDO ack)
        {
            ack = (ORIAckDO)_mapper.Map(segment, ack, "ACKR33");
            return ack;
        }

        private void _ProcessEvent(XElement segment)
        {
        }

        /// <summary>
        /// Maps the PID twice from the same segment, once into the patient and once into a separate
        /// address, both with the ADT table. Used by the RSPZ90 branch.
        /// </summary>
        private PatientDO _ProcessPatientIdentification(XElement segment, PatientDO patient)
        {
            patient = (PatientDO)_mapper.Map(segment, patient, "ADT");
            AddressDO address = new AddressDO();
            address = (AddressDO)_mapper.Map(segment, address, "ADT");
            patient.Address = address;
            return (patient);
        }

        /// <summary>
        /// Used by the RSPK21 branch. It is the only helper here that sets resultDO.Patient, which
        /// _ProcessPatientVisit later reads.
        /// </summary>
        private TestRecordDO _ProcessPatientIdentification(XElement segment, TestRecordDO resultDO, string messageName)
        {
            PatientDO patient = new PatientDO();
            patient = (PatientDO)_mapper.Map(segment, patient, messageName);
            AddressDO address = new AddressDO();
            address = (AddressDO)_mapper.Map(segment, address, messageName);
            patient.Address = address;
            resultDO.Patient = patient;
            return (resultDO);
        }

        /// <summary>
        /// Returns a new PatientADTDO on each call, so the caller's previous patient object is
        /// replaced rather than updated.
        /// </summary>
        private PatientADTDO _ProcessPatientIdentificationADT(XElement segment, TestRecordDO resultDO, string messageName)
        {
            PatientADTDO patient = new PatientADTDO();
            patient = (PatientADTDO)_mapper.Map(segment, patient, messageName);
            AddressDO address = new AddressDO();
            address = (AddressDO)_mapper.Map(segment, address, messageName);
            patient.Address = address;
            return (patient);
        }

        private PatientADTDO _ProcessPatientVisit(XElement segment, PatientADTDO adt, TestRecordDO record)
        {
            adt = (PatientADTDO)_mapper.Map(segment, adt, "ADT");
            return (adt);
        }

        private PhysicianDO _ProcessPhysicianInfo(XElement segment, PhysicianDO phys, string messageName)
        {
            phys = (PhysicianDO)_mapper.Map(segment, phys, messageName);
            return (phys);
        }

        /// <summary>
        /// After mapping the PV1, copies MedicalRecordID from record.Patient when that is set. In
        /// the ADT and ORM branches the PID goes through _ProcessPatientIdentificationADT, which
        /// does not set record.Patient.
        /// </summary>
        private PatientADTDO _ProcessPatientVisit(XElement segment, PatientADTDO adt, TestRecordDO record,
                                                  string messageName)
        {
            adt = (PatientADTDO)_mapper.Map(segment, adt, messageName);
            var patient = record.Patient;
            if (patient != null)
            {
                adt.MedicalRecordID = patient.MedicalRecordID;
            }
            return (adt);
        }

        private PatientADTDO _ProcessPatientMerge(XElement segment, PatientADTDO adt, string messageName)
        {
            adt = (PatientADTDO)_mapper.Map(segment, adt, messageName);
            return (adt);
        }

        /// <summary>
        /// Each ORC starts a new OrderDO, so any order already on the record is replaced.
        /// </summary>
        private TestRecordDO _ProcessCommonOrder(XElement segment, TestRecordDO record, string messageName)
        {
            OrderDO order = new OrderDO();
            record.Order = (OrderDO)_mapper.Map(segment, order, messageName);
            return (record);
        }

        /// <summary>
        /// Passes the order left by the preceding ORC to Map, so OBR fields are mapped onto that
        /// existing order.
        /// </summary>
        private TestRecordDO _ProcessCommonObservationRequest(XElement segment, TestRecordDO record, string messageName)
        {
            record.Order = (OrderDO)_mapper.Map(segment, record.Order, messageName);
            OperatorDO oper = new OperatorDO();
            oper = (OperatorDO)_mapper.Map(segment, oper, messageName);
            return (record);
        }

        private TestRecordDO _ProcessCommonObservationResponseLabResHistMessage(XElement segment, TestRecordDO record,
                                                                                string messageName)
        {
            record.Order = (OrderDO)_mapper.Map(segment, record.Order, messageName);
            return (record);
        }

        /// <summary>
        /// Each OBX adds one TestItemDO with its own AnalyteDO. The list is created on first use,
        /// so items from every OBX in the current ORC group accumulate in segment order.
        /// </summary>
        private TestRecordDO _ProcessQueryResponseLabResHistMessage(XElement segment, TestRecordDO record,
                                                                    string messageName)
        {
            if (record.TestItems == null)
            {
                record.TestItems = new List<TestItemDO>();
            }

            var item = new TestItemDO();
            item = (TestItemDO)_mapper.Map(segment, item, messageName);
            AnalyteDO analyte = new AnalyteDO();
            analyte = (AnalyteDO)_mapper.Map(segment, analyte, messageName);
            item.Analyte = analyte;
            record.TestItems.Add(item);
            return (record);
        }

        private QueryResponseISMessageDO _ProcessQueryAcknowledgement(XElement segment,
                                                                      QueryResponseISMessageDO responseDO,
                                                                      string messageType)
        {
            responseDO = (QueryResponseISMessageDO)_mapper.Map(segment, responseDO, messageType);
            return responseDO;
        }

        private ORIAckDO _CloneAck(ORIAckDO ack)
        {
            return new ORIAckDO
            {
                SendLISFlag = true,
                MessageType = "ACK",
                TypeCode = "CA",
                AcceptAcknowledgementType = ack.AcceptAcknowledgementType,
                ApplicationAcknowledgementType = ack.ApplicationAcknowledgementType,
                CountryCode = ack.CountryCode,
                AckControlID = ack.UniqueID.ToString(),
                ReceivedDateTime = ack.ReceivedDateTime,
                SendingApplication = "Cytebex Point of Care",
                SendingFacility = "Cytebex Point of Care"
            };
        }

        /// <summary>
        /// Overwrites the type code with AA and the sending identity with fixed values, then
        /// returns the same ack object.
        /// </summary>
        private ORIAckDO _SetUpQueryAck(ORIAckDO ack)
        {
            ack.SendLISFlag = true;
            ack.MessageType = "ACK";
            ack.TypeCode = "AA";
            ack.SendingApplication = "Cytebex Point of Care";
            ack.SendingFacility = "Cytebex Point of Care";
            return ack;
        }
    }
}
