/*
 * Turns one LIS2 (ASTM) message, given as a list of text lines, into domain objects. The lines are
 * converted to XML, the LIS2Message element is found, and its records after the header and before
 * the first terminator are walked in order. Patient, order, result and comment records build a
 * TestRecordsISMessageDO, in which each order becomes a TestRecordDO tied to the patient before
 * it. A query record builds a QueryISMessageDO instead. All field copying goes through one static
 * Mapper that is loaded from an XML mapping table when the type is first used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    internal class ASTMMessageParser : IASTMMessageParser
    {
        /// <summary>
        /// Shared by every parse call; it is built once in the static constructor, so the mapping
        /// table is read only once.
        /// </summary>
        private static readonly Mapper _mapper;

        /// <summary>
        /// Loads ASTMMappingTable.xml from the folder of the executing assembly and sets the date
        /// and date-time formats the mapper applies. An exception thrown here surfaces as a
        /// TypeInitializationException on first use and leaves the type unusable.
        /// </summary>
        static ASTMMessageParser()
        {
            string currentAssemblyLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (currentAssemblyLocation == null)
            {
                throw new InvalidDataException("Missing assembly location.");
            }
            _mapper = new Mapper(Path.Combine(currentAssemblyLocation, "ASTMMappingTable.xml"))
                           {
                               DateFormat = ASTMMessageProtocol.DATE_FORMAT,
                               DateTimeFormat = ASTMMessageProtocol.DATE_TIME_FORMAT
                           };
        }

        /// <summary>
        /// Returns null when the converted XML has no LIS2Message element or holds no data records.
        /// Otherwise it returns whatever _ProcessDataRecords builds, which throws
        /// InvalidDataException when records arrive in an order it cannot attach.
        /// </summary>
        public object ParseMessage(List<string> message)
        {
            var listMessage = new ASTMLis2ToXMLConverter();

            var lisMessageElement = listMessage.ConvertToXml(message).Elements(XName.Get(ASTMMessageProtocol.XML_LISMESSAGE_TAG)).FirstOrDefault();

            if (lisMessageElement == null) return null;

            var headerElement = lisMessageElement.Elements(ASTMMessageProtocol.HEADER_RECORD).FirstOrDefault();
            if (headerElement != null) _ProcessHeader(headerElement);

            // Drops every header record and stops at the first terminator, so records after an L
            // are ignored; for H,P,O,R,L,P the list holds only P,O,R.
            var dataRecords = lisMessageElement.Elements().Where(element => element.Name.LocalName != ASTMMessageProtocol.HEADER_RECORD).TakeWhile(element => element.Name.LocalName != ASTMMessageProtocol.TERMINATOR_RECORD).ToList();    //C39627    #14
            if (dataRecords.Count() > 0)
                return _ProcessDataRecords(dataRecords);
            else
                return null;
        }

        /// <summary>
        /// Only a TestRecordDO receives the comment, as a new TestAnnotationDO appended to its
        /// list, which is created on first use; a comment whose target is a patient is not stored.
        /// </summary>
        private static void _ProcessComment(BaseDO lastData, XElement element)
        {
            if (lastData is TestRecordDO)
            {
                if ((lastData as TestRecordDO).TestAnnotations == null)
                {
                    (lastData as TestRecordDO).TestAnnotations = new List<TestAnnotationDO>();
                }
                var testAnnotation = new TestAnnotationDO();
                _mapper.Map(element, testAnnotation);
                (lastData as TestRecordDO).TestAnnotations.Add(testAnnotation);
            }
        }

        /// <summary>
        /// Walks the records with three pieces of state: currentPatient (the last P), testRecord
        /// (the last O since that P) and lastData (the object the next comment belongs to). An O
        /// needs an earlier P and an R needs an O since the last P, otherwise InvalidDataException
        /// is thrown. Example: P,O,R,R,O,R yields two TestRecordDOs for one patient, holding two
        /// and one test items.
        /// </summary>
        private static object _ProcessDataRecords(IEnumerable<XElement> dataRecords)
        {
            var testResults = new TestRecordsISMessageDO();
            PatientDO currentPatient = null;
            TestRecordDO testRecord = null;
            TestRecordDO orderResult = null;
            BaseDO lastData = null;
            QueryISMessageDO queryResult = null;

            // #14 lets iterate through data records and process each data record based on it's type
            foreach (var element in dataRecords)
            {
                switch (element.Name.LocalName)
                {
                    case ASTMMessageProtocol.PATIENT_RECORD:
                        // orderResult receives the patient-level fields that each following order
                        // copies.
                        currentPatient = _ProcessPatient(element, out orderResult);
                        testRecord = null;
                        lastData = currentPatient; // #14 
                        break;
                    case ASTMMessageProtocol.ORDER_RECORD:
                        if (currentPatient == null) throw new InvalidDataException("No patient for order record");     //C39627    #14
                        testRecord = _ProcessOrder(element, orderResult);   //C39627    #14
                        // testRecord is cleared by each new patient. A result after a new P with
                        // no O is rejected instead of attaching to the previous patient's order.
                        testRecord.Patient = currentPatient;
                        lastData = testRecord;   //C39627    #14
                        testResults.TestResults.Add(testRecord);
                        break;
                    case ASTMMessageProtocol.RESULT_RECORD:
                        if (testRecord == null) throw new InvalidDataException("No order for result record");    //C39627    #14
                        lastData = _ProcessResult(testRecord, element);   //C39627    #14
                        break;
                    case ASTMMessageProtocol.COMMENT_RECORD:
                        // A comment after a result belongs to that result's order, so a TestItemDO
                        // is redirected to testRecord; a comment after a patient is passed on but
                        // _ProcessComment stores nothing for it.
                        if (lastData != null)   //C39627    #14
                        {
                            if (lastData is TestItemDO)   //C39627    #14
                            {
                                _ProcessComment(testRecord, element);   //C39627    #14
                            }
                            else
                            {
                                _ProcessComment(lastData, element);
                            }
                        }
                        break;
                    case ASTMMessageProtocol.QUERY_RECORD:
                        // A later query record replaces an earlier one.
                        queryResult = _ProcessQuery(element);
                        break;
                    default:
                        TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Unsupported records in LIS2 message");
                        lastData = null;    // we need to make lastData null, otherwise comment record could be added to the unsupported record.
                        break;
                }
            }

            // Test results take precedence over a query when both appear; a message with neither,
            // such as one with only unsupported records, is rejected.
            if (testResults.TestResults.Count > 0)
            {
                return testResults;
            }
            else if (queryResult != null)
            {
                return queryResult;
            }
            else
            {
                throw new InvalidDataException("No parseable record in the mesage");
            }
        }

        private static void _ProcessHeader(XElement header)
        {
        }

        /// <summary>
        /// Builds a fresh TestRecordDO per order record, seeded with the patient ID, height, weight
        /// and status mapped from the patient record, then adds order and device details mapped
        /// from the O element, so every order under the same patient starts from the same seeded
        /// values.
        /// </summary>
        private static TestRecordDO _ProcessOrder(XElement element, TestRecordDO patientTestRecord)
        {
            var testRecord = new TestRecordDO
                {
                    PatientID = patientTestRecord.PatientID,    // C39627    #0015
                    Height = patientTestRecord.Height,  //C39627    #19
                    Weight = patientTestRecord.Weight,  //C39627    #19
                    Status = patientTestRecord.Status   // #13 TR921 pass the deffered to the record.
                };

            var order = new OrderDO();
            _mapper.Map(element, order);
            testRecord.Order = order;

            var device = new DeviceDO();
            _mapper.Map(element, device);
            testRecord.Device = device;

            return testRecord;
        }

        /// <summary>
        /// Maps the same P element three times: onto the TestRecordDO template returned through
        /// order, onto a PatientDO, and onto that patient's AddressDO.
        /// </summary>
        private static PatientDO _ProcessPatient(XElement element, out TestRecordDO order)  //C39627    #14
        {
            order = new TestRecordDO();

            _mapper.Map(element, order);

            var patient = new PatientDO();
            _mapper.Map(element, patient);
            order.Patient = patient;

            var address = new AddressDO();
            _mapper.Map(element, address);
            patient.Address = address;

            return patient;
        }

        /// <summary>
        /// Fills IdList and DataType from the ID fields and QueryCode from Q.13. isPatientID
        /// remembers whether the start ID was a patient or a sample ID, so an end ID is kept only
        /// when it is of the same kind; for plain Q.3=123 and Q.4=150 the result is IdList [123,
        /// 150] with DataType PatientIDRange.
        /// </summary>
        private static QueryISMessageDO _ProcessQuery(XElement element)
        {
            var query = new QueryISMessageDO();

            // Skips any field whose text equals the record type letter Q.
            var fields = element.Elements().Where(field => field.Value != ASTMMessageProtocol.QUERY_RECORD).TakeWhile(field => field.Value != null).ToList();

            bool? isPatientID = null;

            foreach (var field in fields)
            {
                switch (field.Name.LocalName)
                {
                    //StartingPatientID - /ESI/QUE.1/QUE.1.3[/LIS.1414/ Cardiovascular
                    case "Q.3":
                        // With components, only the first non-empty one of Q.3.1 (patient ID) or
                        // Q.3.2 (sample ID) is taken, and the break ends the scan.
                        if (field.HasElements)
                        {
                            var fieldElements = field.Elements().Where(fieldElement => fieldElement.Value != null).TakeWhile(fieldElement => fieldElement.Value != null).ToList();
                            foreach (var fieldElement in fieldElements)
                            {
                                if (fieldElement.Name.LocalName == "Q.3.1" && fieldElement.Value != string.Empty)
                                {
                                    query.IdList.Add(fieldElement.Value);
                                    query.DataType = "PatientID";
                                    isPatientID = true;
                                    break;
                                }
                                else if (fieldElement.Name.LocalName == "Q.3.2" && fieldElement.Value != string.Empty)
                                {
                                    query.IdList.Add(fieldElement.Value);
                                    query.DataType = "SampleID";
                                    isPatientID = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(field.Value)) continue;
                            query.IdList.Add(field.Value);
                            query.DataType = "PatientID";
                            isPatientID = true;
                        }
                        break;

                    //EndingPatientID - /ESI/QUE.1/QUE.1.3[/LIS.1415/ Cardiovascular
                    case "Q.4":
                        if (field.HasElements)
                        {
                            var fieldElements = field.Elements().Where(fieldElement => fieldElement.Value != null).TakeWhile(fieldElement => fieldElement.Value != null).ToList();
                            foreach (var fieldElement in fieldElements)
                            {
                                // An end component of the other kind than the start ID is ignored
                                // without error.
                                if (fieldElement.Name.LocalName == "Q.4.1" && fieldElement.Value != string.Empty && isPatientID == true)
                                {
                                    query.IdList.Add(fieldElement.Value);
                                    query.DataType = "PatientIDRange";
                                    break;
                                }
                                else if (fieldElement.Name.LocalName == "Q.4.2" && fieldElement.Value != string.Empty && isPatientID == false)
                                {
                                    query.IdList.Add(fieldElement.Value);
                                    query.DataType = "SampleIDRange";
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // An empty field moves on to the next field; a plain end ID without a
                            // preceding patient start ID is rejected.
                            if (string.IsNullOrEmpty(field.Value)) continue;
                            if (isPatientID == true)
                            {
                                query.IdList.Add(field.Value);
                                query.DataType = "PatientIDRange";
                                continue;
                            }
                            throw new InvalidDataException("Missing start patient ID for range.");
                        }
                        break;

                    //StartingSampleID - /ESI/QUE.1/QUE.1.5[/LIS.38939/ Cardiovascular
                    case "Q.5":
                        // Overwrites any DataType set earlier, so when Q.5 follows Q.3 the query
                        // becomes TestID with both IDs in IdList.
                        if (string.IsNullOrEmpty(field.Value)) continue;
                        query.IdList.Add(field.Value);
                        query.DataType = "TestID";
                        break;

                    //QueryCode - /ESI/QUE.2/QUE.2[/LIS.2186/ Cardiovascular
                    case "Q.13":
                        if (field.Value != string.Empty) query.Parameters["QueryCode"] = field.Value;
                        break;
                }
            }

            return query;
        }

        /// <summary>
        /// Maps the R element onto the order record itself and replaces its Operator, so
        /// record-level values from the latest result overwrite earlier ones; only the TestItemDO
        /// with its AnalyteDO is appended. The item is returned so a following comment is routed to
        /// its order.
        /// </summary>
        private static TestItemDO _ProcessResult(TestRecordDO testRecord, XElement element)
        {

            if (testRecord.TestItems == null)
            {
                testRecord.TestItems = new List<TestItemDO>();
            }
            _mapper.Map(element, testRecord);

            var @operator = new OperatorDO();
            _mapper.Map(element, @operator);
            testRecord.Operator = @operator;

            var testItem = new TestItemDO();
            _mapper.Map(element, testItem);

            var analyte = new AnalyteDO();
            _mapper.Map(element, analyte);
            testItem.Analyte = analyte;

            testRecord.TestItems.Add(testItem);
            return testItem;
        }

        private void _LogInfo(string message)
        {
            TraceLog.LogInfo(ObjectName.ASTM_TRACE, message);
        }
    }
}
