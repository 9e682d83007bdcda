/*
 * Translates in both directions between data model records and POCT1 observation messages: test
 * records go out as an OBSR01 message, and an incoming OBSR02 message comes in as QC records. Each
 * method casts its input to the concrete message type and returns null when the cast fails. It
 * then maps the header through a shared helper and builds one output item per input record or
 * service item. Code lookups use dictionaries shared across the partial class; the outbound path
 * reads them by key and the inbound path searches them by value. An exception inside the loop is
 * reported through _FireWorkerThreadExceptionEvent, and the method returns whatever it had built
 * up to that point.
 */
using System;
using System.Linq;
using System.Resources;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.Diagnostics;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;

/**
 * @file        POCT1MessageTranslator.TestResultsOutAndQCIn.cs
 * @ingroup     Connectors
 * @brief       This file contains POCT1MessageTranslator class
 */
namespace Cytebex.POC.Common.POCT1Connectors
{
    public partial class POCT1MessageTranslator
    {
        /// <summary>
        /// Maps data model layer Test Record to POCT1 layer observation report message - OBSR01
        /// </summary>
        /// <param name="incomingMessage">data model layer Test Record</param> <returns>Observation report class</returns>
        private OBSR01Message _MapTestRecordDMLToOBSR01Message(BaseISMessageDO incomingMessage)
        {
            // Declaration for OBSR01 message
            OBSR01Message outbound = null;

            // The trace entry is written before the try block, so it appears even when the input
            // is not a test record message.
            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapTestRecordDMLToOBSR01Message");
            try
            {
                // Convert DML class back to POCT+ layer data
                TestRecordsISMessageDO inputTestRecord = incomingMessage as TestRecordsISMessageDO;
                // A message of any other type leaves outbound null, and the caller receives null;
                // no exception is raised for the mismatch.
                if (inputTestRecord != null)
                {
                    // The message is created before the header and items are mapped, so an
                    // exception part way through still returns this object with its header and the
                    // service items added so far.
                    outbound = new OBSR01Message();

                    // Map the common data message header information
                    _MapDMLHeaderToPOCT1Header(incomingMessage, outbound);

                    // Map remaining message data of the primary Analysis service monitoring information 
                    for (int i = 0; i < inputTestRecord.TestResults.Count; i++)
                    {
                        // Each TestRecordDO becomes exactly one ServiceItem, in list order. An
                        // empty TestResults list gives a message with a header and no services.
                        TestRecordDO srcTestRecord = inputTestRecord.TestResults[i];
                        ServiceItem serviceItem = new ServiceItem(true);

                        // The role code is looked up by test type name in the shared
                        // _serviceRoleCodeDictionary. A null test type or an unknown name only
                        // logs a warning and sends "UNK", so the record is still sent. The QC
                        // inbound path searches the same dictionary by value to turn a role code
                        // back into a name.
                        if (srcTestRecord.TestType != null && _serviceRoleCodeDictionary.ContainsKey(srcTestRecord.TestType.Name))
                        {
                            serviceItem.RoleCode.V = _serviceRoleCodeDictionary[srcTestRecord.TestType.Name];
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "MISSING TEST INFORMATION: Test Type Name");
                            serviceItem.RoleCode.V = "UNK";
                        }

                        // Observation time is chosen in this order: the measure end time if
                        // present, else the record create time for a failed test. Otherwise the
                        // record cannot be sent, and the exception ends the whole message.
                        if (srcTestRecord.MeasureEndTime.HasValue)
                        {
                            serviceItem.ObservationTime.NullableV = srcTestRecord.MeasureEndTime;
                        }
                        else if (srcTestRecord.Failed.Value)
                        {
                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Failed test does not have MeasureEndTime, use MeasureStartTime or record CreateTime.");
                            serviceItem.ObservationTime.NullableV = srcTestRecord.CreateTime;
                        }
                        else
                        {
                            TraceLog.LogError(ObjectName.POCT1_TRACE, "MISSING TEST INFORMATION: Measure End Time");
                            throw new Exception("MISSING TEST INFORMATION: Measure End Time");
                        }

                        // A failed flag of true maps to "QCC", while false and a missing flag both
                        // map to "URS". The inbound QC path reverses this by treating only "QCC"
                        // as failed.
                        if (!srcTestRecord.Failed.HasValue)
                        {
                            serviceItem.TorrelixStatus.V = "URS";
                        }
                        else
                        {
                            serviceItem.TorrelixStatus.V = (srcTestRecord.Failed.Value) ? "QCC" : "URS";
                        }

                        // Status and reason codes are fixed for every outbound item, whatever the
                        // record's own status fields hold.
                        serviceItem.StatusCode.V = "NRM";  // Normal services have been completed
                        serviceItem.ReasonCode.V = "NEW"; // Services is for a new request, DML just return the newly created record.

                        if (srcTestRecord.RecordKey != null)
                        {
                            // Convert.ToInt32 parses the key, so a key of "42" gives sequence
                            // number 42, and a key that is not an integer throws and stops the
                            // message. A null key leaves the sequence number unset. The inbound
                            // path turns the number back into a string with Convert.ToString.
                            serviceItem.SequenceNumber.V = Convert.ToInt32(srcTestRecord.RecordKey);
                        }

                        // A missing patient ID is logged as an error but does not stop the record;
                        // an empty ID is sent in its place.
                        if (!string.IsNullOrEmpty(srcTestRecord.PatientID))
                        {
                            serviceItem.Patient.PatientId.V = srcTestRecord.PatientID;
                        }
                        else
                        {
                            TraceLog.LogError(ObjectName.POCT1_TRACE, "MISSING TEST INFORMATION: Patient ID, Set to '?'.");
                            serviceItem.Patient.PatientId.V = string.Empty;
                        }

                        // Demographics, weight, height, entry method and validation code are
                        // mapped only when a Patient object is attached. Weight and height are
                        // fields of the test record itself, yet they are still sent only inside
                        // this block.
                        if (srcTestRecord.Patient != null)
                        {
                            // The full name V is built from each non-empty part, with a space
                            // after the first and middle names. First "Ann", middle "B" and last
                            // "Cole" give "Ann B Cole", while a missing last name leaves "Ann B "
                            // with its trailing space.
                            if(!string.IsNullOrEmpty(srcTestRecord.Patient.FirstName))
                            {
                                serviceItem.Patient.Name.GIV = srcTestRecord.Patient.FirstName;
                                serviceItem.Patient.Name.V = srcTestRecord.Patient.FirstName + " ";
                            }
                            if(!string.IsNullOrEmpty(srcTestRecord.Patient.MiddleName))
                            {
                                serviceItem.Patient.Name.MID = srcTestRecord.Patient.MiddleName;

                                serviceItem.Patient.Name.V += srcTestRecord.Patient.MiddleName + " ";
                            }
                            if(!string.IsNullOrEmpty(srcTestRecord.Patient.LastName))
                            {
                                serviceItem.Patient.Name.FAM = srcTestRecord.Patient.LastName;

                                serviceItem.Patient.Name.V += srcTestRecord.Patient.LastName;
                            }

                            // A missing birth date is sent as the null flavour "UNK" instead of a
                            // value.
                            if (srcTestRecord.Patient.BirthDate.HasValue)
                            {
                                serviceItem.Patient.BirthDate.V = srcTestRecord.Patient.BirthDate.Value;
                            }
                            else
                            {
                                serviceItem.Patient.BirthDate.NULL = "UNK"; // Unknown birth date of the patient
                            }

                            if (!string.IsNullOrEmpty(srcTestRecord.Patient.Gender))
                            {
                                // Gender is upper-cased, so "f" is sent as "F".
                                serviceItem.Patient.Gender.V = srcTestRecord.Patient.Gender.ToUpper();
                            }

                            // A weight or height value without a unit is still sent, with its NULL
                            // flavour set to "UNK". Without a value nothing is sent for it, even
                            // if a unit exists.
                            if(!string.IsNullOrEmpty(srcTestRecord.Weight))
                            {
                                serviceItem.Patient.Weight.V = srcTestRecord.Weight;
                                if(!string.IsNullOrEmpty(srcTestRecord.WeightUnit))
                                {
                                    serviceItem.Patient.Weight.U = srcTestRecord.WeightUnit;
                                }
                                else
                                {
                                    serviceItem.Patient.Weight.NULL = "UNK"; //No Weight Unit information
                                }
                            }
                            if (!string.IsNullOrEmpty(srcTestRecord.Height))
                            {
                                serviceItem.Patient.Height.V = srcTestRecord.Height;
                                if(!string.IsNullOrEmpty(srcTestRecord.HeightUnit))
                                {
                                    serviceItem.Patient.Height.U = srcTestRecord.HeightUnit;
                                }
                                else
                                {
                                    serviceItem.Patient.Height.NULL = "UNK"; //No Height Unit information
                                }
                            }

                            // Patient Data Input Type Code
                            if (!string.IsNullOrEmpty(srcTestRecord.PatientDataInputType) && _torrelixIdEntryMethodCodeDirectionary.ContainsKey(srcTestRecord.PatientDataInputType))
                            {
                                // Entry methods not found in
                                // _torrelixIdEntryMethodCodeDirectionary are left out without a
                                // log entry. The same dictionary serves the operator below and is
                                // searched by value on the inbound path.
                                serviceItem.Patient.TorrelixPatientIDEntryMethod.V = _torrelixIdEntryMethodCodeDirectionary[srcTestRecord.PatientDataInputType];
                            }

                            // The validation code is "P" for every record that has a Patient
                            // object; no field of the record is checked to choose it.
                            serviceItem.Patient.TorrelixValidationCode.V = "P"; // Passed, Patient Validated = true
                        }

                        // Patient Location
                        if( srcTestRecord.Location != null)
                        {
                            // Location is mapped outside the Patient block, so a record without
                            // patient details still carries its location name.
                            serviceItem.Patient.Location.V = srcTestRecord.Location.ADTLocationName;
                        }

                        // Observations, Non-QC tests can have multiple Observation items
                        if (!srcTestRecord.Failed.HasValue || srcTestRecord.Failed.Value == false)
                        {
                            // For a test that has not failed, only test items whose IsRequested is
                            // true become observations. Null and false are both skipped, so a
                            // record with no requested items sends no observations. The false
                            // argument marks them as patient results, not QC results.
                            foreach (var item in srcTestRecord.TestItems)
                            {
                                if (item.IsRequested.HasValue)
                                {
                                    if (item.IsRequested.Value)
                                    {
                                        // Simple observations have an Observation Value and a Unit
                                        // For our purposes the simple observation is a OBX in HL7
                                        ObservationItem aObservation = _MapTestItemDOToObservationItem(item, false, srcTestRecord.SpecimenType); // false -communicates the MapTestItemDOToObservationItem that this is not a QC type observation result
                                        serviceItem.Patient.Observations.Add(aObservation);
                                    }
                                }
                            }
                        }
                        else // QCC has a minimum amount of data
                        {
                            // A failed test sends one fixed observation instead of its test items:
                            // ID "QCC", the record status in DN (empty when the status is null)
                            // and the description as the value.
                            ObservationItem aObservation = new ObservationItem();
                            aObservation.ObservationId.V = "QCC";
                            aObservation.ObservationId.SN = "ABT";
                            aObservation.ObservationId.DN = srcTestRecord.Status ?? string.Empty;  // DN:  Preserve the original value here.
                            aObservation.Value.V = srcTestRecord.Description;
                            aObservation.MethodCode.V = "D"; //DIrect or calculated
                            serviceItem.Patient.Observations.Add(aObservation);
                        }

                        // Operator Software sometimes sends Operator with NO information
                        // Test Records in the AU sometimes are 'New' when "NEW" instead of a valid Operator Information in order to indicate that a test needs to be completed, in this case don't send an operator name, etc.
                        if (srcTestRecord.Operator != null)
                        {
                            // When an operator object is attached, its code is mandatory, and an
                            // empty code ends the whole message. A null operator leaves the
                            // operator section as the ServiceItem constructor made it.
                            if (!string.IsNullOrEmpty(srcTestRecord.Operator.Code))
                            {
                                serviceItem.Operator.OperatorId.V = srcTestRecord.Operator.Code;
                            }
                            else
                            {
                                TraceLog.LogError(ObjectName.POCT1_TRACE, "MISSING TEST INFORMATION: Operator ID");
                                throw new Exception("MISSING TEST INFORMATION: Operator ID");
                            }

                            // The operator name is built by a shared helper; the inbound path uses
                            // _MapOperatorNameToDO for the reverse direction.
                            serviceItem.Operator.Name = _MapOperatorNameToPOCT1(srcTestRecord.Operator);

                            // Operator Data Input Type Code
                            if(!string.IsNullOrEmpty(srcTestRecord.OperatorDataInputType) && _torrelixIdEntryMethodCodeDirectionary.ContainsKey(srcTestRecord.OperatorDataInputType))
                            {
                                serviceItem.Operator.TorrelixOperatorIDEntryMethod.V = _torrelixIdEntryMethodCodeDirectionary[srcTestRecord.OperatorDataInputType];
                            } 
                            
                            // Certified true gives "P"; false and a missing value both give "F".
                            if(!srcTestRecord.OperatorCertified.HasValue)
                            {
                                serviceItem.Operator.TorrelixValidationCode.V = "F"; // Failed - unknown or FALSE
                            }
                            else
                            {
                                serviceItem.Operator.TorrelixValidationCode.V = (srcTestRecord.OperatorCertified.Value) ? "P" : "F";// "P"ress for True, "F" for False
                            }
                        }

                        // Order
                        serviceItem.Order.Populate(srcTestRecord,_loincSupport);

                        // Specimen overall services
                        serviceItem.Specimen.SpecimenTime.NULL = "UNK"; // Unknown specimen collect time for all (Analysis service)

                        // Specimen Information class data map
                        if (!string.IsNullOrEmpty(srcTestRecord.SampleID))
                        {
                            // Specimen ID, type and source are copied only when non-empty, while
                            // the collection time above is sent as unknown for every item.
                            serviceItem.Specimen.SpecimenId.V = srcTestRecord.SampleID;
                        }
                        if (!string.IsNullOrEmpty(srcTestRecord.SpecimenType))
                        {
                            serviceItem.Specimen.TypeCode.V = srcTestRecord.SpecimenType;
                        }
                        if (!string.IsNullOrEmpty(srcTestRecord.SampleOrigin))
                        {
                            serviceItem.Specimen.SourceCode.V = srcTestRecord.SampleOrigin;
                        }

                        // Reagent and Control item(s) are the "consumables" used by the primary analyzer to complete the test.
                        serviceItem.Reagent.Add(ReagentItem.MapTestRecordToOBSR01(srcTestRecord));

                        // Critical Notifications 
                        if( srcTestRecord.CriticalNotifications.Count > 0 )
                        {
                            // Only the first critical notification is sent, and any others in the
                            // collection are dropped. Readback is "Y" when ReadBack is true and
                            // "N" when it is false.
                            CriticalNotificationDO criticalNotification = srcTestRecord.CriticalNotifications.ToArray()[0];
                            serviceItem.CriticalNotification.Readback.V = (criticalNotification.ReadBack.Value)?"Y":"N";
                            serviceItem.CriticalNotification.NotificationTime.NullableV = criticalNotification.NotifiedDTTM;
                            serviceItem.CriticalNotification.Caregiver.V = criticalNotification.NotifiedCareGiver;
                            serviceItem.CriticalNotification.Comment.V = criticalNotification.Comment;
                            serviceItem.CriticalNotification.Patient.V = criticalNotification.PatientFullName;
                        }

                        // Environment Info
                        if (srcTestRecord.ExtraItems != null && srcTestRecord.ExtraItems.Count > 0)
                        {
                            // Each known ENV name sets one environment field. Unknown names are
                            // ignored, and if a name repeats, the last value wins. The inbound QC
                            // path writes these same seven names back as extra items.
                            foreach (var extraItemDo in srcTestRecord.ExtraItems)
                            {
                                switch (extraItemDo.Name)
                                {
                                case "ENV.torrelix_amb_temperature":
                                    serviceItem.Environment.Temperature.V = extraItemDo.Value;
                                    break;

                                case "ENV.torrelix_calc_pressure":
                                    serviceItem.Environment.Pressure.V = extraItemDo.Value;
                                    break;

                                case "ENV.torrelix_battery_voltage":
                                    serviceItem.Environment.Battery.V = extraItemDo.Value;
                                    break;

                                case "ENV.torrelix_CLEW_name":
                                    serviceItem.Environment.CLEW.V = extraItemDo.Value;
                                    break;

                                case "ENV.torrelix_pref_name":
                                    serviceItem.Environment.PrefName.V = extraItemDo.Value;
                                    break;

                                case "ENV.torrelix_mm_app_name":
                                    serviceItem.Environment.MMAppName.V = extraItemDo.Value;
                                    break;

                                case "ENV.torrelix_um_app_name":
                                    serviceItem.Environment.UMAppName.V = extraItemDo.Value;
                                    break;
                                }
                            }
                        }

                        // Extra test data and annotations are mapped by helpers after every other
                        // field of the item has been set. Annotations are mapped only when the
                        // record has at least one.
                        _MapExtraTestDataToResultNotes(serviceItem, srcTestRecord);

                        // Test Annotations - map to observation and final annotations (depends on timestamp)
                        if (srcTestRecord.TestAnnotations.Count > 0)
                        {
                            _MapTestDataAnnotations(serviceItem, srcTestRecord);
                        }

                        // The item is added only after every step above has succeeded, so a record
                        // that throws part way through is not in the message.
                        outbound.Services.Add(serviceItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is reported rather than rethrown. The caller receives outbound as
                // it stands, which may hold only the services mapped before the failure.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapTestRecordDMLToOBSR01Message", ex);
            }

            return outbound;
        }

        /// <summary>
        /// Maps POCTT+ layer data back to data model layer - OBSR02
        /// </summary>
        /// <param name="incomingMessage">POCT+ layer message to be mapped from</param>
        /// <returns>QC Record class</returns>
        private QCRecordsISMessageDO _MapOBSR02MessageToQCRecordsDMLDO(POCT1Message incomingMessage)
        {
            // Result in the data model layer
            QCRecordsISMessageDO outboundQCRecords = null;

            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapOBSR02MessageToQCRecordsDMLDO");
            try
            {
                // Convert incoming message into OBSR02 message
                OBSR02Message inboundMessage = incomingMessage as OBSR02Message;
                // A message of any other type returns null without an error.
                if (inboundMessage != null)
                {
                    // The result and its QCList are created before the loop, so the header data
                    // and any QC records mapped before an exception are still returned.
                    outboundQCRecords = new QCRecordsISMessageDO();
                    outboundQCRecords.QCList = new List<QCRecordDO>();

                    // Map data from incoming message header data into the outbound DML header
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, outboundQCRecords);

                    // Map remaining message data of the primary Analysis service monitoring information 
                    foreach (var svcItem in inboundMessage.Services)
                    {
                        // Every nested object that the mapping writes to is created up front. The
                        // assignments below therefore need no null checks, and fields with no data
                        // in the message stay as empty objects instead of null.
                        var outboundQCRecord = new QCRecordDO();
                        outboundQCRecord.TestRecord = new TestRecordDO {
                            TestItems = new List<TestItemDO>(),
                            TestAnnotations = new List<TestAnnotationDO>()
                        };
                        outboundQCRecord.TestRecord.TestType = new TestTypeDO();
                        outboundQCRecord.TestRecord.Device = new DeviceDO();
                        outboundQCRecord.TestRecord.Device.Location = new LocationDO();
                        outboundQCRecord.TestRecord.Operator = new OperatorDO();
                        outboundQCRecord.TestRecord.Order = new OrderDO();
                        outboundQCRecord.TestRecord.CartridgeType = new CartridgeTypeDO();
                        outboundQCRecord.TestRecord.CartridgeLot = new CartridgeLotDO();

                        if (svcItem.RoleCode.Validate())
                        {
                            // Role codes are turned back into test type names by searching the
                            // shared dictionary by value. Single throws when no entry, or more
                            // than one, has that value, which ends the whole message through the
                            // catch below.
                            outboundQCRecord.TestRecord.TestType.Name = _serviceRoleCodeDictionary.Single(x => x.Value == svcItem.RoleCode.V).Key;
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "INVALID MESSAGE,  MISSING ROLE CODE");
                            // An invalid role code gives an empty name, which later leaves the QC
                            // file definition's test type name unset.
                            outboundQCRecord.TestRecord.TestType.Name = "";
                        }

                        // For proficiency samples, the calibration name and lot number give the
                        // sample source and original sample ID. The sample ID set here is replaced
                        // further down by the specimen ID when that one is valid.
                        if (outboundQCRecord.TestRecord.TestType.Name == "PROFICIENCY")
                        {
                            outboundQCRecord.QCSampleSource = svcItem.Calibration.Name.V;
                            outboundQCRecord.QCOriginalSampleID = svcItem.Calibration.LotNumber.V;
                            outboundQCRecord.TestRecord.SampleID = svcItem.Calibration.LotNumber.V;
                        }

                        if (svcItem.ObservationTime.Validate())
                        {
                            // Observation time is required. It becomes the measure end time and is
                            // reused below as the create time of every observation note, so it
                            // must be mapped before the observation loop.
                            outboundQCRecord.TestRecord.MeasureEndTime = svcItem.ObservationTime.V;
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "INVALID MESSAGE MISSING OBSERVATION TIME");
                            throw new Exception("INVALID MESSAGE MISSING OBSERVATION TIME");
                        }

                        if (svcItem.TorrelixStatus.Validate())
                        {
                            // Only "QCC" marks the test as failed. Any other valid status gives
                            // false, and an invalid status leaves Failed unset.
                            outboundQCRecord.TestRecord.Failed = (svcItem.TorrelixStatus.V == "QCC");
                        }
                        
                        if (svcItem.StatusCode.Validate())
                        {
                            // Status and reason codes use the same reverse lookup by value with
                            // Single, so an unknown code ends the message in the same way.
                            outboundQCRecord.TestRecord.Status = _serviceStatusCodeDictionary.Single(x => x.Value == svcItem.StatusCode.V).Key; 
                        }

                        if (svcItem.ReasonCode.Validate())
                        {
                            outboundQCRecord.TestRecord.TransferStatus = _serviceReasonCodeDictionary.Single(x => x.Value == svcItem.ReasonCode.V).Key;
                        }

                        if (svcItem.SequenceNumber.Validate())
                        {
                            // Sequence number 42 becomes record key "42", reversing the
                            // Convert.ToInt32 on the outbound path.
                            outboundQCRecord.TestRecord.RecordKey = Convert.ToString(svcItem.SequenceNumber.V);
                        }

                        if (svcItem.Specimen.Validate())
                        {
                            // The inner fields are read only when the specimen as a whole
                            // validates, and each one is then checked on its own.
                            if (svcItem.Specimen.SpecimenId.Validate())
                            {
                                outboundQCRecord.TestRecord.SampleID = svcItem.Specimen.SpecimenId.V;
                            }
                            if (svcItem.Specimen.TypeCode.Validate())
                            {
                                outboundQCRecord.TestRecord.SpecimenType = svcItem.Specimen.TypeCode.V;
                            }
                            if (svcItem.Specimen.SourceCode.Validate())
                            {
                                outboundQCRecord.TestRecord.SampleOrigin = svcItem.Specimen.SourceCode.V;
                            }
                        }

                        // Reagent and Control item(s) are the "consumables" used by the primary analyzer to complete the test.
                        ReagentItem.MapOBSR02ToQCRecord(outboundQCRecord, svcItem);

                        // Calibration maps to QCFileDef
                        if (svcItem.Calibration.LotNumber.Validate())
                        {
                            // A QC file definition is built only when the calibration lot number
                            // is valid; otherwise QCFileDef keeps whatever QCRecordDO gives it.
                            outboundQCRecord.QCFileDef = new QCFileDefDO();
                            outboundQCRecord.QCFileDef.Name = svcItem.Calibration.Name.V;
                            outboundQCRecord.QCFileDef.LotNum = svcItem.Calibration.LotNumber.V;
                            // No Expiration value from IA100 - later on DD will have this value by matching incoming LOT number with Expiration date
                            if (string.IsNullOrEmpty(svcItem.Calibration.ExpirationDate.NULL))
                            {
                                outboundQCRecord.QCFileDef.ExpirationDate = svcItem.Calibration.ExpirationDate.V;
                            }
                            // No Level value from IA100 later.  
                            outboundQCRecord.QCFileDef.QCLevel = "" + 0;
                            // Outcome "P" gives "Passed", "F" gives "Failed" and any other valid
                            // value gives "--". An invalid outcome leaves ResultStatus unset.
                            if (svcItem.Calibration.TorrelixOutcome.Validate())
                            {
                                if (svcItem.Calibration.TorrelixOutcome.V == "P")
                                {
                                    outboundQCRecord.ResultStatus = "Passed";
                                }
                                else if (svcItem.Calibration.TorrelixOutcome.V == "F")
                                {
                                    outboundQCRecord.ResultStatus = "Failed";
                                }
                                else
                                {
                                    outboundQCRecord.ResultStatus = "--";
                                }
                            }

                            if (!String.IsNullOrEmpty(svcItem.Calibration.LevelCode.V))
                            {
                                // The level code fills the level and all three fields of the level
                                // reference, so a code of "2" gives a reference whose name,
                                // description and code are all "2".
                                var levelCode = svcItem.Calibration.LevelCode.V;
                                outboundQCRecord.QCFileDef.QCLevel = levelCode;
                                outboundQCRecord.QCFileDef.QCLevelRef = new QCLevelDO
                                {
                                    Name = svcItem.Calibration.LevelCode.V,
                                    Description = svcItem.Calibration.LevelCode.V,
                                    Code = levelCode
                                };
                            }
                            outboundQCRecord.QCFileDef.TestType = new TestTypeDO();
                            // The test type name is copied only when non-empty, so an invalid role
                            // code leaves the file definition with a new test type that has no
                            // name.
                            if (outboundQCRecord.TestRecord != null && outboundQCRecord.TestRecord.TestType != null &&
                                !string.IsNullOrEmpty(outboundQCRecord.TestRecord.TestType.Name))
                            {
                                outboundQCRecord.QCFileDef.TestType.Name = outboundQCRecord.TestRecord.TestType.Name;
                            }
                        }

                        // Observations, Non-QC tests can have multiple Observation items. QC results observations are unique since additional meta data is possible.
                        foreach (var obsItem in svcItem.Calibration.Observations)
                        {
                            // Each calibration observation becomes one test item, and the true
                            // argument marks it as a QC sample result.
                            TestItemDO  aTestItem = _MapObservationItemToTestItemDO(obsItem, true);  // true bcause calibration observations are the QC sample results and will be taken into consideration
                            outboundQCRecord.TestRecord.TestItems.Add(aTestItem);

                            // Observation Level Notes: These are the result notes that will be displayed near the sample result.
                            if (obsItem.Note.Count > 0)
                            {
                                // Each note on an observation becomes its own chartable annotation
                                // named after the observation ID. An observation with three notes
                                // therefore adds three annotations, all stamped with the measure
                                // end time mapped above.
                                for (int noteIndx = 0; noteIndx < obsItem.Note.Count; noteIndx++)
                                {
                                    TestAnnotationDO testNote = new TestAnnotationDO();
                                    testNote.Name = obsItem.ObservationId.V;
                                    testNote.Description = obsItem.Note[noteIndx].Text.V;
                                    testNote.Chartable = true;
                                    testNote.FromDevice = true;
                                    testNote.Type = "AnalyteNote";
                                    testNote.InputPhase = "DUR";
                                    testNote.CreateTime = outboundQCRecord.TestRecord.MeasureEndTime;
                                    outboundQCRecord.TestRecord.TestAnnotations.Add(testNote);
                                }
                            }
                        }
                        // Operator Software typically requires the below fields.
                        if (svcItem.Operator.Validate())
                        {
                            // Operator fields are read only when the operator as a whole
                            // validates; otherwise the record keeps the empty OperatorDO created
                            // above.
                            outboundQCRecord.TestRecord.Operator.Code = svcItem.Operator.OperatorId.V;
                            if (svcItem.Operator.Name.Validate())
                            {
                                OperatorDO recordOperator = outboundQCRecord.TestRecord.Operator;
                                // The name helper receives the pre-created operator object by
                                // reference and maps the message name onto it.
                                _MapOperatorNameToDO(svcItem.Operator.Name, ref recordOperator);
                            }

                            // Operator Data Input Type Code
                            if (svcItem.Operator.TorrelixOperatorIDEntryMethod.Validate())
                            {
                                // Entry method codes are turned back into names by value with
                                // Single, as for the role code.
                                outboundQCRecord.TestRecord.OperatorDataInputType = _torrelixIdEntryMethodCodeDirectionary.Single(x => x.Value == svcItem.Operator.TorrelixOperatorIDEntryMethod.V).Key;
                            }

                            if (svcItem.Operator.TorrelixValidationCode.Validate())
                            {
                                // Only "P" means certified. Any other valid code, and an invalid
                                // one, give false, which mirrors the outbound mapping that sends
                                // "P" only for true.
                                outboundQCRecord.TestRecord.OperatorCertified = (svcItem.Operator.TorrelixValidationCode.V == "P");
                            }
                            else
                            {
                                outboundQCRecord.TestRecord.OperatorCertified = false;
                            }
                        }

                        if (svcItem.Environment.Validate())
                        {
                            // When the environment validates, all seven extra items are added
                            // under the fixed names the outbound switch reads, each with whatever
                            // value its field holds, so the names round-trip between the two
                            // directions.
                            var name = "ENV.torrelix_amb_temperature";
                            ExtraItemDO environment;

                            environment = new ExtraItemDO
                            {
                                Name = name,
                                Value = svcItem.Environment.Temperature.V
                            };
                            outboundQCRecord.TestRecord.ExtraItems.Add(environment);

                            name = "ENV.torrelix_calc_pressure";
                            environment = new ExtraItemDO
                            {
                                Name = name,
                                Value = svcItem.Environment.Pressure.V
                            };
                            outboundQCRecord.TestRecord.ExtraItems.Add(environment);

                            name = "ENV.torrelix_battery_voltage";
                            environment = new ExtraItemDO
                            {
                                Name = name,
                                Value = svcItem.Environment.Battery.V
                            };
                            outboundQCRecord.TestRecord.ExtraItems.Add(environment);

                            name = "ENV.torrelix_CLEW_name";
                            environment = new ExtraItemDO
                            {
                                Name = name,
                                Value = svcItem.Environment.CLEW.V
                            };
                            outboundQCRecord.TestRecord.ExtraItems.Add(environment);

                            name = "ENV.torrelix_pref_name";
                            environment = new ExtraItemDO
                            {
                                Name = name,
                                Value = svcItem.Environment.PrefName.V
                            };
                            outboundQCRecord.TestRecord.ExtraItems.Add(environment);

                            name = "ENV.torrelix_mm_app_name";
                            environment = new ExtraItemDO
                            {
                                Name = name,
                                Value = svcItem.Environment.MMAppName.V
                            };
                            outboundQCRecord.TestRecord.ExtraItems.Add(environment);

                            name = "ENV.torrelix_um_app_name";
                            environment = new ExtraItemDO
                            {
                                Name = name,
                                Value = svcItem.Environment.UMAppName.V
                            };
                            outboundQCRecord.TestRecord.ExtraItems.Add(environment);

                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "QC result Environment ADDED to test record!");
                        }

                        // Result notes are mapped last, once the test record is otherwise
                        // complete.
                        _MapResultNotesToAnnotations(svcItem, outboundQCRecord.TestRecord);

                        // A QC record is added only after every step above has succeeded; a
                        // failure leaves it out and ends the loop.
                        outboundQCRecords.QCList.Add(outboundQCRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                // As on the outbound path, the exception is reported rather than rethrown, and the
                // partly filled result is returned.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapOBSR02MessageToQCRecordsDMLDO", ex);
            }

            return outboundQCRecords;
        }
    }
}
