/*
 * Turns domain objects into an ASTM E1394 message. It first builds an XML tree of records: H
 * header, P patient, C comment, O order, R result, Q query and L terminator. An
 * XMLToASTMLis2Converter then renders that tree as text lines. Each record starts from
 * CreateRecord, which supplies the identifier and sequence fields. The shared static Mapper then
 * fills the remaining fields from object properties, and SortAndPrune orders them and drops
 * trailing empty ones. Sequence counters are instance state, reset per message and again at each
 * nesting level.
 */
namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Linq;
  using Cytebex.POC.Common.DataProvider;
  using Cytebex.POC.Framework;
  using System.IO;
  using System.Reflection;

  /// <summary>
  /// ASTM message builder.
  /// </summary>
  internal class ASTMMessageBuilder : IASTMMessageBuilder
  {
    /// <summary>
    /// Static, so it is loaded once per process and shared by every builder instance; a property
    /// set on it by any instance is seen by all.
    /// </summary>
    private static readonly Mapper _mapper;
    /// <summary>
    /// Each sequence counter supplies field 2 of its record type and is read with post-increment,
    /// so the first record written gets 1.
    /// </summary>
    private int _commentSequence;
    private int _orderSequence;
    private int _patientSequence;
    private int _querySequence;
    private int _resultSequence;
    private int _terminatorSequence;
    /// <summary>
    /// Both flags are passed to the mapper only when mapping the test record, the order and the
    /// analyte; every other mapping passes false.
    /// </summary>
    private bool _loincSupport;
    protected bool _snomedSupport;

    /// <summary>
    /// Field delimiter
    /// </summary>
    private char _fieldDelimiter = '|';

    /// <summary>
    /// Repeated delimiter
    /// </summary>
    private char _repeatDelimiter = '\\';

    /// <summary>
    /// Component delimiter
    /// </summary>
    private char _componentDelimiter = '^';

    /// <summary>
    /// Escape delimiter
    /// </summary>
    private char _escapeDelimiter = '&';

    /// <summary>
    /// An exception thrown here surfaces as a TypeInitializationException on any later use of the
    /// class.
    /// </summary>
    static ASTMMessageBuilder()
    {
      var assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

      if (assemblyDirectory == null)
      {
        throw new InvalidDataException("Missing assembly location.");
      }

      // The mapping table must sit in the same directory as this assembly; dates render as 8
      // digits and date-times as 14.
      _mapper = new Mapper(Path.Combine(assemblyDirectory, "ASTMMappingTable.xml"))
      {
        DateFormat = "yyyyMMdd",
        DateTimeFormat = "yyyyMMddHHmmss",
        ComponentDelimiter = new string('^', 1)
      };
    }

    /// <summary>
    /// Build ASTM E1394 message
    /// </summary>
    /// <param name="data">Input data</param>
		/// <returns>ASTM messaged formmated as list of lines.</returns>
		public List<string> BuildMessage(object data)
    {
      // Without this reset, numbering would carry on from the previous message built by this
      // instance.
      ResetSequenceNumbers();

      var converter = new XMLToASTMLis2Converter();

      var document = new XElement("LIS2Message");

      document.Add(this.CreateHeader());

      // The three test-record message types produce P/O/R/C records, and QueryISMessageDO produces
      // a Q record; any other input yields only a header and a terminator.
      if (data is TestRecordsISMessageDO || data is QueryResponseISMessageDO || data is TestRecordISMessageDO)
      {
        var testRecordList = new List<TestRecordDO>();
        var adts = new List<PatientADTDO>();
        // Loaded for all three data types, but only the multi-record branch below searches it.
        var adtList = DataAccessor.GetInstance().Load(new PatientADTDO());

        if (data is TestRecordsISMessageDO)
        {
          testRecordList.AddRange((data as TestRecordsISMessageDO).TestResults);
          foreach (var record in ((TestRecordsISMessageDO) data).TestResults)
          {
            // Matches on PatientID, whereas CreateDataRecords later picks an ADT by
            // MedicalRecordID; two records for the same patient add the same ADT twice.
            PatientADTDO adt = adtList.FirstOrDefault(adtItem => adtItem.PatientID == record.PatientID);

            if (adt != null)
            {
              adts.Add(adt);
            }
          }
        }
        else if (data is TestRecordISMessageDO)
        {
          testRecordList.Add((data as TestRecordISMessageDO).TestResult);

          if ((data as TestRecordISMessageDO).Adt != null)
          {
            adts.Add((data as TestRecordISMessageDO).Adt);
          }
        }
        else if (data is QueryResponseISMessageDO)
        {
          // Query responses bring no ADT, so their P records carry no ADT or physician fields and
          // no clinical comments.
          testRecordList.AddRange((data as QueryResponseISMessageDO).QueryResponseList);
        }

        // Test records without a Patient are dropped here, so the count can be zero even when
        // input records exist.
        var patients = ReorganizeTestRecords(testRecordList);

        if (patients != null && patients.Count() > 0)
        {
          document.Add(this.CreateDataRecords(patients, adts));
        }
        else
        {
          // Returns null, not an empty list, when no record has a patient; callers must check for
          // null before using the lines.
          return null; 
        }
      }
      else if (data is QueryISMessageDO)
      {
        document.Add(this.CreateQuery((QueryISMessageDO)data));
      }

      // The terminator closes the tree after either data records or a query.
      document.Add(this.CreateTerminator());

      List<string> message = converter.ConvertToLis2(new XDocument(document));

      return message;
    }

    /// <summary>
    /// Configure the information
    /// </summary>
    /// <param name="configInfo">ASTM connector config information</param>
		public void Configure(ASTMConnectorConfigDO configInfo)
    {
      // Expects at least four characters in the order field, repeat, component, escape; a shorter
      // value makes the indexing below throw.
      var delimiters = configInfo.Delimiters;

      this._fieldDelimiter = delimiters[0];
      this._repeatDelimiter = delimiters[1];
      this._componentDelimiter = delimiters[2];
      this._escapeDelimiter = delimiters[3];

      // Keeps the mapper's component splitting in step with the header; because the mapper is
      // static, this changes it for every builder.
      _mapper.ComponentDelimiter = new string(this._componentDelimiter, 1);

      if (configInfo.Loinc.IsNullOrEmpty())
      {
        this._loincSupport = false;
      }
      else
      {
        // Comparison ignores case, so "true" or "True" enable support and any other text disables
        // it.
        this._loincSupport = configInfo.Loinc.ToUpper() == "TRUE";
      }

      if (configInfo.Snomed.IsNullOrEmpty())
      {
        this._snomedSupport = false;
      }
      else
      {
        this._snomedSupport = configInfo.Snomed.ToUpper() == "TRUE";
      }
    }

    /// <summary>
    /// Create record
    /// </summary>
    /// <param name="recordIdentifier">Record identifier</param>
    /// <param name="value">Value</param>
    /// <returns>Result</returns>
    private static XElement CreateRecord(string recordIdentifier, object value)
    {
      // For example CreateRecord("O", 3) yields <O><O.1>O</O.1><O.2>3</O.2></O>; the identifier
      // plus '.' plus an int builds names like "O.1".
      return new XElement(
        recordIdentifier,
        new XElement(recordIdentifier + '.' + 1, recordIdentifier),
        new XElement(recordIdentifier + '.' + 2, value));
    }

    /// <summary>
    /// Sort and remove any element in the input list
    /// </summary>
    /// <param name="element">ASTM element need to output</param>
    /// <param name="childElements">child elements</param>
    private static void SortAndPrune(XElement element, List<XElement> childElements)
    {
      // sort the child elements
      childElements.Sort(new Mapper.XmlElementComparer(true));

      // sort and prune the components of child elements
      foreach (var child in childElements)
      {
        // Only fields with more than one component are rebuilt; a single component is left in
        // place unsorted.
        if (child.HasElements)
        {
          List<XElement> grandChildElements = new List<XElement>(child.Elements());

          if (grandChildElements.Count > 1)
          {
            // remove all the components
            child.Elements().Remove();
            // Detaching the components and re-adding them through recursion applies the same
            // sorting and trailing pruning at component level.
            SortAndPrune(child, grandChildElements);
          }
        }
      }

      // remove (child) elements with null or empty value but without component
      for (int index = childElements.Count - 1; index >= 0; index--)
      {
        // Stops at the first non-empty field from the end, so only trailing empties go; inner
        // empty fields stay as placeholders that keep later fields in position. For example,
        // fields "x", "", "" keep only "x", while "", "y" keep both.
        if (childElements[index].Value != string.Empty || childElements[index].HasElements)
        {
          break;
        }

        childElements.RemoveAt(index);
      }

      // build the record
      foreach (var child in childElements)
      {
        // The sorted fields are appended after the identifier and sequence fields that
        // CreateRecord already placed.
        element.Add(child);
      }
    }

    /// <summary>
    /// Reorganize the test result from test record
    /// </summary>
    /// <param name="testRecords">Test records</param>
		/// <returns>List of patient</returns>
		private static IEnumerable<PatientDO> ReorganizeTestRecords(IEnumerable<TestRecordDO> testRecords)
    {
      // No grouping by patient: each test record gets its own patient copy, so two records for one
      // patient produce two P records.
      List<PatientDO> patients = new List<PatientDO>();

      foreach (var testRecord in testRecords)
      {
        if (testRecord.Patient == null)
        {
          continue;
        }

        // A copy is used so setting TestRecords does not alter the patient object held by the
        // input record.
        PatientDO patient = CopyPatient(testRecord.Patient);
        patient.TestRecords = new List<TestRecordDO>();
        patient.TestRecords.Add(testRecord);

        patients.Add(patient);
      }

      return patients;
    }

    /// <summary>
    /// Copy the specified patient
    /// </summary>
    /// <param name="inPatient">TestResult information.</param>
		/// <returns>PatientInfo object.</returns>
    private static PatientDO CopyPatient(PatientDO inPatient)
    {
			PatientDO patient = new PatientDO();
      patient.ID = inPatient.ID;
      patient.FirstName = inPatient.FirstName;
      patient.LastName = inPatient.LastName;
      patient.MiddleName = inPatient.MiddleName;
	  patient.Gender = inPatient.Gender;
	  patient.BirthDate = inPatient.BirthDate;
      patient.MedicalRecordID = inPatient.MedicalRecordID;
      patient.Address = inPatient.Address;
      patient.HomePhone = inPatient.HomePhone;
      patient.MobilePhone = inPatient.MobilePhone;
      patient.WorkPhone = inPatient.WorkPhone;
      return patient;
    }

    /// <summary>
    /// Create comment record
    /// </summary>
    /// <param name="comment">Comment object</param>
    /// <returns>ASTM C record</returns>
    private XElement CreateComment(BaseDO comment)
    {
      var recordIdentifier = "C";
			// Comment numbering restarts at 1 under each patient, order and result, because those
			// steps reset this counter.
			var element = CreateRecord(recordIdentifier, _commentSequence++);
			var elements = new List<XElement>();

			_mapper.Map(comment, element, elements, false, false, null);

      SortAndPrune(element, elements);

      return element;
    }

    /// <summary>
    /// Create patient record
    /// </summary>
    /// <param name="patients">The list of patient</param>
    /// <param name="adts">The list of ADT</param>
    /// <returns>ASTM P record</returns>
    private IEnumerable<XElement> CreateDataRecords(IEnumerable<PatientDO> patients, IEnumerable<PatientADTDO> adts)
		{
			var elements = new List<XElement>();

			foreach (var patient in patients)
			{
				// Order, result and comment numbering restart under each patient; patient
				// numbering continues across the message.
				_orderSequence = 1;
				_resultSequence = 1;
				_commentSequence = 1;

				PatientADTDO adt = adts.FirstOrDefault(adtObj => adtObj.MedicalRecordID == patient.MedicalRecordID);

				// The patient's first test record always exists here, because
				// ReorganizeTestRecords gives every patient exactly one.
				elements.Add(this.CreatePatient(patient, adt, patient.TestRecords.FirstOrDefault()));

				if (adt != null && adt.ClinicalComments != null)
				{
					// Keeps only comments for which the mapper added fields beyond C.1 and C.2.
					elements.AddRange(adt.ClinicalComments
						.Select(clinicalComment => this.CreateComment(clinicalComment))
						.Where(commentElement => commentElement.Elements().Count() > 2));
				}

				foreach (var testRecord in patient.TestRecords)
				{
					if (!string.IsNullOrEmpty(testRecord.Comment))
					{
            // These assignments change the caller's TestRecordDO itself; CreateOrder then maps the
            // same object and receives this SpecimenType as its specimen argument.
            testRecord.SampleOrigin = "I"; // Hard code to I - Inquiry (Controls)
            testRecord.SpecimenType = "G"; // Hard code specimen type to G - Control product
						elements.Add(this.CreateComment(testRecord));
					}

					elements.Add(this.CreateOrder(testRecord));

					var parentTestRecord = testRecord;

					// Status is set after the order record was built, so the O record maps the
					// earlier status while every R record sees "F".
					parentTestRecord.Status = "F";

					elements.AddRange(testRecord.TestItems.Select(testItem => this.CreateResult(parentTestRecord, testItem)));

					if (testRecord.TestAnnotations != null)
					{
						foreach (var testAnnotation in testRecord.TestAnnotations)
						{
							// Chartable is nullable; only an explicit true lets the annotation
							// through.
							if (testAnnotation.Chartable != null && testAnnotation.Chartable != null && (bool)testAnnotation.Chartable)// Output chartable notes and interpretations as comment records
							{
								// Because && binds tighter than ||, this reads as: no record
								// comment, or the description differs from it; this skips an
								// annotation already written as the comment before the order.
								if (string.IsNullOrEmpty(testRecord.Comment) || !string.IsNullOrEmpty(testRecord.Comment) && testAnnotation.Description != testRecord.Comment)// Check is for 'VT' results to not have duplicate annotations
								{
									testAnnotation.Source = "I"; // Hard code to I - Inquiry (Controls)
									testAnnotation.Type = "G"; // Hard code specimen type to G - Control product
									elements.Add(this.CreateComment(testAnnotation));
								}
							}
						}
					}
				}
			}

			return elements;
		}

    /// <summary>
    /// Create header record
    /// </summary>
    /// <returns>ASTM H record</returns>
    private XElement CreateHeader()
    {
      // With the defaults this concatenates to the four characters |\^&, which become field 2 of
      // the H record.
      var value = string.Empty + this._fieldDelimiter + this._repeatDelimiter + this._componentDelimiter + this._escapeDelimiter;

      var header = CreateRecord("H", value);

      return header;
    }

    private XElement CreateOrder(TestRecordDO measurementRecord)
    {
      // Resets numbering for the result and comment records nested under this order.
      _resultSequence = 1;
      _commentSequence = 1;
      
			var element = CreateRecord("O", this._orderSequence++);
			var elements = new List<XElement>();

			// Only the test record and order mappings receive the LOINC/SNOMED flags and the
			// specimen type; the device is mapped without them.
			_mapper.Map(measurementRecord, element, elements, this._loincSupport, _snomedSupport, measurementRecord.SpecimenType);

			if (measurementRecord.Order != null)
			{
				_mapper.Map(measurementRecord.Order, element, elements, this._loincSupport, _snomedSupport, measurementRecord.SpecimenType);
			}

			if (measurementRecord.Device != null)
			{
        _mapper.Map(measurementRecord.Device, element, elements, false, false, null);
			}

			SortAndPrune(element, elements);

			return element;
		}

    /// <summary>
    /// Create patient record
    /// </summary>
    /// <param name="patient">The patient</param>
    /// <param name="adt">ADT</param>
    /// <returns>ASTM P record</returns>
    private XElement CreatePatient(PatientDO patient, PatientADTDO adt, TestRecordDO testRecord)
		{
			// Fields come from address, ADT, physician, patient and the first test record, all
			// into the same list before one sort-and-prune pass.
			XElement element = CreateRecord("P", this._patientSequence++);

			var elements = new List<XElement>();

			if (patient.Address != null)
			{
				_mapper.Map(patient.Address, element, elements, false, false, null);
			}

			if (adt != null)
			{
				_mapper.Map(adt, element, elements, false, false, null);

				if (adt.Physician != null)
				{
					_mapper.Map(adt.Physician, element, elements, false, false, null);
				}
			}

			_mapper.Map(patient, element, elements, false, false, null);
			_mapper.Map(testRecord, element, elements, false, false, null);

			SortAndPrune(element, elements);

			return element;
		}

    /// <summary>
    /// Create query record
    /// </summary>
    /// <param name="query">ASTM Q record</param>
    private XElement CreateQuery(QueryISMessageDO query)
    {
      var recordIdentifier = "Q";
			var element = CreateRecord(recordIdentifier, this._querySequence++);
			var elements = new List<XElement>();
      // Q.3 and Q.4 hold the start and end range IDs; they are always added, even when empty, so
      // later fields keep their positions.
      var startTag = new XElement("Q.3");
      var endTag = new XElement("Q.4");

      if (query.DataType == "PatientID" || query.DataType == "PatientIDRange")
      {
        // A range needs exactly two IDs; for example PatientIDRange with three IDs falls through
        // and writes all three as repeated Q.3.1 with Q.4 left empty.
        if (query.DataType == "PatientIDRange" && query.IdList.Count == 2)
        {
          startTag.Add(new XElement("Q.3.1", query.IdList[0]));
          endTag.Add(new XElement("Q.4.1", query.IdList[1]));
        }
        else if (query.IdList.Count > 0)
        {
          foreach (var patientId in query.IdList)
          {
            startTag.Add(new XElement("Q.3.1", patientId));
          }
        }
        else
        {
          // Move to support patient id empty value
          startTag.Add(new XElement("Q.3.1"));
          endTag.Add(new XElement("Q.4.1"));
        }
      }

      if (query.DataType == "SampleID" || query.DataType == "SampleIDRange")
      {
        // The empty first components push sample IDs into component 2; with no IDs only the empty
        // components remain.
        startTag.Add(new XElement("Q.3.1"));
        endTag.Add(new XElement("Q.4.1"));

        if (query.DataType == "SampleIDRange" && query.IdList.Count == 2)
        {
          startTag.Add(new XElement("Q.3.2", query.IdList[0]));
          endTag.Add(new XElement("Q.4.2", query.IdList[1]));
        }
        else
        {
          foreach (var sampleId in query.IdList)
          {
            startTag.Add(new XElement("Q.3.2", sampleId));
          }
        }
      }

      if (query.DataType == "OrderID" || query.DataType == "OrderIDRange")
      {
        if (query.DataType == "OrderIDRange" && query.IdList.Count == 2)
        {
          startTag.Add(new XElement("Q.3.1", query.IdList[0]));
          endTag.Add(new XElement("Q.4.1", query.IdList[1]));
        }
        else if (query.IdList.Count > 0)
        {
          foreach (var sampleId in query.IdList)
          {
            startTag.Add(new XElement("Q.3.1", sampleId));
          }
        }
        else
        {
          // An empty order-ID list becomes a request for ALL.
          startTag.Add(new XElement("Q.3.1", "ALL"));
          endTag.Add(new XElement("Q.4.1"));
        }
      }

      elements.Add(startTag);
      elements.Add(endTag);

      if (query.DataType == "TestID" && query.IdList.Count > 0)
      {
        var index = 0;

        // Each test ID becomes its own Q.5 element, with an Index attribute counting 0, 1, 2 in
        // list order.
        foreach (var test in query.IdList.Select(testId => new XElement("Q.5", testId)))
        {
					test.SetAttributeValue("Index", index++);
					elements.Add(test);
				}
      }
      else
      {
        elements.Add(new XElement("Q.5"));
      }

      // Q.6 to Q.12 are empty placeholders so the query code lands in field 13; if that code is
      // empty, trailing pruning removes them all.
      elements.Add(new XElement("Q.6"));

      elements.Add(new XElement("Q.7"));

      elements.Add(new XElement("Q.8"));

      elements.Add(new XElement("Q.9"));

      elements.Add(new XElement("Q.10"));

      elements.Add(new XElement("Q.11"));

      elements.Add(new XElement("Q.12"));

      // Query code.
      elements.Add(new XElement("Q.13", query.Parameters["QueryCode"]));

			SortAndPrune(element, elements);

      return element;
    }

    /// <summary>
    /// Create result
    /// </summary>
    /// <param name="testRecord">Test record.</param>
    /// <param name="result">Test result</param>
    /// <returns>R record</returns>
    private XElement CreateResult(TestRecordDO testRecord, TestItemDO result)
    {
      _commentSequence = 1;
     
			var element = CreateRecord("R", this._resultSequence++);
			var elements = new List<XElement>();

			_mapper.Map(testRecord, element, elements, false, false, null);

			if (testRecord.Order != null)
			{
				_mapper.Map(testRecord.Order, element, elements, false, false, null);
			}

			if (testRecord.Operator != null)
			{
				_mapper.Map(testRecord.Operator, element, elements, false, false, null);
			}

			_mapper.Map(result, element, elements, false, false, null);

			if (result.Analyte != null)
			{
        _mapper.Map(result.Analyte, element, elements, this._loincSupport, _snomedSupport, testRecord.SpecimenType);
			}

			SortAndPrune(element, elements);

			return element;
		}

    private XElement CreateTerminator()
    {
      // The terminator's sequence field comes from _terminatorSequence, which nothing increments,
      // so it stays at the value ResetSequenceNumbers gave it: 1.
      return CreateRecord("L", _terminatorSequence);
    }

    /// <summary>
    /// Sets all six counters to 1 at the start of each message.
    /// </summary>
    private void ResetSequenceNumbers()
    {
      _patientSequence = 1;
      _orderSequence = 1;
      _resultSequence = 1;
      _commentSequence = 1;
      _querySequence = 1;
      _terminatorSequence = 1;
    }
  }
}
