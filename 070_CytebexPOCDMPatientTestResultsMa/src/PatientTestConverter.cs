/*
 * Converts test record data objects into the DTOs that list and detail views of patient tests use.
 * The list conversion runs each record through the single-record summary conversion. The detail
 * conversion builds a much larger DTO from patient fields, annotations, internal simulator rows,
 * the critical note, alert flags, test items, extra items and comments. For one device model it
 * also loads a matching QC record through GetIQCItems. The converter keeps no state, so its
 * methods can be called in any order, and a null input record yields a DTO holding only its
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

using Cytebex.POC.DM.TestResultsManagement;

namespace Cytebex.POC.DM.PatientTestResultsManagement
{
    /// <summary>
    /// Has no fields. Each call builds fresh DTOs, and the detail conversion also creates its own
    /// TestRecordProcessor and, through GetIQCItems, its own DataAccessor.
    /// </summary>
    public class PatientTestConverter
    {
        /// <summary>
        /// Returns a new list, never null: it is empty when records is null, and otherwise holds
        /// one DTO per entry in input order. A null entry still adds a DTO, because
        /// DDO2PatientTestDTO returns a default DTO for a null record.
        /// </summary>
        public List<PatientTestDTO> DDOs2PatientTestDTOs(List<TestRecordDDO> records)
        {
            List<PatientTestDTO> dtos = new List<PatientTestDTO>();

            if (records != null)
            {
                PatientTestDTO dto;

                foreach (TestRecordDDO record in records)
                {
                    dto = DDO2PatientTestDTO(record);
                    dtos.Add(dto);
                }
            }

            return dtos;
        }

        public PatientTestDTO DDO2PatientTestDTO(TestRecordDDO rec)
        {
            TestRecordDDO record = rec;
            // The DTO is created before the null check so that a null record gives a default DTO
            // rather than null.
            PatientTestDTO dto = new PatientTestDTO();

            if (record != null)
            {
                dto.TestRecordID = (int)record.ID;

                // Label keeps its default when LabelUICode is null or empty, unlike the
                // neighbouring fields, which are passed through DashNullOrEmpty.
                if (!string.IsNullOrEmpty(record.LabelUICode))
                    dto.Label = record.LabelUICode;

                dto.Patient = TestCommonUtils.DashNullOrEmpty(record.PatientName);
                dto.PatientID = TestCommonUtils.DashNullOrEmpty(record.PatientID);
              
                dto.OrderNumber = TestCommonUtils.DashNullOrEmpty(record.OrderNumber);
                dto.Panel = TestCommonUtils.DashNullOrEmpty(record.PanelName);
                // The raw location is first mapped through OutputLocationDisplay, and only that
                // display value goes to DashNullOrEmpty.
                dto.Location = TestCommonUtils.DashNullOrEmpty(CommonLabelConstants.OutputLocationDisplay(record.Location));

                // Starts as "-" and is replaced only when TestTime has a value, so a record
                // without a time shows a dash.
                dto.TestTime = "-";
                if (record.TestTime != null)
                    dto.TestTime = DateUtilities.ConvertToDateTimeString(record.TestTime);

                // Without a superset record both operator values start as "-". With one, they come
                // from that record and may still be null or empty, which is why each is passed
                // through DashNullOrEmpty below.
                string operatorId = record.SuperSetTestRecord == null ? "-" : record.SuperSetTestRecord.OperatorID;
                // The ID is HTML-encoded before storing so it can be written into page markup as
                // text. The same encoded value fills both Operator and OperatorID.
                operatorId = HTMLTagEncoder.Encode(operatorId); /* defect DE1249 adding for XSS vulnerabilities */
                string operatorName = record.SuperSetTestRecord == null ? "-" : record.SuperSetTestRecord.OperatorName;
                dto.Operator = TestCommonUtils.DashNullOrEmpty(operatorId);
                dto.OperatorName = TestCommonUtils.DashNullOrEmpty(operatorName);
                dto.OperatorID = TestCommonUtils.DashNullOrEmpty(operatorId);

                // For a nullable bool, == true holds only when a value is present and true. A null
                // or false flag takes the else branch and shows the raw cartridge type name
                // instead of a runtime label lookup.
                if (record.CartridgeTypeNameLocalizeable == true && record.CartridgeTypeNameLocalizeable != null)
                {
                    dto.Cartridge = TestCommonUtils.DashNullOrEmpty(LabelMgr.GetRuntimeLabel(record.CartridgeTypeName));
                }
                else
                {
                    dto.Cartridge = TestCommonUtils.DashNullOrEmpty(record.CartridgeTypeName);
                }
                dto.DeviceModel = TestCommonUtils.DashNullOrEmpty(record.DeviceModelDescription);
                // The bool flag is shown as the text "Yes" or "No".
                dto.Alert = record.HasAlert ? "Yes" : "No";
                dto.LISStatus = TestCommonUtils.DashNullOrEmpty(record.TransferStatus);

                // Shows "-" when unset, and otherwise bool.ToString(), which gives "True" or
                // "False". The detail conversion shows this flag as "Yes" or "No" instead.
                dto.Excluded = !record.Excluded.HasValue ? "-" : record.Excluded.Value.ToString();
            }

            return dto;
        }
        #region [New Converter Function For Ticket Management Dev]
        /// <summary>
        /// Fills the detail DTO section by section. The OperatorComments list is created before the
        /// record comment and device annotations are appended to it. FirstDeviceComment is taken
        /// only after all of those sources have been added, so moving that step earlier would miss
        /// comments.
        /// </summary>
        public PatientTestDetailDTO DDO2PatientTestDetailDTO(TestRecordDDO record)
        {
            PatientTestDetailDTO dto = new PatientTestDetailDTO();

            if (record != null)
            {
                //from patient:
                dto.PatientID = !string.IsNullOrWhiteSpace(record.PatientID) ? record.PatientID : string.Empty;
                dto.PatientFullName = TestCommonUtils.DashNullOrEmpty(record.PatientName);
                // Defaults to "-". A present DOB is formatted with the value's default ToString,
                // so the text follows the current culture.
                dto.PatientDOB = "-";
                if (record.PatientDOB != null)
                    dto.PatientDOB = record.PatientDOB.Value.ToString();
                // Gender goes through OutputGenderDisplay, with "-" passed as the fallback
                // argument.
                dto.PatientGender = CommonLabelConstants.OutputGenderDisplay(record.PatientGender, "-");

                //from basic info:
                dto.OrderNo = TestCommonUtils.DashNullOrEmpty(record.OrderNumber);
                dto.PanelName = TestCommonUtils.DashNullOrEmpty(record.PanelName);
                dto.SampleSource = TestCommonUtils.DashNullOrEmpty(record.SampleType);
                dto.SampleID = TestCommonUtils.DashNullOrEmpty(record.SampleID);
                // ReadOnly is set only when TestTime has a value; otherwise it keeps its default.
                if (record.TestTime != null)
                    dto.ReadOnly = TestCommonUtils.IsTestRecordReadOnly(record.TestTime.Value);

                //from annotations:0-ENV, 1-Result, 2-StatNote
                if (record.TestAnnotations != null && record.TestAnnotations.Count > 0)
                {
                    // The annotation Type that holds stat notes depends on the device model. One
                    // model uses "Other", a second uses "CMT", and every other model uses
                    // "STATNote".
                    List<TestAnnotationDDO> statnotes = null;

                    //STAT Notes
                    if (record.DeviceModelName == "ACCU-CHEK2")
                    {
                        statnotes = Enumerable.ToList(Enumerable.Where(record.TestAnnotations, c => c.Type == "Other"));
                    }
                    else if (record.DeviceModelName == "piccolo xpress") //for Piccolo Xpress device - other comment value stored type-"CMT"
                    {
                        statnotes = Enumerable.ToList(Enumerable.Where(record.TestAnnotations, c => c.Type == "CMT"));
                    }
                    else
                    {
                        statnotes = Enumerable.ToList(Enumerable.Where(record.TestAnnotations, c => c.Type == "STATNote"));
                    }
                    foreach (TestAnnotationDDO item in statnotes)
                    {
                        // A note whose Description is "CpPtTemp" has its value passed through
                        // NumberUtil.LocalizeDecimalPoint. Other notes keep the raw value. In both
                        // branches a null or empty value is shown as "-".
                        if ((item.Description == "CpPtTemp"))
                        {
                            TestRecordExtraItemDTO env = new TestRecordExtraItemDTO()
                            {
                                Name = item.Name,
                                Value = !string.IsNullOrEmpty(item.Value) ? NumberUtil.LocalizeDecimalPoint(item.Value) : "-"
                            };
                            dto.StatNotes.Add(env);
                        }
                        else
                        {
                            TestRecordExtraItemDTO env = new TestRecordExtraItemDTO()
                            {
                                Name = item.Name,
                                Value = !string.IsNullOrEmpty(item.Value) ? item.Value : "-"
                            };
                            dto.StatNotes.Add(env);
                        }
                    }

                    //Results Notes
                    IEnumerable<TestAnnotationDDO> resultNotes = Enumerable.Where(record.TestAnnotations, c => c.Type == "ResultNote");
                    // Result notes are matched by Type "ResultNote" regardless of device model,
                    // and empty values become "-".
                    foreach (TestAnnotationDDO item in resultNotes)
                    {
                        TestRecordResultNotesDTO env = new TestRecordResultNotesDTO()
                        {
                            Name = item.Name,
                            Value = !string.IsNullOrEmpty(item.Value) ? item.Value : "-"
                        };
                        dto.ResultNotes.Add(env);
                    }

                    //ENV
                    IEnumerable<TestAnnotationDDO> envs = Enumerable.Where(record.TestAnnotations, c => c.Type == "ENV");
                    // Environment rows are matched by Type "ENV", and empty values become "-".
                    foreach (TestAnnotationDDO item in envs)
                    {
                        TestRecordEnvDTO env = new TestRecordEnvDTO()
                        {
                            Name = item.Name,
                            Value = !string.IsNullOrEmpty(item.Value) ? item.Value : "-"
                        };
                        dto.Env.Add(env);
                    }
                }
                // InternalSim is assigned only when at least one simulator row exists. Otherwise
                // it keeps the DTO's default. Each simulator field is mapped one-to-one through
                // DashNullOrEmpty.
                if (record.InternalSimulators != null && record.InternalSimulators.Count > 0)
                {
                    List<TestRecordInternalSimDTO> internalSims = new List<TestRecordInternalSimDTO>();
                    foreach (InternalSim4DFDDO item in record.InternalSimulators)
                    {
                        TestRecordInternalSimDTO SimDTO = new TestRecordInternalSimDTO();
                        SimDTO.channel = TestCommonUtils.DashNullOrEmpty(item.channel);
                        SimDTO.Config = TestCommonUtils.DashNullOrEmpty(item.Config);
                        SimDTO.chanOutcome = TestCommonUtils.DashNullOrEmpty(item.chanOutcome);
                        SimDTO.ChanUnit = TestCommonUtils.DashNullOrEmpty(item.ChanUnit);
                        SimDTO.L1 = TestCommonUtils.DashNullOrEmpty(item.L1);
                        SimDTO.L1Outcome = TestCommonUtils.DashNullOrEmpty(item.L1Outcome);
                        SimDTO.L2 = TestCommonUtils.DashNullOrEmpty(item.L2);
                        SimDTO.L2Outcome = TestCommonUtils.DashNullOrEmpty(item.L2Outcome);
                        SimDTO.L3 = TestCommonUtils.DashNullOrEmpty(item.L3);
                        SimDTO.L3Outcome = TestCommonUtils.DashNullOrEmpty(item.L3Outcome);
                        SimDTO.Analyte = TestCommonUtils.DashNullOrEmpty(item.Analyte);

                        internalSims.Add(SimDTO);
                    }
                    dto.InternalSim = internalSims;
                }

                #region [DE2179]-Added critical notes in IQuery
                if (record.CriticalNote != null)
                {
                    CriticalNoteDDO criticalNote = record.CriticalNote;
                    // Copies the critical callback note. ConfirmDateTime is the notification time
                    // formatted with its default ToString.
                    dto.CritialNote = new CriticalCallbackNote()
                    {
                        PatientFirstName = criticalNote.PatientFullName,
                        PatientLastName = criticalNote.PatientFullName,
                        CaregiverID = criticalNote.NotifiedCareGiver,
                        ReadBackConfirm = criticalNote.ReadBack,
                        ConfirmDateTime = criticalNote.NotifiedDTTM.ToString(),
                        Comment = criticalNote.Comment
                    };
                    // DeltaTime defaults to TimeSpan.Zero as text ("00:00:00"). It is replaced
                    // only when a notification time is set and TestTime exists. The DateTime is
                    // cast to DateTimeOffset before subtracting. For example, notified at 10:30
                    // against a test at 10:00 with the same offset gives "00:30:00".
                    dto.CritialNote.DeltaTime = TimeSpan.Zero.ToString();
                    if (criticalNote.NotifiedDTTM != DateTime.MinValue && record.TestTime != null)
                        dto.CritialNote.DeltaTime = ((DateTimeOffset)criticalNote.NotifiedDTTM - record.TestTime.Value).ToString();
                }
                #endregion

                // The record ID is cast explicitly to int for the DTO.
                dto.TestRecordID = (int)record.ID;
                // Gives "Yes" only when the nullable flag holds true. Both null and false give
                // "No".
                dto.Excluded = record.Excluded.GetValueOrDefault() && record.Excluded != null ? "Yes" : "No";
                // TestType is fixed to "PATIENT" here, and IsControlTest below is derived from
                // this value.
                dto.TestType = "PATIENT";

                // TestLocation is set only for a non-null Location. Otherwise it keeps its
                // default.
                if (record.Location != null)
                {
                    dto.TestLocation = TestCommonUtils.DashNullOrEmpty(record.Location);
                }
                dto.TransmissionLocation = TestCommonUtils.DashNullOrEmpty(record.PhysicalLocation);

                // FormattedTestDateTime defaults to "-". When TestTime exists, TestDateTime takes
                // the DateTime part of the offset value, dropping the offset. It is then formatted
                // with the current culture's default pattern.
                dto.FormattedTestDateTime = "-";
                if (record.TestTime != null)
                {
                    dto.TestDateTime = record.TestTime.Value.DateTime;
                    dto.FormattedTestDateTime = dto.TestDateTime.Value.ToString();
                }
                dto.SentToLIS = TestCommonUtils.DashNullOrEmpty(record.TransferStatus);

                dto.LISMessage = string.IsNullOrEmpty(record.TransferMsg) ? "-" : record.TransferMsg;

                // True only when the nullable flag holds true.
                dto.OperatorCertified = record.OperatorCertified.GetValueOrDefault() && record.OperatorCertified != null;
                dto.OperatorLastName = TestCommonUtils.DashNullOrEmpty(record.OperatorLN);
                dto.OperatorFirstName = TestCommonUtils.DashNullOrEmpty(record.OperatorFN);
                dto.OperatorName = TestCommonUtils.DashNullOrEmpty(record.OperatorName);
                dto.OperatorID = TestCommonUtils.DashNullOrEmpty(record.OperatorID);
                // The ID is HTML-encoded after dash handling, so the encoded text is what the view
                // receives.
                dto.OperatorID = HTMLTagEncoder.Encode(dto.OperatorID); /* defect DE1249 adding for XSS vulnerabilities */
                dto.CartridgeName = TestCommonUtils.DashNullOrEmpty(record.CartridgeTypeName);
                dto.CartridgeLotNo = TestCommonUtils.DashNullOrEmpty(record.CartridgeLotNum);
                dto.CartridgeExpiringDate = "-";
                if (record.CartridgeExpiredDate != null)
                {
                    // In .NET custom formats, "/" is replaced by the current culture's date
                    // separator, so the output is not fixed to slashes.
                    dto.CartridgeExpiringDate = record.CartridgeExpiredDate.Value.ToString("MM/dd/yyyy");
                }
                dto.DeviceModelName = TestCommonUtils.DashNullOrEmpty(record.DeviceModelDescription);
                dto.DeviceSerialNo = TestCommonUtils.DashNullOrEmpty(record.SerialID);

                // Hem device detection is an exact, case-sensitive match on the device model name.
                dto.IsHemDevice = (record.DeviceModelName == "IVIS-Hem");
                dto.IsControlTest = (dto.TestType == "CONTROL");

                // AlertStatus is "New" when any flag is unacknowledged. Otherwise it stays "-",
                // including when there are no flags.
                dto.AlertStatus = "-";
                if (record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
                {
                    bool hasNew = Enumerable.Any(record.TestRecordFlags, c => !c.Acknowledged);
                    if (hasNew)
                        dto.AlertStatus = "New";
                }

                // One alert entry is built per flag, copying the name and the acknowledged and
                // corrected states as they are.
                dto.Alerts = new List<TestRecordFlagDTO>();
                if (record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
                {
                    List<TestRecordFlagDDO> flag = record.TestRecordFlags;
                    foreach (var item in flag)
                    {
                        TestRecordFlagDTO dtoItem = new TestRecordFlagDTO();
                        dtoItem.Description = item.FlagName; //use item Alert message here
                        dtoItem.Acknowledged = item.Acknowledged; //Test Review Screen cannot change ACK status
                        dtoItem.Corrected = item.Corrected; //Test Review Screen cannot change IsCorrected status
                        dto.Alerts.Add(dtoItem);
                    }
                }

                // Both comment lists start empty here, so later sections can append to them
                // without null checks.
                dto.OperatorComments = new List<DMCommentDTO>();
                dto.ReviewComments = new List<string>();


                TestRecordProcessor trp = new TestRecordProcessor();

                // For the three listed models, items are grouped first and then flattened with
                // Convert2TestItems, so both GroupedTestItems and TestItems are set. Other models
                // only get TestItems from ProcessTestItems with switchPoint false, and
                // GroupedTestItems is left untouched.
                if (record.DeviceModelName == "i-STAT300" || record.DeviceModelName == "i-STAT500" || record.DeviceModelName == "piccolo xpress")
                {
                    dto.GroupedTestItems = trp.GetGroupedTestItems(record);
                    dto.TestItems = trp.Convert2TestItems(dto.GroupedTestItems);
                }
                else
                {
                    bool switchPoint = false;
                    dto.TestItems = trp.ProcessTestItems(switchPoint, record.TestItems);
                }

                // ExtraItems
                if (record.ExtraItems != null && record.ExtraItems.Count > 0)
                {
                    foreach (ExtraItemDDO item in record.ExtraItems)
                    {
                        // Only these four names have their decimal point localized. Unlike the
                        // annotation sections, an empty value is kept as null or empty rather than
                        // replaced with "-".
                        if (item.Name == "InstrumentTemp" || item.Name == "Pressure" || item.Name == "BatteryVoltage" || item.Name == "PatientTemp")
                        {
                            TestRecordExtraItemDTO env = new TestRecordExtraItemDTO()
                            {
                                Name = item.DisplayName,
                                Value = !string.IsNullOrEmpty(item.Value) ? NumberUtil.LocalizeDecimalPoint(item.Value) : item.Value
                            };
                            dto.ExtraItems.Add(env);
                        }
                        else
                        {
                            TestRecordExtraItemDTO env = new TestRecordExtraItemDTO()
                            {
                                Name = item.DisplayName,
                                Value = item.Value
                            };
                            dto.ExtraItems.Add(env);
                        }
                    }
                }
                // OperatorComments
                if (!string.IsNullOrEmpty(record.Comment))
                {
                    // The record's own comment is added first, so when present it becomes the
                    // FirstDeviceComment.
                    dto.OperatorComments.Add(new DMCommentDTO { Comment = record.Comment });
                }
                if (record.TestAnnotations != null && record.TestAnnotations.Count() > 0)
                {
                    // comments
                    IEnumerable<TestAnnotationDDO> comments = Enumerable.Where(record.TestAnnotations, c => c.Type != "TIMESTAMP" && c.FromDevice && c.Type != "STATNote");
                    // Device-originated annotations, except those typed "TIMESTAMP" or "STATNote",
                    // become operator comments in annotation order, using their Description.
                    if (comments != null && comments.Count() > 0)
                    {
                        foreach (TestAnnotationDDO item in comments)
                        {
                            dto.OperatorComments.Add(new DMCommentDTO { Comment = item.Description });
                        }
                    }

                    // Annotations not from the device that have a description become review
                    // comments. When a commentator name exists, the author and creation time are
                    // appended in the form "text (name, MM/dd/yy H:mm:ss)".
                    foreach (TestAnnotationDDO item in record.TestAnnotations)
                    {
                        if (!item.FromDevice && !string.IsNullOrEmpty(item.Description))
                        {
                            string annotation = item.Description;
                            if (item.CommentatorName != null)
                                annotation = annotation + " (" + item.CommentatorName + ", " + item.CreateTime.DateTime.ToString("MM/dd/yy H:mm:ss") + ")";
                            dto.ReviewComments.Add(annotation);
                        }
                    }
                }

                // The first operator comment is shown, with "..." appended when more exist. For
                // example, comments "A" and "B" give "A...", while a single "A" gives "A".
                if (dto.OperatorComments.Count > 0)
                {
                    dto.FirstDeviceComment = dto.OperatorComments[0].Comment;
                    if (dto.OperatorComments.Count > 1)
                        dto.FirstDeviceComment = dto.OperatorComments[0].Comment + "...";
                }

                // ResultStatus and HasAlert both come from the record's alert flag, as text and as
                // a bool.
                dto.ResultStatus = record.HasAlert ? "Yes" : "No";
                dto.HasAlert = record.HasAlert;

                #region Gets PiccoloInstrumentQC items

                // Only this device model gets instrument QC data, which needs a database lookup in
                // GetIQCItems.
                if (record.DeviceModelName == "piccolo xpress")
                {
                    dto.PiccoloInstumentQC = GetIQCItems(record);
                }
                #endregion
            }
            return dto;
        }

        /// <summary>
        /// Gets IQC items when QC type is PCQ.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public PiccoloInstrumentQCDTO GetIQCItems(TestRecordDDO record)
        {
            // Requires a non-null record with a non-empty RecordKey, since writing index 0 of an
            // empty StringBuilder throws. The result stays null unless a matching QC record with
            // test items is found.
            PiccoloInstrumentQCDTO detail = null;
            var recordKey = new StringBuilder(record.RecordKey);
            //Replaces first letter in record key with Letter 'Q' to get the corresponding Record
            //Record key is stored in DB with the first letter as 'P'. So first letter need to be replaced with 'Q'
            recordKey[0]= 'Q'; 
            // Only the first character is swapped for 'Q'. For example, "P1001" becomes "Q1001".
            string qcRecordKey = recordKey.ToString();
            // The DataAccessor is disposed when the using block ends. FirstOrDefault gives the
            // first record with that key, or null when none matches.
            using (var context = new DataAccessor())
            {
                var testRecord = context.LoadQuery<TestRecordDO>().Where(c => c.RecordKey == qcRecordKey).FirstOrDefault();
            
                if (testRecord != null && testRecord.TestItems != null && testRecord.TestItems.Count > 0)
                {
                    detail = new PiccoloInstrumentQCDTO();

                    foreach (var item in testRecord.TestItems)
                    {
                        // Names "IQC 1" through "IQC 8" fill the Level1 slots, with Order matching
                        // the number. Items with names that match no branch are ignored.
                        if (item.Name == "IQC 1")
                        {
                            detail.Level1_IQC1 = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level1", Order = 1 };
                            // Each matching item overwrites Level1_RefRange, so the item that
                            // comes last in TestItems decides it. For example, RefLow 5 and
                            // RefHigh 9 give "5-9", and a null RefLow would give "-9".
                            detail.Level1_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "IQC 2")
                        {
                            detail.Level1_IQC2 = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level1", Order = 2 };
                            detail.Level1_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "IQC 3")
                        {
                            detail.Level1_IQC3 = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level1", Order = 3 };
                            detail.Level1_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "IQC 4")
                        {
                            detail.Level1_IQC4 = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level1", Order = 4 };
                            detail.Level1_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "IQC 5")
                        {
                            detail.Level1_IQC5 = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level1", Order = 5 };
                            detail.Level1_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "IQC 6")
                        {
                            detail.Level1_IQC6 = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level1", Order = 6 };
                            detail.Level1_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "IQC 7")
                        {
                            detail.Level1_IQC7 = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level1", Order = 7 };
                            detail.Level1_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "IQC 8")
                        {
                            detail.Level1_IQC8 = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level1", Order = 8 };
                            detail.Level1_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "PRE")
                        {
                            // "PRE" and the wavelength names fill the Level2 slots with Orders 1
                            // to 9. Level2_RefRange is overwritten in the same last-item-wins way
                            // as the Level1 range.
                            detail.Level2_PRE = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 1 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "340 nm")
                        {
                            detail.Level2_340nm = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 2 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "405 nm")
                        {
                            detail.Level2_405nm = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 3 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "467 nm")
                        {
                            detail.Level2_467nm = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 4 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "500 nm")
                        {
                            detail.Level2_500nm = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 5 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "515 nm")
                        {
                            detail.Level2_515nm = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 6 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "550 nm")
                        {
                            detail.Level2_550nm = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 7 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "600 nm")
                        {
                            detail.Level2_600nm = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 8 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                        else if (item.Name == "630 nm")
                        {
                            detail.Level2_630nm = new IQCInfo { Name = item.Name, Value = item.QualityValue, Type = "Level2", Order = 9 };
                            detail.Level2_RefRange = item.RefLow + "-" + item.RefHigh;
                        }
                    }
                }
            }
            // Null when no QC record or no test items were found. Callers such as the detail
            // conversion store it as is.
            return detail;
        }
        #endregion
    }
}
