/*
 * Turns a test-result or acknowledgement data object into an HL7 pipe-delimited message string.
 * BuildMessage selects a message type from the object, then builds one XElement per segment (MSH,
 * PID, ORC, OBR, OBX, NTE, QPD, RCP or MSA) under an HL7Message root. Each segment builder asks
 * the shared HL7Mapper to map one or more source objects into the segment, merges the returned
 * field lists and passes them with the segment to SortAndPrune. Two system settings read from
 * AppCacheMgr may rewrite the root before HL7XmlConverter serialises the XML document to HL7 text.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Cytebex.POC.Framework;
using System;
using System.Xml.Linq;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    /// <summary>
    /// Builds outgoing HL7 messages; one instance can build many messages because its only state is
    /// the mapper.
    /// </summary>
    public class HL7MessageBuilder
    {
        /// <summary>
        /// Mapper shared by every segment builder; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private readonly HL7Mapper _mapper;

        /// <summary>
        /// The mapping table is loaded only when no mapper is supplied. GetMappingTableRoot is
        /// virtual and is called from here, so an override runs before any derived constructor
        /// body.
        /// </summary>
        public HL7MessageBuilder(HL7Mapper mapper = null)
        {
            _mapper = mapper ?? new HL7Mapper(GetMappingTableRoot());
        }

        /// <summary>
        /// Loads HL7MappingTable.xml from the folder of the executing assembly. It returns the root
        /// element when that root is named MappingTable, otherwise null.
        /// </summary>
        public virtual XElement GetMappingTableRoot()
        {
            string executingAssemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Without a folder the table path cannot be formed, so construction fails here rather
            // than in XElement.Load.
            if (executingAssemblyFolder == null) throw new InvalidDataException("Missing assembly location.");
            var hl7mappingTableXmlPath = Path.Combine(executingAssemblyFolder,
                "HL7MappingTable.xml");
            XElement hl7MappingTable = XElement.Load(hl7mappingTableXmlPath);
            XDocument mappingDocument = new XDocument(hl7MappingTable);

            // The loaded element is the document's only top-level element, so this returns it when
            // its name matches and null when it does not.
            return mappingDocument.Elements("MappingTable").FirstOrDefault();
        }

        /// <summary>
        /// Returns the HL7 text for a TestRecordISMessageDO or an ORIAckDO. For any other object
        /// messageType stays empty, no case matches, and only the empty HL7Message root is
        /// converted.
        /// </summary>
        public string BuildMessage(Object dataObject)
        {
            // These settings follow the HL7 v2 encoding: carriage return ends each segment, and
            // the delimiters are, in order, field, component, repetition, escape and subcomponent.
            var converter = new HL7XmlConverter
            {
                XmlMessageTag = "HL7Message",
                HeaderIdentifier = "MSH",
                SegmentDelimiter = '\r',
                Delimiters = new[] { '|', '^', '~', '\\', '&' }
            };
            var messageRoot = new XElement("HL7Message");

            TestRecordISMessageDO recordISDO = null;
            ORIAckDO recordAck = null;

            string messageType = string.Empty;
            string loinc = string.Empty;
            string snomed = string.Empty;

            // Acknowledgements and unmatched objects keep this empty record, so the query cases
            // can still pass a non-null record.
            TestRecordDO testRecord = new TestRecordDO();
            if (dataObject is TestRecordISMessageDO)
            {
                recordISDO = (TestRecordISMessageDO)dataObject;
                messageType = recordISDO.MessageType;
                // Any result message other than ORURQC that carries an order number is sent as
                // ORUR32. For example, MessageType "ORUR31" with OrderNumber "A1" becomes
                // "ORUR32", and with an empty OrderNumber it stays "ORUR31". A QBP query type is
                // therefore only built when the order number is null or empty.
                if (messageType != "ORURQC")
                {
                    if (!string.IsNullOrEmpty(recordISDO.TestResult.OrderNumber))
                    {
                        messageType = "ORUR32";
                    }
                }
                loinc = recordISDO.Loinc;
                snomed = recordISDO.Snomed;
                testRecord = recordISDO.TestResult;
            }
            else if (dataObject is ORIAckDO)
            {
                recordAck = (ORIAckDO)dataObject;
                messageType = recordAck.MessageType;
            }
            // The case chosen fixes both the segments and their order in the message. Every
            // builder receives messageType so the mapper can choose that type's mappings.
            switch (messageType)
            {
                case "ORUR32":
                    var MSH = _CreateHeader(testRecord, recordISDO, messageType);
                    //Mapping MSH Segment
                    messageRoot.Add(MSH);
                    //Mapping PID Segment
                    var PID = _CreatePatientIdentification(testRecord, messageType);
                    messageRoot.Add(PID);
                    //Mapping ORC Segment
                    var ORC = _CreateORUR32CommonOrder(testRecord, messageType);
                    messageRoot.Add(ORC);
                    //Mapping OBR Segment
                    var OBR = _CreateObservationRequest(recordISDO, testRecord, messageType, loinc);
                    messageRoot.Add(OBR);
                    //Mapping OBX Segment
                    var OBX = _CreateObservationResult(testRecord, messageType, loinc, snomed);
                    foreach (XElement obx in OBX)
                    {
                        messageRoot.Add(obx);
                    }
                    // One NTE is added per chartable annotation, after all OBX segments; a result
                    // with no chartable annotations has no NTE.
                    var NTE = _CreateComments(testRecord, messageType);
                    if (NTE.Count > 0)
                    {
                        foreach (XElement nte in NTE)
                        {
                            messageRoot.Add(nte);
                        }
                    }
                    break;


                // These types match the ORUR32 layout except for ORC, which is built only from the
                // device, not from the record itself.
                case "ORURQC":
                case "ORUR31":
                case "ORUR30":
                    MSH = _CreateHeader(testRecord, recordISDO, messageType);
                    //Mapping MSH Segment
                    messageRoot.Add(MSH);
                    //Mapping PID Segment
                    PID = _CreatePatientIdentification(testRecord, messageType);
                    messageRoot.Add(PID);
                    //Mapping ORC Segment
                    ORC = _CreateCommonOrder(testRecord, messageType);
                    messageRoot.Add(ORC);
                    //Mapping OBR Segment
                    OBR = _CreateObservationRequest(recordISDO, testRecord, messageType, loinc);
                    messageRoot.Add(OBR);
                    //Mapping OBX Segment
                    OBX = _CreateObservationResult(testRecord, messageType, loinc, snomed);
                    foreach (XElement obx in OBX)
                    {
                        messageRoot.Add(obx);
                    }
                    NTE = _CreateComments(testRecord, messageType);
                    if (NTE.Count > 0)
                    {
                        foreach (XElement nte in NTE)
                        {
                            messageRoot.Add(nte);
                        }
                    }
                    break;


                // Query messages use the single-object header overload, because recordISDO fields
                // are not mapped into their MSH.
                case "QBPQ21":
                    MSH = _CreateHeader(testRecord, messageType);
                    messageRoot.Add(MSH);
                    var QPD = _CreateQPD(testRecord, messageType);
                    messageRoot.Add(QPD);
                    var RCP = _CreateRCP(testRecord, messageType);
                    messageRoot.Add(RCP);
                    break;


                case "QBPZ89":
                    MSH = _CreateHeader(testRecord, messageType);
                    messageRoot.Add(MSH);
                    QPD = _CreateQPD(testRecord, messageType);
                    messageRoot.Add(QPD);
                    RCP = _CreateRCP(testRecord, messageType);
                    messageRoot.Add(RCP);
                    break;

                // Acknowledgement segments come only from the ORIAckDO; testRecord is not used
                // here.
                case "ACK":
                case "ACKR33":
                    MSH = _CreateAckHeader(recordAck, messageType);
                    messageRoot.Add(MSH);
                    var MSA = _CreateACK(recordAck, messageType);
                    messageRoot.Add(MSA);
                    break;
            }

            // Both settings are read on every call, so a change in the cached configuration
            // affects the next message built.
            bool flagCDSHL7Compatibility = AppCacheMgr.GetInstance().GetSysConfigItemBoolValue("CDSHL7Compatibility");
            bool flagLISAcknowledgementMode = (AppCacheMgr.GetInstance().GetSysConfigItemStringValue("LISAcknowledgementMode") == "OriginalMode");
            // define xdoc before modification if needed
            if (dataObject is TestRecordISMessageDO)
            {
                // CDS compatibility processing replaces the whole root before it is wrapped in the
                // XML document, and only for test-result messages.
                if (flagCDSHL7Compatibility)
                {
                    messageRoot = HL7Compatibility.Process4CDS(messageRoot);
                }     
            }    
            // The declaration carries version, encoding and standalone values for the XML document
            // that is then converted.
            var xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), messageRoot);
            // Original-mode header handling is applied only to test-result messages and only when
            // CDS compatibility is off, so the two settings never both apply.
            if (dataObject is TestRecordISMessageDO)
            {
                if (!flagCDSHL7Compatibility)
                {
                    if (flagLISAcknowledgementMode)
                    {
                        messageRoot = HL7Compatibility.SetORUHeader2OriginalMode(messageRoot);
                    }
                }      
            }
            // The converter splits the XML back into HL7 text using the segment and field
            // delimiters set above.
            return converter.ConvertToHL7(xDoc);
        }

        /// <summary>
        /// Header for query messages: MSH fields are mapped from the test record alone.
        /// </summary>
        private XElement _CreateHeader(TestRecordDO record, string messageType)
        {
            XElement MSH = new XElement("MSH");
            List<MappingFields> mappedMsh = null;
            _mapper.Map(MSH, record, messageType, out mappedMsh);
            XElement sortedMSH = _mapper.SortAndPrune(MSH, mappedMsh, messageType, "false", "false");
            return sortedMSH;
        }
        private XElement _CreateComment(TestRecordDO record, string messageType)
        {
            var NTE = new XElement("NTEPRE");
            List<MappingFields> mapped = null;
            _mapper.Map(NTE, record, messageType, out mapped);
            NTE = new XElement("NTE");
            XElement sortedNTE = _mapper.SortAndPrune(NTE, mapped, messageType, "false", "false");
            return sortedNTE;
        }
        /// <summary>
        /// NTE.1 numbering counts only chartable annotations. For example, annotations [chartable,
        /// not chartable, chartable] give two NTE segments numbered 1 and 2.
        /// </summary>
        private List<XElement> _CreateComments(TestRecordDO record, string messageType)
        {
            int stc_id = 1; //Setting ID - NTE.1
            // A null annotation list is replaced on the record itself with an empty list, so the
            // caller's record is changed and the loop runs zero times.
            if (record.TestAnnotations == null) //if no comments
                record.TestAnnotations = new List<TestAnnotationDO>();

            List<TestAnnotationDO> annotationlist = record.TestAnnotations.ToList();
            List<XElement> comments = new List<XElement>();
            foreach (var comment in annotationlist)
            {
                // The comparison with true also handles a nullable flag: a null Chartable value is
                // skipped, as false is.
                if (comment.Chartable == true)
                {
                    XElement NTE = new XElement("NTE");
                    List<MappingFields> mapped = null;
                    _mapper.Map(NTE, comment, messageType, out mapped, "FALSE", sequenceno: stc_id);
                    XElement sortedNTE = _mapper.SortAndPrune(NTE, mapped, messageType, "false", "false");
                    comments.Add(sortedNTE);
                    stc_id++;
                }
            }
            return comments;
        }

        /// <summary>
        /// Header for result messages: fields from the test record come first, then those from the
        /// IS message object, and all of them go through one SortAndPrune call.
        /// </summary>
        private XElement _CreateHeader(TestRecordDO record, TestRecordISMessageDO isMessage, string messageType)
        {
            XElement MSH = new XElement("MSH");

            List<MappingFields> mappedMshTest = new List<MappingFields>();
            _mapper.Map(MSH, record, messageType, out mappedMshTest);

            List<MappingFields> mappedMshisMessage = new List<MappingFields>();
            _mapper.Map(MSH, isMessage, messageType, out mappedMshisMessage);


            List<MappingFields> mappedMsh = new List<MappingFields>();
            mappedMsh = _Combine(mappedMshTest, mappedMshisMessage);

            XElement sortedMSH = _mapper.SortAndPrune(MSH, mappedMsh, messageType, "false", "false");
            return sortedMSH;
        }
        /// <summary>
        /// Header for acknowledgements, mapped from the ORIAckDO alone.
        /// </summary>
        private XElement _CreateAckHeader(ORIAckDO record, string messageType)
        {
            XElement MSH = new XElement("MSH");
            List<MappingFields> mappedMsh = null;
            _mapper.Map(MSH, record, messageType, out mappedMsh);
            XElement sortedMSH = _mapper.SortAndPrune(MSH, mappedMsh, messageType, "false", "false");
            return sortedMSH;
        }

        /// <summary>
        /// Builds PID from up to four sources: patient, patient address, location and the record
        /// itself. Each source is mapped into the same PID element, and their field lists are
        /// merged before SortAndPrune.
        /// </summary>
        private XElement _CreatePatientIdentification(TestRecordDO record, string messageType)
        {
            var PID = new XElement("PID");

            var patient = new PatientDO();
            List<MappingFields> patientMapped = new List<MappingFields>();
            // When record is null, patient stays the new empty PatientDO, so the address mapping
            // below still runs, on that object's Address.
            if (record != null)
            {
                patient = record.Patient;
                _mapper.Map(PID, patient, messageType, out patientMapped);
            }
            List<MappingFields> addressMapped = new List<MappingFields>();
            // A record whose Patient is null skips the address mapping and leaves addressMapped
            // empty.
            if (patient != null)
            {
                var address = patient.Address;
                _mapper.Map(PID, address, messageType, out addressMapped);
            }

            List<MappingFields> locationMapped = new List<MappingFields>();
            if (record != null && record.Location != null)
            {
                var location = record.Location;
                _mapper.Map(PID, location, messageType, out locationMapped);
            }
            // The merged order is patient, location, then address fields, with the record's own
            // fields appended afterwards.
            List<MappingFields> preMapped = _Combine(patientMapped, locationMapped, addressMapped);

            List<MappingFields> pidMapped = new List<MappingFields>();
            if (record != null)
            {
                _mapper.Map(PID, record, messageType, out pidMapped);
            }
            List<MappingFields> pidMappedWithTrmType = _Combine(preMapped, pidMapped);

            XElement sortedPID = _mapper.SortAndPrune(PID, pidMappedWithTrmType, messageType, "false", "false");
            return sortedPID;
        }

        /// <summary>
        /// ORC for ORUR32 combines record and device fields. The device list is passed first, so it
        /// heads the merged list.
        /// </summary>
        private XElement _CreateORUR32CommonOrder(TestRecordDO record, string messageType)
        {
            var ORC = new XElement("ORC");
            List<MappingFields> mapped = new List<MappingFields>();
            if (record != null)
            {
                _mapper.Map(ORC, record, messageType, out mapped);
            }
            List<MappingFields> deviceMapped = new List<MappingFields>();
            if (record != null && record.Device != null)
            {
                var device = record.Device;
                _mapper.Map(ORC, device, messageType, out deviceMapped);
            }
            // _Combine appends into deviceMapped in place, so that list grows and the same list
            // object is returned.
            List<MappingFields> combinedMapped = _Combine(deviceMapped, mapped);

            XElement sortedORC = _mapper.SortAndPrune(ORC, combinedMapped, messageType, "false", "false");
            return sortedORC;
        }
        /// <summary>
        /// ORC for ORURQC, ORUR31 and ORUR30 maps only the device. With no device, SortAndPrune
        /// receives an empty field list.
        /// </summary>
        private XElement _CreateCommonOrder(TestRecordDO record, string messageType)
        {
            var ORC = new XElement("ORC");
            List<MappingFields> mapped = new List<MappingFields>();
            List<MappingFields> deviceMapped = new List<MappingFields>();

            if (record != null && record.Device != null)
            {
                var device = record.Device;
                _mapper.Map(ORC, device, messageType, out deviceMapped);
            }
            List<MappingFields> combinedMapped = _Combine(deviceMapped, mapped);

            XElement sortedORC = _mapper.SortAndPrune(ORC, combinedMapped, messageType, "false", "false");
            return sortedORC;
        }

        /// <summary>
        /// OBR mapping depends on the loinc flag. A null flag or one equal to "TRUE" in any case,
        /// such as "true", maps with panel name and specimen type and a null snomed. Any other
        /// value, such as "FALSE", uses the plain mapping.
        /// </summary>
        private XElement _CreateObservationRequest(TestRecordISMessageDO recordISDO, TestRecordDO record, string messageType, string loinc)
        {
            var OBR = new XElement("OBR");
            List<MappingFields> resultMapped = new List<MappingFields>();
            if (record != null)
            {
                // ToUpper is only safe after this null check; the null case takes the extended
                // mapping in the else branch with loinc passed as null.
                if (loinc != null)
                {
                    if (loinc.ToUpper() == "TRUE")
                    {
                        var panel_name = record.PanelName;
                        var specimen_type = record.SpecimenType;

                        string snomed = null;
                        _mapper.Map(OBR, record, messageType, out resultMapped, loinc, panel_name, snomed, specimen_type);
                    }
                    else
                    {
                        _mapper.Map(OBR, record, messageType, out resultMapped);
                    }

                }
                else
                {
                    var panel_name = record.PanelName;
                    var specimen_type = record.SpecimenType;
                    string snomed = null;
                    _mapper.Map(OBR, record, messageType, out resultMapped, loinc, panel_name, snomed, specimen_type);

                }

            }

            List<MappingFields> lotMapped = new List<MappingFields>();
            List<MappingFields> deviceMapped = new List<MappingFields>();

            if (record != null && record.CartridgeLot != null)
            {
                var lot = record.CartridgeLot;
                _mapper.Map(OBR, lot, messageType, out deviceMapped);
            }
            List<MappingFields> operatorMapped = new List<MappingFields>();

            if (record != null && record.Operator != null)
            {
                var @operator = record.Operator;
                _mapper.Map(OBR, @operator, messageType, out operatorMapped);
            }

            // A null fifth list is skipped inside _Combine, while each of the first four must be
            // non-null for its foreach.
            List<MappingFields> combinedMapped = _Combine(resultMapped, lotMapped, deviceMapped, operatorMapped, null);
            // Unlike most segments, OBR passes the caller's loinc flag to SortAndPrune instead of
            // the fixed "false".
            XElement sortedOBR = _mapper.SortAndPrune(OBR, combinedMapped, messageType, loinc);
            return sortedOBR;
        }

        /// <summary>
        /// Builds one OBX per test item, in the order of record.TestItems, numbering OBX.1 from 1.
        /// Three items give Set IDs 1, 2 and 3.
        /// </summary>
        private List<XElement> _CreateObservationResult(TestRecordDO record, string messageType, string loinc, string snomed)
        {
            List<TestItemDO> testItems = record.TestItems.ToList();
            List<XElement> OBX = new List<XElement>();
            int i = 1;//Setting ID - OBX.1

            foreach (var t in testItems)
            {
                // Each test item is pointed back at its parent record before mapping.
                t.TestRecord = record;
                XElement obx = new XElement("OBX");
                List<MappingFields> resultMapped = null;
                var analyte = t.Analyte;
                // A missing analyte is only logged; the item is still mapped, and the analyte
                // mapping below receives null.
                if (analyte == null)
                {
                    TraceLog.LogInfo("HL7MessageBuilder", "HL7 _CreateObservationResult: Analyte is null.");
                }
                // The flags are upper-cased so the comparisons below accept any letter case;
                // repeating this on later items changes nothing.
                if (loinc != null)
                {
                    loinc = loinc.ToUpper();
                }
                if (snomed != null)
                {
                    snomed = snomed.ToUpper();
                }
                var specimen_type = record.SpecimenType;
                // Each branch passes the same arguments, including t.Name as the analyte name, the
                // specimen type and the OBX sequence number i.
                if (loinc == "TRUE" && snomed == "TRUE")//check for Loinc and Snomed conditions
                {
                    _mapper.Map(obx, t, messageType, out resultMapped, loinc, t.Name, snomed, specimen_type, i);  //pass t.Name as Analyte_Name
                }
                else if (snomed == "TRUE" && loinc == "FALSE")//check for snomed only condition
                {
                    _mapper.Map(obx, t, messageType, out resultMapped, loinc, t.Name, snomed, specimen_type, i);
                }
                else if (snomed == null && loinc == "TRUE")//check for loinc only condition
                {
                    _mapper.Map(obx, t, messageType, out resultMapped, loinc, t.Name, snomed, specimen_type, i);
                }
                else //loinc == "FALSE or loinc == null and snomed == "FALSE" or snomed == null"
                {
                    _mapper.Map(obx, t, messageType, out resultMapped, loinc, t.Name, snomed, specimen_type, i);
                }

                List<MappingFields> testMapped = null;
                // Every OBX also maps fields from the record, the device, the analyte and the
                // operator, so these shared values repeat in each OBX segment.
                _mapper.Map(obx, record, messageType, out testMapped);

                List<MappingFields> deviceMapped = null;

                var device = record.Device;
                _mapper.Map(obx, device, messageType, out deviceMapped);

                List<MappingFields> analyteMapped = null;

                _mapper.Map(obx, analyte, messageType, out analyteMapped);

                var @operator = record.Operator;
                List<MappingFields> operatorMapped = null;
                _mapper.Map(obx, @operator, messageType, out operatorMapped);

                // Merge order is result, device, analyte, operator, then record fields, all
                // appended into resultMapped.
                List<MappingFields> combinedMapped = _Combine(resultMapped, deviceMapped, analyteMapped, operatorMapped, testMapped);

                // OBX is the only segment that passes both the loinc and snomed flags to
                // SortAndPrune.
                XElement sortedOBX = _mapper.SortAndPrune(obx, combinedMapped, messageType, loinc, snomed);

                OBX.Add(sortedOBX);
                i++;
            }

            return OBX;
        }

        /// <summary>
        /// QPD fields come only from the record's patient.
        /// </summary>
        private XElement _CreateQPD(TestRecordDO record, string messageType)
        {
            var QPD = new XElement("QPD");

            List<MappingFields> mapped = null;
            var patient = record.Patient;
            _mapper.Map(QPD, patient, messageType, out mapped);

            XElement sortedQPD = _mapper.SortAndPrune(QPD, mapped, messageType, "false", "false");
            return sortedQPD;
        }
        /// <summary>
        /// MSA is mapped from the acknowledgement object. A null record leaves the field list
        /// empty, and SortAndPrune still runs on the bare MSA element.
        /// </summary>
        private XElement _CreateACK(ORIAckDO record, string messageType)
        {
            var MSA = new XElement("MSA");
            ORIAckDO ack = new ORIAckDO();
            List<MappingFields> mapped = new List<MappingFields>();
            if (record != null)
            {
                ack = record;
                _mapper.Map(MSA, ack, messageType, out mapped);
            }
            XElement sortedMSA = _mapper.SortAndPrune(MSA, mapped, messageType, "false", "false");
            return sortedMSA;
        }
        /// <summary>
        /// RCP maps no source object: SortAndPrune receives an empty field list and only the
        /// message type.
        /// </summary>
        private XElement _CreateRCP(TestRecordDO record, string messageType)
        {
            var RCP = new XElement("RCP");

            List<MappingFields> mapped = new List<MappingFields>();
            XElement sortedRCP = _mapper.SortAndPrune(RCP, mapped, messageType, "false", "false");
            return sortedRCP;
        }

        /// <summary>
        /// Appends p2 to p1 in place and returns p1 itself, so no new list is created. A null p1 or
        /// p2 throws.
        /// </summary>
        private List<MappingFields> _Combine(List<MappingFields> p1, List<MappingFields> p2)
        {
            List<MappingFields> mf = p1;
            foreach (MappingFields map in p2)
            {
                mf.Add(map);
            }
            return mf;
        }

        private List<MappingFields> _Combine(List<MappingFields> p1, List<MappingFields> p2, List<MappingFields> p3)
        {
            List<MappingFields> mf = p1;
            foreach (MappingFields map in p2)
            {
                mf.Add(map);
            }
            foreach (MappingFields map in p3)
            {
                mf.Add(map);
            }
            return mf;
        }

        /// <summary>
        /// Same in-place append into p1 as the other overloads, in argument order; p2, p3 and p4
        /// must be non-null.
        /// </summary>
        private List<MappingFields> _Combine(List<MappingFields> p1, List<MappingFields> p2, List<MappingFields> p3, List<MappingFields> p4, List<MappingFields> p5 = null)
        {
            List<MappingFields> mf = p1;
            foreach (MappingFields map in p2)
            {
                mf.Add(map);
            }
            foreach (MappingFields map in p3)
            {
                mf.Add(map);
            }
            foreach (MappingFields map in p4)
            {
                mf.Add(map);
            }
            // Only the fifth list may be null; it is then skipped and p1 is returned with the
            // first four lists appended.
            if (p5 != null)
            {
                foreach (MappingFields map in p5)
                {
                    mf.Add(map);
                }
            }
            return mf;
        }
    }
}
