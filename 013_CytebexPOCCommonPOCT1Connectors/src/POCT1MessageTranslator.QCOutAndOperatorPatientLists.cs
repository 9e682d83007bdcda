/*
 * Translates between internal data objects and POCT1 messages in both directions. QC records
 * become OBSR02 observation messages. Operator and patient lists are read from and written to the
 * POCT1 full-list form (OPLR01, PTLR01) or the incremental-update form (OPLR02, PTLR02). Each
 * top-level mapper logs its entry, maps the header through the shared header helpers, and hands
 * each list to a private builder. The builders look up codes in the class-level dictionaries. Any
 * exception is caught and reported through _FireWorkerThreadExceptionEvent instead of being
 * thrown, so callers get back whatever had been built when the failure happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Framework;

using log = Cytebex.POC.Common.Diagnostics;

using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1Connectors
{
    /// <summary>
    /// POCT1 Message Translator
    /// </summary>
    public partial class POCT1MessageTranslator
    {
        #region POCT1 Message Translator Methods

        /// <summary>
        /// Map QC Record DML to POCT1 OBSR02 Message
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private OBSR02Message _MapQCRecordDMLToOBSR02MEssage(BaseISMessageDO incomingMessage)
        {
            // Stays null when the input is not a QCRecordsISMessageDO, or when an exception is
            // raised before the message is constructed.
            OBSR02Message outputMessage = null;

            TraceLog.LogInfo(log.ObjectName.POCT1_TRACE, "Enters Message Translator: _MapQCRecordDMLToOBSR02MEssage");

            try
            {
                // The as cast gives null for any other message type, and in that case the method
                // skips all mapping and returns null.
                QCRecordsISMessageDO qcDML = incomingMessage as QCRecordsISMessageDO;
                // Declared outside the loop and cleared at the start of each record, so it applies
                // only to the record that sets it.
                bool proficiencyTest = false;

                if (qcDML != null)
                {
                    // The message is assigned before the records are mapped. If a later record
                    // throws, the caller still gets this message with the header and the services
                    // of every record that finished before it.
                    outputMessage = new OBSR02Message();

                    // map Header segment
                    _MapDMLHeaderToPOCT1Header(incomingMessage, outputMessage);

                    // map OBSR02 segments
                    for (int i = 0; i < qcDML.QCList.Count; i++)
                    {
                        // Each QC record produces exactly one ServiceItem. An empty QCList leaves
                        // a message with only a header and no services.
                        QCRecordDO qc = qcDML.QCList[i];       // there shoold at least be one Qc Record in the QcList object
                        proficiencyTest = false;

                        // construct service segment
                        ServiceItem service = new ServiceItem(false);
                        
                        // map service role 
                        // worksheet 2.10, Table 9 POCT1-A POCT1-A.OBSR02.Service.roleCode.V
                        if (qc.TestRecord != null)
                        {
                            // The role code is taken from the dictionary only when the test type
                            // exists and its name is a key. A record whose TestRecord has no
                            // TestType, or whose name is not a key, falls to the "UNK" branch
                            // below.
                            if (qc.TestRecord.TestType != null && _serviceRoleCodeDictionary.ContainsKey(qc.TestRecord.TestType.Name))
                            {
                                service.RoleCode.V = _serviceRoleCodeDictionary[qc.TestRecord.TestType.Name];

                                // For proficiency tests, the sample source and original sample ID
                                // fill the calibration fields. If QCFileDef is also present, the
                                // block below always overwrites the calibration Name, and
                                // overwrites LotNumber when LotNum is non-null.
                                if (qc.TestRecord.TestType.Name == "PROFICIENCY")
                                {
                                    service.Calibration.Name.V = qc.QCSampleSource;
                                    service.Calibration.LotNumber.V = qc.QCOriginalSampleID;
                                    proficiencyTest = true;
                                }

                                // Whole blood controls set the same flag as proficiency tests but
                                // fill no calibration fields. Both cases change how test items are
                                // turned into observations further down.
                                if (qc.TestRecord.TestType.Name == "WHOLE_BLOOD_CONTROL")
                                {
                                    proficiencyTest = true;
                                }
                            }
                            else
                            {
                                // map an "unknown" service role code
                                TraceLog.LogWarning(log.ObjectName.POCT1_TRACE, "MISSING TEST INFORMATION: Test Type Name");
                                service.RoleCode.V = "UNK";
                            }
                        }
                        else
                        {
                            // A record without a TestRecord ends the whole loop. The catch below
                            // reports it, and the records after it are never mapped.
                            throw new Exception("Missing TestRecordDO");
                        }

                        // map service observation time
                        if (qc.TestRecord.MeasureEndTime.HasValue)
                        {
                            // The observation time comes from the measurement end time whenever
                            // one is present.
                            service.ObservationTime.NullableV = qc.TestRecord.MeasureEndTime;
                        }
                        else if (qc.TestRecord.Failed.Value)
                        {
                            // This branch is reached only when there is no end time and Failed is
                            // true. If Failed has no value, reading Failed.Value throws
                            // InvalidOperationException, and the mapping ends through the catch.
                            TraceLog.LogInfo(log.ObjectName.POCT1_TRACE, "Failed QC test does not have MeasureEndTime, use MeasureStartTime or record CreateTime.");
                            if (qc.TestRecord.MeasureEndTime.HasValue)
                            {
                                service.ObservationTime.NullableV = qc.TestRecord.MeasureEndTime;
                            }
                            else
                            {
                                // Adding this because for configuring POC as a global omni, and for the tests failed on the analyzer, the values of start time and end time are coming as 0,January 1 2001
                                // DE5232
                                service.ObservationTime.NullableV = qc.TestRecord.CreateTime;
                            }
                        }
                        else
                        {
                            // A record that did not fail but has no end time is treated as
                            // incomplete, and the exception stops the mapping of this and all
                            // later records.
                            TraceLog.LogError(log.ObjectName.POCT1_TRACE, "MISSING QC TEST INFORMATION: Measure End Time");
                            throw new Exception("MISSING TEST INFORMATION: Measure End Time");
                        }

                        //map Status Code
                        if (!qc.TestRecord.Failed.HasValue)
                        {
                            service.TorrelixStatus.V = "URS";  //Indicates an unrecognizable solution for QC. OUOR may not bring over the value
                        }
                        else
                        {
                            // Taken together with the branch above, QCC is set only when Failed is
                            // true. Both a null Failed and false give URS.
                            service.TorrelixStatus.V = qc.TestRecord.Failed.Value ? "QCC" : "URS";  //Indicates a failed quality control, when failed has a value, if failed is True, then show QCC otherwise show URS
                        }


                        // There are three outcomes for the status code: an empty or null Status
                        // gives "NRM", a status found in the dictionary gives its mapped code, and
                        // any other non-empty status gives "OVR".
                        if (!string.IsNullOrEmpty(qc.TestRecord.Status))
                        {
                            if (_serviceStatusCodeDictionary.ContainsKey(qc.TestRecord.Status))
                            {
                                service.StatusCode.V = _serviceStatusCodeDictionary[qc.TestRecord.Status];
                            }
                            else
                            {
                                service.StatusCode.V = "OVR";   //Incorrectly formatted or invalid data
                            }
                        }
                        else
                        {
                            //add status offset
                            service.StatusCode.V = "NRM";
                        }

                        //map Reason Code
                        service.ReasonCode.V = "NEW";   //set as fixed value, no data record in sqllite result table

                        // A null RecordKey leaves SequenceNumber unset. A value that
                        // Convert.ToInt32 cannot convert, such as a non-numeric string, throws and
                        // ends the mapping through the catch.
                        if (qc.TestRecord.RecordKey != null)
                        {
                            //map Sequence number
                            service.SequenceNumber.V = Convert.ToInt32(qc.TestRecord.RecordKey);    // Result Record number
                        }
                        
                        // map Specimen Time
                        service.Specimen.SpecimenTime.NULL = "UNK";     //fixed type, OUOR may not need it

                        // map SpecimenID
                        if (!string.IsNullOrEmpty(qc.TestRecord.SampleID))
                        {
                            // This and the two specimen fields below are copied only when they are
                            // non-empty, so an empty string leaves the ServiceItem's own default.
                            service.Specimen.SpecimenId.V = qc.TestRecord.SampleID; // source specimen number
                        }

                        // map specimen type code
                        if (!string.IsNullOrEmpty(qc.TestRecord.SpecimenType))
                        {
                            service.Specimen.TypeCode.V = qc.TestRecord.SpecimenType;
                        }

                        // map specimen source code
                        if (!string.IsNullOrEmpty(qc.TestRecord.SampleOrigin))
                        {
                            service.Specimen.SourceCode.V = qc.TestRecord.SampleOrigin;
                        }

                        // map Regent
                        service.Reagent.Add(ReagentItem.MapQCRecordToOBSR02(qc));

                        // When QCFileDef is null, none of these calibration fields are written and
                        // TorrelixOutcome is not set. When it is present, the outcome compares
                        // ResultStatus to exactly "passed". For example, "Passed", "failed" or
                        // null all give "F".
                        if (qc.QCFileDef != null)
                        {
                            if (string.IsNullOrEmpty(qc.QCFileDef.Name))
                            {
                                // An empty or null definition name is replaced with the
                                // placeholder "Unknown", so the calibration Name is always filled
                                // whenever a definition exists.
                                service.Calibration.Name.V = "Unknown";
                            }
                            else
                            {                             
                                service.Calibration.Name.V = qc.QCFileDef.Name;
                            }

                            if (qc.QCFileDef.QCLevel != null)
                            {
                                // The level is copied for every test type except "CONTROL", and
                                // also when the test type is missing.
                                if (qc.TestRecord == null || qc.TestRecord.TestType == null || qc.TestRecord.TestType.Name != "CONTROL")
                                {
                                    service.Calibration.LevelCode.V = qc.QCFileDef.QCLevel.ToString();  //control level, low, normal, or high. QC failed can't find this value from Result table, so OOUR may not bring the info over
                                }
                            }

                            if (qc.QCFileDef.LotNum != null)
                            {
                                service.Calibration.LotNumber.V = qc.QCFileDef.LotNum;

                            }

                            if (qc.QCFileDef.ExpirationDate.HasValue)
                            {
                                service.Calibration.ExpirationDate.NullableV = qc.QCFileDef.ExpirationDate;
                            }

                            //map calibration code
                            service.Calibration.TorrelixOutcome.V = (qc.ResultStatus == "passed") ? "P" : "F"; //P for Passed, F for failed
                        }


                        // A null Failed counts as not failed. In that case every TestItem becomes
                        // an observation, while a failed test gets a single synthetic "QCC"
                        // observation instead.
                        if (qc.TestRecord.Failed == null || qc.TestRecord.Failed == false)
                        {
                            foreach (TestItemDO testItem in qc.TestRecord.TestItems)
                            {
                                // The second argument is true unless this record is a proficiency
                                // or whole blood control test.
                                ObservationItem observation = _MapTestItemDOToObservationItem(testItem, !proficiencyTest, qc.TestRecord.SpecimenType);
                                // Observations are attached under the service's Calibration, not
                                // directly under the service.
                                service.Calibration.Observations.Add(observation);
                            }
                        }
                        else //add this QCC for test fail, so we can see this message after we send out QC Failed message (Fail count, DE5232, will show GUI message for QC failed)
                        {
                            ObservationItem observation = new ObservationItem();
                            observation.ObservationId.V = "QCC";
                            observation.ObservationId.SN = "ABT";
                            // A null Status is replaced with an empty string for the display name,
                            // while Description is copied as is.
                            observation.ObservationId.DN = qc.TestRecord.Status ?? string.Empty;
                            observation.Value.V = qc.TestRecord.Description;
                            service.Calibration.Observations.Add(observation);
                        }

                        // Add operator information map operator name, ID, TorrelixOperatorIDEntryMethod
                        if (qc.TestRecord.Operator != null)
                        {
                            // The whole operator block is skipped when Operator is null, so a
                            // record without an operator sends no operator ID, name, entry method
                            // or validation code.
                            service.Operator.OperatorId.V = qc.TestRecord.Operator.Code;
                            // map operator name
                            service.Operator.Name = _MapOperatorNameToPOCT1(qc.TestRecord.Operator);
                            // The entry method is set only for a non-empty input type that is a
                            // key in the dictionary. Otherwise the field keeps its default.
                            if (!string.IsNullOrEmpty(qc.TestRecord.OperatorDataInputType) && _torrelixIdEntryMethodCodeDirectionary.ContainsKey(qc.TestRecord.OperatorDataInputType))
                            {
                                service.Operator.TorrelixOperatorIDEntryMethod.V = _torrelixIdEntryMethodCodeDirectionary[qc.TestRecord.OperatorDataInputType];
                            }
                            if (qc.TestRecord.OperatorCertified == null)
                            {
                                // A missing certification is reported the same as a failed one, so
                                // "P" is sent only when OperatorCertified is true.
                                service.Operator.TorrelixValidationCode.V = "F"; //Validation Failed
                            }
                            else
                            {
                                service.Operator.TorrelixValidationCode.V = (qc.TestRecord.OperatorCertified.Value) ? "P" : "F";  //P for Passed, F for failed
                            }

                        }

                        // Add Extra items
                        if (qc.TestRecord.ExtraItems != null && qc.TestRecord.ExtraItems.Count > 0)
                        {
                            // iterate through extra items to map OBSR02 envinroment segment

                            //The following 7 field may not be pass into client, should get them by asking DMLMessage_Request
                            foreach (ExtraItemDO exitm in qc.TestRecord.ExtraItems)
                            {
                                // Names are matched exactly and are case-sensitive. Any name not
                                // listed here is ignored, and if a name appears twice the later
                                // value overwrites the earlier one.
                                switch (exitm.Name)
                                {
                                    case "ENV.torrelix_amb_temperature":
                                        service.Environment.Temperature.V = exitm.Value;
                                        break;
                                    case "ENV.torrelix_calc_pressure":
                                        service.Environment.Pressure.V = exitm.Value;
                                        break;
                                    case "ENV.torrelix_battery_voltage":
                                        service.Environment.Battery.V = exitm.Value;
                                        break;
                                    case "ENV.torrelix_CLEW_name":
                                        service.Environment.CLEW.V = exitm.Value;
                                        break;
                                    case "ENV.torrelix_pref_name":
                                        service.Environment.PrefName.V = exitm.Value;
                                        break;
                                    case "ENV.torrelix_mm_app_name":
                                        service.Environment.MMAppName.V = exitm.Value;
                                        break;
                                    case "ENV.torrelix_um_app_name":
                                        service.Environment.UMAppName.V = exitm.Value;
                                        break;
                                }
                            }
                        }

                        // Map Extra Test Data to Result notes
                        _MapExtraTestDataToResultNotes(service, qc.TestRecord);

                        // Map Test Data Annotations
                        if (qc.TestRecord.TestAnnotations.Count > 0)
                        {
                            // Annotations are mapped only when there is at least one.
                            _MapTestDataAnnotations(service, qc.TestRecord);
                        }
                        
                        // Add Service to Message
                        outputMessage.Services.Add(service);
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception is passed on through the event instead of being thrown. The method
                // then returns null or a partly filled message, depending on how far the mapping
                // got.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapQCRecordDMLToOBSR02MEssage", exc);
            }

            // Callers must allow for a null return, and for a message holding fewer services than
            // there were QC records.
            return outputMessage;
        }

        /// <summary>
        /// Map OPLR01Message and OPLR02Message to OperatorsDMLDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        /// 
        private OperatorsDMLDO _MapOPLMessageToOperatorsDMLDO(POCT1Message incomingMessage)
        {
            // Created before the try block, so this method never returns null. On failure the
            // caller gets the object as it stood when the exception was raised.
            OperatorsDMLDO outputMessage = new OperatorsDMLDO();

            TraceLog.LogInfo(log.ObjectName.POCT1_TRACE, "Enters Message Translator: _MapOPLMessageToOperatorsDMLDO");

            try
            {
                // The header is mapped before the type check. Any other message type leaves
                // UpdateList untouched and returns an object with only the header mapped.
                _MapPOCT1HeaderToDMLHeader(incomingMessage, outputMessage);

                // A full operator list becomes a single update entry with the UpdateList action,
                // meaning the whole list is replaced.
                if (incomingMessage is OPLR01Message)
                {
                    OPLR01Message msg = incomingMessage as OPLR01Message;
                    outputMessage.UpdateList = new List<OperatorUpdateDMLDO>();

                    OperatorUpdateDMLDO update = new OperatorUpdateDMLDO();
                    update.UpdateAction = ListUpdateAction.UpdateList;
                    update.OperatorList = this._BuildOperatorDOList(msg.Operators);
                    outputMessage.UpdateList.Add(update);
                }
                else if (incomingMessage is OPLR02Message)
                {
                    OPLR02Message msg = incomingMessage as OPLR02Message;
                    outputMessage.UpdateList = new List<OperatorUpdateDMLDO>();

                    OperatorUpdateDMLDO update;
                    // Each update action becomes one DML update entry. Only the code "I" means
                    // Insert, and any other code, including an empty one, is treated as Delete.
                    foreach (UpdateActionItem action in msg.Updates)
                    {
                        update = new OperatorUpdateDMLDO();
                        update.OperatorList = new List<OperatorDMLDO>();

                        if (action.ActionCode.V == "I")
                        {
                            update.UpdateAction = ListUpdateAction.Insert;
                        }
                        else
                        {
                            update.UpdateAction = ListUpdateAction.Delete;
                        }

                        update.OperatorList = this._BuildOperatorDOList(action.Operators);
                        outputMessage.UpdateList.Add(update);
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are reported through the event instead of being thrown, and the partly
                // built object is still returned.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapOPLMessageToOperatorsDMLDO", exc);
            }

            return outputMessage;
        }

        private POCT1Message _MapOperatorsDMLToOPLMessage(BaseISMessageDO incomingMessage)
        {
            POCT1Message outputMessage = null;

            TraceLog.LogInfo(log.ObjectName.POCT1_TRACE, "Enters Message Translator: _MapOperatorsDMLToOPLMessage");

            try
            {
                OperatorsDMLDO opDML = incomingMessage as OperatorsDMLDO;

                if (opDML != null)
                {
                    // The full-list message is chosen only when there is exactly one entry and it
                    // has the UpdateList action. For example, entries [Insert, Delete] become an
                    // OPLR02 with codes "I" and "D", and an empty UpdateList becomes an OPLR02
                    // with no updates.
                    if ((opDML.UpdateList.Count == 1) && (opDML.UpdateList[0].UpdateAction == ListUpdateAction.UpdateList))
                    {
                        // construct OPLR01Message message
                        OPLR01Message oplR01 = new OPLR01Message();
                        this._MapDMLHeaderToPOCT1Header(incomingMessage, oplR01);
                        oplR01.Operators = _BuildPOCT1OperatorList(opDML.UpdateList[0].OperatorList);
                        outputMessage = oplR01;
                    }
                    else
                    {
                        OPLR02Message oplR02 = new OPLR02Message();
                        this._MapDMLHeaderToPOCT1Header(incomingMessage, oplR02);
                        UpdateActionItem actionItem;
                        foreach (OperatorUpdateDMLDO opUpdates in opDML.UpdateList)
                        {
                            // Operator updates pass true here, while the patient mapper further
                            // down passes false.
                            actionItem = new UpdateActionItem(operatorUpdate: true);

                            if (opUpdates.UpdateAction == ListUpdateAction.Delete)
                            {
                                actionItem.ActionCode.V = "D";
                            }
                            else
                            {
                                // Any action other than Delete maps to "I", including an
                                // UpdateList entry that arrives together with other entries.
                                actionItem.ActionCode.V = "I";
                            }

                            actionItem.Operators = this._BuildPOCT1OperatorList(opUpdates.OperatorList);
                            oplR02.Updates.Add(actionItem);
                        }

                        outputMessage = oplR02;
                    }
                }
            }
            catch (Exception exc)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapOperatorsDMLToOPLMessage", exc);
            }

            return outputMessage;
        }

        /// <summary>
        /// Builds one OperatorItem for each DML operator, in input order. Null or empty input
        /// values are either skipped or copied as null, depending on the field.
        /// </summary>
        private List<OperatorItem> _BuildPOCT1OperatorList(List<OperatorDMLDO> inputList)
        {
            List<OperatorItem> opList = new List<OperatorItem>();
            OperatorItem operatorItem = null;
            NoteItem noteItem;

            foreach (OperatorDMLDO op in inputList)
            {
                operatorItem = new OperatorItem();
                operatorItem.OperatorId.V = op.OperatorId;

                if (!string.IsNullOrEmpty(op.FirstName))
                {
                    // The display name is built up part by part, with each later part appended
                    // after a space. For example, "Ann", "B", "Lee" gives "Ann B Lee", and an
                    // empty middle name gives "Ann Lee".
                    operatorItem.Name.V = op.FirstName;
                    operatorItem.Name.GIV = op.FirstName;
                }

                if (!string.IsNullOrEmpty(op.MiddleName))
                {
                    operatorItem.Name.V += (" " + op.MiddleName);
                    operatorItem.Name.MID = op.MiddleName;
                }

                if (!string.IsNullOrEmpty(op.LastName))
                {
                    operatorItem.Name.V += (" " + op.LastName);
                    operatorItem.Name.FAM = op.LastName;
                }

                // map Notes
                if (op.Notes != null)
                {
                    // A null Notes list adds no notes, and each string becomes its own NoteItem.
                    foreach (string noteText in op.Notes)
                    {
                        noteItem = new NoteItem();
                        noteItem.Text.V = noteText;

                        operatorItem.Notes.Add(noteItem);
                    }
                }

                // The password and both dates are copied without any checks, so null values go
                // through unchanged.
                operatorItem.AccessControl.Password.Data = op.Password;

                operatorItem.AccessControl.ActiveDate.V = op.ActiveDate;

                operatorItem.AccessControl.ExpirationDate.V = op.ExpirationDate;

                if (!string.IsNullOrEmpty(op.Permission))
                {
                    // The permission is upper-cased before the lookup, so "admin" and "Admin" both
                    // look up "ADMIN". A permission that is not a key leaves PermissionLevel
                    // unset.
                    string key = op.Permission.ToUpper();
                    if (_permissionLevelCodeDirectionary.ContainsKey(key))
                    {
                        operatorItem.AccessControl.PermissionLevel.V = _permissionLevelCodeDirectionary[key];
                    }
                }

                // Every operator gets exactly one method code, even when Method is null.
                operatorItem.AccessControl.MethodCode.Add(new HL7V3_CV() {
                    V = op.Method
                });

                opList.Add(operatorItem);
            }

            return opList;
        }

        /// <summary>
        /// Reverses the mapping from POCT1 to DML. An operator with valid access control gives one
        /// DML record per method code, all sharing the same ID, name, password, dates, permission
        /// and notes. An operator with two method codes therefore becomes two records, and one with
        /// none becomes no record at all.
        /// </summary>
        private List<OperatorDMLDO> _BuildOperatorDOList(List<OperatorItem> inputList)
        {
            List<OperatorDMLDO> outputList = new List<OperatorDMLDO>();

            foreach (OperatorItem item in inputList)
            {
                if (item.AccessControl.Validate())
                {
                    foreach (HL7V3_CV methodItem in item.AccessControl.MethodCode)
                    {
                        OperatorDMLDO opDO = new OperatorDMLDO();
                        opDO.OperatorId = item.OperatorId.V;

                        if (item.Name.Validate())
                        {
                            opDO.FirstName = item.Name.GIV;
                            opDO.MiddleName = item.Name.MID;
                            opDO.LastName = item.Name.FAM;
                        }

                        if (item.AccessControl.Password.Validate())
                        {
                            opDO.Password = item.AccessControl.Password.Data;
                        }

                        // An empty NULL flavour means the date holds a real value, so the date is
                        // copied only in that case.
                        if (string.IsNullOrEmpty(item.AccessControl.ActiveDate.NULL))
                        {
                            opDO.ActiveDate = item.AccessControl.ActiveDate.V;
                        }

                        if (string.IsNullOrEmpty(item.AccessControl.ExpirationDate.NULL))
                        {
                            opDO.ExpirationDate = item.AccessControl.ExpirationDate.V;
                        }

                        if (item.AccessControl.PermissionLevel.Validate())
                        {
                            // Reverse lookup by code value. Single throws
                            // InvalidOperationException when no key maps to the code or when more
                            // than one does, and the calling mapper's catch reports it.
                            opDO.Permission = _permissionLevelCodeDirectionary.Single(x => x.Value == item.AccessControl.PermissionLevel.V).Key;
                        }

                        opDO.Method = methodItem.V;

                        // The notes list is created only when there are notes, and notes that fail
                        // validation are dropped.
                        if (item.Notes.Count > 0)
                        {
                            opDO.Notes = new List<string>();
                            foreach (NoteItem note in item.Notes)
                            {
                                if (note.Validate())
                                {
                                    opDO.Notes.Add(note.Text.V);
                                }
                            }
                        }

                        outputList.Add(opDO);
                    }
                }
                else
                {
                    // When access control is invalid, one record is still produced, but it carries
                    // only the operator ID and, if valid, the name. No password, dates,
                    // permission, method or notes are included.
                    OperatorDMLDO opDO = new OperatorDMLDO();
                    opDO.OperatorId = item.OperatorId.V;

                    if (item.Name.Validate())
                    {
                        opDO.FirstName = item.Name.GIV;
                        opDO.MiddleName = item.Name.MID;
                        opDO.LastName = item.Name.FAM;
                    }

                    outputList.Add(opDO);
                }
            }

            return outputList;
        }

        /// <summary>
        /// Map PTLR01Message and PTLRO2Message to PatientsDMLDO
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private PatientsDMLDO _MapPTLMessageToPatientsDMLDO(POCT1Message incomingMessage)
        {
            // Created before the try block, so the caller always receives an object even when the
            // mapping fails.
            PatientsDMLDO outputMessage = new PatientsDMLDO();

            TraceLog.LogInfo(log.ObjectName.POCT1_TRACE, "Enters Message Translator: _MapPTLMessageToPatientsDMLDO");

            try
            {
                // Any message type other than PTLR01 or PTLR02 leaves PatientList untouched after
                // the header is mapped.
                _MapPOCT1HeaderToDMLHeader(incomingMessage, outputMessage);

                if (incomingMessage is PTLR01Message)
                {
                    PTLR01Message msg = incomingMessage as PTLR01Message;
                    outputMessage.PatientList = new List<PatientUpdateDMLDO>();

                    PatientUpdateDMLDO update = new PatientUpdateDMLDO();
                    update.UpdateAction = ListUpdateAction.UpdateList;
                    // A full patient list becomes a single entry with the UpdateList action.
                    update.PatientList = this._BuildPatientDOList(msg.Patients);
                    outputMessage.PatientList.Add(update);
                }
                else if (incomingMessage is PTLR02Message)
                {
                    PTLR02Message msg = incomingMessage as PTLR02Message;
                    outputMessage.PatientList = new List<PatientUpdateDMLDO>();

                    PatientUpdateDMLDO update;
                    foreach (UpdateActionItem action in msg.Updates)
                    {
                        update = new PatientUpdateDMLDO();
                        update.PatientList = new List<PatientDMLDO>();

                        // Only "I" gives Insert. Every other action code, including an empty one,
                        // gives Delete.
                        if (action.ActionCode.V == "I")
                        {
                            update.UpdateAction = ListUpdateAction.Insert;
                        }
                        else
                        {
                            update.UpdateAction = ListUpdateAction.Delete;
                        }

                        update.PatientList = this._BuildPatientDOList(action.Patients);
                        outputMessage.PatientList.Add(update);
                    }
                }
            }
            catch (Exception exc)
            {
                // As with the other mappers, errors are reported through the event, and the partly
                // built object is returned.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapPTLMessageToPatientsDMLDO", exc);
            }

            return outputMessage;
        }

        /// <summary>
        /// Map PatientsDMLDO to PTLR01Message or PTLR02Message
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns></returns>
        private POCT1Message _MapPatientsDMLToPTLMessage(BaseISMessageDO incomingMessage)
        {
            POCT1Message outputMessage = null;

            TraceLog.LogInfo(log.ObjectName.POCT1_TRACE, "Enters Message Translator: _MapPatientsDMLToPTLMessage");

            try
            {
                PatientsDMLDO ptDML = incomingMessage as PatientsDMLDO;

                if (ptDML != null)
                {
                    // The full-list message is used only for exactly one UpdateList entry. Every
                    // other shape, including an empty list, becomes a PTLR02 with one action item
                    // per entry.
                    if ((ptDML.PatientList.Count == 1) && (ptDML.PatientList[0].UpdateAction == ListUpdateAction.UpdateList))
                    {
                        // construct PTLR01Message message
                        PTLR01Message ptlr01 = new PTLR01Message();
                        this._MapDMLHeaderToPOCT1Header(incomingMessage, ptlr01);
                        ptlr01.Patients = _BuildPOCT1PatientList(ptDML.PatientList[0].PatientList);
                        outputMessage = ptlr01;
                    }
                    else
                    {
                        PTLR02Message ptlr02 = new PTLR02Message();
                        this._MapDMLHeaderToPOCT1Header(incomingMessage, ptlr02);
                        UpdateActionItem actionItem;
                        foreach (PatientUpdateDMLDO op in ptDML.PatientList)
                        {
                            // false marks these action items as patient updates, where the
                            // operator mapper passes true.
                            actionItem = new UpdateActionItem(false);

                            if (op.UpdateAction == ListUpdateAction.Delete)
                            {
                                actionItem.ActionCode.V = "D";
                            }
                            else
                            {
                                // Insert, and UpdateList when it is mixed with other entries, both
                                // map to "I".
                                actionItem.ActionCode.V = "I";
                            }

                            actionItem.Patients = this._BuildPOCT1PatientList(op.PatientList);
                            ptlr02.Updates.Add(actionItem);
                        }
                        outputMessage = ptlr02;
                    }
                }
            }
            catch (Exception exc)
            {
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapPatientsDMLToPTLMessage", exc);
            }

            return outputMessage;
        }

        /// <summary>
        /// Builds one PatientItem per DML patient, in input order. The ID, location and birth date
        /// are copied as they stand.
        /// </summary>
        private List<PatientItem> _BuildPOCT1PatientList(List<PatientDMLDO> inputList)
        {
            List<PatientItem> patList = new List<PatientItem>();
            PatientItem patient;

            foreach (PatientDMLDO pat in inputList)
            {
                patient = new PatientItem();
                patient.PatientId.V = pat.PatientId;

                patient.Location.V = pat.Location;

                if (!string.IsNullOrEmpty(pat.FirstName))
                {
                    patient.Name.GIV = pat.FirstName;
                    // The display name follows the same rule as for operators. For example, "Ann",
                    // "", "Lee" gives "Ann Lee".
                    patient.Name.V = pat.FirstName;
                }

                if (!string.IsNullOrEmpty(pat.MiddleName))
                {
                    patient.Name.MID = pat.MiddleName;
                    patient.Name.V += (" " + pat.MiddleName);
                }

                if (!string.IsNullOrEmpty(pat.LastName))
                {
                    patient.Name.FAM = pat.LastName;
                    patient.Name.V += (" " + pat.LastName);
                }

                patient.BirthDate.V = pat.BirthDate;

                if (!string.IsNullOrEmpty(pat.Gender))
                {
                    // Gender is upper-cased on the way out, and the reverse builder upper-cases it
                    // as well.
                    patient.Gender.V = pat.Gender.ToUpper();
                }

                // A height of zero is treated as absent, and its unit is dropped along with it.
                // The value is written with the current culture's float formatting.
                if (pat.Height != 0)
                {
                    patient.Height.V = pat.Height.ToString();
                    patient.Height.U = pat.HeightUnit;
                }

                // The same zero-means-absent rule applies to weight. For example, 0 kg sends no
                // weight segment, while 70.5 sends "70.5" with its unit.
                if (pat.Weight != 0)
                {
                    patient.Weight.V = pat.Weight.ToString();
                    patient.Weight.U = pat.WeightUnit;
                }

                patList.Add(patient);
            }

            return patList;
        }

        /// <summary>
        /// Reverses the mapping from POCT1 patient items to DML records, producing one record per
        /// item. Fields that fail validation keep the DML object's defaults.
        /// </summary>
        private List<PatientDMLDO> _BuildPatientDOList(List<PatientItem> inputList)
        {
            List<PatientDMLDO> patDOList = new List<PatientDMLDO>();
            PatientDMLDO patient;

            foreach (PatientItem item in inputList)
            {
                patient = new PatientDMLDO();
                patient.PatientId = item.PatientId.V;

                if (item.Location.Validate())
                {
                    patient.Location = item.Location.V;
                }

                if (item.Name.Validate())
                {
                    patient.FirstName = item.Name.GIV;
                    patient.MiddleName = item.Name.MID;
                    patient.LastName = item.Name.FAM;
                }

                // The birth date is copied only when no NULL flavour is set.
                if (string.IsNullOrEmpty(item.BirthDate.NULL))
                {
                    patient.BirthDate = item.BirthDate.V;
                }

                if (item.Gender.Validate())
                {
                    patient.Gender = item.Gender.V.ToUpper();
                }

                if (item.Weight.Validate())
                {
                    // float.Parse uses the current culture and throws FormatException for text it
                    // cannot read. The calling mapper's catch then reports the error.
                    patient.Weight = float.Parse(item.Weight.V);
                    patient.WeightUnit = item.Weight.U;
                }

                if (item.Height.Validate())
                {
                    // Height is read the same way as weight, and its unit is copied only together
                    // with a valid value.
                    patient.Height = float.Parse(item.Height.V);
                    patient.HeightUnit = item.Height.U;
                }

                patDOList.Add(patient);
            }

            return patDOList;
        }
        #endregion POCT1 Message Translator Methods
    }  // end of POCT1MessageTranslator
}  // end of namespace
