/*
 * Translates between POCT1 message objects and the internal DML data objects in both directions.
 * It covers REQR01 requests and RequestDMLDO, operator names between HL7V3_PN and OperatorDO,
 * observation items and TestItemDO, and test-record extras packed into result notes or serialized
 * notes. The two request mappers catch every exception, report it through
 * _FireWorkerThreadExceptionEvent and return whatever output they hold. The item mappers throw
 * when the analyte name or observation id is missing and leave handling to their caller. Behaviour
 * depends on class fields such as _loincSupport, _snomedSupport, the status and interpretation
 * dictionaries and the out-of-range flag collections.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Framework;
using System.Linq;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1CustomMessageItems;
using System.Xml.Serialization;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.Common.ConnectivityServicesEx;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors
{
    public partial class POCT1MessageTranslator
    {
        #region private const and methods

        /// <summary>
        /// Maps a POCT1 REQR01 message to a RequestDML.
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private RequestDMLDO _MapREQR01MessageToRequestDML(POCT1Message incomingMessage)
        {
            // Stays null when the input is not a REQR01Message, so callers get null for a
            // mismatched message type as well as for an early failure.
            RequestDMLDO outputMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapREQR01MessageToRequestDML");
            try
            {
                // The "as" cast yields null for any other POCT1Message subtype, so a wrong type
                // produces no output and raises no exception.
                var incomingREQR01Message = incomingMessage as REQR01Message;
                if (incomingREQR01Message != null)
                {
                    outputMessage = new RequestDMLDO();
                    // The header is copied before the request code is set, so a failure while
                    // reading the code still leaves a header-filled object in outputMessage.
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, outputMessage);

                    // Only the exact code "ROBS" maps to RequestObservation; "RDEV", any unknown
                    // code and an empty string all become RequestDeviceStatus. A null Request or
                    // RequestCode throws, and the catch below handles it.
                    if (incomingREQR01Message.Request.RequestCode.V == "ROBS")
                    {
                        outputMessage.RequestCode = DMLMessage.RequestCode.RequestObservation;
                    }
                    else
                    {
                        outputMessage.RequestCode = DMLMessage.RequestCode.RequestDeviceStatus;
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is reported, not rethrown, and the method then returns
                // outputMessage, which may be a partly filled object if the failure came after its
                // construction.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapREQR01MessageToRequestDML", exception);
            }

            return outputMessage;
        }

        /// <summary>
        /// Builds a REQR01Message from a RequestDMLDO, the reverse of the mapping above;
        /// non-RequestDMLDO input yields null.
        /// </summary>
        private REQR01Message _MapRequestDMLToREQR01Message(BaseISMessageDO incomingMessage)
        {
            REQR01Message outputMessage = null;
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapRequestDMLToREQR01Message");
            try
            {
                var incomingRequestDMLMessage = incomingMessage as RequestDMLDO;
                if (incomingRequestDMLMessage != null)
                {
                    outputMessage = new REQR01Message();
                    _MapDMLHeaderToPOCT1Header(incomingMessage, outputMessage);

                    // RequestObservation becomes "ROBS" and every other RequestCode value becomes
                    // "RDEV". A round trip keeps "ROBS" as is and turns any other code into
                    // "RDEV".
                    if (incomingRequestDMLMessage.RequestCode == DMLMessage.RequestCode.RequestObservation)
                    {
                        // Writes into the Request.RequestCode object of the new message; if either
                        // is null, the resulting exception is caught below.
                        outputMessage.Request.RequestCode.V = "ROBS";
                    }
                    else
                    {
                        outputMessage.Request.RequestCode.V = "RDEV";
                    }
                }
            }
            catch (Exception exception)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapRequestDMLToREQR01Message", exception);
            }

            return outputMessage;
        }

        #region person name mappings

        /// <summary>
        /// Map HL7V3_PN to OperatorDO
        /// </summary>
        /// <param name="name"></param>
        /// <param name="operDO"></param>
        protected void _MapOperatorNameToDO(HL7V3_PN name, ref OperatorDO operDO)
        {
            // A name that passes Validate is read from its combined V string; otherwise the
            // separate GIV, MID and FAM parts are used.
            if (name.Validate())
            {
                // A space is the default delimiter and only the first character of DEL is used.
                // With DEL "^" and V "John^Q^Smith" the result is first name John, middle name Q
                // and last name Smith.
                char delim = ' ';
                if (!string.IsNullOrEmpty(name.DEL))
                    delim = name.DEL[0];

                // Split keeps empty entries, so "John  Smith" with two spaces gives three parts
                // (John, empty, Smith) and an empty middle name.
                string[] nameStr = name.V.Split(delim);

                // One part sets only the last name. Four or more parts match no case, which leaves
                // operDO unchanged.
                if (nameStr.Length == 1)
                    operDO.LastName = nameStr[0];

                if (nameStr.Length == 2)
                {
                    operDO.FirstName = nameStr[0];
                    operDO.LastName = nameStr[1];
                }

                if (nameStr.Length == 3)
                {
                    operDO.FirstName = nameStr[0];
                    operDO.MiddleName = nameStr[1];
                    operDO.LastName = nameStr[2];
                }
            }
            else
            {
                // Each part is copied only when non-empty, so a missing part keeps whatever value
                // operDO already had.
                if (!string.IsNullOrEmpty(name.GIV))
                    operDO.FirstName = name.GIV;
                if (!string.IsNullOrEmpty(name.MID))
                    operDO.MiddleName = name.MID;
                if (!string.IsNullOrEmpty(name.FAM))
                    operDO.LastName = name.FAM;
            }
        }

        /// <summary>
        /// Map OperatorDO to HL7V3_PN
        /// </summary>
        /// <param name="operDO"></param>
        /// <returns></returns>
        private HL7V3_PN _MapOperatorNameToPOCT1(OperatorDO operDO)
        {
            // Fills the structured GIV, MID and FAM fields and also a space-joined V. First "Ann"
            // and last "Lee" give V "Ann Lee". A first name alone gives "Ann " with a trailing
            // space, and an empty operator leaves V unset.
            HL7V3_PN name = new HL7V3_PN();

            if (!string.IsNullOrEmpty(operDO.FirstName))
            {
                name.GIV = operDO.FirstName;
                name.V = operDO.FirstName + " ";
            }
            if (!string.IsNullOrEmpty(operDO.MiddleName))
            {
                name.MID = operDO.MiddleName;
                name.V = name.V + operDO.MiddleName + " ";
            }
            if (!string.IsNullOrEmpty(operDO.LastName))
            {
                name.FAM = operDO.LastName;
                // V starts as null, and string concatenation treats null as empty, so a last name
                // alone gives V equal to just that name.
                name.V = name.V + operDO.LastName;
            }
            return name;
        }

        #endregion

        #region POCT1 ObservationItem to DMLMessage TestItem mappings
        /// <summary>
        /// mapping TestItemDO to POCT1 ObservationItem
        /// </summary>
        /// <param name="testItem"></param>
        /// <returns></returns>
        private ObservationItem _MapTestItemDOToObservationItem(TestItemDO testItem, bool isQCItem, string specimentype = null)
        {
            // The isQCItem flag chooses which stored range-limit string is read and whether the
            // status is mapped at all. specimentype is passed only to the LOINC lookup.
            ObservationItem observationItem = new ObservationItem();
                       
            if (testItem.Analyte.Name != null)
            {
                string loincSnomedCode = string.Empty;
                // LOINC takes precedence when both support flags are set, because the else-if
                // means only one lookup ever runs.
                if (_loincSupport)
                {
                    loincSnomedCode = LoincManager.GetLOINCCode(null,testItem.Analyte.Name,specimentype);
                    if (!loincSnomedCode.IsNullOrEmpty())
                    {
                        observationItem.ObservationId.V = loincSnomedCode;
                        observationItem.ObservationId.SN = "LN";
                    }
                }
                else if (_snomedSupport)
                {
                    loincSnomedCode = SnomedManager.GetSnomedCode(testItem.Analyte.Name);
                    if (!loincSnomedCode.IsNullOrEmpty())
                    {
                        observationItem.ObservationId.V = loincSnomedCode;
                        observationItem.ObservationId.SN = "SNM";
                    }
                }
                // Falls back to the raw analyte name with system "ABT" when neither lookup is
                // enabled or the lookup returned nothing.
                if (loincSnomedCode.IsNullOrEmpty())
                {
                    observationItem.ObservationId.V = testItem.Analyte.Name;                    
                    observationItem.ObservationId.SN = "ABT";
                }                
                observationItem.ObservationId.DN = testItem.Analyte.NickName;
            }
            else
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, "MISSING TEST INFORMATION: TestItem.Analyte.Name");
                // A missing analyte name aborts the whole mapping. No catch exists in this method,
                // so the exception reaches the caller.
                throw new Exception("MISSING TEST INFORMATION: TestItem.Analyte.Name");
            }
            // Every item produced here gets method code "M".
            observationItem.MethodCode.V = "M";

            // A missing reported value is only logged, and Value.V keeps the default of the new
            // ObservationItem.
            if (!String.IsNullOrEmpty(testItem.ReportedQualityValue))
            {
                observationItem.Value.V = testItem.ReportedQualityValue;
            }
            else
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, "MISSING TEST INFORMATION: TestItem.ReportedQualityValue");
            }
            // A null unit label is sent as an empty string.
            observationItem.Value.U = testItem.ReportedUnitLabel == null ? "" : testItem.ReportedUnitLabel;

            // Only non-QC items with a status get a status code. The custom
            // _testItemStatusCodeDictionary is checked first, and the ObservationStatusCode name
            // matching below is the fallback.
            if (!isQCItem && !string.IsNullOrEmpty(testItem.Status))
            {
                if (_testItemStatusCodeDictionary.ContainsKey(testItem.Status))
                {
                    observationItem.StatusCode.V = _testItemStatusCodeDictionary[testItem.Status];
                }
                else
                {
                    // Unrecognized text stays CouldNotPerform. Status "OutOfRange" matches
                    // OutOfRange.ToString() and maps through _observationStatusCodeDictionary.
                    // "Pending" becomes CouldNotPerform, and if that code has no dictionary entry,
                    // the status sent is "U".
                    ObservationStatusCode code = ObservationStatusCode.CouldNotPerform;
                    if (testItem.Status == ObservationStatusCode.InRange.ToString())
                        code = ObservationStatusCode.InRange;
                    else if (testItem.Status == ObservationStatusCode.OutOfRange.ToString())
                        code = ObservationStatusCode.OutOfRange;
                    else if (testItem.Status == ObservationStatusCode.Discard.ToString())
                        code = ObservationStatusCode.Discard;

                    if (_observationStatusCodeDictionary.ContainsKey(code))
                    {
                        observationItem.StatusCode.V = _observationStatusCodeDictionary[code];
                    }
                    else
                    {
                        observationItem.StatusCode.V = "U";
                    }
                }
            }

            // Only the first character is checked, so "<0.5" gives "<" and ">30" gives ">". Any
            // other special value leaves InterpretationCode unset. The item's Interpretation is
            // used only when SpecialValue is empty.
            if (!string.IsNullOrEmpty(testItem.SpecialValue))
            {
                if (testItem.SpecialValue.ElementAt<char>(0) == '<')
                    observationItem.InterpretationCode.V = "<";
      
                else if (testItem.SpecialValue.ElementAt<char>(0) == '>')
                    observationItem.InterpretationCode.V = ">";
            }
            else
            {
                observationItem.InterpretationCode.V = testItem.Interpretation;
            }
            

            // QC items carry expected limits as the normal range and instrument limits, with no
            // critical range. Non-QC items below also fill the critical range.
            if (isQCItem)
            {
                if (!string.IsNullOrEmpty(testItem.AppliedQCAnalyteRangeLimit))
                {
                    // Reads the stored string back into an AppliedQCAnalyteRangeLimit, whose
                    // nullable bounds decide which limits are set.
                    AppliedQCAnalyteRangeLimit appliedLimit = CommonXmlSerializer.SerializeFromString<AppliedQCAnalyteRangeLimit>(testItem.AppliedQCAnalyteRangeLimit);
                    if (appliedLimit.ExpectedLimitLow.HasValue)
                    {
                        // Each bound is set only when it has a value, so a missing side keeps the
                        // default of the new item.
                        observationItem.NormalLowHighLimit.LowerLimit = (float)appliedLimit.ExpectedLimitLow.Value;
                    }

                    if (appliedLimit.ExpectedLimitHigh.HasValue)
                    {
                        observationItem.NormalLowHighLimit.UpperLimit = (float)appliedLimit.ExpectedLimitHigh.Value;
                    }
                    if (!string.IsNullOrEmpty(appliedLimit.UnitLabel))
                    {
                        // One unit label is applied to every range it fills.
                        observationItem.NormalLowHighLimit.U = appliedLimit.UnitLabel;
                    }

                    if (appliedLimit.InstrumentLow.HasValue)
                    {
                        observationItem.TorrelixInstLowHighLimit.LowerLimit = (float)appliedLimit.InstrumentLow.Value;
                    }

                    if (appliedLimit.InstrumentHigh.HasValue)
                    {
                        observationItem.TorrelixInstLowHighLimit.UpperLimit = (float)appliedLimit.InstrumentHigh.Value;
                    }
                    if (!string.IsNullOrEmpty(appliedLimit.UnitLabel))
                    {
                        observationItem.TorrelixInstLowHighLimit.U = appliedLimit.UnitLabel;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(testItem.AppliedAnalyteRangeLimit))
                {
                    // Same pattern as the QC branch, but the Low/High and CriticalLow/CriticalHigh
                    // pairs fill two separate ranges.
                    AppliedAnalyteRangeLimit appliedLimit = CommonXmlSerializer.SerializeFromString<AppliedAnalyteRangeLimit>(testItem.AppliedAnalyteRangeLimit);
                    if (appliedLimit.Low.HasValue)
                    {
                        observationItem.NormalLowHighLimit.LowerLimit = (float)appliedLimit.Low.Value;
                    }

                    if (appliedLimit.High.HasValue)
                    {
                        observationItem.NormalLowHighLimit.UpperLimit = (float)appliedLimit.High.Value;
                    }
                    if (!string.IsNullOrEmpty(appliedLimit.UnitLabel))
                    {
                        observationItem.NormalLowHighLimit.U = appliedLimit.UnitLabel;
                    }

                    if (appliedLimit.CriticalLow.HasValue)
                    {
                        observationItem.CriticalLowHighLimit.LowerLimit = (float)appliedLimit.CriticalLow.Value;
                    }

                    if (appliedLimit.CriticalHigh.HasValue)
                    {
                        observationItem.CriticalLowHighLimit.UpperLimit = (float)appliedLimit.CriticalHigh.Value;
                    }

                    if (!string.IsNullOrEmpty(appliedLimit.UnitLabel))
                    {
                        observationItem.CriticalLowHighLimit.U = appliedLimit.UnitLabel;
                    }
                    if (appliedLimit.InstrumentLow.HasValue)
                    {
                        observationItem.TorrelixInstLowHighLimit.LowerLimit = (float)appliedLimit.InstrumentLow.Value;
                    }

                    if (appliedLimit.InstrumentHigh.HasValue)
                    {
                        observationItem.TorrelixInstLowHighLimit.UpperLimit = (float)appliedLimit.InstrumentHigh.Value;
                    }
                    if (!string.IsNullOrEmpty(appliedLimit.UnitLabel))
                    {
                        observationItem.TorrelixInstLowHighLimit.U = appliedLimit.UnitLabel;
                    }
                }
            }

            // Each note's Description becomes the text of one NoteItem, in list order.
            if (testItem.TestItemNotes != null && testItem.TestItemNotes.Count > 0)
            {
                foreach (TestItemNoteDO note in testItem.TestItemNotes)
                {
                    NoteItem newnote = new NoteItem();
                    newnote.Text.V = note.Description;
                    observationItem.Note.Add(newnote);
                }
            }

            return observationItem;
        }

        /// <summary>
        /// map ObservationItem to TestItemDO
        /// </summary>
        /// <param name="obs"></param>
        /// <returns></returns>
        private TestItemDO _MapObservationItemToTestItemDO(ObservationItem obs, bool isQCItem)
        {
            // Reverse of the mapping above. The flags and notes lists start empty, so callers
            // never see null lists when the observation has none.
            TestItemDO result = new TestItemDO() { TestItemFlags = new List<TestItemFlagDO>(), TestItemNotes = new List<TestItemNoteDO>() };

            result.Analyte = new AnalyteDO();
            // Every item built from an observation is marked as requested.
            result.IsRequested = true;

            // An invalid observation id throws with no catch here, so the caller handles it.
            if (obs.ObservationId.Validate())
            {
                // Name and Analyte.Name take the id code as it stands. An item sent out with a
                // LOINC or SNOMED code therefore comes back carrying that code, not the original
                // analyte name.
                result.Name = obs.ObservationId.V;
                //NickName
                result.DisplayName = obs.ObservationId.DN;
                result.Analyte.Name = obs.ObservationId.V;
            }
            else
            {
                TraceLog.LogError(ObjectName.POCT1_TRACE, "INVALID MESSAGE RECEIVED MISSING OBSERVATION ID");
                throw (new Exception("INVALID MESSAGE RECEIVED MISSING OBSERVATION ID"));
            }

            // The numeric path is taken only when Value has no null flavour and validates;
            // otherwise the qualitative value is tried.
            if (string.IsNullOrEmpty(obs.Value.NULL) && obs.Value.Validate())
            {
                if (obs.Value.NULL != "NAV")
                {
                    decimal res;
                    // TryParse uses the current culture. "7.4" becomes 7.4 where '.' is the
                    // decimal separator. "positive" gives a null QuantityValue, but the text is
                    // still kept as the quality value.
                    if (decimal.TryParse(obs.Value.V, out res))
                        result.QuantityValue = res;
                    else
                        result.QuantityValue = null;

                    result.ReportedQualityValue = obs.Value.V;
                    result.QualityValue = obs.Value.V;
                }
                result.ReportedQuantityValue = result.QuantityValue;
                result.QuantityValue = result.QuantityValue;
                // A missing unit becomes an empty string, and UnitLabel always mirrors
                // ReportedUnitLabel.
                if (!String.IsNullOrEmpty(obs.Value.U))
                    result.ReportedUnitLabel = obs.Value.U;
                else
                    result.ReportedUnitLabel = string.Empty;
                result.UnitLabel = result.ReportedUnitLabel;
            }
            else if (obs.QualitativeValue.Validate())
            {
                // Only QualityValue is set on this path; units and quantities stay unset.
                result.QualityValue = obs.QualitativeValue.V;
            }

            // A "D" status code gives DISCARD and takes priority over any interpretation code.
            if (!obs.StatusCode.V.IsNullOrEmpty() && obs.StatusCode.V == "D")
            {
                result.Status = "DISCARD";
            }
            else if (!obs.InterpretationCode.V.IsNullOrEmpty())
            {
                // A code in either out-of-range collection gives "OUT OF RANGE" and "N" gives "IN
                // RANGE". Any other code leaves Status unset.
                if (_criticalOutOfRangeFlags.Contains(obs.InterpretationCode.V) || _nonCriticalOutOfRangeFlags.Contains(obs.InterpretationCode.V))
                {
                    result.Status = "OUT OF RANGE";
                }
                else if (obs.InterpretationCode.V == "N")
                {
                    result.Status = "IN RANGE";
                }
            }

            // The raw interpretation code is kept whether or not it maps to a status or a flag.
            result.Interpretation = obs.InterpretationCode.V;
            if (!obs.InterpretationCode.V.IsNullOrEmpty() && obs.InterpretationCode.V != "N" && _interpretationCodeDictionary.Any(x => x.Value == obs.InterpretationCode.V))
            {
                var TestItemFlagDO = new TestItemFlagDO();
                TestItemFlagDO.Flag = new FlagDO();
                // Single throws unless exactly one entry in _interpretationCodeDictionary has this
                // code as its value. This method has no catch, so that exception reaches the
                // caller. Every non-empty code other than "N" that has an entry in the dictionary
                // produces a flag.
                TestItemFlagDO.Flag.Name = _interpretationCodeDictionary.Single(x => x.Value == obs.InterpretationCode.V).Key;
                // The list is replaced rather than appended to, so the result carries this one
                // flag only.
                result.TestItemFlags = new List<TestItemFlagDO>();
                result.TestItemFlags.Add(TestItemFlagDO);
            }

            // QC items take their reference limits from the normal range. Non-QC items also
            // rebuild an AppliedAnalyteRangeLimit string.
            if (isQCItem)
            {
                string lowQualityValue = obs.NormalLowHighLimit.LowerLimit.ToString();
                string highQualityValue = obs.NormalLowHighLimit.UpperLimit.ToString();
                if (!string.IsNullOrEmpty(lowQualityValue))
                {
                    result.RefLow = lowQualityValue;
                }
                if (string.IsNullOrEmpty(highQualityValue))
                {
                    result.RefHigh = highQualityValue;
                }
            }
            else
            {
                // Built from the string forms of the normal and critical limits of the
                // observation.
                AppliedAnalyteRangeLimit appliedLimit = new AppliedAnalyteRangeLimit(obs.NormalLowHighLimit.LowerLimit.ToString(), obs.NormalLowHighLimit.UpperLimit.ToString(), obs.CriticalLowHighLimit.LowerLimit.ToString(), obs.CriticalLowHighLimit.UpperLimit.ToString(), obs.CriticalLowHighLimit.LowerLimit.ToString(), obs.CriticalLowHighLimit.UpperLimit.ToString()); //no instrument low high limit in POCT1

                // Instrument limits are cleared and then set only when TorrelixInstLowHighLimit
                // validates, and that range also supplies the unit label.
                appliedLimit.InstrumentHigh = null;
                appliedLimit.InstrumentLow = null;

                if (obs.TorrelixInstLowHighLimit.Validate())
                {
                    appliedLimit.InstrumentHigh = (decimal)obs.TorrelixInstLowHighLimit.UpperLimit.Value;
                    appliedLimit.InstrumentLow = (decimal)obs.TorrelixInstLowHighLimit.LowerLimit.Value;

                    appliedLimit.UnitLabel= obs.TorrelixInstLowHighLimit.U;
                }

                // The string is stored only when a normal or critical low bound exists; otherwise
                // AppliedAnalyteRangeLimit stays unset.
                if (appliedLimit.Low != null || appliedLimit.CriticalLow != null)
                {
                    string appliedAnalyteRangeLimitStr = CommonXmlSerializer.SerializeToString(appliedLimit);
                    result.AppliedAnalyteRangeLimit = appliedAnalyteRangeLimitStr;
                }
            }

            // Each note text becomes both the Name and the Description of a new TestItemNoteDO, in
            // order.
            if (obs.Note.Count > 0)
            {
                result.TestItemNotes = new List<TestItemNoteDO>();
                for (int i = 0; i < obs.Note.Count; i++)
                {
                    TestItemNoteDO testItemNote = new TestItemNoteDO();
                    testItemNote.Description = testItemNote.Name = obs.Note[i].Text.V;
                    result.TestItemNotes.Add(testItemNote);
                }
            }

            // These assignments run for QC and non-QC items alike and replace any RefLow or
            // RefHigh set above. Each limit is stored as its ToString form.
            result.RefLow = obs.NormalLowHighLimit.LowerLimit.ToString();
            result.RefHigh = obs.NormalLowHighLimit.UpperLimit.ToString();
            result.RefCLow = obs.CriticalLowHighLimit.LowerLimit.ToString();
            result.RefCHigh = obs.CriticalLowHighLimit.UpperLimit.ToString();
            result.RefMLow = obs.TorrelixInstLowHighLimit.LowerLimit.ToString();
            result.RefMHigh = obs.TorrelixInstLowHighLimit.UpperLimit.ToString();
            result.MethodCode = obs.MethodCode.V;

            return result;
        }
        #endregion

        #region POCT1 ResultNote to POCT1 Note/Encoded Note mappings

        /// <summary>
        /// Adds the optional pre-test comment, then sequence, test count, status and description
        /// result notes, always in that order. The comment is also copied into the plain Note list.
        /// </summary>
        private void _MapExtraTestDataToResultNotes(ServiceItem svcItem, TestRecordDO testRecord)
        {
            //comment recorded pre-test
            if (!string.IsNullOrEmpty(testRecord.Comment))
            {
                // Entry "PRE" marks the comment as recorded before the test, and Chartable "Y"
                // lets it be charted. testRecord.Device must be non-null here and below.
                ResultNoteItem resultNoteComment = new ResultNoteItem()
                {
                    Prompt = { V = testRecord.Device.Name }, //not mapped so using device name
                    Content = { V = testRecord.Comment },
                    Id = { V = "CMT" },
                    Chartable = { V = "Y" },
                    Entry = { V = "PRE" }
                };
                svcItem.ResultNotes.Add(resultNoteComment);
                //Note
                NoteItem note = new NoteItem() { Text = { V = testRecord.Comment } };
                svcItem.Note.Add(note);
            }

            //sequence number (always required)
            ResultNoteItem resultNoteSequence = new ResultNoteItem()
            {
                Prompt = { V = "SequenceNumber" }, //not mapped so using custom prompt
                Content = { V = testRecord.SequenceNum.ToString() },
                Id = { V = "SEQ" },  //not mapped in POCT1, so using custom Id
                Chartable = { V = "X" },
                Entry = { V = "" }
            };
            // This note and the three after it are added even when their content is empty. Each
            // uses Chartable "X" and an empty Entry.
            svcItem.ResultNotes.Add(resultNoteSequence);

            //test count (always required)
            ResultNoteItem resultNoteCount = new ResultNoteItem()
            {
                Prompt = { V = "DeviceTestCount" }, //not mapped so using custom prompt
                Content = { V = (!testRecord.Device.DeviceTestCount.HasValue)? "0" : testRecord.Device.DeviceTestCount.ToString() },
                Id = { V = "CNT" },  //not mapped in POCT1, so using custom Id
                Chartable = { V = "X" },
                Entry = { V = "" }
            };
            // A missing device test count is sent as "0".
            svcItem.ResultNotes.Add(resultNoteCount);

            //status
            ResultNoteItem resultNoteStatus = new ResultNoteItem()
            {
                Prompt = { V = "HazardErrorCode" }, //not mapped so using custom prompt
                Content = { V = testRecord.Status },  //not mapped in POCT1 map any errors
                Id = { V = "STA" },  //not mapped in POCT1, so using custom Id
                Chartable = { V = "X" },
                Entry = { V = "" }
            };
            // The raw record status goes out as is and may be null or empty.
            svcItem.ResultNotes.Add(resultNoteStatus);

            //description
            ResultNoteItem resultNoteDescription = new ResultNoteItem()
            {
                Prompt = { V = "HazardErrorDescription" }, //not mapped so using custom prompt
                Content = { V = testRecord.Description },  //not mapped in POCT1 map any errors
                Id = { V = "DES" },  //not mapped in POCT1, so using custom Id
                Chartable = { V = "X" },
                Entry = { V = "" }
            };
            svcItem.ResultNotes.Add(resultNoteDescription);

        }

        /// <summary>
        /// Each annotation gives one result note. "TIMESTAMP" annotations become "CTS" notes that
        /// carry the creation time. All others become post-test "CMT" notes and are also added to
        /// the plain Note list.
        /// </summary>
        private void _MapTestDataAnnotations(ServiceItem svcItem, TestRecordDO testRecord)
        {
            string isChartableStr = "Y";
            // A null TestAnnotations list throws here, unlike the extended-note mappers below,
            // which check for null.
            foreach (TestAnnotationDO testAnnotation in testRecord.TestAnnotations)
            {
                if (testAnnotation.Type == "TIMESTAMP")
                    isChartableStr = "X";
                else
                {
                    // A null Chartable maps to "N", as does false; only true gives "Y".
                    bool IsChartable = testAnnotation.Chartable.GetValueOrDefault() && testAnnotation.Chartable.HasValue;
                    isChartableStr = IsChartable ? "Y" : "N";
                }
                    
                // The prompt joins source, description and type with '^' and a trailing '^'.
                // Source "Operator", description "Hemolyzed" and type "NOTE" give
                // "Operator^Hemolyzed^NOTE^".
                ResultNoteItem resultNoteAnnotation = new ResultNoteItem()
                {
                    Prompt = { V = testAnnotation.Source + '^' + testAnnotation.Description + '^' + testAnnotation.Type + '^' },
                    Content = { V = testAnnotation.Type == "TIMESTAMP" ? testAnnotation.CreateTime.ToString() : testAnnotation.Description },
                    Id = { V = testAnnotation.Type == "TIMESTAMP" ? "CTS" : "CMT" }, 
                    Chartable = { V = isChartableStr},
                    Entry = { V = testAnnotation.Type == "TIMESTAMP" ? "" : "PST" }
                };

                svcItem.ResultNotes.Add(resultNoteAnnotation);

                // Only "CMT" notes are copied into the plain Note list; timestamp notes are not.
                if (resultNoteAnnotation.Id.V == "CMT")
                {
                    //Note
                    NoteItem note = new NoteItem() { Text = { V = testAnnotation.Description } };
                    svcItem.Note.Add(note);
                }
            }

        }

        //testRecord
        private NoteItem _MapTestDataExtendedToNote(TestRecordDO testRecord)
        {
            // Packs the sequence number, device test count, status and comments into
            // ExtendedTestDataV1 and serializes it into the UserData of a TestDataExtended
            // wrapper. That wrapper is then serialized as the text of a single NoteItem, so a
            // reader must unwrap two levels.
            TestDataExtended userData = new TestDataExtended() { TypeName = "ExtendedTestDataV1", Version = 1 };
            ExtendedTestDataV1 v1Data = new ExtendedTestDataV1() { SequenceNum = testRecord.SequenceNum.ToString(), CommentPreTest = testRecord.Comment };
            // A null device test count is sent as 0.
            v1Data.DeviceTestCount = testRecord.Device.DeviceTestCount == null ? 0 : testRecord.Device.DeviceTestCount.Value;
            // Status "OVERRIDE" is sent as "35", an empty or null status as an empty string, and
            // any other status unchanged.
            if (string.IsNullOrEmpty(testRecord.Status))
                v1Data.TestStatus = string.Empty;
            else if (testRecord.Status == "OVERRIDE")
                v1Data.TestStatus = "35";
            else
                v1Data.TestStatus = testRecord.Status;

            v1Data.CommentPostTest = new List<ExtendedTestDataV1.Comment>();
            if (testRecord.TestAnnotations != null)
            {
                foreach (TestAnnotationDO annotation in testRecord.TestAnnotations)
                {
                    // Same '^'-joined form as the result-note prompts, but without the trailing
                    // '^'.
                    ExtendedTestDataV1.Comment comment = new ExtendedTestDataV1.Comment() { CommentItem = annotation.Source + '^' + annotation.Description + '^' + annotation.Type };
                    v1Data.CommentPostTest.Add(comment);
                }
            }

            // The inner data is serialized first, because the wrapper carries it as a string.
            userData.UserData = Serializer.SerializeToString(v1Data);

            NoteItem note = new NoteItem() { Text = { V = Serializer.SerializeToString(userData) } };

            return note;
        }

        //qcRecord
        private NoteItem _MapTestDataExtendedToNote(QCRecordDO qcRecord)
        {
            // QC overload with the same layout, built from qcRecord.TestRecord. It uses
            // ResultStatus as the status and has no "OVERRIDE" translation.
            TestDataExtended userData = new TestDataExtended() { TypeName = "ExtendedTestDataV1", Version = 1 };
            ExtendedTestDataV1 v1Data = new ExtendedTestDataV1() { SequenceNum = qcRecord.TestRecord.SequenceNum.ToString(), CommentPreTest = qcRecord.TestRecord.Comment };
            v1Data.DeviceTestCount = qcRecord.TestRecord.Device.DeviceTestCount == null ? 0 : qcRecord.TestRecord.Device.DeviceTestCount.Value;
            // An empty or null result status is sent as an empty string and any other value
            // unchanged.
            if (string.IsNullOrEmpty( qcRecord.ResultStatus))
                v1Data.TestStatus = string.Empty;
            else
                v1Data.TestStatus = qcRecord.ResultStatus;

            v1Data.CommentPostTest = new List<ExtendedTestDataV1.Comment>();
            if (qcRecord.TestRecord.TestAnnotations != null)
            {
                foreach (TestAnnotationDO annotation in qcRecord.TestRecord.TestAnnotations)
                {
                    ExtendedTestDataV1.Comment comment = new ExtendedTestDataV1.Comment() { CommentItem = annotation.Source + '^' + annotation.Description + '^' + annotation.Type };
                    v1Data.CommentPostTest.Add(comment);
                }
            }

            // As in the test-record overload, the inner data is serialized before the wrapper that
            // carries it.
            userData.UserData = Serializer.SerializeToString(v1Data);

            NoteItem note = new NoteItem() { Text = { V = Serializer.SerializeToString(userData) } };

            return note;
        }

        #endregion

        #endregion
    }
}
