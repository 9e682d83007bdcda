/*
 * Turns an incoming OBSR01 observation message into a TestRecordsISMessageDO that carries the
 * message header and one TestRecordDO per service item. Each service item is read section by
 * section (patient, observations, operator, order, specimen, reagents, critical notification,
 * environment, notes and unknown items), and coded values are turned back into names through the
 * translator's code dictionaries. Observations go through _MapObservationItemToTestItemDO, reagent
 * data through ReagentItem.MapOBSR01ToTestRecord, and result notes through
 * _MapResultNotesToAnnotations, all writing into the same record before it is added. Any exception
 * stops the mapping, is reported through _FireWorkerThreadExceptionEvent, and whatever was built
 * so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.POCT1CustomMessageItems;
using Cytebex.POC.Common.POCT1Messages;
using Cytebex.POC.Common.POCT1Messages.HL7V3DataTypes;
using Cytebex.POC.Common.Diagnostics;

namespace Cytebex.POC.Common.POCT1Connectors
{
    public partial class POCT1MessageTranslator
    {
        #region Map test result from message to DML

        /// <summary>
        /// Returns null when the message is not an OBSR01Message. Otherwise it returns a container
        /// whose TestResults hold only the services mapped before any failure.
        /// </summary>
        private TestRecordsISMessageDO _MapOBSR01MessageToTestRecordDML(POCT1Message incomingMessage)
        {
            // Stays null, and is returned as null, when the cast fails or an exception is thrown
            // before the container is created.
            TestRecordsISMessageDO testResultDO = null;

            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Enters Message Translator: _MapOBSR01MessageToTestRecordDML");

            try
            {
                // The as-cast yields null for any other message type, so a wrong type produces a
                // null result instead of an exception.
                OBSR01Message obsrMsg = incomingMessage as OBSR01Message;

                if (obsrMsg != null)
                {
                    testResultDO = new TestRecordsISMessageDO();
                    // A message with no service items still returns a container with its header
                    // mapped and an empty TestResults list.
                    testResultDO.TestResults = new List<TestRecordDO>();
                    // The header is mapped once per message and not per record.
                    _MapPOCT1HeaderToDMLHeader(incomingMessage, testResultDO);

                    TestRecordDO testRecord;
                    foreach (ServiceItem svcItem in obsrMsg.Services)
                    {
                        // Each service item becomes a separate record. Its collections are created
                        // here so the Add calls further down never meet a null list.
                        testRecord = new TestRecordDO()
                        {
                            TestItems = new List<TestItemDO>(),
                            TestAnnotations = new List<TestAnnotationDO>()
                        };

                        // All sub-objects are created up front so later assignments can write into
                        // them without null checks; a record whose optional sections are absent
                        // still carries these empty objects.
                        testRecord.TestType = new TestTypeDO();
                        testRecord.Device = new DeviceDO();
                        testRecord.Device.Location = new LocationDO();
                        testRecord.Patient = new PatientDO();
                        testRecord.Operator = new OperatorDO();
                        testRecord.Order = new OrderDO();
                        testRecord.CartridgeType = new CartridgeTypeDO();
                        testRecord.CartridgeLot = new CartridgeLotDO();

                        if (svcItem.RoleCode.Validate())
                        {
                            // The dictionary maps names to codes, so it is searched by value to
                            // recover the name. Single throws when no entry or more than one entry
                            // has the code, and that exception aborts the whole message through
                            // the catch below.
                            testRecord.TestType.Name = _serviceRoleCodeDictionary.Single(x => x.Value == svcItem.RoleCode.V).Key;
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "INVALID MESSAGE MISSING ROLE CODE");
                            // A missing role code does not reject the service; the record is typed
                            // as ANCILLARY instead.
                            testRecord.TestType.Name = "ANCILLARY";
                        }

                        if (svcItem.TorrelixStatus.Validate())
                        {
                            // Failed becomes true only for the code "QCC"; when the status does
                            // not validate, Failed keeps its default.
                            testRecord.Failed = svcItem.TorrelixStatus.V == "QCC";
                        }

                        if (svcItem.StatusCode.Validate())
                        {
                            // Status is left unset when no valid status code is present, and this
                            // affects the observation-time check below.
                            testRecord.Status = _serviceStatusCodeDictionary.Single(x => x.Value == svcItem.StatusCode.V).Key;
                        }

                        if (svcItem.ObservationTime.Validate())
                        {
                            testRecord.MeasureEndTime = svcItem.ObservationTime.V;
                        }
                        else
                        {
                            // The observation time is required only when the status is NORMAL, so
                            // records with another status or no status may have no MeasureEndTime.
                            // The throw is caught below, so this record and all later services are
                            // dropped.
                            if (testRecord.Status == "NORMAL")
                            {
                                TraceLog.LogWarning(ObjectName.POCT1_TRACE, "INVALID MESSAGE MISSING OBSERVATION TIME");
                                throw new Exception("INVALID MESSAGE MISSING OBSERVATION TIME");
                            }
                            
                        }

                        if (svcItem.ReasonCode.Validate())
                        {
                            testRecord.TransferStatus = _serviceReasonCodeDictionary.Single(x => x.Value == svcItem.ReasonCode.V).Key;
                        }

                        if (svcItem.SequenceNumber.Validate())
                        {
                            // The sequence number is stored as its string form, for example 17
                            // becomes "17".
                            testRecord.RecordKey = Convert.ToString(svcItem.SequenceNumber.V);
                        }

                        if (svcItem.Patient.Validate())
                        {
                            testRecord.PatientID = svcItem.Patient.PatientId.V;
                        }
                        else
                        {
                            TraceLog.LogWarning(ObjectName.POCT1_TRACE, "INVALID MESSAGE MISSING PATIENT ID, Save empty string to TestRecord.");
                            // A missing patient is stored as an empty string, not null, so later
                            // consumers always get a string.
                            testRecord.PatientID = string.Empty;
                        }

                        if (svcItem.Patient.Location.Validate())
                        {
                            testRecord.Location.ADTLocationName = svcItem.Patient.Location.V;
                        }

                        // The check reads the Patient object created above, before any name from
                        // the message has been copied into it. Names are copied only when this
                        // check is false and the name validates.
                        bool isQcTest = testRecord.Patient.LastName == "Proficiency Sample" && testRecord.Patient.FirstName == string.Empty;
                        if (!isQcTest && svcItem.Patient.Name.Validate())
                        {
                            testRecord.PatientID = testRecord.PatientID;
                            testRecord.Patient.FirstName = svcItem.Patient.Name.GIV;
                            testRecord.Patient.MiddleName = svcItem.Patient.Name.MID;
                            testRecord.Patient.LastName = svcItem.Patient.Name.FAM;
                        }

                        // The birth date is checked through its null-flavor field being empty
                        // rather than through Validate, so any birth date without a null flavor is
                        // copied.
                        if (string.IsNullOrEmpty(svcItem.Patient.BirthDate.NULL))
                        {
                            testRecord.Patient.BirthDate = svcItem.Patient.BirthDate.V;
                        }

                        if (svcItem.Patient.Gender.Validate())
                        {
                            testRecord.Patient.Gender = svcItem.Patient.Gender.V;
                        }

                        if (svcItem.Patient.Weight.Validate())
                        {
                            // Value and unit are joined with one space, for example V "70" and U
                            // "kg" give "70 kg"; Height below follows the same pattern.
                            testRecord.Weight = svcItem.Patient.Weight.V + " " + svcItem.Patient.Weight.U;
                        }

                        if (svcItem.Patient.Height.Validate())
                        {
                            testRecord.Height = svcItem.Patient.Height.V + " " + svcItem.Patient.Height.U;
                        }

                        if (svcItem.Patient.TorrelixPatientIDEntryMethod.Validate())
                        {
                            // This is the same reverse lookup by code, so an unknown or duplicated
                            // entry-method code throws and aborts the message.
                            testRecord.PatientDataInputType = _torrelixIdEntryMethodCodeDirectionary.Single(x => x.Value == svcItem.Patient.TorrelixPatientIDEntryMethod.V).Key;
                        }

                        if (svcItem.Patient.TorrelixValidationCode.Validate())
                        {
                            // Only the code "P" marks the patient ID as verified; any other code,
                            // or no code, gives an explicit false.
                            testRecord.PatientIDVerified = svcItem.Patient.TorrelixValidationCode.V == "P";
                        }
                        else
                        {
                            testRecord.PatientIDVerified = false;
                        }

                        // Each observation becomes a test item, and each of its notes becomes a
                        // separate annotation named by the observation's ID.
                        foreach (ObservationItem analyteItem in svcItem.Patient.Observations)
                        {
                            TestItemDO testItem = _MapObservationItemToTestItemDO(analyteItem, false);
                            testRecord.TestItems.Add(testItem);
                            if (analyteItem.Note.Count > 0)
                            {
                                for (int i = 0; i < analyteItem.Note.Count; i++)
                                {
                                    // Analyte-note annotations always get fixed values: chartable,
                                    // from the device, type AnalyteNote and input phase DUR.
                                    TestAnnotationDO testAnnotation = new TestAnnotationDO();
                                    testAnnotation.Name = analyteItem.ObservationId.V;
                                    testAnnotation.Description = analyteItem.Note[i].Text.V;
                                    testAnnotation.Chartable = true;
                                    testAnnotation.FromDevice = true;
                                    testAnnotation.Type = "AnalyteNote";
                                    testAnnotation.InputPhase = "DUR";
                                    testRecord.TestAnnotations.Add(testAnnotation);
                                }
                            }
                        }

                        // When the operator section does not validate, Operator stays an empty
                        // object and OperatorCertified is never assigned.
                        if (svcItem.Operator.Validate())
                        {
                            testRecord.Operator.Code = svcItem.Operator.OperatorId.V;
                            OperatorDO operatorDO = testRecord.Operator;
                            // The record's operator object is handed to _MapOperatorNameToDO so it
                            // can receive the name fields.
                            _MapOperatorNameToDO(svcItem.Operator.Name, ref operatorDO);

                            if (svcItem.Operator.TorrelixOperatorIDEntryMethod.Validate())
                            {
                                testRecord.OperatorDataInputType = _torrelixIdEntryMethodCodeDirectionary.Single(x => x.Value == svcItem.Operator.TorrelixOperatorIDEntryMethod.V).Key;
                            }

                            if (svcItem.Operator.TorrelixValidationCode.Validate())
                            {
                                // The same "P" rule as for patients decides certification, with an
                                // explicit false otherwise.
                                testRecord.OperatorCertified = svcItem.Operator.TorrelixValidationCode.V == "P";
                            }
                            else
                            {
                                testRecord.OperatorCertified = false;
                            }
                        }

                        if (svcItem.Order.Validate())
                        {
                            // Only the first translation is examined, and PanelName is set only
                            // when its SN is "ABT"; every other translation is ignored.
                            if (svcItem.Order.UniversalServiceId.TRANSLTN.Count > 0)
                            {
                                HL7V3_CV translation = svcItem.Order.UniversalServiceId.TRANSLTN[0];
                                if (translation.SN == "ABT")
                                {
                                    testRecord.PanelName = translation.V;
                                }
                            }
                            
                            // UniversalServiceId is copied without its own Validate check once the
                            // order section validates.
                            testRecord.Order.UniversalServiceID = svcItem.Order.UniversalServiceId.V;
                            if (svcItem.Order.OrderingProviderId.Validate())
                            {
                                testRecord.Order.OrderProviderID = svcItem.Order.OrderingProviderId.V;
                            }

                            if (svcItem.Order.OrderId.Validate())
                            {
                                // The order ID is written both as the accession number and as the
                                // record's order number.
                                testRecord.Order.AccessionNum = svcItem.Order.OrderId.V;
                                testRecord.OrderNumber = svcItem.Order.OrderId.V;
                            }

                            if (svcItem.Order.TorrelixOrderProviderName.Validate())
                            {
                                testRecord.Order.ServiceProviderName = svcItem.Order.TorrelixOrderProviderName.V;
                            }
                        }

                        // Each specimen field is optional on its own, and a field that does not
                        // validate leaves its record property unset.
                        if (svcItem.Specimen.Validate())
                        {
                            if (svcItem.Specimen.SpecimenId.Validate())
                            {
                                testRecord.SampleID = svcItem.Specimen.SpecimenId.V;
                            }

                            if (svcItem.Specimen.TypeCode.Validate())
                            {
                                testRecord.SpecimenType = svcItem.Specimen.TypeCode.V;
                            }

                            if (svcItem.Specimen.SourceCode.Validate())
                            {
                                testRecord.SampleOrigin = svcItem.Specimen.SourceCode.V;
                            }
                        }

                        // do other items	
                        ReagentItem.MapOBSR01ToTestRecord(testRecord, svcItem);

                        // A service adds at most one critical notification. ReadBack is true only
                        // for "Y", and the other fields are copied without checking each one.
                        if (svcItem.CriticalNotification.Validate())
                        {
                            CriticalNotificationDO criticalNotification = new CriticalNotificationDO();
                            criticalNotification.ReadBack = svcItem.CriticalNotification.Readback.V == "Y";
                            criticalNotification.NotifiedDTTM = svcItem.CriticalNotification.NotificationTime.V;
                            criticalNotification.NotifiedCareGiver = svcItem.CriticalNotification.Caregiver.V;
                            criticalNotification.Comment = svcItem.CriticalNotification.Comment.V;
                            criticalNotification.PatientFullName = svcItem.CriticalNotification.Patient.V;
                            testRecord.CriticalNotifications.Add(criticalNotification);
                        }

                        // A valid environment section always adds seven extra items with fixed
                        // ENV.-prefixed names, even when one of the values is empty.
                        if (svcItem.Environment.Validate())
                        {
                            string tempName;
                            ExtraItemDO newExtraItem;

                            // tempName and newExtraItem are reused for each entry, but each step
                            // creates a new ExtraItemDO, so the seven stored items are separate
                            // objects.
                            tempName = "ENV.torrelix_amb_temperature";
                            newExtraItem = new ExtraItemDO
                                               {
                                                   Name = tempName,
                                                   Value = svcItem.Environment.Temperature.V
                                               };

                            testRecord.ExtraItems.Add(newExtraItem);

                            tempName = "ENV.torrelix_calc_pressure";
                            newExtraItem = new ExtraItemDO
                                               {
                                                   Name = tempName,
                                                   Value = svcItem.Environment.Pressure.V
                                               };
                            testRecord.ExtraItems.Add(newExtraItem);

                            tempName = "ENV.torrelix_battery_voltage";
                            newExtraItem = new ExtraItemDO
                                               {
                                                   Name = tempName,
                                                   Value = svcItem.Environment.Battery.V
                                               };
                            testRecord.ExtraItems.Add(newExtraItem);

                            tempName = "ENV.torrelix_CLEW_name";
                            newExtraItem = new ExtraItemDO
                                               {
                                                   Name = tempName,
                                                   Value = svcItem.Environment.CLEW.V
                                               };
                            testRecord.ExtraItems.Add(newExtraItem);

                            tempName = "ENV.torrelix_pref_name";
                            newExtraItem = new ExtraItemDO
                                               {
                                                   Name = tempName,
                                                   Value = svcItem.Environment.PrefName.V
                                               };
                            testRecord.ExtraItems.Add(newExtraItem);

                            tempName = "ENV.torrelix_mm_app_name";
                            newExtraItem = new ExtraItemDO
                                               {
                                                   Name = tempName,
                                                   Value = svcItem.Environment.MMAppName.V
                                               };
                            testRecord.ExtraItems.Add(newExtraItem);

                            tempName = "ENV.torrelix_um_app_name";
                            newExtraItem = new ExtraItemDO
                                               {
                                                   Name = tempName,
                                                   Value = svcItem.Environment.UMAppName.V
                                               };
                            testRecord.ExtraItems.Add(newExtraItem);

                            TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Test Result Environment ADDED to test record!");
                        }

                        // Result-note annotations are appended after the analyte-note annotations
                        // added in the observation loop, which fixes their order in
                        // TestAnnotations.
                        _MapResultNotesToAnnotations(svcItem, testRecord);

                        // Every unknown item that passes Validate is stored under the same name
                        // "Unknown", so they can be told apart only by value and order; items that
                        // fail Validate are dropped.
                        if (svcItem.UnknownItems.Count > 0)
                        {
                            foreach (UnknownItem unknownItem in svcItem.UnknownItems)
                            {
                                if (unknownItem.Validate())
                                {
                                    ExtraItemDO newExtraItem = new ExtraItemDO
                                    {
                                        Name = "Unknown",
                                        Value = unknownItem.ItemText.V
                                    };

                                    testRecord.ExtraItems.Add(newExtraItem);

                                    TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Test Result Extra Item ADDED to test record!");
                                }
                            }
                        }

                        // A record is added only after every step above succeeded, so a failing
                        // service never appears half-mapped in TestResults.
                        testResultDO.TestResults.Add(testRecord);

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is reported through the event and not rethrown. For example, if
                // the third service throws, the caller receives a container holding only the first
                // two records.
                _FireWorkerThreadExceptionEvent(incomingMessage, "_MapOBSR01MessageToTestRecordDML", ex);
            }

            return testResultDO;
        }

        /// <summary>
        /// Adds annotations from the service's ResultNotes when there are any. Only when there are
        /// none does it fall back to plain Note items, so the two sources are never mixed for one
        /// service.
        /// </summary>
        private void _MapResultNotesToAnnotations(ServiceItem svcItem, TestRecordDO testRecord)
        {
            // Now is the create time used when no CTS note is present.
            DateTimeOffset ctsDateTimeOffset = DateTimeOffset.Now;

            //1. match result note.
            if (svcItem.ResultNotes.Count > 0)
            {
                foreach (ResultNoteItem noteItem in svcItem.ResultNotes)
                {
                    // The first note with ID "CTS" decides the create time, and the loop stops
                    // there. If its content cannot be parsed, TryParse sets the value to
                    // DateTimeOffset.MinValue, which replaces Now.
                    if (noteItem.Id.V == "CTS")
                    {
                        DateTimeOffset.TryParse(noteItem.Content.V, out ctsDateTimeOffset);
                        break;
                    }
                }

                foreach (ResultNoteItem noteItem in svcItem.ResultNotes)
                {
                    TestAnnotationDO annotation = new TestAnnotationDO();
                    // For PRE entries the prompt becomes the Source, and the content serves as
                    // both Name and Description.
                    if (noteItem.Entry.V == "PRE")
                    {
                        //in this case, noteItem.Prompt = Annotation Description
                        annotation.Source = noteItem.Prompt.V;
                        annotation.Name = noteItem.Content.V;
                        annotation.Description = noteItem.Content.V;
                    }
                    else
                    {
                        // For example, "DEV^Hemolysis^QC^" splits into four parts ("DEV",
                        // "Hemolysis", "QC", ""), which gives Source DEV, Name and Description
                        // Hemolysis, and Type QC.
                        string[] sourceNameCategory = noteItem.Prompt.V.Split('^');
                        //in this case, noteItem.Prompt = source^annotation name^category
                        if (sourceNameCategory.Count() == 4)
                        {
                            annotation.Source = sourceNameCategory[0];
                            annotation.Name = sourceNameCategory[1];
                            annotation.Description = sourceNameCategory[1];
                            annotation.Type = sourceNameCategory[2];
                        }
                        else
                        {
                            // Any other part count makes the whole prompt the Name and Description
                            // and leaves Source and Type unset.
                            annotation.Name = noteItem.Prompt.V;
                            annotation.Description = annotation.Name;
                        }
                    }

                    bool? chartable = null;
                    // Value and Code are set from the content and the ID in both branches above.
                    annotation.Value = noteItem.Content.V;
                    annotation.Code = noteItem.Id.V;
                    // Chartable has three states: null when the device sent no value, true for
                    // "Y", and false for any other value.
                    if (noteItem.Chartable.V != null)
                    {
                        chartable = noteItem.Chartable.V == "Y";
                    }

                    annotation.Chartable = chartable;
                    annotation.FromDevice = true;
                    // InputPhase is copied from Entry unchanged, so PRE entries keep "PRE".
                    annotation.InputPhase = noteItem.Entry.V;

                    // All annotations from one service share one create time, taken from the CTS
                    // note or Now.
                    annotation.CreateTime = ctsDateTimeOffset;
                    testRecord.TestAnnotations.Add(annotation);
                }

                TraceLog.LogInfo(ObjectName.POCT1_TRACE, "Test Result ResultNotes ADDED to test record!");
            }
            else
            {
                //2. match note.
                if (svcItem.Note.Count > 0)
                {
                    if (svcItem.ResultNotes.Count == 0)
                    {
                        for (int i = 0; i < svcItem.Note.Count; i++)
                        {
                            NoteItem noteItem = svcItem.Note[i];
                            TestAnnotationDO annotation = new TestAnnotationDO();
                            // Notes that fail Validate are skipped. Kept ones get only Value and
                            // FromDevice, with no Name, Code or create time.
                            if (noteItem.Validate())
                            {
                                annotation.Value = noteItem.Text.V;
                                annotation.FromDevice = true;
                                testRecord.TestAnnotations.Add(annotation);
                            }
                        }

                        TraceLog.LogInfo(ObjectName.POCT1_TRACE, "QC result Annotation ADDED to test record!");
                    }
                }
            }
        }

        #endregion
    }
}
