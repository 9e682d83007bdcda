using System;
using System.Data;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Linq;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// Turns a three-table data set into domain records, one per test row: test rows, analyte
    /// results and extra name/value items, all linked by KeyValue.
    /// </summary>
    public class DETranslator
    {
        /// <summary>
        /// The n o_ actio n_ rang e_ lo w_ specified
        /// </summary>
        private string NO_ACTION_RANGE_LOW_SPECIFIED = "-99999.8984375";
        /// <summary>
        /// The n o_ actio n_ rang e_ hig h_ specified
        /// </summary>
        private string NO_ACTION_RANGE_HIGH_SPECIFIED = "99999.8984375";

        #region Constant
        /// <summary>
        /// The D m_ rang e_ precisio n_ trim
        /// </summary>
        private const int DM_RANGE_PRECISION_TRIM = 3;
        #endregion
        #region Constant ValueStatus
        /// <summary>
        /// The A m r_ fla g_ i n_ range
        /// </summary>
        private const int AMR_FLAG_IN_RANGE = 0;
        /// <summary>
        /// The A m r_ fla g_ o u t_ o f_ ran g e_ high
        /// </summary>
        private const int AMR_FLAG_OUT_OF_RANGE_HIGH = 1;
        /// <summary>
        /// The A m r_ fla g_ o u t_ o f_ ran g e_ low
        /// </summary>
        private const int AMR_FLAG_OUT_OF_RANGE_LOW = 2;
        /// <summary>
        /// The A m r_ fla g_ no t_ applicable
        /// </summary>
        private const int AMR_FLAG_NOT_APPLICABLE = 3;
        /// <summary>
        /// The A m r_ fla g_ rang e_ no t_ known
        /// </summary>
        private const int AMR_FLAG_RANGE_NOT_KNOWN = 4;

        /// <summary>
        /// The C o n t r o l_ fla g_ i n_ range
        /// </summary>
        private const int CONTROL_FLAG_IN_RANGE = 0;
        /// <summary>
        /// The C o n t r o l_ fla g_ o u t_ o f_ ran g e_ high
        /// </summary>
        private const int CONTROL_FLAG_OUT_OF_RANGE_HIGH = 1;
        /// <summary>
        /// The C o n t r o l_ fla g_ o u t_ o f_ ran g e_ low
        /// </summary>
        private const int CONTROL_FLAG_OUT_OF_RANGE_LOW = 2;
        /// <summary>
        /// The C o n t r o l_ fla g_ no t_ applicable
        /// </summary>
        private const int CONTROL_FLAG_NOT_APPLICABLE = 3;

        /// <summary>
        /// The M e t h o d_ measured
        /// </summary>
        private const int METHOD_MEASURED = 0;
        /// <summary>
        /// The M e t h o d_ calculated
        /// </summary>
        private const int METHOD_CALCULATED = 1;
        /// <summary>
        /// The M e t h o d_ reported
        /// </summary>
        private const int METHOD_REPORTED = 2;

        /// <summary>
        /// The I n t e r pretatio n_ LOW
        /// </summary>
        private const string INTERPRETATION_LOW = "L";
        /// <summary>
        /// The I n t e r pretatio n_ HIGH
        /// </summary>
        private const string INTERPRETATION_HIGH = "H";
        /// <summary>
        /// The I n t e r pretatio n_ Critica l_ LOW
        /// </summary>
        private const string INTERPRETATION_CriticalLOW = "LL";
        /// <summary>
        /// The I n t e r pretatio n_ Critica l_ HIGH
        /// </summary>
        private const string INTERPRETATION_CriticalHIGH = "HH";

        /// <summary>
        /// The _method mapper
        /// </summary>
        private Dictionary<int, string> _methodMapper = new Dictionary<int, string>()
        { 
            {METHOD_MEASURED, DMLMessage.ObservationMethodCode.M.ToString()}, 
            {METHOD_CALCULATED, DMLMessage.ObservationMethodCode.C.ToString()}, 
            {METHOD_REPORTED, DMLMessage.ObservationMethodCode.I.ToString()},
        };

        /// <summary>
        /// The _measurement range flag mapper
        /// </summary>
        private Dictionary<int, string> _measurementRangeFlagMapper = new Dictionary<int, string>()
        { 
            {AMR_FLAG_IN_RANGE, "M"}, 
            {CONTROL_FLAG_OUT_OF_RANGE_HIGH, "C"}, 
            {CONTROL_FLAG_OUT_OF_RANGE_LOW, "I"},
        };
        #endregion

        /// <summary>
        /// The flag is static, so setting IsPlayback on one instance switches key rewriting for
        /// every instance in the process.
        /// </summary>
        static bool _isPlayback = false;
        /// <summary>
        /// Gets or sets a value indicating whether this instance is playback.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is playback; otherwise, <c>false</c>.
        /// </value>
        public bool IsPlayback
        {
            get
            {
                return _isPlayback;
            }
            set
            {
                _isPlayback = value;
            }
        }

        /// <summary>
        /// Get the IVIS translated measurement method
        /// </summary>
        /// <param name="deAnalyte">DE Analyte</param>
        /// <returns>the translated method</returns>
        private string _translateMethod(DEAnalyteDO deAnalyte)
        {
            string methodCode = "U";
            try
            {
                // This looks up ValueType in the range-flag map, not the method map. A value
                // outside 0, 1 and 2 throws KeyNotFoundException, which is logged, and "U" is
                // returned.
                methodCode = _measurementRangeFlagMapper[deAnalyte.ValueType];
            }
            catch (Exception)
            {
                _LogInfo("_translateMethod() call encountered not in dictionary: " + deAnalyte.ValueType.ToString());
            }
            return methodCode;
        }

        /// <summary>
        /// Translates the test records.
        /// </summary>
        /// <param name="dataSetDE">The data set DE.</param>
        public Dictionary<string, BaseDO> TranslateTestRecords(DataSet dataSetDE)
        {
            Dictionary<string, BaseDO> translatedRecords = new Dictionary<string, BaseDO>();
            System.Collections.Generic.List<DETestRecordDO> testRecordsDE;
            DataTable tableTestDE = dataSetDE.Tables[0];
            DataTable tableResultsDE = dataSetDE.Tables[1];
            DataTable tableExtraDataDE = dataSetDE.Tables[2];
            testRecordsDE = new List<DETestRecordDO>();
            Converters<DETestRecordDO> convert = new Converters<DETestRecordDO>();

            testRecordsDE = convert.FromDataTableToList(tableTestDE);

            foreach (DETestRecordDO deTestRecord in testRecordsDE)
            {
                QCRecordDO qcRecord = null;
                TestRecordDO testRecord = null;
                try
                {
                    // When recording is on, the whole input data set is logged again for every
                    // record in the batch.
                    if (CommonOperation.IsRecord)
                    {
                        TraceLog.LogInfo(ObjectName.iSTATDEDataSets, dataSetDE);
                    }

                    // The results table and the extra-data table are joined to this record by
                    // KeyValue. A row whose KeyValue is DBNull makes Field<int> throw.
                    int keyValue = deTestRecord.KeyValue;
                    var analyteRows = from DataRow dr in tableResultsDE.AsEnumerable()
                                      where dr.Field<int>("KeyValue") == keyValue
                                      select dr;
                    // Clone copies only the schema, so the converter sees just this record's
                    // analyte rows with the same columns.
                    DataTable boundTable = tableResultsDE.Clone();
                    foreach (DataRow dr in analyteRows)
                    {
                        boundTable.ImportRow(dr);
                    }

                    List<DEAnalyteDO> listAnalyteDE = new List<DEAnalyteDO>();
                    Converters<DEAnalyteDO> csqmAnalyteConvert = new Converters<DEAnalyteDO>();

                    listAnalyteDE = csqmAnalyteConvert.FromDataTableToList(boundTable);

                    qcRecord = null;
                    testRecord = null;
                    // Records are keyed by ID, so a repeated ID in one batch throws on Add, and
                    // the catch below logs it and rethrows, aborting the batch.
                    string TestType = Convert.ToTestType(deTestRecord.TestTypeID);
                    switch (TestType)
                    {
                        case "PATIENT":
                            testRecord = TranslateDEDataToTestRecordDO(listAnalyteDE, deTestRecord, tableExtraDataDE, keyValue);
                            _ProcessExtraItemData(null, testRecord);
                            translatedRecords.Add(deTestRecord.ID, testRecord);
                            break;
                        case "CONTROL":
                            testRecord = TranslateDEDataToTestRecordDO(listAnalyteDE, deTestRecord, tableExtraDataDE, keyValue);
                            qcRecord = _CreateQC(testRecord);
                            _ProcessExtraItemData(qcRecord, qcRecord.TestRecord);
                            // A duplicate CONTROL ID is only written to the console; the Add that
                            // follows still throws.
                            if (translatedRecords.ContainsKey(deTestRecord.ID))
                            {
                                Console.WriteLine(deTestRecord.ID);
                            }
                            translatedRecords.Add(deTestRecord.ID, qcRecord);
                            break;
                        case "CALVER_CONTROL":
                            testRecord = TranslateDEDataToTestRecordDO(listAnalyteDE, deTestRecord, tableExtraDataDE, keyValue);
                            qcRecord = _CreateQC(testRecord);
                            _ProcessExtraItemData(qcRecord, qcRecord.TestRecord);
                            translatedRecords.Add(deTestRecord.ID, qcRecord);
                            break;
                        case "PROFICIENCY":
                            testRecord = TranslateDEDataToTestRecordDO(listAnalyteDE, deTestRecord, tableExtraDataDE, keyValue);
                            // Proficiency records use the patient ID as the sample ID.
                            // _ProcessExtraItemData may then overwrite it with the control lot or
                            // kit number.
                            testRecord.SampleID = testRecord.PatientID; //setting back to original Lndicom-Vision behavior; need for SCC connectivitrhy
                            qcRecord = _CreateQC(testRecord);
                            //
                            // PROFICIENCY Simulation QC Records don't return enough information in their DE Extra Items
                            // despite what the specification sheets say, so the code has to go ahead and extract fake
                            // values to properly allow for display in various places of the UI.
                            //
                            _ProcessExtraItemData(qcRecord, qcRecord.TestRecord);
                            // These statuses are set after _ProcessExtraItemData, so they override
                            // any Result or ControlResult extra item.
                            qcRecord.ResultStatus = "N/A";
                            qcRecord.TestRecord.Status = "N/A";
                            translatedRecords.Add(deTestRecord.ID, qcRecord);
                            break;
                        case "EQC":
                            testRecord = TranslateDEDataToTestRecordDO(listAnalyteDE, deTestRecord, tableExtraDataDE, keyValue);
                            qcRecord = _CreateQC(testRecord);
                            _ProcessExtraItemData(qcRecord, qcRecord.TestRecord);
                            translatedRecords.Add(deTestRecord.ID, qcRecord);
                            
                            // The SimulatorID extra item overrides the sample ID set from
                            // ControlLot. This runs after Add, and the stored QC record holds the
                            // same object, so the change still shows.
                            ExtraItemDO extraItem = testRecord.ExtraItems.Where(c => (c.Name == "SimulatorID")).FirstOrDefault();
                            if (extraItem != null)                            
                            {
                                testRecord.SampleID = extraItem.Value;
                                testRecord.SimulatorID = testRecord.SampleID;
                            }
                           
                            break;
                        case "QUALITYCHECKCODE":
                            // set the default
                            testRecord = TranslateDEDataToTestRecordDO(listAnalyteDE, deTestRecord, tableExtraDataDE, keyValue);
                            // Quality-check records are always marked failed. The panel code and
                            // cartridge lot are extracted last, replacing the CartridgeType and
                            // CartridgeLot objects, including the CartridgeLot.CartridgeType link
                            // set at build time.
                            testRecord.Failed = true;
                            qcRecord = _CreateQC(testRecord);
                            _ProcessExtraItemData(qcRecord, qcRecord.TestRecord);
                            _ExtractQCCPanelCodeAndCartridgeLot(testRecord);
                            //Insert all data since this will show up in the Summary View
                            translatedRecords.Add(deTestRecord.ID, qcRecord);
                            break;
                        default:
                            _LogInfo("TranslateTestRecords() Un-supported test type - skipped");
                            break;
                    }
                    // This repeats the certified mapping with "== 1", so a value other than 0 or 1
                    // ends up false, where the builder had set it true.
                    if (testRecord != null)
                    {
                        testRecord.OperatorCertified = (deTestRecord.OperatorCertified == 1) ? true : false;
                    }
                }
                catch (Exception e)
                {
                    TraceLog.LogException(ObjectName.DECategory, e);
                    throw;
                }
            }
            _LogInfo("Translater Batch Record Count: " + translatedRecords.Count.ToString());
            return translatedRecords;
        }

        /// <summary>
        /// Extracts the QCC panel code and cartridge lot.
        /// </summary>
        /// <param name="testRecord">The test record.</param>
        private void _ExtractQCCPanelCodeAndCartridgeLot(TestRecordDO testRecord)
        {
            ExtraItemDO extraItem = testRecord.ExtraItems.Where(c => (c.Name == "PanelCode")).FirstOrDefault();
            if (extraItem != null)
            {
                testRecord.CartridgeType = new CartridgeTypeDO() { Code = extraItem.Value };
            }

            extraItem = testRecord.ExtraItems.Where(c => (c.Name == "CartridgeLot")).FirstOrDefault();
            if (extraItem != null)
            {
                testRecord.CartridgeLot = new CartridgeLotDO() { LotNum = extraItem.Value };
            }
        }

        /// <summary>
        /// DE data set has been parsed to one row per record now turn into an object to be passed forward.
        /// </summary>
        /// <param name="listAnalyteDE">The list analyte DE.</param>
        /// <param name="deTestRecord">The de test record.</param>
        /// <param name="tableExtraDataDE">The table extra data DE.</param>
        /// <param name="keyValue">The key value.</param>
        /// <exception cref="System.Exception">Unknown AMRFlag or unknown QC control flag</exception>
        public TestRecordDO TranslateDEDataToTestRecordDO(List<DEAnalyteDO> listAnalyteDE, DETestRecordDO deTestRecord, DataTable tableExtraDataDE, int keyValue)
        {
            // The device timestamp is tagged Local without conversion, and it is the time used for
            // STAT note annotations.
            DateTime collectionTime = DateTime.SpecifyKind(deTestRecord.TestDateTime, DateTimeKind.Local);

            TestRecordDO testRecord = new TestRecordDO
            {
                PatientDataInputType = string.Empty,
                TestRecordFlags = new List<TestRecordFlagDO>(),
                TestItems = new List<TestItemDO>(),
                TestAnnotations = new List<TestAnnotationDO>(),
                MeasureEndTime = collectionTime
            };

            // Extra items must be loaded before _QCCtoOriginalTestType, which reads
            // OriginalTestType and QualityCode from them.
            testRecord.ExtraItems = _CreateExtraItemsList(tableExtraDataDE, keyValue);
            _CreateStatNotes(tableExtraDataDE, testRecord, keyValue);

            string key = deTestRecord.ID;
            // The record key may be randomized in replay, while the translated records dictionary
            // is still keyed by the unchanged ID.
            testRecord.RecordKey = _GetRecordKey(deTestRecord.ID, deTestRecord.KeyValue.ToString());

            testRecord.Method = new MethodDO()
            {
                Name = deTestRecord.MethodName,
            };

            string outputTestTypeName = Convert.ToTestType(deTestRecord.TestTypeID);
            outputTestTypeName = _QCCtoOriginalTestType(testRecord, outputTestTypeName);

            testRecord.TestType = new TestTypeDO()
            {
                Name = outputTestTypeName
            };

            testRecord.PanelName = deTestRecord.PanelName;
            testRecord.CartridgeType = new CartridgeTypeDO()
            {
                Name = deTestRecord.PanelName,
                PanelID = deTestRecord.PanelID.ToString()
            };

            testRecord.CartridgeLot = new CartridgeLotDO();
            testRecord.CartridgeLot.CartridgeType = testRecord.CartridgeType;

            testRecord.PatientID = deTestRecord.PatientID;
            testRecord.OriginalPatientID = deTestRecord.PatientID;
            testRecord.PatientIDVerified = false;
            testRecord.Patient = _ParsePatientFields(deTestRecord.PatientName);
            testRecord.PatientFullName = testRecord.Patient.Name;
            testRecord.PatientFN = testRecord.Patient.FirstName;
            testRecord.PatientLN = testRecord.Patient.LastName;
            testRecord.PatientMN = testRecord.Patient.MiddleName;
            testRecord.Patient.MedicalRecordID = deTestRecord.PatientID;

            testRecord.Operator = new OperatorDO
            {
                Code = deTestRecord.OperatorID,
                HomeLocation = new LocationDO
                {
                    Name = deTestRecord.Department,
                }                
            };
            testRecord.OriginalOperatorID = deTestRecord.OperatorID;
            testRecord.OperatorCertified = (deTestRecord.OperatorCertified == 0) ? false : true;

            testRecord.Location = new LocationDO { Name = deTestRecord.LocationName };
            testRecord.TestLocation = deTestRecord.LocationCode;
            testRecord.Comment = deTestRecord.CommentText;

            DateTime collectionDateTime = DateTime.SpecifyKind(deTestRecord.TestDateTime, DateTimeKind.Local);

            if (!String.IsNullOrEmpty(testRecord.Comment))
            {
                TestAnnotationDO commentAnnotation = new TestAnnotationDO
                {
                    Source = "i-STAT300",
                    Name = "CMT",
                    Description = testRecord.Comment,
                    Type = "CMT",
                    Code = "CMT",
                    Value = testRecord.Comment,
                    Chartable = true,
                    FromDevice = true,
                    FlagForReview = false,
                    InputPhase = "PST",
                    CreateTime = collectionDateTime
                };
                testRecord.TestAnnotations.Add(commentAnnotation);
            }

            testRecord.Device = new DeviceDO
            {
                SerialID = deTestRecord.SerialNumber,
                Location = new LocationDO
                {
                    Name = deTestRecord.LocationName,
                    ADTLocationName = deTestRecord.LocationName,
                },
                DeviceModel = new DeviceModelDO
                {
                    Name = "i-STAT300",
                    Managed = false
                },
                ComputerName = deTestRecord.LocationCode,
            };

            testRecord.Description = testRecord.TestType.Name;
            List<AnalyteDO> csqmAnalytes = new List<AnalyteDO>();

            if (listAnalyteDE != null)
            {
                foreach (DEAnalyteDO deAnalyteRecord in listAnalyteDE)
                {
                    // RefLo, unlike the other limits, is not defaulted to empty and may stay null.
                    string refLo = deAnalyteRecord.RefLo;
                    string refHi = deAnalyteRecord.RefHi == null ? string.Empty : deAnalyteRecord.RefHi;
                    string actLo = deAnalyteRecord.ActLo == null ? string.Empty : deAnalyteRecord.ActLo;
                    string actHi = deAnalyteRecord.ActHi == null ? string.Empty : deAnalyteRecord.ActHi;
                    string amrLo = deAnalyteRecord.AMRLo == null ? string.Empty : deAnalyteRecord.AMRLo;
                    string amrHi = deAnalyteRecord.AMRHi == null ? string.Empty : deAnalyteRecord.AMRHi;
                    string ctrlLo = deAnalyteRecord.CtrlLo == null ? string.Empty : deAnalyteRecord.CtrlLo;
                    string ctrlHi = deAnalyteRecord.CtrlHi == null ? string.Empty : deAnalyteRecord.CtrlHi;

                    //if the limits were not set, actually came back as -99999.8984375 or 99999.8984375 which appear to be other indicators of no 
                    //limit being set... handling it here instead of adding more complicated code in the calling routine to handle this natively.
                    //The data was coming back from the analyzer as valid numbers before, but lo vs hi are different values something weird is happening further
                    //downstream...
                    if (actHi == NO_ACTION_RANGE_HIGH_SPECIFIED || actLo == NO_ACTION_RANGE_LOW_SPECIFIED)
                    {
                        actLo = string.Empty;
                    }

                    // Trimming must follow the sentinel check, because the check compares the full
                    // untrimmed sentinel strings.
                    refLo = _TrimToPrecision(DM_RANGE_PRECISION_TRIM, refLo);
                    actLo = _TrimToPrecision(DM_RANGE_PRECISION_TRIM, actLo);
                    amrLo = _TrimToPrecision(DM_RANGE_PRECISION_TRIM, amrLo);

                    refHi = _TrimToPrecision(DM_RANGE_PRECISION_TRIM, refHi);
                    actHi = _TrimToPrecision(DM_RANGE_PRECISION_TRIM, actHi);
                    amrHi = _TrimToPrecision(DM_RANGE_PRECISION_TRIM, amrHi);

                    ctrlLo = _TrimToPrecision(DM_RANGE_PRECISION_TRIM, ctrlLo);
                    ctrlHi = _TrimToPrecision(DM_RANGE_PRECISION_TRIM, ctrlHi);

                    TestItemDO testItem = new TestItemDO();

                    testItem.TestItemFlags = new List<TestItemFlagDO>();
                    TestItemFlagDO flag = null;

                    //i-STAT Proficiency & Patient records is for "Exception Data message"
                    //exception message only comes from Patient and proficiency test types
                    if (outputTestTypeName != "PATIENT")
                    {
                        refLo = ctrlLo;
                        refHi = ctrlHi;
                    }

                    // This uses the name after the QUALITYCHECKCODE mapping, so a quality-check
                    // record whose original type was PATIENT or PROFICIENCY takes the AMR flag
                    // path.
                    bool areExceptionsExpected = (testRecord.TestType.Name == "PATIENT" 
                        || testRecord.TestType.Name == "PROFICIENCY");

                    if (areExceptionsExpected)
                    {
                        testItem.InterpretationCode = deAnalyteRecord.AMRFlag.ToString();

                        // The critical ranges are checked before the exact codes: 16 to 31 is
                        // critical low and 32 or more is critical high. A negative value, or one
                        // from 5 to 15, throws.
                        if (deAnalyteRecord.AMRFlag >= 16 && deAnalyteRecord.AMRFlag < 32)
                        {
                            flag = new TestItemFlagDO() { Name = FlagDef.CRITICALLOW };
                            flag.Flag = new FlagDO() { Name = FlagDef.CRITICALLOW };
                            testItem.Interpretation = INTERPRETATION_CriticalLOW;
                        }
                        else if (deAnalyteRecord.AMRFlag >= 32)
                        {
                            flag = new TestItemFlagDO() { Name = FlagDef.CRITICALHIGH };
                            flag.Flag = new FlagDO() { Name = FlagDef.CRITICALHIGH };
                            testItem.Interpretation = INTERPRETATION_CriticalHIGH;
                        }
                        else if (deAnalyteRecord.AMRFlag == AMR_FLAG_IN_RANGE)
                        {
                            flag = null;
                        }
                        else if (deAnalyteRecord.AMRFlag == AMR_FLAG_OUT_OF_RANGE_LOW)
                        {
                            flag = new TestItemFlagDO() { Name = FlagDef.LOW };
                            flag.Flag = new FlagDO() { Name = FlagDef.LOW };
                            testItem.Interpretation = INTERPRETATION_LOW;
                        }
                        else if (deAnalyteRecord.AMRFlag == AMR_FLAG_OUT_OF_RANGE_HIGH)
                        {
                            flag = new TestItemFlagDO() { Name = FlagDef.HIGH };
                            flag.Flag = new FlagDO() { Name = FlagDef.HIGH };
                            testItem.Interpretation = INTERPRETATION_HIGH;
                        }
                        else if (deAnalyteRecord.AMRFlag == AMR_FLAG_NOT_APPLICABLE)
                        {
                            // NOT_APPLICABLE adds a SYSERROR flag without an inner Flag object,
                            // and the item is marked DISCARD.
                            flag = new TestItemFlagDO() { Name = FlagDef.SYSERROR };
                            testItem.Status = "DISCARD";
                        }
                        else if (deAnalyteRecord.AMRFlag == AMR_FLAG_RANGE_NOT_KNOWN)
                        {
                            flag = null;
                        }
                        else
                        {
                            throw new Exception("Unknown AMRFlag = " + deAnalyteRecord.AMRFlag.ToString());
                        }
                    }
                    else
                    {
                        testItem.InterpretationCode = deAnalyteRecord.CtrlFlag.ToString();
                        if (deAnalyteRecord.CtrlFlag == CONTROL_FLAG_OUT_OF_RANGE_HIGH)
                        {
                            testItem.Interpretation = INTERPRETATION_HIGH;
                        }
                        else if (deAnalyteRecord.CtrlFlag == CONTROL_FLAG_OUT_OF_RANGE_LOW)
                        {
                            testItem.Interpretation = INTERPRETATION_LOW;
                        }

                        switch (deAnalyteRecord.CtrlFlag)
                        {
                            case CONTROL_FLAG_IN_RANGE:
                                testItem.Status = "IN RANGE"; //result is Pass
                                flag = null;
                                break;
                            case CONTROL_FLAG_OUT_OF_RANGE_HIGH:
                                testItem.Status = "OUT OF RANGE"; //result is Fail high
                                flag = new TestItemFlagDO() { Name = FlagDef.HIGH };
                                flag.Flag = new FlagDO() { Name = FlagDef.HIGH };
                                break;
                            case CONTROL_FLAG_OUT_OF_RANGE_LOW:
                                testItem.Status = "OUT OF RANGE"; //result is Fail low
                                flag = new TestItemFlagDO() { Name = FlagDef.LOW };
                                flag.Flag = new FlagDO() { Name = FlagDef.LOW };
                                break;
                            case CONTROL_FLAG_NOT_APPLICABLE:
                                flag = null;
                                testItem.Status = string.Empty;
                                break;
                            default:
                                // The message reports AMRFlag even though the unknown value is
                                // CtrlFlag.
                                throw new Exception("QC Unknown QC AMRFlag = " + deAnalyteRecord.AMRFlag.ToString());
                        }
                    }

                    //flag can be null for AMR_FLAG_IN_RANGE and AMR_FLAG_RANGE_NOT_KNOWN
                    if (testItem != null && flag != null)
                    {
                        testItem.TestItemFlags.Add(flag);
                    }

                    testItem.MethodCode = _translateMethod(deAnalyteRecord);

                    testItem.RefLow = refLo;
                    testItem.RefCLow = actLo;
                    testItem.RefMLow = amrLo;

                    testItem.RefHigh = refHi;
                    testItem.RefCHigh = actHi;
                    testItem.RefMHigh = amrHi;

                    // A value that does not parse, such as "<1.5", gives a quantity of 0, while
                    // the raw text stays in QualityValue.
                    testItem.ReportedQuantityValue = _convertReportedQuantityValue(deAnalyteRecord.Value);
                    testItem.QuantityValue = testItem.ReportedQuantityValue;

                    testItem.QualityValue = deAnalyteRecord.Value;
                    testItem.ReportedQualityValue = deAnalyteRecord.Value;
                    testItem.ReportedUnitLabel = deAnalyteRecord.Units;
                    testItem.Name = deAnalyteRecord.InterfaceLabel;
                    testItem.DisplayName = deAnalyteRecord.Label;
                    testItem.UnitLabel = deAnalyteRecord.Units;
                    testItem.AppliedAnalyteRangeLimit = String.Empty;
                    testItem.AppliedQCAnalyteRangeLimit = String.Empty;
                    testItem.Analyte = new AnalyteDO { Name = deAnalyteRecord.InterfaceLabel };

                    // A reference pair of "-1" and "-1" is cleared on the item after assignment.
                    // The comparison uses the post-swap values, so for non-patient types it tests
                    // the control limits.
                    if(refLo == "-1" && refHi == "-1")
                    {
                        testItem.RefLow = "";
                        testItem.RefHigh = "";
                    }

                    testRecord.TestItems.Add(testItem);
                }
            }
            return testRecord;
        }

        /// <summary>
        /// Converts the original Penguin QC Test Type to the base Test Type for downstream processing.
        /// </summary>
        /// <param name="testRecordDO">The test record do.</param>
        /// <param name="convertedTypeName">Name of the converted type.</param>
        private static string _QCCtoOriginalTestType(TestRecordDO testRecordDO, string convertedTypeName)
        {
            // For quality-check records the type becomes the one mapped from OriginalTestType, and
            // QualityCode becomes the comment. That comment then produces a CMT annotation in the
            // builder.
            if (convertedTypeName == "QUALITYCHECKCODE")
            {
                Convert.iSTATTestType testType;
                foreach (ExtraItemDO extraItem in testRecordDO.ExtraItems)
                {
                    if (extraItem.Name == "OriginalTestType")
                    {
                        // A non-numeric value makes Int32.Parse throw, and an unmapped type makes
                        // the dictionary lookup throw. Either one aborts the batch.
                        testType = (Convert.iSTATTestType)Int32.Parse(extraItem.Value);
                        convertedTypeName = Convert.iStatIDtoIvisTestTypeMap[testType];
                    }
                    //a little cheesy, but we can toast in the comment
                    else if (extraItem.Name == "QualityCode")
                    {
                        testRecordDO.Comment = extraItem.Value;
                    }
                }
            }
            return convertedTypeName;
        }

        /// <summary>
        /// Creates the extra items list.
        /// </summary>
        /// <param name="extraTable">The extra table.</param>
        /// <param name="keyValue">The key value.</param>
        private List<ExtraItemDO> _CreateExtraItemsList(DataTable extraTable, int keyValue)
        {
            List<ExtraItemDO> extraItems = new List<ExtraItemDO>();
            var test = from DataRow items in extraTable.AsEnumerable() where items.Field<int>("KeyValue") == keyValue select items;

            foreach (DataRow extraRow in test)
            {
                string label = extraRow.Field<string>("Label");
                string interfaceLabel = extraRow.Field<string>("InterfaceLabel");
                string value = extraRow.Field<string>("Value");

                ExtraItemDO eItems = new ExtraItemDO
                {
                    DisplayName = label,
                    Name = interfaceLabel,
                    Value = value
                };
                extraItems.Add(eItems);
            }
            return extraItems;
        }

        /// <summary>
        /// Creates the STAT notes.
        /// </summary>
        /// <param name="extraTable">The extra table.</param>
        /// <param name="testRecord">The test record.</param>
        /// <param name="keyValue">The key value.</param>
        private void _CreateStatNotes(DataTable extraTable, TestRecordDO testRecord, int keyValue)
        {
            List<ExtraItemDO> statNoteItems = new List<ExtraItemDO>();
            // This runs the same KeyValue filter as _CreateExtraItemsList. STAT note items are
            // added as annotations here and then removed from ExtraItems in
            // _ProcessAndRemoveSTATNotesFromExtraData.
            var test = from DataRow items in extraTable.AsEnumerable() where items.Field<int>("KeyValue") == keyValue select items;

            foreach (DataRow extraRow in test)
            {
                string label = extraRow.Field<string>("Label");
                string interfaceLabel = extraRow.Field<string>("InterfaceLabel");
                string value = extraRow.Field<string>("Value");

                if (_IsSTATNotesItem(interfaceLabel))
                {
                    ExtraItemDO eItems = new ExtraItemDO
                    {
                        DisplayName = label,
                        Name = interfaceLabel,
                        Value = value
                    };
                    statNoteItems.Add(eItems);
                }
            }

            List<TestAnnotationDO> annotations = null;

            if (statNoteItems.Count() > 0)
            {
                annotations = new List<TestAnnotationDO>();
                foreach (ExtraItemDO item in statNoteItems)
                {
                    TestAnnotationDO annotation = new TestAnnotationDO
                    {
                        Source = "i-STAT300",
                        Name = item.DisplayName,
                        Description = item.Name,     //Source name saved for troubleshooting reference
                        Type = "STATNote",
                        Code = "STATNote",
                        Value = item.Value,
                        Chartable = true,
                        FromDevice = true,
                        FlagForReview = false,
                        InputPhase = "DUR",
                        CreateTime = testRecord.MeasureEndTime
                    };
                    annotations.Add(annotation);
                }

                if (annotations != null && testRecord != null)
                {
                    annotations.ForEach(item => testRecord.TestAnnotations.Add(item));
                }
            }
        }

        /// <summary>
        /// Determines whether [is STAT notes item] [the specified name].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        ///   <c>true</c> if [is STAT notes item] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        private bool _IsSTATNotesItem(string name)
        {
            // The match is on a substring, so any interface label containing these fragments
            // counts. A null label throws.
            return name.Contains("CpItem") || name.Contains("CpSampleType") || name.Contains("CpCPB") || name.Contains("CpPtTemp");
        }

        /// <summary>
        /// Determines whether [is special notes item] [the specified name].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        ///   <c>true</c> if [is special notes item] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        private bool _IsSpecialNotesItem(string name)
        {
            return name == "Field1" || name == "Field2" || name == "Field3" || name == "CPBApplied" || name == "PatientTemp" || name == "FIO2";
        }

        /// <summary>
        /// DM quantity values are numbers, but the i-STAT values can come back as "&lt; 1.5" or "&gt; 10.5".  Values that do not parse yield zero.
        /// </summary>
        /// <param name="value">string coming back from Dm</param>
        /// <returns>decimal value, or zero when the value is not a number</returns>
        private decimal _convertReportedQuantityValue(string value)
        {
            // TryParse sets the out value to 0 on failure, so both return paths are intended and
            // non-numeric text yields zero.
            decimal convertedValue;
            if (decimal.TryParse(value, out convertedValue))
            {
                return convertedValue;
            }
            return convertedValue;
        }

        /// <summary>
        /// Creates the QC.
        /// </summary>
        /// <param name="testRecord">The test record.</param>
        private QCRecordDO _CreateQC(TestRecordDO testRecord)
        {
            QCRecordDO qcRecord = new QCRecordDO
            {
                TestRecord = testRecord,
            };
            return qcRecord;
        }

        /// <summary>
        /// Get all the Operators
        /// </summary>
        public DataSet GetOperators()
        {
            // Returns an empty data set with only a name.
            DataSet dataSetResult = new DataSet("Operators");            

            return dataSetResult;
        }

        public DataSet GetLocationsInstruments()
        {
            DataSet dataSetResult = new DataSet("LocationsInstruments");
            return dataSetResult;
        }

        /// <summary>
        /// Gets the level.
        /// </summary>
        /// <param name="data">The data.</param>
        private string _GetLevel(string data)
        {
            // Null or empty input is returned unchanged.
            string returnVal = data;

            if (!string.IsNullOrEmpty(data))
            {
                // Everything from the last '-' onward is dropped, so "2-1" becomes "2". Callers
                // only pass values containing '-', so idx is never -1 here.
                int idx = data.LastIndexOf("-");
                data = data.Substring(0, idx);
                returnVal = data;

            }

            return returnVal;
        }

        /// <summary>
        /// Processes the extra item data.
        /// </summary>
        /// <param name="qcRecordDO">The qc record do.</param>
        /// <param name="testRecordDO">The test record do.</param>
        private void _ProcessExtraItemData(QCRecordDO qcRecordDO, TestRecordDO testRecordDO)
        {
            // The cast requires ExtraItems to be a List<ExtraItemDO>; any other collection type
            // throws InvalidCastException.
            List<ExtraItemDO> extraData = (List<ExtraItemDO>)testRecordDO.ExtraItems;

            ExtraItemDO extraItem = null;
            if (extraData != null)
            {
                if (qcRecordDO != null)
                {
                    // Separate level objects are built for the QC record and for its test record,
                    // so the two never share a level instance.
                    QCLevelDO level = new QCLevelDO();
                    QCLevelDO tmpLevel = new QCLevelDO();

                    qcRecordDO.TestRecord.QCFileDef = new QCFileDefDO
                    {
                        Manufacturer = "Cytebex",
                        Name = "?? iSTAT Control Lot",
                        Description = "Un-Registered iSTAT Control Lot"
                    };

                    qcRecordDO.QCFileDef = new QCFileDefDO
                    {
                        Manufacturer = "Cytebex",
                        Name = "?? iSTAT Control Lot",
                        Description = "Un-Registered iSTAT Control Lot"
                    };

                    extraItem = extraData.Find(delegate(ExtraItemDO item)
                    {
                        return (item.Name == "ControlLot");
                    });
                    if (extraItem != null)
                    {
                        qcRecordDO.QCFileDef.LotNum = extraItem.Value;
                        qcRecordDO.TestRecord.QCFileDef.LotNum = extraItem.Value;
                        // The control lot becomes the sample ID. CalVerKitNumber further down
                        // overwrites it when present.
                        qcRecordDO.TestRecord.SampleID = extraItem.Value;
                    }
                    extraItem = extraData.Find(delegate(ExtraItemDO item)
                    {
                        return ((item.Name == "Level") || (item.Name == "Level-Run"));
                    });
                    if (extraItem != null)
                    {
                        string tmp = extraItem.Value;
                        if (tmp.Contains('-'))
                        {
                            tmp = _GetLevel(extraItem.Value);
                        }
                        qcRecordDO.QCFileDef.QCLevel = tmp;

                        level.Name = level.Description = tmp;
                        level.Code = tmp;
                        qcRecordDO.QCFileDef.QCLevelRef = level;

                        qcRecordDO.TestRecord.QCFileDef.QCLevel = tmp;

                        tmpLevel.Name = tmpLevel.Description = tmp;
                        tmpLevel.Code = tmp;
                        qcRecordDO.TestRecord.QCFileDef.QCLevelRef = tmpLevel;

                        // The raw level text, for example "2-1", is kept on the record, while the
                        // file definition holds the trimmed level.
                        qcRecordDO.TestRecord.QCLevel = extraItem.Value;
                        testRecordDO.QCLevel = extraItem.Value;
                    }
                    //i-STAT QC Results can be Pass or Fail which is an output value from the instrument
                    //i-STAT QC Status is in-range, low, or high which is the condition that the Control_Result is compared to the limits of.
                    //Set default value for QC_Result based on the sample results 
                    qcRecordDO.ResultStatus = "--";
                    qcRecordDO.TestRecord.Status = "--";
                    extraItem = extraData.Find(delegate(ExtraItemDO item)
                    {
                        return ((item.Name == "Result") || (item.Name == "ControlResult"));
                    });
                    if (extraItem != null)
                    {
                        qcRecordDO.ResultStatus = extraItem.Value;
                        if (qcRecordDO.TestRecord != null)
                        {
                            qcRecordDO.TestRecord.Status = extraItem.Value;
                        }
                    }
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "Software");
                });
                if (extraItem != null)
                {
                    if (testRecordDO != null && testRecordDO.Device != null)
                    {
                        testRecordDO.Device.SWVersion = extraItem.Value;
                    }
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "CartridgeLot");
                });
                if (extraItem != null)
                {
                    if (testRecordDO != null && testRecordDO.CartridgeLot != null)
                    {
                        testRecordDO.CartridgeLot.LotNum = extraItem.Value;
                    }
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "QualityCode");
                });
                if (extraItem != null)
                {
                    testRecordDO.TestRecordFlags.Add(new TestRecordFlagDO()
                    {
                        Name = extraItem.Value,
                        Description = extraItem.Name
                    });
                    // A QualityCode item overwrites the status and comment, including any QC
                    // result status set above, and adds a record flag.
                    testRecordDO.Status = extraItem.Value;
                    testRecordDO.Comment = extraItem.Value;
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "PanelCode");
                });
                if (extraItem != null)
                {
                    if (testRecordDO != null && testRecordDO.CartridgeType != null)
                    {
                        testRecordDO.CartridgeType.Code = extraItem.Value;
                    }

                    if (qcRecordDO != null && qcRecordDO.TestRecord != null && qcRecordDO.TestRecord.CartridgeType != null)
                    {
                        qcRecordDO.TestRecord.CartridgeType.Code = extraItem.Value;
                    }
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "OriginalTestType");
                });
                if (extraItem != null)
                {
                    // Only a non-null mapping replaces the type name. Unlike
                    // _QCCtoOriginalTestType, this step does not throw on an unknown value.
                    String ValueString = Convert.ToIvisTestType(extraItem.Value);
                    if (ValueString != null)
                    {
                        if (testRecordDO != null && testRecordDO.TestType != null)
                        {
                            testRecordDO.TestType.Name = ValueString;
                        }
                    }
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "SampleType");
                });
                if (extraItem != null)
                {
                    if (qcRecordDO != null && qcRecordDO.TestRecord != null)
                    {
                        qcRecordDO.TestRecord.SpecimenType = extraItem.Value;
                    }
                    else if (testRecordDO != null)
                    {
                        testRecordDO.SpecimenType = extraItem.Value;
                        if (testRecordDO.TestAnnotations != null)
                            _AddKeyValueToAnnotations(testRecordDO, extraItem.Name, extraItem.Value, "DECustom");
                    }
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "CalVerKitNumber");
                });
                if (extraItem != null)
                {
                    if (qcRecordDO != null && qcRecordDO.TestRecord != null)
                    {
                        qcRecordDO.TestRecord.SampleID = extraItem.Value;
                    }
                    else if (testRecordDO != null)
                    {
                        testRecordDO.SampleID = extraItem.Value;
                    }
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "DOB");
                });
                if (extraItem != null)
                {
                    if (testRecordDO != null)
                    {
                        DateTime dateTime;
                        // A DOB that does not parse is stored as null rather than as a default
                        // date.
                        DateTime? dob = DateTime.TryParse(extraItem.Value, out dateTime) ? (DateTime?)dateTime : default(DateTime?);
                        testRecordDO.PatientDOB = dob;
                        if (testRecordDO.Patient != null)
                        {
                            testRecordDO.Patient.BirthDate = dob;
                        }
                    }
                }

                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name == "Gender");
                });
                if (extraItem != null)
                {
                    if (testRecordDO != null)
                    {
                        testRecordDO.PatientGender = extraItem.Value;
                        if (testRecordDO.Patient != null)
                        {
                            testRecordDO.Patient.Gender = extraItem.Value;
                        }
                    }
                }

                foreach (ExtraItemDO item in extraData)
                {
                    if (_IsSpecialNotesItem(item.Name))
                    {
                        if (testRecordDO != null && testRecordDO.TestAnnotations != null)
                            _AddKeyValueToAnnotations(testRecordDO, item.Name, item.Value, "DECustom");
                    }
                }
                // This runs last, so CpSampleType overrides SampleType for the specimen type, and
                // the STAT note items are removed only after the loops above have read them.
                _ProcessAndRemoveSTATNotesFromExtraData(qcRecordDO, testRecordDO);
            }
        }

        /// <summary>
        /// Processes the and remove STAT notes from extra data.
        /// </summary>
        /// <param name="qcRecordDO">The qc record do.</param>
        /// <param name="testRecordDO">The test record do.</param>
        private void _ProcessAndRemoveSTATNotesFromExtraData(QCRecordDO qcRecordDO, TestRecordDO testRecordDO)
        {
            List<ExtraItemDO> extraData = (List<ExtraItemDO>)testRecordDO.ExtraItems;
            ExtraItemDO extraItem = null;
            if (extraData != null)
            {
                extraItem = extraData.Find(delegate(ExtraItemDO item)
                {
                    return (item.Name.Contains("CpSampleType"));
                });
                if (extraItem != null)
                {
                    if (qcRecordDO != null && qcRecordDO.TestRecord != null)
                    {
                        qcRecordDO.TestRecord.SpecimenType = extraItem.Value;
                    }
                    else if (testRecordDO != null)
                    {
                        testRecordDO.SpecimenType = extraItem.Value;
                    }
                }
                //iendConnectivity UsfDisplayDataTable uses the inputPhase - analyte count to determine the number of bottleTime columns needed to display chart data.
                //It needs to counted the bottle caps.  The extraData would count the number of CP* item which are the bottles times several fields for each bottle
                //Remove all STATnotes item that is added by DE for the use of Input Phase Analyte count. We may add all back at the downstream at UsfDisplayDataTable.cs
                foreach (ExtraItemDO item in extraData.ToList())
                {
                    if (_IsSTATNotesItem(item.Name))
                    {
                        testRecordDO.ExtraItems.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the record key.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <param name="key">The key.</param>
        private string _GetRecordKey(string ID, string key)
        {
            string returnKey = ID;

            // In replay the key is rewritten so a resent record does not collide with one already
            // stored; outside replay the ID is returned unchanged.
            if (_isPlayback)
            {
                //In the case that there is no existing micro test in the database, the database file will be empty. Playback or resend micro data still need to be parsed since it will
                //serve to trigger quality alert. 
                //In this case the Ivision maynot have record for the micro test then the update record and insert into database process in iEnd connectivity will failed. 
                //Because the SCC still trigger the alert error icon, so we do not want to leave the i-STAT stay out void of data, we want to have a minus test to load and remove at the next
                //run on the ientd connectivity to resolve the issue for the SCC alarm icon. The micro test in this case is a phantom empty micro test record. 
                //using the key from the database that has no meaning here but ensuring that no duplicate id fields in the database.

                string[] keyArry = ID.Split(' ');
                // When the last space-separated token of the ID is exactly five characters, that
                // token alone becomes the key and no random part is added.
                if (keyArry[keyArry.Length - 1].Length == 5)
                {
                    return keyArry[keyArry.Length - 1];
                }

                //Master file has 3840 use same Result Id as master file will cause not allow saving. Change the random number using Guid on the first 7 digits
                //on the ResultID

                string guid = Guid.NewGuid().ToString();
                // Guid.ToString never returns null, so this branch always runs.
                if (guid != null)
                {
                    // The first seven characters of the ID are replaced by the first seven of a
                    // new Guid string, for example "a1b2c3d-..." plus ID[7..]. An ID shorter than
                    // seven characters makes Substring throw.
                    int indexCount = 7;
                    string guidSubString = guid.Substring(0, indexCount);
                    string ResultIDSubString = ID.Substring(indexCount, ID.Length - indexCount);
                    returnKey = guidSubString + ResultIDSubString;
                }
                _LogInfo("Simulation Test Record ID Changed for Original ID: " + ID + " with Key: " + key);
            }

            return returnKey;
        }

        /// <summary>
        /// Trims to precision.
        /// </summary>
        /// <param name="precision">The precision.</param>
        /// <param name="data">The data.</param>
        private string _TrimToPrecision(int precision, string data)
        {
            string returnVal = data;
            // Null or empty input comes back unchanged, so null range fields pass through as null.
            if (!string.IsNullOrEmpty(data) && (precision > 0))
            {
                int dataLen = data.Length;
                // Only the text after the last '.' is cut. With precision 3, "12.34567" becomes
                // "12.345", "12.3" is left as is because fewer digits follow, and "12" has no
                // point and is unchanged. The value is truncated, never rounded.
                if (data.Contains('.'))
                {
                    int decimalIdx = data.LastIndexOf(".");
                    if (decimalIdx != -1)
                    {
                        decimalIdx = decimalIdx + 1 + precision;
                        if (decimalIdx <= dataLen)
                        {
                            data = data.Substring(0, decimalIdx);
                        }
                    }
                }
                returnVal = data;
            }
            return returnVal;
        }

        /// <summary>
        /// Parses the patient fields.
        /// Example: iSTAT/i-life: "PID, 1, A, L, 00/00/0000, 1901-01-01 00:01:38.593 pm"
        /// Example: i-STAT base v1.1: "AA,Smith,John A,19980101,M"
        /// </summary>
        /// <param name="fullName">The full name.</param>
        private PatientDO _ParsePatientFields(string fullName)
        {
            PatientDO patient = new PatientDO
            {
                Name = string.IsNullOrEmpty(fullName) ? string.Empty : fullName,  // full name is in Last Name, First name and Middle Name order
                FirstName = string.Empty,
                MiddleName = string.Empty,
                LastName = string.Empty,
            };

            int subStrBegIdx = 0;
            int subStrLength = 0;
            string subString = string.Empty;
            // Everything before the first comma is the last name. After that comma the text is
            // split on spaces. Because of the space after the comma, names[0] is usually empty, so
            // names[1] is the first name and names[2] the middle name. For example "Smith, John A"
            // gives Smith, John and A.
            int commaIndex = patient.Name.IndexOf(',');
            if (commaIndex != -1)
            {
                patient.LastName = patient.Name.Substring(0, commaIndex);
                subStrBegIdx = commaIndex + 1;
                subStrLength = fullName.Length - subStrBegIdx;
                subString = fullName.Substring(subStrBegIdx, subStrLength);
                //
                // using the white space as the separator inbetween names, but if replaced with ^ in some AT systems
                // this can change to utilize the ' ' -> '^'
                //
                var names = new List<String>(subString.Split(' '));
                // With no space after the comma, as in "Smith,John A", an empty token is put
                // first so that John is read as the first name and A as the middle name.
                if (names.Count > 0 && !String.IsNullOrEmpty(names[0]))
                    names.Insert(0, string.Empty);
                if (names.Count > 1 && !String.IsNullOrEmpty(names[1]))
                    patient.FirstName = names[1];
                if (names.Count > 2 && !String.IsNullOrEmpty(names[2]))
                    patient.MiddleName = names[2];
            }
            return patient;
        }

        /// <summary>
        /// Adds the key value to annotations.
        /// </summary>
        /// <param name="testRecordDO">The test record do.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="commentType">Type of the comment.</param>
        private void _AddKeyValueToAnnotations(TestRecordDO testRecordDO, string name, string value, string commentType)
        {
            TestAnnotationDO annotation = new TestAnnotationDO
            {
                Source = "i-STAT300",
                Name = name,
                Description = commentType,
                Type = commentType,
                Code = commentType,
                Value = value,
                Chartable = true,
                FromDevice = true,
                FlagForReview = false,
                InputPhase = "PST",
                CreateTime = testRecordDO.MeasureEndTime
            };
            testRecordDO.TestAnnotations.Add(annotation);
        }



        /// <summary>
        /// Logs the information.
        /// </summary>
        /// <param name="text">The text.</param>
        private void _LogInfo(string text)
        {
            TraceLog.LogInfo(ObjectName.DECategory, text);
        }


    }


}
