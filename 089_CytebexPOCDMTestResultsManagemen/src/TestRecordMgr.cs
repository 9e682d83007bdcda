/*
 * Manages stored test records and exposes several of its methods as service operations. It merges
 * received or edited record data into stored records, raises, acknowledges and clears record alert
 * flags, builds audit entries for edits, and answers queries and report conversions over those
 * records. SetTestRecordCommonFields fills a new record from a received one, resolving types,
 * operator, analytes and flags through the application cache, while
 * UpdateTestRecordReferenceFields applies user edits to an existing record and reports whether
 * anything changed. The private field updaters append audit entries to the shared AuditTrails
 * list, so that list must be assigned before they run. Report methods turn analyte result rows
 * into DTOs, using a per-call temperature lookup and a per-record detail dictionary that the
 * caller fills.
 */
#region Namespace

using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.ServiceModel;
using Newtonsoft.Json;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TestManagement;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;
#endregion


namespace Cytebex.POC.DM.TestResultsManagement
{
    public class TestRecordMgr : BaseMgr
    {

        /// <summary>
        /// Collects audit entries produced while edits are applied;
        /// UpdateTestRecordReferenceFields, _UpdateOperatorField and _UpdateLocationField call Add
        /// on it, so it must be assigned before they run, and saving its contents is left to the
        /// caller.
        /// </summary>
        protected List<AuditTrailDO> AuditTrails;

        /// <summary>
        /// Applies edits from fromRec onto the stored toRec and returns true when at least one
        /// tracked change was made, so the caller can decide whether to save. Only Reviewed,
        /// operator, location and annotations are handled; other fields of fromRec are ignored.
        /// Operator and location changes, and newly added device comments, log audit entries into
        /// AuditTrails.
        /// </summary>
        protected bool UpdateTestRecordReferenceFields(TestRecordDO toRec, TestRecordDO fromRec, string userLoginName, DateTime updateTime)
        {
            bool needUpdate = false;

            // A change of Reviewed in either direction marks every open alert flag on the record
            // acknowledged.
            if (toRec.Reviewed != fromRec.Reviewed)
            {
                toRec.Reviewed = fromRec.Reviewed;

                // The same user name and update time are used for every change made in this call,
                // so all its audit entries share one timestamp.
                _AcknowledgeAlerts(toRec, userLoginName, updateTime);

                needUpdate = true;
            }

            // An operator without a code in fromRec leaves the stored operator alone; otherwise
            // the lookup runs only when no operator is stored or the codes differ, compared
            // case-sensitively.
            if (fromRec.Operator != null && !string.IsNullOrEmpty(fromRec.Operator.Code))
            {
                if (toRec.Operator == null || !toRec.Operator.Code.Equals(fromRec.Operator.Code))
                {
                    // Passing true makes the operator change log an audit entry into AuditTrails.
                    _UpdateOperatorField(toRec, fromRec.Operator.Code, userLoginName, updateTime, true);
                    needUpdate = true;
                }
            }

            // The location is replaced when the stored one is missing, has no name, or differs by
            // ID or by name; e.g. the same ID 7 with the name changed from 'Lab' to 'Lab 2' still
            // triggers the update.
            if (fromRec.Location != null)
            {
                if (toRec.Location == null || toRec.Location.Name == null
                    || toRec.Location.ID != fromRec.Location.ID || !toRec.Location.Name.Equals(fromRec.Location.Name))
                {
                    _UpdateLocationField(toRec, fromRec.Location, userLoginName, updateTime, true);
                    needUpdate = true;
                }
            }

            bool bLeftManualRecord = true;
            // Each incoming annotation is copied into a fresh object, so toRec never shares
            // annotation instances with fromRec.
            foreach (TestAnnotationDO comment in fromRec.TestAnnotations)
            {
                TestAnnotationDO newComment = new TestAnnotationDO()
                {
                    FromDevice = comment.FromDevice,
                    Code = comment.Code,
                    Description = comment.Description
                };

                // Comments not from the device are always appended, stamped with the editing user
                // and update time, with no duplicate check and no audit entry, and they do not set
                // needUpdate.
                if (comment.FromDevice == false)
                {
                    newComment.CommentatorName = userLoginName;
                    newComment.CreateTime = updateTime;

                    //just add it on create
                    toRec.TestAnnotations.Add(newComment);
                }
                else
                {
                    //to remove duplicated comments
                    if (bLeftManualRecord)
                    {
                        //a device comment the record already holds is not added again
                        TestAnnotationDO lastComment = null;

                        if (toRec.TestAnnotations.Count > 0)
                        {
                            var manualComments = toRec.TestAnnotations.Where(c => c.FromDevice != false);     
                            if (manualComments.Count() > 0)
                            {
                                // The match needs both Code and Description, so a device comment
                                // with the same text but another code counts as new.
                                lastComment = manualComments.LastOrDefault(c => c.Code == comment.Code && c.Description == comment.Description);
                            }
                        }

                        if (lastComment == null)
                        {
                            // Only a device comment not already present is appended, audited and
                            // counted as a change.
                            toRec.TestAnnotations.Add(newComment);

                            AuditTrailDO auditTrail = TestRecordUpdateHistory(toRec, "Comment", newComment.Description, newComment, userLoginName, updateTime);
                            if (auditTrail != null)
                            {
                                AuditTrails.Add(auditTrail);
                            }

                            needUpdate = true;
                        }
                    }
                }
            }

            return needUpdate;
        }

        /// <summary>
        /// Fills a new record toRec from a received record fromRec, resolving names to keys through
        /// the application cache and device-specific evaluators. fromRec.Operator and
        /// fromRec.Device.DeviceModel must be set, since both are dereferenced without checks.
        /// toRec.TestItems and toRec.ExtraItems must already exist, as items are added to them
        /// directly.
        /// </summary>
        protected void SetTestRecordCommonFields(TestRecordDO toRec, TestRecordDO fromRec)
        {
            toRec.RecordKey = fromRec.RecordKey;

            toRec.PatientID = fromRec.PatientID;
            toRec.TestLocation = fromRec.TestLocation;
            toRec.QCLevel = fromRec.QCLevel;
            toRec.OperatorCertified = fromRec.OperatorCertified;

            toRec.MeasureEndTime = fromRec.MeasureEndTime;
            toRec.Failed = fromRec.Failed;
            toRec.Status = fromRec.Status;
            toRec.PanelName = fromRec.PanelName;
            toRec.Description = fromRec.Description;

            toRec.TransferStatus = fromRec.TransferStatus;

            toRec.TrainingMode = fromRec.TrainingMode;

            // The test type is resolved by name; an unknown name leaves TestTypePKID unchanged,
            // and a cached ID that does not parse as an integer sets it to 0.
            if (fromRec.TestType != null && !string.IsNullOrEmpty(fromRec.TestType.Name))
            {
                var tTypeCache = AppCacheMgr.GetInstance().GetCachedTestTypeByName(fromRec.TestType.Name);
                if (tTypeCache != null && !string.IsNullOrWhiteSpace(tTypeCache.ID))
                {
                    int tempID = 0;
                    int.TryParse(tTypeCache.ID, out tempID);
                    toRec.TestTypePKID = tempID;
                }
            }

            toRec.OperatorDataInputType = fromRec.OperatorDataInputType;
            // Keeps the operator code exactly as received, independent of whether the lookup below
            // resolves it to a stored operator.
            toRec.OriginalOperatorID = fromRec.Operator == null ? "-" : fromRec.Operator.Code;
            toRec.OperatorCertified = fromRec.OperatorCertified; //this may be changed by processOperator
            toRec.InvalidOperator = fromRec.InvalidOperator;

            var opMgr = new OperatorMgr();
            bool operatorNotInDM = false;
            // The operator manager resolves the device's operator against stored operators; when
            // it reports the operator is not stored, the record is marked uncertified whatever
            // certification value the device sent.
            OperatorDO thisOperator = opMgr.CreateCertificate4DeviceCreatedOperator(DataAccess,
                                                    fromRec.Operator.FirstName,
                                                    fromRec.Operator.MiddleName,
                                                    fromRec.Operator.LastName,
                                                    fromRec.Operator.Code,
                                                    fromRec.Device,
                                                    out operatorNotInDM);
            if (operatorNotInDM)
            {
                toRec.OperatorCertified = false;
            }

            // Only the key is kept: the navigation property is cleared, and OperatorPKID is set
            // only when an operator came back.
            toRec.Operator = null;
            if (thisOperator != null)
            {
                toRec.OperatorPKID = thisOperator.ID;
            }

            //device dependent fields
            DeviceAndLocationEvaluator devLocEvl = null;
            // The evaluator class is chosen by model name and fills the device- and
            // location-dependent fields of toRec; two names share one evaluator class, and one
            // explicit name shares the default evaluator with every unknown model name.
            switch (fromRec.Device.DeviceModel.Name)
            {
                case "i-STAT300":
                    devLocEvl = new iSTAT1DeviceAndLocEvaluator();
                    break;
                case "Gemini":
                    devLocEvl = new EVVETIADeviceAndLocationEvaluator();
                    break;
                case "Pegasus":
                    devLocEvl = new EVVETIADeviceAndLocationEvaluator();
                    break;
                case "IVIS-Hem":
                default:
                    devLocEvl = new BulldogDeviceAndLocationEvaluator();
                    break;
            }
            // The evaluator reads fromRec and writes toRec through the shared data access, after
            // the operator has been resolved above.
            devLocEvl.Evaluate(fromRec, toRec, DataAccess);

            // The cartridge type is reset first, so it stays null when fromRec has none or neither
            // lookup matches.
            toRec.CartridgeType = null;
            toRec.CartridgeTypePKID = null;

            if (fromRec.CartridgeType != null)
            {
                //assuming client side has sent the name.
                // may need to change to send ID
                var cTypeCachebyName = string.IsNullOrEmpty(fromRec.CartridgeType.Name) ? null : AppCacheMgr.GetInstance().GetCachedCartridgeTypeByName(fromRec.CartridgeType.Name);
                var cTypeCachebyPanelCode = string.IsNullOrEmpty(fromRec.CartridgeType.Code) ? null : AppCacheMgr.GetInstance().GetCachedCartridgeTypeByPanelCode(fromRec.CartridgeType.Code);
                // A match by panel code wins over a match by name; when both resolve, the
                // panel-code entry's ID is used even if the name points to another type, and an
                // unparsable cached ID gives 0.
                if (cTypeCachebyPanelCode != null)
                {
                    int tempID = 0;
                    int.TryParse(cTypeCachebyPanelCode.ID, out tempID);
                    toRec.CartridgeTypePKID = tempID;
                }
                else if (cTypeCachebyName != null)
                {
                    int tempID = 0;
                    int.TryParse(cTypeCachebyName.ID, out tempID);
                    toRec.CartridgeTypePKID = tempID;
                }
            }

            // One model name gets its own reagent processor; every other model, including unknown
            // ones, uses the other processor.
            IReagentProcess reagentProcessor = null;
            if (fromRec.Device.DeviceModel.Name == "Pegasus")
            {
                reagentProcessor = new EVVETIAGluReagentProcessor();
            }
            else
            {
                reagentProcessor = new iSTATReagentProcessor();
            }
            reagentProcessor.Process(toRec, fromRec);

            //new list of test items
            foreach (TestItemDO fromItem in fromRec.TestItems)
            {
                // Each item is cloned without its object references and with empty child
                // collections, then attached to the new record, so item flags are rebuilt below
                // from names rather than copied.
                TestItemDO toItem = CloneTestItemDO(fromItem);
                toItem.TestRecord = toRec;

                if (fromItem.Analyte != null && !string.IsNullOrEmpty(fromItem.Analyte.Name))
                {
                    // Analytes are looked up by upper-cased name; when none is cached, a new
                    // analyte object with order 100 and Active set is attached instead of a key.
                    var eachAnalyte = AppCacheMgr.GetInstance().GetAnalyteByName(fromItem.Analyte.Name.ToUpper());
                    if (eachAnalyte != null && !string.IsNullOrWhiteSpace(eachAnalyte.ID))
                    {
                        int tempID = 0;
                        int.TryParse(eachAnalyte.ID, out tempID);
                        toItem.AnalytePKID = tempID;
                    }
                    else
                    {
                        toItem.Analyte = new AnalyteDO() { Name = fromItem.Analyte.Name, AnalyteOrder = 100, Active = true };
                    }
                }
                if (!String.IsNullOrEmpty(fromItem.Interpretation))
                {
                    toItem.Interpretation = fromItem.Interpretation;
                }

                //populate the test item flags
                if (fromItem.TestItemFlags != null && fromItem.TestItemFlags.Count > 0)
                {
                    foreach (TestItemFlagDO flag in fromItem.TestItemFlags)
                    {
                        if (flag.Flag != null && !string.IsNullOrEmpty(flag.Flag.Name))
                        {
                            string flgName = flag.Flag.Name;

                            //look up flag id
                            int flagID = AppCacheMgr.GetInstance().GetFlagIntIDByName(flgName);

                            // Flags whose names the cache cannot resolve give ID 0 and are skipped
                            // silently, so an item can end up with fewer flags than it was sent
                            // with.
                            if (flagID != 0)
                            {
                                TestItemFlagDO testItemFlag = new TestItemFlagDO()
                                {
                                    FlagPKID = flagID
                                };

                                toItem.TestItemFlags.Add(testItemFlag);
                            }
                        }
                    }
                }

                toRec.TestItems.Add(toItem);
            }

            {
                //new list of extra items

                if (fromRec.ExtraItems != null && fromRec.ExtraItems.Count > 0)
                {
                    string patientSex = null;

                    // Extra items are moved, not copied: each received object is re-parented to
                    // toRec. The item named 'Sex' is kept out of the list and stored in PatientSex
                    // instead; when several appear, the last one wins.
                    foreach (ExtraItemDO item in fromRec.ExtraItems)
                    {
                        item.TestRecord = toRec;

                        if (item.Name == "Sex")
                        {
                            patientSex = item.Value;
                        }
                        else
                        {
                            toRec.ExtraItems.Add(item);
                        }
                    }

                    // PatientSex is overwritten with null when extra items exist but none is named
                    // 'Sex'; with no extra items it is left as it was.
                    toRec.PatientSex = patientSex;
                }

                {
                    //new list of comments
                    if (fromRec.TestAnnotations != null && fromRec.TestAnnotations.Count > 0)
                    {
                        if (toRec.TestAnnotations == null)
                        {
                            toRec.TestAnnotations = new List<TestAnnotationDO>();
                        }

                        // The commentator name is built from the resolved operator: 'First Last',
                        // ' Last' when only the last name exists, and empty when no operator was
                        // resolved.
                        string operatorName = "";
                        if (thisOperator != null)
                        {
                            if (thisOperator.FirstName != null)
                            {
                                operatorName = thisOperator.FirstName;
                            }
                            if (thisOperator.LastName != null)
                            {
                                operatorName += " " + thisOperator.LastName;
                            }
                        }

                        foreach (TestAnnotationDO fromComment in fromRec.TestAnnotations)
                        {
                            // Annotations are cloned and every clone is attributed to the
                            // operator, replacing any commentator name the device sent.
                            TestAnnotationDO toComment = CloneTestAnnotationDO(fromComment);

                            toComment.CommentatorName = operatorName;

                            toRec.TestAnnotations.Add(toComment);
                        }
                    }

                    toRec.Comment = fromRec.Comment;

                    toRec.SampleID = fromRec.SampleID;
                    toRec.PatientIDVerified = fromRec.PatientIDVerified;
                    toRec.ReagentScanned = fromRec.ReagentScanned;
                    toRec.ReagentValidated = fromRec.ReagentValidated;
                    toRec.TestSubjectIDScanned = fromRec.TestSubjectIDScanned;
                    toRec.MeterTempInRange = fromRec.MeterTempInRange;
                    toRec.StripTempInRange = fromRec.StripTempInRange;
                }
            }
        }

        /// <summary>
        /// Raises the named alert flag on a record that has not failed; a null or failed record is
        /// left untouched. If a flag with that name already exists it is reopened, with
        /// acknowledged and corrected reset to false, instead of duplicated, and HasAlert is set
        /// only when a new flag is added.
        /// </summary>
        protected void _AddTestRecordFlag(TestRecordDO newRec, string flagName)
        {
            bool alert = true;
            if (newRec != null && (newRec.Failed == null || newRec.Failed == false))
            {
                if (newRec.TestRecordFlags == null)
                {
                    newRec.TestRecordFlags = new List<TestRecordFlagDO>();
                }
                else if (newRec.TestRecordFlags.Count > 0)
                {
                    // Existing flags are matched through their Flag object's name, so each flag
                    // needs its Flag loaded.
                    var alertFlag = newRec.TestRecordFlags.Where(c => c.Flag.Name == flagName).FirstOrDefault();
                    if (alertFlag != null)
                    {
                        alertFlag.Acknowledged = false;
                        alertFlag.Corrected = false;
                        alert = false;
                    }
                }

                if (alert)
                {
                    // The key comes from the cached flag ID; for an unknown name the ID is 0 and
                    // the new flag is added without a FlagPKID.
                    int intFlagID = AppCacheMgr.GetInstance().GetFlagIntIDByName(flagName);
                    TestRecordFlagDO alertFlag = new TestRecordFlagDO();
                    alertFlag.Acknowledged = false;
                    alertFlag.Corrected = false;
                    if (intFlagID != 0)
                    {
                        alertFlag.FlagPKID = intFlagID;
                    }

                    newRec.TestRecordFlags.Add(alertFlag);

                    newRec.HasAlert = true;
                }
            }
        }

        //if out of critical range, flag the record
        protected bool _AddTestRecordOutOfRangeFlagPerTestItems(TestRecordDO rec, string flagTypeName, string flagName)
        {
            // Adds a single alert flag named flagName when at least one test item is out of range
            // and returns true; a null or failed record returns false. Which items count depends
            // on _FlagOutOfCriticalRange: items with critical interpretations, or items carrying
            // any flag whose type is named flagTypeName. A record with five such items still gets
            // one flag.
            bool alert = false;
            if (rec != null && (rec.Failed == null || rec.Failed == false))
            {
                IEnumerable<TestItemDO> itemList = null;
                if (_FlagOutOfCriticalRange())
                {
                    // Critical interpretations are 'LL', 'HH' and the markers '<' and '>'.
                    itemList = rec.TestItems.Where(c => c.Interpretation == "LL" || c.Interpretation == "HH" || c.Interpretation == "<" || c.Interpretation == ">");
                }
                else
                {
                    // This branch reads the type name through each item flag's Flag and FlagType,
                    // so both must be loaded.
                    itemList = rec.TestItems.Select(item => new
                    {
                        item = item,
                        isOFR = item.TestItemFlags != null && item.TestItemFlags.Any(c => (c.Flag.FlagType).Name == flagTypeName)
                    }).Where(c => c.isOFR).Select(c => c.item);
                }

                if (itemList != null && itemList.Count() > 0)
                {
                    var alertFlag = new TestRecordFlagDO();

                    // The flag definition is read from the database by name; when none matches,
                    // the flag is still added with a null Flag.
                    alertFlag.Flag =
                        DataAccess.LoadQuery<FlagDO>()
                        .Where(c => c.Name == flagName)
                        .FirstOrDefault();
                    alertFlag.Acknowledged = false;
                    alertFlag.Corrected = false;

                    if (rec.TestRecordFlags == null)
                    {
                        rec.TestRecordFlags = new List<TestRecordFlagDO>();
                    }

                    rec.TestRecordFlags.Add(alertFlag);
                    alert = true;
                }
            }
            return alert;
        }

        //if out of critical range, flag the record
        protected bool _FlagTestRecordOutOfRangePerTestItems(TestRecordDO rec)
        {
            // Checks interpretations directly and may add up to two flags: 'OutOfCriticalRange'
            // for any LL, HH, '<' or '>' item and 'OutOfNormalRange' for any L or H item. E.g.
            // items interpreted 'HH' and 'L' add both. A flag is added only when its definition
            // exists in the database, and the result is true if either was added.
            bool alert = false;
            if (rec != null && (rec.Failed == null || rec.Failed == false))
            {
                var resultCriticalTestItemList = rec.TestItems.Where(c => c.Interpretation == "LL" || c.Interpretation == "HH" || c.Interpretation == "<" || c.Interpretation == ">");
                var resultAbnormalTestItemList = rec.TestItems.Where(c => c.Interpretation == "L" || c.Interpretation == "H");
                if (resultCriticalTestItemList != null && resultCriticalTestItemList.Count() > 0)
                {
                    var alertFlag = new TestRecordFlagDO();
                    alertFlag.Acknowledged = false;
                    alertFlag.Corrected = false;
                    alertFlag.Flag =
                        DataAccess.LoadQuery<FlagDO>()
                        .Where(c => c.Name == "OutOfCriticalRange")
                        .FirstOrDefault();

                    if (alertFlag.Flag != null)
                    {
                        if (rec.TestRecordFlags == null)
                        {
                            rec.TestRecordFlags = new List<TestRecordFlagDO>();
                        }
                        rec.TestRecordFlags.Add(alertFlag);

                        alert = true;
                    }
                }
                if (resultAbnormalTestItemList != null && resultAbnormalTestItemList.Count() > 0)
                {
                    var alertFlag = new TestRecordFlagDO();
                    alertFlag.Acknowledged = false;
                    alertFlag.Corrected = false;
                    alertFlag.Flag =
                        DataAccess.LoadQuery<FlagDO>()
                        .Where(c => c.Name == "OutOfNormalRange")
                        .FirstOrDefault();

                    if (alertFlag.Flag != null)
                    {
                        if (rec.TestRecordFlags == null)
                        {
                            rec.TestRecordFlags = new List<TestRecordFlagDO>();
                        }
                        rec.TestRecordFlags.Add(alertFlag);

                        alert = true;
                    }
                }
            }

            return alert;
        }

        //business rule
        //the customer/user would like to be able to configure how the system flags test results in the audit trail
        public bool _FlagOutOfCriticalRange()
        {
            // Returns false only when the cached setting 'OutOfRangeAlertConfiguration' reads
            // exactly 'OutOfNormalRange'; any other value keeps the default true. The value is
            // turned into text with ToString, so the setting must be present.
            bool retV = true;//by default, flag ABR
            var value = AppCacheMgr.GetInstance().GetSysConfigItemValue("OutOfRangeAlertConfiguration");
            var strValue = value.ToString();
            if (strValue == "OutOfNormalRange")
            {
                retV = false;
            }
            return retV;
        }

        /// <summary>
        /// Finds the stored record that a received record repeats, matching on device serial ID and
        /// record key; returns null when the received record names no device.
        /// </summary>
        protected TestRecordDO _FindTestRecordFromDevice(TestRecordDO newRec)
        {
            if (newRec.Device != null)
            {
                // the stored device is the one of the sent device's serial number (as the device
                // evaluators find it): a translator's device is not stored and has no ID
                return
                    DataAccess.LoadQuery<TestRecordDO>()
                    .Where(c => c.Device != null && c.Device.SerialID == newRec.Device.SerialID
                            && c.RecordKey == newRec.RecordKey)
                    .FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Counts all test records and those holding at least one record flag, acknowledged or not.
        /// </summary>
        [OperationContract]
        public DataStatisticsDO GetStatistics()
        {
            DataStatisticsDO dsDO = new DataStatisticsDO();

            var testRecordList = LoadQuery<TestRecordDO>();
            dsDO.TotalCount = testRecordList.Count();
            dsDO.AlertedCount = testRecordList.Where(c => c.TestRecordFlags.Count > 0).Count();

            return dsDO;
        }

        /// <summary>
        /// Appends a user review comment, marked as not from the device and stamped with the
        /// current local time, and saves the record; an unknown ID does nothing.
        /// </summary>
        [OperationContract]
        public void AddReviewComment(int recordID, string comment, string userName)
        {
            TestRecordDO testRecord = LoadByPKID(recordID);
            if (testRecord != null)
            {
                TestAnnotationDO annotation = new TestAnnotationDO()
                {
                    FromDevice = false,
                    Description = comment,
                    CommentatorName = userName,
                    CreateTime = DateTime.Now
                };

                testRecord.TestAnnotations.Add(annotation);
                Update(testRecord);
            }
        }

        /// <summary>
        /// Acknowledges every open alert flag on a record and saves it; IDs of zero or less and
        /// unknown records are ignored. One audit entry per open flag is built before any flag
        /// changes, because the history builder reads the last flag's acknowledged state as the old
        /// value.
        /// </summary>
        [OperationContract]
        public void AcknowledgeAlerts(int recordID, string updaterLoginName = "")
        {
            if (recordID > 0)
            {
                TestRecordDO newRec = new TestRecordDO();
                newRec.ID = recordID;

                TestRecordDO testRecord = (TestRecordDO)Find(newRec);
                if (testRecord != null && testRecord.TestRecordFlags != null)
                {
                    DateTime now = DateTime.Now;

                    // The open flags are materialized once, before any of them is acknowledged.
                    var nonAckedList = testRecord.TestRecordFlags.Where(c => (c.Acknowledged == null) || (c.Acknowledged == false)).ToList();
                    foreach (var item in nonAckedList)
                    {
                        AuditTrailDO auditTrail = TestRecordUpdateHistory(testRecord, "Alert", "Acknowledged", item, updaterLoginName, now);
                        if (auditTrail != null)
                        {
                            // Each audit entry is saved on its own, right away, under the
                            // test-editing function type.
                            new AuditTrailMgr().SaveAuditTrail(auditTrail, AuditTrailFunctionType.TestEditing);
                        }
                    }

                    _TestRecordAckAllFlags(testRecord);

                    // The acknowledged flags are saved through Update only after all audit entries
                    // are written.
                    Update(testRecord);
                } 
            }
        }

        /// <summary>
        /// Replaces a record's patient ID and appends an annotation in a separate data context that
        /// is saved and disposed here; a null newPatientID keeps the stored patient ID.
        /// </summary>
        [OperationContract]
        public void UpdateTestRecord(int recordID, string userLoginName, string newPatientID, string Comments)
        {
            using (DataAccessor dataAccess = new DataAccessor())
            {
                // The record must exist, as it is used without a null check.
                var record = dataAccess.LoadQuery<TestRecordDO>()
                        .Where(c => c.ID == recordID)
                        .FirstOrDefault();

                string oldPatientID = record.PatientID;

                if (newPatientID != null)
                    record.PatientID = newPatientID;

                // A blank comment or the placeholder text is replaced by a generated one: e.g.
                // patient ID 'P1' changed to 'P2' gives 'Action: PatientID corrected to new P2',
                // while an unchanged or null ID gives the acknowledge message.
                if (Comments == "Add Comment Here" || Comments == "")
                {
                    if (oldPatientID != newPatientID && newPatientID!=null)
                    {
                        Comments = "Action: PatientID corrected to new " + newPatientID;
                    }
                    else
                    {
                        Comments = "Action: acknowledged the alert";
                    }
                }

                TestAnnotationDO annotation = new TestAnnotationDO();
                annotation.CommentatorName = userLoginName;
                annotation.ID = recordID;
                annotation.Description = Comments;
                annotation.CreateTime = DateTime.Now;

                record.TestAnnotations.Add(annotation);

                dataAccess.SaveChanges(record);
            }
        }

        /// <summary>
        /// Marks every open flag on the record acknowledged, running the history builder for each
        /// open flag first with the same user and time; a record without a flag list is left as is.
        /// </summary>
        private void _AcknowledgeAlerts(TestRecordDO record, string updaterLoginName, DateTime updateTime)
        {
            if (record.TestRecordFlags != null)
            {
                var nonAckedList = record.TestRecordFlags.Where(c => (c.Acknowledged == null) || (c.Acknowledged == false)).ToList();
                foreach (var item in nonAckedList)
                {
                    TestRecordUpdateHistory(record, "Alert", "Acknowledged", item, updaterLoginName, updateTime);
                }

                _TestRecordAckAllFlags(record);
            }
        }

        /// <summary>
        /// reviewed test record count
        /// </summary>
        /// <param name="location">location criteria</param>
        /// <returns>total count</returns>
        [OperationContract]
        public long TestRecordReviewedCount(LocationDO location = null)
        {
            // Counts reviewed records across all locations when location is null, else only those
            // whose location ID matches; the count is returned widened to long.
            int totalCount = 0;

            // Criteria has been branched for Optmization
            if (location == null)
            {
                totalCount = LoadQuery<TestRecordDO>()
                    .Where(c => c.Reviewed == true)
                    .Count();
            }
            else
            {
                totalCount = LoadQuery<TestRecordDO>()
                    .Where(c => c.Location.ID == location.ID && c.Reviewed == true)
                   .Count();
            }

            return totalCount;
        }

        /// <summary>
        /// Returns every record whose cartridge lot number equals the given lot's number; lot must
        /// not be null.
        /// </summary>
        [OperationContract]
        public List<TestRecordDO> FindTestRecordsByCartridgeLot(CartridgeLotDO lot)
        {
           var testLotRecords = LoadQuery<TestRecordDO>()
                .Where(c => c.CartridgeLot.LotNum == lot.LotNum);
            return testLotRecords.ToList();
        }

        /// <summary>
        /// Collects the parent record of each test item whose analyte name matches exactly, then
        /// Distinct removes repeats as judged by the record type's equality.
        /// </summary>
        [OperationContract]
        public List<TestRecordDO> FindTestRecordsByAnalyteName(string analyteName)
        {
            var testRecordItems = LoadQuery<TestItemDO>()
               .Where(c => c.Analyte.Name == analyteName);
            var testLotRecords = new List<TestRecordDO>();
            foreach (var testItem in testRecordItems)
            {
                testLotRecords.Add(testItem.TestRecord);
            }
            return testLotRecords.Distinct().ToList();
        }

        /// <summary>
        /// Sets the record's operator to the stored operator with the given code and recomputes
        /// certification; returns 0 in every case. When no stored operator matches, Operator
        /// becomes null and the audit text gets ' (invalid)' appended.
        /// </summary>
        [OperationContract]
        private int _UpdateOperatorField(TestRecordDO record, string operatorCode, string updater = null, DateTime? updateTime = null, bool log = false)
        {
            OperatorDO oper =
                DataAccess.LoadQuery<OperatorDO>()
                .Where(c => c.Code != null && c.Code.Equals(operatorCode))
                .FirstOrDefault();

            if (oper != null)
            {
                record.InvalidOperator = false;
                // A resolved operator clears the invalid-operator state and marks any open
                // invalid-operator flag acknowledged and corrected.
                _TestRecordClearFlag(record, "INVALID_OPERATORID");

                // Certification starts false and is set only by the expiry check below, so a
                // missing device model, certification or date leaves the operator uncertified.
                record.OperatorCertified = false; //default to false

                string productName = null;
                CertificationDO deviceCertification = null;
                if (record.Device != null && record.Device.DeviceModel != null)
                {
                    productName = record.Device.DeviceModel.Name;
                }

                if (productName != null)
                {
                    // The certification is matched by its Name against the device model name, and
                    // the first match is used.
                    deviceCertification = oper.Certifications.Where(c => c.Name == record.Device.DeviceModel.Name).FirstOrDefault();
                }

                if (deviceCertification != null)
                {
                    // The measurement must end strictly before expiry; e.g. an end exactly at the
                    // expiration instant is not certified. Both sides are compared by their
                    // DateTime parts, which drop any offset.
                    if (deviceCertification.ExpirationDate != null && record.MeasureEndTime != null &&
                        DateTime.Compare(record.MeasureEndTime.Value.DateTime, deviceCertification.ExpirationDate.Value.DateTime) < 0)
                    {
                        record.OperatorCertified = true;
                    }
                }

                // Only a certified result clears the expired-certificate flag; an uncertified one
                // leaves any such flag as it was and adds none here.
                if (record.OperatorCertified == true)
                {
                    _TestRecordClearFlag(record, "OPERATOR_CERT_EXPIRED");
                }
            }

            string newValue = operatorCode;

            if (log)
            {
                // The audit entry is built before record.Operator is replaced, so its old value is
                // still the previous operator's code.
                AuditTrailDO auditTrail = TestRecordUpdateHistory(record, "OperatorID", newValue, oper, updater, updateTime);

                if (auditTrail != null)
                {
                    AuditTrails.Add(auditTrail);
                }
            }

            // Operator is assigned even when no stored operator matched, which sets it to null.
            record.Operator = oper;

            return 0;
        }

        /// <summary>
        /// Resolves the location and sets it on the record, null when nothing matches; returns 0 in
        /// every case. Logging happens before the assignment, so the audit entry's old value is the
        /// previous location's name.
        /// </summary>
        [OperationContract]
        private int _UpdateLocationField(TestRecordDO record, LocationDO location, string updater = null, DateTime? updateTime = null, bool log = false)
        {
            LocationDO loc = null;
            // A positive ID wins: a location sent with ID 5 and any name is resolved by ID 5
            // alone, and its name is used only in the audit text; an ID of zero or less falls back
            // to an exact name match.
            if (location.ID > 0)
            {
                loc = DataAccess.LoadQuery<LocationDO>()
                .Where(c => c.ID == location.ID)
                .FirstOrDefault();
            }
            else
            {
                loc = DataAccess.LoadQuery<LocationDO>()
               .Where(c => c.Name.Equals(location.Name))
               .FirstOrDefault();
            }
            if (log)
            {
                AuditTrailDO auditTrail = TestRecordUpdateHistory(record, "Location", location.Name, loc, updater, updateTime);

                if (auditTrail != null)
                {
                    AuditTrails.Add(auditTrail);
                }
            }

            record.Location = loc;

            return 0;
        }

        /// <summary>
        /// A null lot leaves the record's cartridge lot unchanged; otherwise this delegates to the
        /// lot-number overload. Returns 0 in every case.
        /// </summary>
        [OperationContract]
        private int _UpdateCartridgeLotField(TestRecordDO record, CartridgeLotDO cartridgeLot)
        {
            if (cartridgeLot != null)
            {
                return _UpdateCartridgeLotField(record, cartridgeLot.LotNum);
            }

            return 0;
        }

        /// <summary>
        /// Looks the lot up by number and assigns it, null when no stored lot matches; a null or
        /// empty number leaves the current lot in place. Returns 0 in every case.
        /// </summary>
        [OperationContract]
        private int _UpdateCartridgeLotField(TestRecordDO record, string cartrdgeLotNum)
        {
            if (!string.IsNullOrEmpty(cartrdgeLotNum))
            {
                record.CartridgeLot =
                    DataAccess.LoadQuery<CartridgeLotDO>()
                    .Where(c => c.LotNum == cartrdgeLotNum)
                    .FirstOrDefault();
            }

            return 0;
        }

        /// <summary>
        /// Marks every unacknowledged flag acknowledged and returns the localized descriptions of
        /// those flags joined by a connecting-phrase label. E.g. open flags described A and B give
        /// label(A) + connector + label(B); flags without a description are acknowledged but add no
        /// text, and a record without flags returns an empty string.
        /// </summary>
        [OperationContract]
        protected string _TestRecordAckAllFlags(TestRecordDO record)
        {
            string alertMsgList = "";
            if (record != null && record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
            {
                foreach (var flag in record.TestRecordFlags)
                {
                    if (flag.Acknowledged == null || flag.Acknowledged == false)
                    {
                        if (flag.Flag != null && !string.IsNullOrEmpty(flag.Flag.Description))
                        {
                            if (!string.IsNullOrEmpty(alertMsgList))
                            {
                                alertMsgList += LabelMgr.GetParameterizedLabel("Msg_PhraseConnection_2", string.Empty, string.Empty);
                            }

                            alertMsgList += LabelMgr.GetRuntimeLabel(flag.Flag.Description);
                        }
                        flag.Acknowledged = true;
                    }
                }
            }
            return alertMsgList;
        }

        /// <summary>
        /// Builds, without saving, an audit entry reading 'Updated &lt;field&gt; from &lt;old&gt;
        /// to &lt;new&gt;'; returns null when no updater name is given. The old value is read from
        /// the record's current state, so callers must call this before changing that field; e.g.
        /// location 'Ward A' to 'Ward B' gives 'Updated Location from Ward A to Ward B'.
        /// </summary>
        protected AuditTrailDO TestRecordUpdateHistory(TestRecordDO record, string fieldName, string newValue, BaseDO baseDO, string updaterLoginName, DateTime? updateTime)
        {
            AuditTrailDO at = null;

            if (updaterLoginName == null)
            {
                return at;
            }

            // Field names outside the switch keep the literal text 'null' as the old value.
            var oldValue = "null";

            switch (fieldName)
            {
                case "PatientID":
                    oldValue = record.PatientID;
                    // A patient ID without a linked patient object gets ' (invalid)' appended to
                    // the old value.
                    if (record.Patient == null)
                    {
                        oldValue += " (invalid)";
                    }
                    break;
                case "AccessionNum":
                    if (record.Order != null && record.Order.AccessionNum != null) oldValue = record.Order.AccessionNum;
                    break;
                case "OperatorID":
                    if (record.Operator != null) oldValue = record.Operator.Code;
                    break;
                case "Location":
                    if (record.Location != null) oldValue = record.Location.Name;
                    break;
                case "Comment":
                    if (record.TestAnnotations.Count > 0)
                    {
                        // The old value is the description of the latest device comment.
                        var comment = record.TestAnnotations.Where(c => c.FromDevice == true).Last();
                        if (comment != null)
                        {
                            oldValue = comment.Description;
                        }
                    }

                    break;
                case "Alert":
                    if (record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
                    {
                        // The old alert state comes from the last flag in the list: 'Acknowledged'
                        // when true, empty when false, and the default 'null' text when unset.
                        var flag = record.TestRecordFlags.Last();

                        if (flag != null)
                        {
                            if (flag.Acknowledged.HasValue)
                            {
                                if (flag.Acknowledged.Value)
                                {
                                    oldValue = "Acknowledged";
                                }
                                else
                                {
                                    oldValue = "";
                                }
                            }
                        }
                    }

                    break;
                case "Excluded":
                    oldValue = "No";
                    if (record.Excluded != null)
                    {
                        if (record.Excluded.Value)
                        {
                            oldValue = "Yes";
                        }
                        else
                        {
                            oldValue = "No";
                        }
                    }
                    break;
            }

            // A missing resolved object marks the new value invalid, e.g. an unknown operator code
            // 'X9' is logged as 'X9 (invalid)'; Excluded is exempt because it is always logged
            // without an object.
            if (fieldName != "Excluded"&&baseDO==null)
            {
                newValue += " (invalid)";
            }

            // CreateTime falls back to the current local time when no update time is passed.
            at = new AuditTrailDO
                {
                    FunctionType = AuditTrailFunctionType.TestEditing.ToString(),
                    ObjectName = AuditTrailFunctionType.TestEditing.ToString(),
                    ObjectID = record.ID.ToString(),
                    CreateTime = updateTime ?? DateTime.Now,
                    UserID = updaterLoginName,
                    Detail = "Updated " + fieldName + " from " + oldValue + " to " + newValue
                };

            return at;
        }

        public bool IsTestRecordFlagged(TestRecordDO record, string flagName)
        {
            // Public entry point that returns the same result as _IsTestRecordFlagged.
            return _IsTestRecordFlagged(record, flagName);
        }

        protected bool _IsTestRecordFlagged(TestRecordDO record, string flagName)
        {
            // True when the record holds at least one flag with the given name that is not yet
            // acknowledged; acknowledged flags and flags without a loaded Flag are ignored, and a
            // null record or flag list gives false.
            bool retV = false;

            if (record != null && record.TestRecordFlags != null && record.TestRecordFlags.Count > 0)
            {
                var results = record.TestRecordFlags.Where(recFlag =>
                {
                    return (recFlag.Flag != null &&
                        recFlag.Flag.Name == flagName &&
                        (recFlag.Acknowledged == null || recFlag.Acknowledged == false));
                });
                if (results != null && results.Count() > 0)
                    retV = true;
            }

            return retV;
        }

        protected void _TestRecordClearFlag(TestRecordDO record, string flagName)
        {
            // Marks every not-yet-corrected flag with the given name as both acknowledged and
            // corrected; already corrected flags are left alone, and a missing record or flag list
            // does nothing.
            if (record != null && record.TestRecordFlags != null)
            {
                var results = record.TestRecordFlags.Where(recFlag =>
                {
                    return (recFlag.Flag != null &&
                        recFlag.Flag.Name == flagName &&
                            (recFlag.Corrected == null || recFlag.Corrected == false));
                });
                if (results.Count() > 0)
                {
                    foreach (TestRecordFlagDO flag in results)
                    {
                        flag.Acknowledged = true;
                        flag.Corrected = true;
                    }
                }
            }
        }

        protected void _TestRecordClearFlagType(TestRecordDO record, string flagTypeName)
        {
            // Works like _TestRecordClearFlag but selects flags by the name of their flag type, so
            // every flag with a Flag needs its FlagType loaded.
            if (record != null && record.TestRecordFlags != null)
            {
                var results = record.TestRecordFlags.Where(recFlag =>
                {
                    return (recFlag.Flag != null &&
                        recFlag.Flag.FlagType.Name == flagTypeName &&
                            (recFlag.Corrected == null || recFlag.Corrected == false));
                });
                if (results.Count() > 0)
                {
                    foreach (TestRecordFlagDO flag in results)
                    {
                        flag.Acknowledged = true;
                        flag.Corrected = true;
                    }
                }
            }
        }

        [OperationContract]
        public TestRecordDO LoadByPKID(int recordPKID)
        {
            // Loads a record by key and returns null for an unknown key.
            var testRecord = LoadQuery<TestRecordDO>()
               .Where(c => c.ID == recordPKID)
               .FirstOrDefault();

            if (testRecord != null)
            {
                // Items are ordered by analyte group order, then analyte order within a group,
                // e.g. group 1 order 3 before group 2 order 1, and the sorted list replaces the
                // loaded collection; every item needs its Analyte loaded.
                testRecord.TestItems = testRecord.TestItems.OrderBy(c => c.Analyte.AnalyteGroupOrder).ThenBy(c => c.Analyte.AnalyteOrder).ToList();
            }

            return testRecord;
        }

        [OperationContract]
        public List<PatientTestRecordIDDDO> TestRecordsAlerted(int locationPKID, DateTime? startDate, DateTime? endDate, string alertName, string loginName)
        {
            // Searches report rows for records at one location carrying the named alert,
            // optionally within a test date range, newest test first. Each filter is added as its
            // own single-item list.
            List<PatientTestRecordIDDDO> list = new List<PatientTestRecordIDDDO>();
            DataRequest<PatientTestRecordIDDDO> dataReq = new DataRequest<PatientTestRecordIDDDO>();
            DataAccessor da = new DataAccessor();
            PatientTestRecordFilterDef filterDef = new PatientTestRecordFilterDef();
            FilterDO locationFilter = filterDef.LocationPKID;
            locationFilter.ItemValues = locationPKID.ToString();
            dataReq.FilterList.Add(new List<BaseDO>() { locationFilter });

            //date range
            if (startDate != null && endDate != null)
            {
                // The date filter is added only when both ends are given; a single bound is
                // ignored.
                DateRangeFilterDO dateFilter = filterDef.TestDateRange;
                dateFilter.StartDate = DateUtilities.ConvertToDateTime(startDate);
                dateFilter.EndDate = DateUtilities.ConvertToDateTime(endDate);
                dataReq.FilterList.Add(new List<BaseDO>() { dateFilter });
            }

            //alert
            if (alertName == FlagDef.OUTOFRANGE)
            {
                // For the out-of-range alert the filter matches either that flag or the
                // critical-range flag, with the two IDs joined by '~', e.g. 4 and 5 give '4~5'.
                string firstFilterItem = AppCacheMgr.GetInstance().GetFlagIDByName(alertName).ToString();

                int secondFilterItem = AppCacheMgr.GetInstance().GetFlagIntIDByName(FlagDef.OUTOFCRITICALRANGE);
                FilterDO alertFilter = filterDef.Alert;
                alertFilter.ItemValues = firstFilterItem + "~" + secondFilterItem;
                dataReq.FilterList.Add(new List<BaseDO>() { alertFilter });
            }
            else
            {
                string filterItem = AppCacheMgr.GetInstance().GetFlagIDByName(alertName).ToString();
                FilterDO alertFilter = filterDef.Alert;
                alertFilter.ItemValues = filterItem;
                dataReq.FilterList.Add(new List<BaseDO>() { alertFilter });
            }

            dataReq.LoginName = loginName; //for alert
            dataReq.IsReport = true; //not hidden data
            list = da.Search<PatientTestRecordIDDDO>(dataReq).OrderByDescending(c => c.TestTime).ToList() as List<PatientTestRecordIDDDO>;

            return list;
        }

        #region Record Copy Related

        /// <summary>
        /// Copies a test item by reflection, pairing properties by position in the two property
        /// arrays, which line up when source is exactly a TestItemDO. Properties whose type derives
        /// directly from BaseDO are set to null; others with a setter are copied as is.
        /// </summary>
        public TestItemDO CloneTestItemDO(TestItemDO source)
        {
            TestItemDO destination = new TestItemDO();

            var sourceProps = source.GetType().GetProperties();
            var destProps = destination.GetType().GetProperties();

            for (int i = 0; i < destProps.Length; i++)
            {
                var to = destProps[i];
                var from = sourceProps[i];
                var methodSetter = to.GetAccessors();
                // BaseType is the direct base only, so a type two levels below BaseDO is copied
                // rather than cleared.
                if (to.PropertyType.BaseType == typeof(BaseDO))
                {
                    //don't copy base do type properties.
                    foreach (var setter in methodSetter)
                    {
                        // Accessor names start with 'get_' or 'set_', so the first four characters
                        // tell them apart and read-only properties are skipped.
                        if (setter.Name.Substring(0, 4) == "set_")
                        {
                            to.SetValue(destination, null, null);
                        }
                    }
                }
                else
                {
                    foreach (var setter in methodSetter)
                    {
                        if (setter.Name.Substring(0, 4) == "set_")
                        {
                            var value = from.GetValue(source, null);
                            to.SetValue(destination, value, null);
                        }
                    }
                }
            }

            // List-typed properties were copied as references to the source's lists, so these four
            // are replaced with empty lists and the clone starts with no flags, notes, images or
            // replicas.
            destination.TestItemFlags = new List<TestItemFlagDO>();
            destination.TestItemNotes = new List<TestItemNoteDO>();
            destination.TestItemImages = new List<TestItemImageDO>();
            destination.TestItemReplicas = new List<TestItemReplicaDO>();

            return destination;
        }

        /// <summary>
        /// Uses the same positional reflection copy as CloneTestItemDO, but no collections are
        /// reset afterwards, so any list-typed property of the clone refers to the source's list.
        /// </summary>
        public TestAnnotationDO CloneTestAnnotationDO(TestAnnotationDO source)
        {
            TestAnnotationDO destination = new TestAnnotationDO();

            var sourceProps = source.GetType().GetProperties();
            var destProps = destination.GetType().GetProperties();

            for (int i = 0; i < destProps.Length; i++)
            {
                var to = destProps[i];
                var from = sourceProps[i];
                var methodSetter = to.GetAccessors();
                if (to.PropertyType.BaseType == typeof(BaseDO))
                {
                    //don't copy base do type properties.
                    foreach (var setter in methodSetter)
                    {
                        if (setter.Name.Substring(0, 4) == "set_")
                        {
                            to.SetValue(destination, null, null);
                        }
                    }
                }
                else
                {
                    foreach (var setter in methodSetter)
                    {
                        if (setter.Name.Substring(0, 4) == "set_")
                        {
                            var value = from.GetValue(source, null);
                            to.SetValue(destination, value, null);
                        }
                    }
                }
            }

            return destination;
        }

        public string GetDeviceModelName(long DeviceModelPKID)
        {
            // Looks up a device model by key in its own data context and returns its name, or null
            // when none matches.
            using (var dataAccess = new DataAccessor())
            {
                var deviceModel = dataAccess.LoadQuery<DeviceModelDO>()
                    .Where(c => c.ID == DeviceModelPKID)
                    .FirstOrDefault();
                if (deviceModel != null)
                {
                    return deviceModel.Name;
                }
            }

            return null;
        }

        #endregion

        #region Patient Check

        /// <summary>
        /// check the patient pattern
        /// </summary>
        /// <param name="pid">patient id</param>
        /// <returns>return true if the pid is in the format, false if not</returns>
        public bool IsPatientIDValidFormat(string pid)
        {
            // A null or empty ID is invalid. Otherwise its length must lie within the configured
            // minimum and maximum, inclusive, and it must not contain the configured invalid
            // pattern as a plain substring. E.g. with limits 4 and 10, 'AB12' passes and 'AB1'
            // fails, and with pattern '-', 'AB-12' fails.
            bool isValid = false;
            if (!string.IsNullOrEmpty(pid))
            {
                isValid = true;
                int min = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("PatientIDMinLength");   //confirm have a value
                int max = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("PatientIDMaxLength");

                if (pid.Length < min || pid.Length > max)
                {
                    isValid = false;
                }
                else
                {
                    string invalidPattern = AppCacheMgr.GetInstance().GetSysConfigItemStringValue("InvalidPatientIDPattern");
                    if (!string.IsNullOrEmpty(invalidPattern))
                    {
                        isValid = !pid.Contains(invalidPattern);
                    }
                }
            }
            return isValid;
        }

        public PatientADTDO SearchPatientADT(string lastName, string patientID)
        {
            // Finds a PatientADTDO row by patient ID whose last name matches on its first 15
            // characters; the given name is cut to 15 characters first, so it must not be null.
            PatientADTDO foundADTPatient = null;

            //Using DataAccessor instead of DataAccessProvider to do manual concurrency checking due to 
            //specs requirement that two different users (from different clients) should not get
            //the same test results record in the review screen.
            //
            //This is done by setting MergeOption.OverwriteChanges when using DataAccessor
            //DataAccess inherits from DataAccess Provider
            //this is the cleanest way of getting what we need w/o having code to hide underlying structure of
            //the data access provider
            lastName = (lastName.Length > 15 ? lastName.Substring(0, 15) : lastName);

            using (var dataAccess = new DataAccessor())
            {
                foundADTPatient = dataAccess.LoadQuery<PatientADTDO>()
                    .Where(c => c.LastName.Substring(0, 15) == lastName && c.PatientID == patientID)
                    .FirstOrDefault();
            }

            return foundADTPatient;
        }

        //Transfer DDO to DTO
        public List<BaseDO> ConvertAnalyteResult2DTO(List<AnalyteResultDDO> ddoList, ref Dictionary<long, AnalyteResultItems> TestRecordID2Detail)
        {
            // Converts analyte result rows into report DTOs, one per row, in input order.
            // temperatureLookup lives for this call only, so each record's patient temperature is
            // fetched at most once when found. TestRecordID2Detail must hold an entry for every
            // row of the two device models the fill helpers handle, since they index it directly.
            Dictionary<long, string> temperatureLookup = new Dictionary<long, string>();
            List<BaseDO> dtoList = new List<BaseDO>();
            foreach (var ddo in ddoList)
            {
                AnalyteResultReportDTO dto = new AnalyteResultReportDTO();

                dto.SerialID = ddo.SerialID;
                dto.DeviceType = ddo.DeviceModelDescription;
                dto.CartridgeTypeName = ddo.CartridgeTypeNameLocalizeable == true ? LabelMgr.GetRuntimeLabel(ddo.CartridgeTypeName).FormatEmptyStringWithDash() : ddo.CartridgeTypeName.FormatEmptyStringWithDash();//Requirement is don't change data.
                // Trailing carriage returns and line feeds are cut from the lot number, operator
                // ID and patient ID; null stays null.
                dto.CartridgeLotNum = ddo.CartridgeLotNum != null ? ddo.CartridgeLotNum.TrimEnd('\r','\n') : ddo.CartridgeLotNum;
                dto.TestTime = ddo.TestTime.ConvertToDateTimeString();
                dto.UploadTime = ddo.CreateTime.ConvertToDateTimeString();
                dto.TransferTime = ddo.TransferTime.ConvertToDateTimeString();
                dto.TransferStatus = LabelMgr.GetRuntimeLabel(ddo.TransferStatus);
                dto.TestTypeName = LabelMgr.GetRuntimeLabel(ddo.TestTypeLabel);
                // Statuses listed in the constant map are shown through their localized label; any
                // other status is shown as stored.
                if (TestRecordConstants.LocalizeableResultStatus.ContainsKey(ddo.Status))
                {
                    dto.Status = LabelMgr.GetRuntimeLabel(TestRecordConstants.LocalizeableResultStatus[ddo.Status]);
                }
                else
                {
                    dto.Status = ddo.Status;
                }

                // The lookup is passed along so temperatures found for one row are reused by later
                // rows of the same record.
                dto.AnalyteName = GetAnalyteName(ddo, ref temperatureLookup); //Add notes
                dto.AnalyteValue = ddo.AnalyteValue.LocalizeDecimalPoint();
                dto.UnitLabel = ddo.UnitLabel.LocalizeDecimalPoint();

                // Each bound is trimmed and shown as '-' when blank, so neither may be null. E.g.
                // '3.5' and '5.1' give '3.5 — 5.1' plus a tab after decimal-point localization,
                // one blank bound gives '- — 5.1', and two blank bounds give a single dash.
                string strRefLow = !string.IsNullOrEmpty(ddo.RefLow.Trim()) ? ddo.RefLow.Trim().LocalizeDecimalPoint() : "-";
                string strRefHigh = !string.IsNullOrEmpty(ddo.RefHigh.Trim()) ? ddo.RefHigh.Trim().LocalizeDecimalPoint() : "-";
                if (strRefLow == "-" && strRefHigh == "-")
                {
                    dto.ReferenceRange = "-\t";
                }
                else
                {
                    dto.ReferenceRange = strRefLow + " — " + strRefHigh + "\t"; //This strange TAB character is to make exel align full copy.
                }

                dto.FlagAbbr = ddo.FlagAbbr;
                dto.QCLevel = ddo.QCLevel;
                // Control lot and fluid name come from the cached QC file only for a positive key;
                // otherwise they stay unset.
                if (ddo.QCFileDefPKID > 0)
                {
                    var qcFileList = AppCacheMgr.GetInstance().GetCachedQCFile(ddo.QCFileDefPKID);
                    if (qcFileList != null)
                    {
                        dto.ControlLotNum = qcFileList.ControlLotNum;
                        dto.ControlName = qcFileList.FluidName;
                    }
                }
                FillLocationInfo(ref dto, ddo);

                dto.OperatorID = ddo.OperatorID != null ? ddo.OperatorID.TrimEnd('\r','\n') : ddo.OperatorID;
                dto.OperatorName = ddo.OperatorName;
                dto.SampleType = ddo.SampleType;
                dto.PatientID = ddo.PatientID != null ? ddo.PatientID.TrimEnd('\r', '\n') : ddo.PatientID;

                dto.PatientName = ddo.PatientName;
                // The stored sex goes through a shared formatter with '-' as its fallback display.
                dto.PatientSex = CommonLabelConstants.OutputGenderDisplay(ddo.PatientSex, "-");
                dto.PatientDOB = ddo.PatientDOB.ConvertToDateTimeString();
                dto.DeviceComments = GetDeviceComments(ddo);
                FillExtraDataItems(ref dto, ddo, ref TestRecordID2Detail);
                FillSTATNotesItems(ref dto, ddo, ref TestRecordID2Detail);
                dtoList.Add(dto);
            }

            return dtoList;
        }

        public string GetAnalyteName(AnalyteResultDDO ddo, ref Dictionary<long, string> temperatureLookup)
        {
            // Builds an analyte's display name. Names containing 'patient temp.' get it replaced
            // by the record's patient temperature, or get '(patient temp.)' removed when none is
            // found; e.g. 'pO2(patient temp.)' becomes 'pO2(37.0)' or 'pO2'. For one model, notes
            // are appended instead. Rows of any model name outside the two compared return an
            // empty string.
            string retV = string.Empty;
            if (ddo.AnalyteName.Contains("patient temp."))
            {
                if (ddo.DeviceModelName == "i-STAT300")
                {
                    //Temperature is in ExtraItem, but may not be exist when import results.
                    string temperature = temperatureLookup.ContainsKey(ddo.ID) ? temperatureLookup[ddo.ID].LocalizeDecimalPoint() : "";
                    if (!string.IsNullOrEmpty(temperature))
                    {
                        retV = ddo.AnalyteName.Replace("patient temp.", temperature);
                    }
                    else
                    {
                        // A fetched value is stored in the lookup only when non-empty, so a record
                        // without a temperature is queried again for each of its rows.
                        temperature = GetDynamicTemperature4iSTAT300(ddo.ID).LocalizeDecimalPoint();
                        if (!string.IsNullOrEmpty(temperature))
                        {
                            retV = ddo.AnalyteName.Replace("patient temp.", temperature);
                            if (!temperatureLookup.ContainsKey(ddo.ID))
                            {
                                temperatureLookup.Add(ddo.ID, temperature);
                            }
                        }
                        else
                        {
                            retV = ddo.AnalyteName.Replace("(patient temp.)", "");
                        }
                    }
                }
                else if (ddo.DeviceModelName == "i-STAT500")
                {
                    //Temperature is in TestAnnotation, but may not be exist when import results.
                    string temperature = temperatureLookup.ContainsKey(ddo.ID) ? temperatureLookup[ddo.ID].LocalizeDecimalPoint() : "";
                    if (!string.IsNullOrEmpty(temperature))
                    {
                        retV = ddo.AnalyteName.Replace("patient temp.", temperature);
                    }
                    else
                    {
                        temperature = GetDynamicTemperature4iSTAT500(ddo.ID).LocalizeDecimalPoint();
                        if (!string.IsNullOrEmpty(temperature))
                        {
                            retV = ddo.AnalyteName.Replace("patient temp.", temperature);
                            if (!temperatureLookup.ContainsKey(ddo.ID))
                            {
                                temperatureLookup.Add(ddo.ID, temperature);
                            }
                        }
                        else
                        {
                            retV = ddo.AnalyteName.Replace("(patient temp.)", "");
                        }
                    }
                }
            }
            else if (ddo.DeviceModelName == "i-STAT300")
            {
                retV = ddo.AnalyteName; //because Reportable was already set in iSTAT1 machine.
            }
            else if (ddo.DeviceModelName == "i-STAT500")
            {
                // Notes are split on ';', empty parts dropped, and rejoined with ', ' in
                // parentheses, e.g. notes 'a;;b' give 'Name (a, b)'.
                if (!string.IsNullOrEmpty(ddo.AnalyteNotes))
                {
                    string strNotes = string.Empty;
                    string[] splitChars = new string[] { ";" };
                    string[] notes = ddo.AnalyteNotes.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < notes.Length; i++)
                    {
                        if (i == 0)
                        {
                            strNotes = strNotes + notes[i];
                        }
                        else
                        {
                            strNotes = strNotes + ", " + notes[i];
                        }
                    }
                    retV = ddo.AnalyteName + " (" + strNotes + ")";
                }
                else
                {
                    retV = ddo.AnalyteName;
                }
            }

            return retV;
        }

        public string GetDynamicTemperature4iSTAT300(long id)
        {
            // Loads the record by key in its own data context and returns its patient temperature
            // as text, empty when none; the record must exist. A record without extra items
            // returns empty even when a matching annotation exists.
            string strTemperature = string.Empty;
            using (var dataAccess = new DataAccessor())
            {
                var testRecordDO = dataAccess.LoadQuery<TestRecordDO>()
                    .Where(c => c.ID == id)
                    .FirstOrDefault();
                if (testRecordDO.ExtraItems == null || testRecordDO.ExtraItems.Count == 0)
                    return strTemperature;

                var cpPtTempDO = testRecordDO.TestAnnotations.Where(c => c.Description == "CpPtTemp").FirstOrDefault();
                var ptTempDO = testRecordDO.ExtraItems.Where(c => c.Name == "PatientTemp").FirstOrDefault();
                if (cpPtTempDO == null && ptTempDO == null)
                    return strTemperature;

                // Precedence is a 'CpPtTemp' annotation value, then a 'PatientTemp' extra item
                // value, else empty; e.g. annotation '37.2' and extra item '36.8' give '37.2'.
                strTemperature = cpPtTempDO != null && cpPtTempDO.Value != null ? cpPtTempDO.Value : ptTempDO != null && ptTempDO.Value != null ? ptTempDO.Value : "";
            }
            return strTemperature;
        }

        public string GetDynamicTemperature4iSTAT500(long id)
        {
            // Returns the value of the first 'ResultNote' annotation whose code is 'PTM' in any
            // letter case, or empty when the record has no annotations or no such note; the record
            // must exist.
            string strTemperature = string.Empty;
            using (var dataAccess = new DataAccessor())
            {
                var testRecordDO = dataAccess.LoadQuery<TestRecordDO>()
                    .Where(c => c.ID == id)
                    .FirstOrDefault();
                if (testRecordDO.TestAnnotations == null || testRecordDO.TestAnnotations.Count == 0)
                    return strTemperature;

                var annotationDOList = testRecordDO.TestAnnotations.Where(c => c.Type == "ResultNote" && c.Code != null).ToList();
                if (annotationDOList == null || annotationDOList.Count == 0)
                    return strTemperature;

                var ptmCodeDO = annotationDOList.Where(c => c.Code.ToUpper() == "PTM").FirstOrDefault();
                strTemperature = ptmCodeDO != null && ptmCodeDO.Value != null ? ptmCodeDO.Value : "";
            }

            return strTemperature;
        }

        public string GetDeviceComments(AnalyteResultDDO ddo)
        {
            // Splits the comment on ';', drops empty parts and puts a space before each remaining
            // part, e.g. 'A;;B' gives ' A B' with a leading space; a null or empty comment gives
            // an empty string.
            string strComments = string.Empty;
            string[] contents = null;
            if (!string.IsNullOrEmpty(ddo.Comment))
            {
                string[] splitChars = new string[] { ";" };
                contents = ddo.Comment.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                if (contents != null)
                {
                    for (int i = 0; i < contents.Length; i++)
                    {
                        strComments = strComments + " " + contents[i];
                    }
                }
            }
            return strComments;
        }

        public void FillExtraDataItems(ref AnalyteResultReportDTO dto, AnalyteResultDDO ddo, ref Dictionary<long, AnalyteResultItems> TestRecordID2Detail)
        {
            // Copies device status values into the DTO by item name, from the record's extra items
            // for one model and from its annotations, under other names, for the other.
            // Temperature, pressure, voltage and probe delta are decimal-point localized when
            // non-empty. Other model names leave the DTO unchanged, unlisted names are ignored,
            // and a repeated name overwrites the earlier value.
            if (ddo.DeviceModelName == "i-STAT300")
            {
                AnalyteResultItems analyteItems = TestRecordID2Detail[ddo.ID];
                foreach (var extraStat1 in analyteItems.ExtraItems)
                {
                    if (extraStat1.Name == "PreferencesName")
                    {
                        dto.PreferencesName = extraStat1.Value;
                    }
                    else if (extraStat1.Name == "InstrumentTemp")
                    {
                        dto.Temperature = !string.IsNullOrEmpty(extraStat1.Value) ? extraStat1.Value.LocalizeDecimalPoint() : extraStat1.Value;
                    }
                    else if (extraStat1.Name == "Pressure")
                    {
                        dto.Pressure = !string.IsNullOrEmpty(extraStat1.Value) ? extraStat1.Value.LocalizeDecimalPoint() : extraStat1.Value;
                    }
                    else if (extraStat1.Name == "Software")
                    {
                        dto.Software = extraStat1.Value;
                    }
                    else if (extraStat1.Name == "BatteryVoltage")
                    {
                        dto.BatteryVoltage = !string.IsNullOrEmpty(extraStat1.Value) ? extraStat1.Value.LocalizeDecimalPoint() : extraStat1.Value;
                    }
                    else if (extraStat1.Name == "ProbeDelta")
                    {
                        dto.ProbeDelta = !string.IsNullOrEmpty(extraStat1.Value) ? extraStat1.Value.LocalizeDecimalPoint() : extraStat1.Value;
                    }
                }
            }
            else if (ddo.DeviceModelName == "i-STAT500")
            {
                AnalyteResultItems analyteItems = TestRecordID2Detail[ddo.ID];
                foreach (var extraStat5 in analyteItems.Annotations)
                {
                    if (extraStat5.Name == "PrefName")
                    {
                        dto.PreferencesName = extraStat5.Value;
                    }
                    else if (extraStat5.Name == "Temperature")
                    {
                        dto.Temperature = !string.IsNullOrEmpty(extraStat5.Value) ? extraStat5.Value.LocalizeDecimalPoint() : extraStat5.Value;
                    }
                    else if (extraStat5.Name == "Pressure")
                    {
                        dto.Pressure = !string.IsNullOrEmpty(extraStat5.Value) ? extraStat5.Value.LocalizeDecimalPoint() : extraStat5.Value;
                    }
                    else if (extraStat5.Name == "CLEW_Name")
                    {
                        dto.Software = extraStat5.Value;
                    }
                    else if (extraStat5.Name == "Voltage")
                    {
                        dto.BatteryVoltage = !string.IsNullOrEmpty(extraStat5.Value) ? extraStat5.Value.LocalizeDecimalPoint() : extraStat5.Value;
                    }
                }
            }
        }

        public void FillSTATNotesItems(ref AnalyteResultReportDTO dto, AnalyteResultDDO ddo, ref Dictionary<long, AnalyteResultItems> TestRecordID2Detail)
        {
            // Fills patient temperature and CPB from the record's annotations, matched by name,
            // except that one model's temperature is matched by code 'PTM'; a later match
            // overwrites an earlier one, and other model names leave the DTO unchanged.
            if (ddo.DeviceModelName == "i-STAT300")
            {
                AnalyteResultItems analyteItems = TestRecordID2Detail[ddo.ID];
                foreach (var extraStat1 in analyteItems.Annotations)
                {
                    if (extraStat1.Name == "PtTemp")
                    {
                        dto.PtTemp = !string.IsNullOrEmpty(extraStat1.Value) ? extraStat1.Value.LocalizeDecimalPoint() : extraStat1.Value;
                    }
                    else if (extraStat1.Name == "CPB")
                    {
                        dto.CPB = extraStat1.Value;
                    }
                }
            }
            else if (ddo.DeviceModelName == "i-STAT500")
            {
                AnalyteResultItems analyteItems = TestRecordID2Detail[ddo.ID];
                foreach (var extraStat5 in analyteItems.Annotations)
                {
                    if (extraStat5.Code == "PTM")
                    {
                        dto.PtTemp = !string.IsNullOrEmpty(extraStat5.Value) ? extraStat5.Value.LocalizeDecimalPoint() : extraStat5.Value;
                    }
                    else if (extraStat5.Name == "CPB")
                    {
                        dto.CPB = extraStat5.Value;
                    }
                }
            }
        }

        public void FillLocationInfo(ref AnalyteResultReportDTO dto, AnalyteResultDDO ddo)
        {
            // Fills the location hierarchy from cached locations: a department key of -1 yields
            // only the facility, a department equal to the location yields facility and
            // department, and anything else yields facility, department and area. A facility named
            // 'Unassigned' is shown through its localized label, and missing cache entries leave
            // their field unset.
            if (ddo.DeptPKID == -1)
            {
                var facilityCachedDTO = AppCacheMgr.GetInstance().GetCachedLocation(ddo.FacilityPKID);
                if (facilityCachedDTO != null)
                {
                    dto.Facility = facilityCachedDTO.Name == "Unassigned" ? LabelMgr.GetRuntimeLabel(facilityCachedDTO.Name) : facilityCachedDTO.Name;
                }
                return;
            }
            else if (ddo.DeptPKID == ddo.LocationPKID)
            {
                var facilityCachedDTO = AppCacheMgr.GetInstance().GetCachedLocation(ddo.FacilityPKID);
                if (facilityCachedDTO != null)
                {
                    dto.Facility = facilityCachedDTO.Name == "Unassigned" ? LabelMgr.GetRuntimeLabel(facilityCachedDTO.Name) : facilityCachedDTO.Name;
                }

                var deptCachedDTO = AppCacheMgr.GetInstance().GetCachedLocation(ddo.DeptPKID);
                if (deptCachedDTO != null)
                {
                    dto.Department = deptCachedDTO.Name;
                }
            }
            else
            {
                var facilityCachedDTO = AppCacheMgr.GetInstance().GetCachedLocation(ddo.FacilityPKID);
                if (facilityCachedDTO != null)
                {
                    dto.Facility = facilityCachedDTO.Name == "Unassigned" ? LabelMgr.GetRuntimeLabel(facilityCachedDTO.Name) : facilityCachedDTO.Name;
                }

                var deptCachedDTO = AppCacheMgr.GetInstance().GetCachedLocation(ddo.DeptPKID);
                if (deptCachedDTO != null)
                {
                    dto.Department = deptCachedDTO.Name;
                }

                // The location key is converted to a 64-bit integer before the cache lookup.
                var areaCachedDTO = AppCacheMgr.GetInstance().GetCachedLocation(Convert.ToInt64(ddo.LocationPKID));
                if (areaCachedDTO != null)
                {
                    dto.Area = areaCachedDTO.Name;
                }
            }
        }

        //verify if LIS under Process, for result detail page display criteria
        public bool CheckIfLISUnderProcess(long id)
        {
            // True when any TestRecordLISDO row refers to the record, read in a data context
            // opened and disposed here.
            bool retV = false;
            using (var dataAccess = new DataAccessor())
            {
                var tLISDO = dataAccess.LoadQuery<TestRecordLISDO>()
                    .Where(c => c.TestRecordPKID == id)
                    .FirstOrDefault();
                if (tLISDO != null)
                {
                    retV = true;
                }
            }
            return retV;
        }

        #endregion

        /// <summary>
        /// A record of a result screen by its ID (and test time), with the details the request asks for.
        /// </summary>
        protected List<T> _LoadDetail<T>(DataRequest<T> request, TestRecordCommonFilterDef filterDef, int recordID, DateTime? testTime) where T : BaseDO, new()
        {
            // Adds an ID filter for the record, sets the test time only when one is given, and
            // marks the request as a report before searching; the data context is disposed after
            // Search returns its list.
            FilterDO idFilter = filterDef.IDFilter;
            idFilter.ItemValues = recordID.ToString();
            request.FilterList.Add(new List<BaseDO> { idFilter });
            if (testTime != null)
            {
                request.TestTime = testTime.Value;
            }
            request.IsReport = true;
            using (DataAccessor da = new DataAccessor())
            {
                return da.Search<T>(request);
            }
        }
    }
}
