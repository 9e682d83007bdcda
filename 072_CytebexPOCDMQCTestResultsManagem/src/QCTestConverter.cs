/*
 * Turns QC test record data objects into DTOs for display: a detailed view of one record and
 * summary rows for a list. The detail path maps the test type through a shared lookup table and
 * fills "-" where a value is missing. It hands test items to TestRecordProcessor and sorts
 * annotations into operator comments, review comments, stat notes, result notes and environment
 * entries. The summary path converts each record with DDO2QCTestDTO, which DDOs2QCTestDTOs calls
 * once per element in order. The lookup table is static and is filled only by the constructor, so
 * the mapping needs at least one constructed instance, which every instance method call has.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestResultsManagement;

namespace Cytebex.POC.DM.QCTestResultsManagement
{
    /// <summary>
    /// Stateless apart from the shared lookup table, so one instance can convert any number of
    /// records.
    /// </summary>
    public class QCTestConverter
    {
        /// <summary>
        /// Maps test type descriptions to type codes. It is shared by all instances and stays null
        /// until the first constructor call fills it.
        /// </summary>
        private static Dictionary<string, string> dict;

        /// <summary>
        /// Builds the table only while it is still null, so later instances reuse the same
        /// dictionary instead of rebuilding it.
        /// </summary>
        public QCTestConverter()
        {
            if (dict == null)
            {
                dict = new Dictionary<string, string>()
                {
                  {"Patient","PATIENT"}  ,
                  {"Control","CONTROL"}  ,
                  {"Proficiency","PROFICIENCY"}  ,
                  {"Electronic Simulator","EQC"}  ,
                  {"Whole Blood Control","WHOLE_BLOOD_CONTROL"}  ,
                  {"Calibration Verification","CALVER_CONTROL"}  ,
                  {"Linearity Verification","LINEARITY_CONTROL"}  ,
                  {"Training","TRAINING"}  
                };
            }
        }

        /// <summary>
        /// Returns the mapped code when the description is a key, and otherwise returns the
        /// description unchanged. For example "Calibration Verification" becomes "CALVER_CONTROL",
        /// while "EQC" stays "EQC". A null description throws from Dictionary.ContainsKey.
        /// </summary>
        private static string _GetTestTypeName(string desc)
        {
            string r = desc;
            if (dict.ContainsKey(desc))
            {
                r = dict[desc];
            }
            return r;
        }

        /// <summary>
        /// Builds the full detail DTO for one record. It gathers header fields, flags and items,
        /// then annotations, internal simulator rows and control fields. Later steps read values
        /// set by earlier ones: IsControlTest, the control level check and FirstDeviceComment all
        /// depend on what was filled before them.
        /// </summary>
        public QCTestDetailDTO DDO2QCTestDetailDTO(QCTestRecordDDO record)
        {
            var dto = new QCTestDetailDTO();

            dto.TestRecordID = (int)record.ID;
            // Only an Excluded value equal to true gives "Yes"; any other value, including null if
            // the field allows it, gives "No".
            dto.Excluded = record.Excluded == true ? "Yes" : "No";
            dto.TestType = _GetTestTypeName(record.TestTypeName);
            // Compares the mapped code, so only the "Control" description counts; "Whole Blood
            // Control" maps to "WHOLE_BLOOD_CONTROL" and leaves this false.
            dto.IsControlTest = (dto.TestType == "CONTROL");

            dto.ReadOnly = TestCommonUtils.IsTestRecordReadOnly(record.TestTime.Value);

            if (record.Location != null)
            {
                dto.TestLocation = TestCommonUtils.DashNullOrEmpty(record.Location );
            }

            dto.TransmissionLocation = TestCommonUtils.DashNullOrEmpty(record.PhysicalLocation);

            // Keeps "-" when there is no test time. Otherwise it is replaced by DateTime.ToString,
            // which formats with the current culture.
            dto.FormattedTestDateTime = "-";

            if (record.TestTime != null)
            {
                dto.TestDateTime = record.TestTime.Value.DateTime;
                dto.FormattedTestDateTime = dto.TestDateTime.Value.ToString();
            }

            dto.SentToLIS = TestCommonUtils.DashNullOrEmpty(record.TransferStatus);
            dto.LISMessage = "-";

            dto.OperatorCertified = record.OperatorCertified == true;

            dto.OperatorLastName = TestCommonUtils.DashNullOrEmpty(record.OperatorLN); 
            dto.OperatorFirstName = TestCommonUtils.DashNullOrEmpty(record.OperatorFN);
            dto.OperatorName = TestCommonUtils.DashNullOrEmpty(record.OperatorName);

            // Encoding runs after the dash substitution, so the placeholder also passes through
            // the encoder.
            dto.OperatorID = TestCommonUtils.DashNullOrEmpty(record.OperatorID);//encode OperatorID
            dto.OperatorID = HTMLTagEncoder.Encode(dto.OperatorID);

            dto.CartridgeName = TestCommonUtils.DashNullOrEmpty(record.CartridgeTypeName);
            dto.CartridgeLotNo = TestCommonUtils.DashNullOrEmpty(record.CartridgeLotNum);
            dto.CartridgeExpiringDate = "-";
            
            if (record.CartridgeExpiredDate != null)
            {
                dto.CartridgeExpiringDate = record.CartridgeExpiredDate.Value.ToString();
            }
            
            dto.DeviceModelName = TestCommonUtils.DashNullOrEmpty(record.DeviceModelDescription );
            dto.DeviceSerialNo = TestCommonUtils.DashNullOrEmpty(record.SerialID);
            // The model name is compared here, while DeviceModelName on the DTO shows the model
            // description.
            dto.IsHemDevice = TestCommonUtils.DashNullOrEmpty(record.DeviceModelName) == "IVIS-Hem";

            dto.AlertStatus = "-";

            // Shows "New" only when at least one flag is unacknowledged. If every flag is
            // acknowledged, or there are none, it stays "-".
            if (record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
            {
                bool hasNew = record.TestRecordFlags.Any(c => c.Acknowledged == false);
                if (hasNew)
                {
                    dto.AlertStatus = "New";
                }
            }

            // Always a list, possibly empty, with one entry per flag carrying its name and
            // acknowledgement state in source order.
            dto.Alerts = new List<TestRecordFlagDTO>();
            if (record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
            {
                List<TestRecordFlagDDO> ddos = record.TestRecordFlags;
                foreach (TestRecordFlagDDO flagDDO in ddos)
                {
                    var dtoRecordFlag = new TestRecordFlagDTO();
                    dtoRecordFlag.Description = flagDDO.FlagName;
                    dtoRecordFlag.Acknowledged = flagDDO.Acknowledged;
                    dto.Alerts.Add(dtoRecordFlag);
                }
            }

            // Both lists start empty here so the adds below and the count check for
            // FirstDeviceComment can rely on them.
            dto.OperatorComments = new List<DMCommentDTO>();
            dto.ReviewComments = new List<string>();

            bool canContinue = true;
            {
                if (canContinue)
                {
                    var recProcessor = new TestRecordProcessor();
                    // These three models take the grouped path. The flat TestItems list is then
                    // derived from the groups, so TestItems is filled on both branches.
                    if ((record.DeviceModelName == "i-STAT300") || (record.DeviceModelName == "i-STAT500") || (record.DeviceModelName == "piccolo xpress"))
                    {
                        dto.GroupedTestItems = recProcessor.GetGroupedTestItems(record);
                        dto.TestItems = recProcessor.Convert2TestItems(dto.GroupedTestItems);
                    }
                    else
                    {
                        bool isInsertItemResult = true;
                        dto.TestItems = recProcessor.ProcessTestItems(isInsertItemResult, record.TestItems);
                    }

                    if (record.ExtraItems != null && record.ExtraItems.Count() > 0)
                    {
                        foreach (ExtraItemDDO extraItem in record.ExtraItems)
                        {
                            // Branches on the record's raw TestTypeName rather than the mapped
                            // dto.TestType.
                            if (record.TestTypeName == "EQC")
                            {
                                // Only names in the EQC localizeable list have their decimal point
                                // localized, and null or empty values are copied as they are.
                                if (iStatConstants.EQCDecimalPointLocalizeableList.Contains(extraItem.Name))//export as LocalizeDecimalPoint as appropriate
                                {
                                    var extraItemDTO = new TestRecordExtraItemDTO()
                                    {
                                        Name = extraItem.DisplayName,
                                        Value = !String.IsNullOrEmpty(extraItem.Value) ? NumberUtil.LocalizeDecimalPoint(extraItem.Value) : extraItem.Value
                                    };
                                    dto.ExtraItems.Add(extraItemDTO);
                                }
                                else
                                {
                                    var extraItemDTO = new TestRecordExtraItemDTO()
                                    {
                                        Name = extraItem.DisplayName,
                                        Value = extraItem.Value
                                    };
                                    dto.ExtraItems.Add(extraItemDTO);
                                }
                            }
                            else
                            {
                                // Only these four measurements get decimal point localization;
                                // every other extra item keeps its stored value.
                                if (
                                     extraItem.Name == "InstrumentTemp" ||
                                     extraItem.Name == "Pressure" ||
                                     extraItem.Name == "BatteryVoltage" ||
                                     extraItem.Name == "PatientTemp"
                                   )
                                {
                                    var extraItemDTO = new TestRecordExtraItemDTO()
                                    {
                                        Name = extraItem.DisplayName,
                                        Value = !String.IsNullOrEmpty(extraItem.Value) ? NumberUtil.LocalizeDecimalPoint(extraItem.Value) : extraItem.Value//E.g. in ACCU, Pressure is only "-" or "Out of Range": in that case, not to call LocalizeDecimalPoint
                                    };
                                    dto.ExtraItems.Add(extraItemDTO);
                                }
                                else
                                {
                                    var extraItemDTO = new TestRecordExtraItemDTO()
                                    {
                                        Name = extraItem.DisplayName,
                                        Value = extraItem.Value
                                    };
                                    dto.ExtraItems.Add(extraItemDTO);
                                }
                            }
                        }
                    }

                    // Added before any device annotation, so a record comment becomes the first
                    // operator comment and thus FirstDeviceComment.
                    if (!String.IsNullOrEmpty(record.Comment))
                    {
                        dto.OperatorComments.Add
                        (
                            new DMCommentDTO()
                            {
                                Comment = record.Comment
                            }
                        );
                    }

                    // Annotations are split by Type and FromDevice into several independent lists;
                    // each pass below filters the same annotation list again.
                    if (record.TestAnnotations != null && (record.TestAnnotations as List<TestAnnotationDDO>).Count() > 0)
                    {
                        var ts = (record.TestAnnotations as List<TestAnnotationDDO>).Where(c => (c.Type == "TIMESTAMP" && c.FromDevice == true)).FirstOrDefault();
                        // Device annotations other than timestamps and STAT notes are appended, in
                        // list order, after any record comment.
                        List<TestAnnotationDDO> deviceComments = (record.TestAnnotations as List<TestAnnotationDDO>).Where(c => (c.Type != "TIMESTAMP" && c.FromDevice == true && c.Type != "STATNote")).ToList();
                        if (deviceComments != null && deviceComments.Count() > 0)
                        {
                            foreach (TestAnnotationDDO comment in deviceComments)
                            {
                                dto.OperatorComments.Add
                                (
                                    new DMCommentDTO()
                                    {
                                        Comment = comment.Description
                                    }
                                );
                            }
                        }

                        foreach (TestAnnotationDDO comment in record.TestAnnotations)
                        {
                            // Every annotation not from the device and with a description becomes
                            // a review comment. When a commentator is named, the name and
                            // converted time are added: description "Checked" by "QA" gives
                            // "Checked (QA, <time>)".
                            if (!comment.FromDevice && !string.IsNullOrEmpty(comment.Description))//if system comment (e.g. transferred), regular user comment, show Level (commnet) (by , date/time)
                            {
                                string commentStr = comment.Description;
                                if (comment.CommentatorName != null)
                                {
                                    DateTimeOffset commentTime = comment.CreateTime;
                                    commentStr = commentStr + " (" + comment.CommentatorName + ", " + DateUtilities.ConvertToDateTime(comment.CreateTime) + ")";
                                }
                                dto.ReviewComments.Add(commentStr);
                            }
                        }

                        List<TestAnnotationDDO> miscs = null;
                        // StatNotes are built only for these two models; for any other model the
                        // field is not assigned here. ACCU-CHEK2 uses "Other" annotations with
                        // runtime labels, and piccolo xpress uses "CMT" annotations with raw
                        // names.
                        if (record.DeviceModelName == "ACCU-CHEK2")
                        {
                            miscs = (record.TestAnnotations as List<TestAnnotationDDO>).Where(c => c.Type == "Other").ToList();
                            dto.StatNotes = new List<TestRecordExtraItemDTO>();
                            foreach (TestAnnotationDDO misc in miscs)
                            {
                                var extraItemDTO = new TestRecordExtraItemDTO()
                                {
                                    Name = LabelMgr.GetRuntimeLabel(misc.Name),
                                    Value = !String.IsNullOrEmpty(misc.Value) ? misc.Value : "-"
                                };
                                dto.StatNotes.Add(extraItemDTO);
                            }
                        }
                        else if (record.DeviceModelName == "piccolo xpress")
                        {
                            miscs = (record.TestAnnotations as List<TestAnnotationDDO>).Where(c => c.Type == "CMT").ToList();
                            dto.StatNotes = new List<TestRecordExtraItemDTO>();
                            foreach (TestAnnotationDDO misc in miscs)
                            {
                                var extraItemDTO = new TestRecordExtraItemDTO()
                                {
                                    Name = misc.Name,//No label for CMT on Posted TestRecord
                                    Value = !String.IsNullOrEmpty(misc.Value) ? misc.Value : "-"
                                };
                                dto.StatNotes.Add(extraItemDTO);
                            }
                        }

                        // Each "ResultNote" annotation becomes a name/value pair, and an empty or
                        // null value shows as "-".
                        var resultNotes = (record.TestAnnotations as List<TestAnnotationDDO>).Where(c => c.Type == "ResultNote");
                        foreach (TestAnnotationDDO resultNote in resultNotes)
                        {
                            var dtoResultNote = new TestRecordResultNotesDTO()
                            {
                                Name = resultNote.Name,
                                Value = !String.IsNullOrEmpty(resultNote.Value) ? resultNote.Value : "-"
                            };
                            dto.ResultNotes.Add(dtoResultNote);
                        }

                        // "ENV" annotations are mapped the same way as result notes, with "-" for
                        // empty values.
                        var ENVs = (record.TestAnnotations as List<TestAnnotationDDO>).Where(c => c.Type == "ENV");
                        foreach (TestAnnotationDDO env in ENVs)
                        {
                            var dtoEnv = new TestRecordEnvDTO()
                            {
                                Name = env.Name,
                                Value = !String.IsNullOrEmpty(env.Value) ? env.Value : "-"
                            };
                            dto.Env.Add(dtoEnv);
                        }
                    }

                    // Takes the first operator comment and appends "..." when there are more. With
                    // comments "A" and "B" the result is "A...", and with only "A" it is "A".
                    if (dto.OperatorComments.Count > 0)//get the first Operator Comment to display
                    {
                        dto.FirstDeviceComment = dto.OperatorComments[0].Comment;
                        if (dto.OperatorComments.Count > 1)
                        {
                            string ell = "...";
                            dto.FirstDeviceComment = dto.OperatorComments[0].Comment + ell;
                        }
                    }
                }                                

                // One DTO row per internal simulator, in source order, with every field run
                // through DashNullOrEmpty. InternalSim stays unassigned when the record has none.
                if (record.InternalSimulators != null && record.InternalSimulators.Count > 0)
                {
                    List<TestRecordInternalSimDTO> simDTOs = new List<TestRecordInternalSimDTO>();
                    foreach (InternalSim4DFDDO ddo in record.InternalSimulators)
                    {
                        TestRecordInternalSimDTO simDTO = new TestRecordInternalSimDTO();
                        simDTO.channel = TestCommonUtils.DashNullOrEmpty(ddo.channel);
                        simDTO.Config = TestCommonUtils.DashNullOrEmpty(ddo.Config);
                        simDTO.chanOutcome = TestCommonUtils.DashNullOrEmpty(ddo.chanOutcome);
                        simDTO.ChanUnit = TestCommonUtils.DashNullOrEmpty(ddo.ChanUnit);
                        simDTO.L1 = TestCommonUtils.DashNullOrEmpty(ddo.L1);
                        simDTO.L1Outcome = TestCommonUtils.DashNullOrEmpty(ddo.L1Outcome);
                        simDTO.L2 = TestCommonUtils.DashNullOrEmpty(ddo.L2);
                        simDTO.L2Outcome = TestCommonUtils.DashNullOrEmpty(ddo.L2Outcome);
                        simDTO.L3 = TestCommonUtils.DashNullOrEmpty(ddo.L3);
                        simDTO.L3Outcome = TestCommonUtils.DashNullOrEmpty(ddo.L3Outcome);
                        simDTO.Analyte = TestCommonUtils.DashNullOrEmpty(ddo.Analyte);

                        simDTOs.Add(simDTO);
                    }

                    dto.InternalSim = simDTOs;
                }

                dto.ResultStatus = dto.ResultStatus = TestCommonUtils.DashNullOrEmpty(record.Status);

                dto.HasAlert = record.HasAlert;

                //QC record is not subset: only show "-"
                dto.ControlLot = "-";
                dto.ControlLevel = "-";
                dto.ControlExpirationDate = "-";
                dto.KitNumber = "-";
                dto.SimulatorID = "-";

                // ControlLot and ControlExpirationDate are filled from the record regardless of
                // test type. The expiration date keeps "-" when the record has none.
                dto.ControlLot = TestCommonUtils.DashNullOrEmpty(record.ControlLotNum);
                dto.ControlExpirationDate = "-";
                if (record.ControlExpiredDate != null)
                {
                    dto.ControlExpirationDate = record.ControlExpiredDate.Value.ToString();
                }

                // The level description is used only when TestCommonUtils.HasControlLevel accepts
                // the mapped test type; otherwise ControlLevel keeps "-".
                if (TestCommonUtils.HasControlLevel(dto.TestType))
                {
                    dto.ControlLevel = TestCommonUtils.DashNullOrEmpty(record.LevelDescription);
                }

                // Carries the same ID as TestRecordID, narrowed to int in the same way.
                dto.QCRecordID = (int)record.ID;

                dto.SampleID = record.SampleID;
                dto.QCLevel = record.QCLevel;

                return dto;
            }
            
        }

        /// <summary>
        /// Builds one summary row. The dynamic input is cast to QCTestRecordDDO; a null input
        /// yields a DTO with every field left at its default.
        /// </summary>
        public QCTestDTO DDO2QCTestDTO(dynamic rec)
        {
            var c = (QCTestRecordDDO)rec;

            var dto = new QCTestDTO();

            if (c != null)
            {
                dto.TestRecordID = (int)c.ID;
                // The summary row uses a runtime label for the type, unlike the detail view's code
                // lookup.
                dto.TestType = LabelMgr.GetRuntimeLabel(c.TestTypeLabel);
                dto.HasAlert = c.HasAlert;

                //Icon
                dto.Label = SvgMgr.ComposeSVGLabel(c.LabelUIID);

                dto.ControlLot = TestCommonUtils.DashNullOrEmpty(c.ControlLotNum);
                dto.ControlLevel = "-";

                // QCLevel is read through dynamic binding; a non-empty value replaces the "-"
                // default, and an empty or null value leaves it.
                dynamic q = rec;
                string qcLevel = q.QCLevel;
                if (!string.IsNullOrEmpty(qcLevel))
                    dto.ControlLevel = qcLevel;

                dto.Location = TestCommonUtils.DashNullOrEmpty(CommonLabelConstants.OutputLocationDisplay(c.Location));

                dto.TestTime = "-";
                if (c.TestTime != null)
                    dto.TestTime = DateUtilities.ConvertToDateTimeString(c.TestTime);

                // Operator fields come from SuperSetTestRecord rather than the record itself. A
                // whitespace-only ID stays "-", while the name is still taken whenever the raw ID
                // is non-empty.
                string sOperatorID = "-";
                string sOperatorName = "-";
                if (!string.IsNullOrEmpty(c.SuperSetTestRecord.OperatorID))
                {
                    if (!string.IsNullOrEmpty(c.SuperSetTestRecord.OperatorID.Trim()))
                    {
                        sOperatorID = c.SuperSetTestRecord.OperatorID.Trim();
                    }
                    sOperatorName = c.SuperSetTestRecord.OperatorName;
                }
                dto.Operator = TestCommonUtils.DashNullOrEmpty(sOperatorID);
                dto.OperatorName = TestCommonUtils.DashNullOrEmpty(sOperatorName);

                // Operator keeps the plain ID, while OperatorID holds the HTML-encoded form of the
                // same value.
                dto.OperatorID = TestCommonUtils.DashNullOrEmpty(sOperatorID);//encode OperatorID
                dto.OperatorID = HTMLTagEncoder.Encode(dto.OperatorID);

                // The cartridge name goes through the label lookup only when the record marks it
                // localizeable; otherwise the stored name is shown.
                if (c.CartridgeTypeNameLocalizeable == true)
                {
                    dto.Cartridge = TestCommonUtils.DashNullOrEmpty(LabelMgr.GetRuntimeLabel(c.CartridgeTypeName));
                }
                else
                {
                    dto.Cartridge = TestCommonUtils.DashNullOrEmpty(c.CartridgeTypeName);
                }

                dto.DeviceModel = TestCommonUtils.DashNullOrEmpty(c.DeviceModelDescription);

                dto.SerialNo = TestCommonUtils.DashNullOrEmpty(c.SerialID);
                dto.ResultStatus = TestCommonUtils.DashNullOrEmpty(c.Status);
                dto.LISStatus = TestCommonUtils.DashNullOrEmpty(c.TransferStatus);

                // Uses label constants for the excluded state, while the detail view writes
                // literal "Yes" and "No".
                dto.Excluded = c.Excluded == true ? TestRecordLabelConstants.Excluded_Yes : TestRecordLabelConstants.Excluded_No;
            }
            return dto;
        }

        /// <summary>
        /// A null collection gives an empty list; otherwise each element is converted in
        /// enumeration order and added, so the output matches the input one to one.
        /// </summary>
        public List<QCTestDTO> DDOs2QCTestDTOs(dynamic records) 
        {
            List<QCTestDTO> dtos = new List<QCTestDTO>();

            if (records != null)
            {
                foreach (var rec in records)
                {
                    QCTestDTO dto = DDO2QCTestDTO(rec);
                    dtos.Add(dto);
                }
            }
            return dtos;
        }
    }
}
