/*
 * Records operator competency events from external feeds and from training and QC test results,
 * and manages organization-default profiles and the removal of profiles from operator trackers.
 * Each event method resolves a criteria category and subcategory, the operator and a device model,
 * and builds an OCMOperatorEventDO with child content rows keyed by attribute code. It flags the
 * event with DOState.Create and passes it to da.SaveChanges. The two test-result methods proceed
 * only when the operator has a tracker for the matching criteria, and may then trigger
 * auto-certification for that tracker. Profile changes go through the same da.SaveChanges and are
 * written to the audit trail via _auditMgr, with the current login user used when userId is null.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        /// <summary>
        /// Turns each external competency record into a new operator event and saves all of them in
        /// one da.SaveChanges call at the end. A record is dropped without error when its operator
        /// is not in the cache, its EventCode matches no criteria subcategory, or its
        /// DeviceModelName matches no device model. An empty input list still reaches the final
        /// SaveChanges with an empty list.
        /// </summary>
        public void SaveExternalOperatorEvent(IList<ExternalOprCompetencyDTO> exOprEvts)
        {
            // The category is looked up once for the whole batch, since every external event is
            // filed under the external-data category.
            OCMCriteriaCategoryDO ocmCriteriaCategoryDO = GetCriteriaCatByCode(EventDataSource.ExternalDataEvent);
            List<BaseDO> list = new List<BaseDO>();
            // Device models are loaded once before the loop with MergeOption.OverwriteChanges and
            // then matched in memory for each record.
            IEnumerable<DeviceModelDO> deviceModelDOs = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            foreach (var exOprEvent in exOprEvts)
            {
                // The cached operator list is fetched from the AppCacheMgr instance on every
                // iteration and searched by OperatorID; the first match wins if several share an
                // ID.
                CachedOperatorDTO op = AppCacheMgr.GetInstance().GetCachedOperatorDTOList().Where(c => c.OperatorID == exOprEvent.OperatorID).FirstOrDefault();
                if (op != null)
                {
                    OCMCriteriaSubCategoryDO ocmCriteriaSubCatDO = GetCriteriaSubCatByCode(exOprEvent.EventCode);
                    if (ocmCriteriaSubCatDO != null)
                    {
                        OCMOperatorEventDO ocmOprEvtDO = new OCMOperatorEventDO();
                        // A device model matches when either its Name or its Description equals
                        // the incoming name exactly, using case-sensitive string equality.
                        DeviceModelDO dvcMdlDO = deviceModelDOs.Where(n => n.Name == exOprEvent.DeviceModelName || n.Description == exOprEvent.DeviceModelName).FirstOrDefault();
                        if (dvcMdlDO != null)
                        {
                            ocmOprEvtDO.CriteriaCategoryPKID = ocmCriteriaCategoryDO.ID;
                            ocmOprEvtDO.CriteriaSubCategoryPKID = ocmCriteriaSubCatDO.ID;
                            ocmOprEvtDO.CreatorID = exOprEvent.CreatorID;
                            // CreatorName is also filled from CreatorID, so both fields hold the
                            // same string.
                            ocmOprEvtDO.CreatorName = exOprEvent.CreatorID;
                            if (op != null)
                            {
                                // Int64.Parse throws a FormatException if the cached operator's ID
                                // is not a numeric string, which ends the method before the final
                                // save.
                                ocmOprEvtDO.OperatorPKID = Int64.Parse(op.ID);
                            }
                            // Only the date is kept from the external record; the time is fixed at
                            // midnight by the "00:00" argument, so two events on the same day get
                            // the same EventTime.
                            ocmOprEvtDO.EventTime = DateUtilities.ConvertToDateTime(exOprEvent.EventDate, "00:00");
                            ocmOprEvtDO.DeviceModelPKID = dvcMdlDO.ID;
                            ocmOprEvtDO.OperatorID = op.OperatorID;
                            ocmOprEvtDO.CriteriaSubCategoryCode = ocmCriteriaSubCatDO.Code;

                            // Status text is compared case-insensitively against the names of
                            // ValidationCode.Pass, Fail and NA. For example, "pass" or "PASS"
                            // gives Passed, while a null, empty or unrecognised status falls
                            // through to Unknown.
                            if (string.Equals(exOprEvent.Status, ValidationCode.Pass.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            {
                                ocmOprEvtDO.Status = OperatorEventStatus.Passed;
                            }
                            else if (string.Equals(exOprEvent.Status, ValidationCode.Fail.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            {
                                ocmOprEvtDO.Status = OperatorEventStatus.Failed;
                            }
                            else if (string.Equals(exOprEvent.Status, ValidationCode.NA.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            {
                                ocmOprEvtDO.Status = OperatorEventStatus.NotApplicable;
                            }
                            else
                            {
                                ocmOprEvtDO.Status = OperatorEventStatus.Unknown;
                            }

                            ocmOprEvtDO.CreateTime = DateTime.Now;

                            List<OCMOperatorEventContentDO> _ocmOprEvtContentDOs = new List<OCMOperatorEventContentDO>();
                            // Two content rows are attached: one under the Name attribute holding
                            // the event code, and one under the Revision attribute holding the
                            // revision. Each row points back to its parent through
                            // OCMOperatorEvent and also sits in the parent's collection.
                            OCMOperatorEventContentDO ocmOprEvtContentDOCode = new OCMOperatorEventContentDO
                            {
                                Name = OCMCriteriaAttribute.Name,
                                Value = exOprEvent.EventCode,
                                Code = OCMCriteriaAttribute.Name,
                                CreateTime = DateTime.Now,
                                OCMOperatorEvent = ocmOprEvtDO
                            };
                            _ocmOprEvtContentDOs.Add(ocmOprEvtContentDOCode);

                            OCMOperatorEventContentDO ocmOprEvtContentDORevision = new OCMOperatorEventContentDO
                            {
                                Name = OCMCriteriaAttribute.Revision,
                                Value = exOprEvent.Revision,
                                Code = OCMCriteriaAttribute.Revision,
                                CreateTime = DateTime.Now,
                                OCMOperatorEvent = ocmOprEvtDO
                            };
                            _ocmOprEvtContentDOs.Add(ocmOprEvtContentDORevision);

                            ocmOprEvtDO.OCMOperatorEventContents = _ocmOprEvtContentDOs;
                            // Only events that passed every lookup reach this point; they are
                            // flagged as new and collected for the single save below.
                            ocmOprEvtDO.SetState(DOState.Create);
                            list.Add(ocmOprEvtDO);
                        }
                    }
                }
            }
            // The save runs once after the loop, so nothing is written while records are still
            // being processed, and a record skipped above never reaches it.
            da.SaveChanges(list);
        }
        /// <summary>
        /// Records a training patient test as a passed event for the operator. This happens only
        /// when the test is marked as training and the operator has a tracker for the test-result
        /// category and the training-result subcategory. Each failed check returns quietly without
        /// saving. After the event is saved on its own, the matching tracker may auto-certify the
        /// operator.
        /// </summary>
        public void SavPatientTestInput(DFPatientTestInputDTO qcTestRecordInputDTO, CachedOperatorDTO cachedOpr)
        {
            OCMCriteriaCategoryDO ocmCriteriaCategoryDO = GetCriteriaCatByCode(EventDataSource.TestResultEvent);
            OCMCriteriaSubCategoryDO ocmCriteriaSubCatDO = null;
            // Non-training patient tests leave here, so the later IsTraining check in the content
            // block is always true when it is reached.
            if (qcTestRecordInputDTO.IsTraining)
            {
                ocmCriteriaSubCatDO = GetCriteriaSubCatByCode(EventDataType.ResultTRN);
            }
            else
            {
                return;
            }
            DataRequest<OCMOprCmpTrackerDDO> dataRequest = new DataRequest<OCMOprCmpTrackerDDO>();
            OperatorFilterDef operatorFilterDef = new OperatorFilterDef();
            FilterDO filerDO_OperatorPKID = operatorFilterDef.OperatorPKID;
            filerDO_OperatorPKID.ItemValues = qcTestRecordInputDTO.OperatorDTO.OperatorPKID.ToString();

            dataRequest.FilterList.Add(new List<BaseDO> { filerDO_OperatorPKID });
            // Trackers are loaded by the operator PKID from the input DTO. A null or empty result
            // means nothing is recorded.
            var ocmOprCmpTrackerDDO = GetOprCmpTrackerDDOByOperatorPkId(qcTestRecordInputDTO.OperatorDTO.OperatorPKID);
            if (ocmOprCmpTrackerDDO == null || ocmOprCmpTrackerDDO.Count == 0)
            {
                return;
            }

            bool isOprCmpApplied = false;
            string criName = string.Empty;
            // The loop stops at the first tracker whose category and subcategory IDs both match
            // the training-result criteria; isOprCmpApplied records whether one was found.
            foreach (var curOprCmpTracker in ocmOprCmpTrackerDDO)
            {
                if (curOprCmpTracker.CriteriaCategoryPKID == ocmCriteriaCategoryDO.ID
                    && curOprCmpTracker.CriteriaSubCategoryPKID == ocmCriteriaSubCatDO.ID)
                {
                    isOprCmpApplied = true;
                    criName = curOprCmpTracker.CriteriaName;
                    break;
                }
            }

            if (!isOprCmpApplied)
            {
                return;
            }
            OCMOperatorEventDO ocmOprEvtDO = new OCMOperatorEventDO();
            ocmOprEvtDO.CriteriaCategoryPKID = ocmCriteriaCategoryDO.ID;
            if (ocmCriteriaSubCatDO == null)
            {
                return;
            }
            ocmOprEvtDO.CriteriaSubCategoryPKID = ocmCriteriaSubCatDO.ID;
            ocmOprEvtDO.CriteriaSubCategoryCode = ocmCriteriaSubCatDO.Code;
            // The event's operator fields come from cachedOpr rather than from the input DTO's
            // OperatorDTO, so a null cached operator ends the method even when a tracker matched.
            if (cachedOpr == null)
            {
                return;
            }

            ocmOprEvtDO.OperatorPKID = Int64.Parse(cachedOpr.ID);
            ocmOprEvtDO.OperatorID = cachedOpr.OperatorID;
            // Events from test results are attributed to "System" and always get Passed status.
            // EventTime is the test time, while CreateTime is the moment the event is built.
            ocmOprEvtDO.CreatorName = "System";
            ocmOprEvtDO.DeviceModelPKID = qcTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID;
            ocmOprEvtDO.Status = OperatorEventStatus.Passed;

            ocmOprEvtDO.EventTime = qcTestRecordInputDTO.TestTime;
            ocmOprEvtDO.CreateTime = DateTime.Now;

            List<OCMOperatorEventContentDO> _ocmOprEvtContentDOs = new List<OCMOperatorEventContentDO>();
            if (qcTestRecordInputDTO.IsTraining)
            {
                // Rows are added in order: one PatientID row, then one CartridgeType row holding
                // the reagent's TorrelixProductID, then one ReqInstruComment row per note. When
                // Notes is null, only the first two rows are added.
                OCMOperatorEventContentDO ocmOprEvtContentDO_PatientID = new OCMOperatorEventContentDO();
                ocmOprEvtContentDO_PatientID.Code = OCMCriteriaSubCatAttributeName.PatientID;
                ocmOprEvtContentDO_PatientID.Name = OCMCriteriaSubCatAttributeName.PatientID;
                ocmOprEvtContentDO_PatientID.CriteriaSubCatAttCode = OCMCriteriaSubCatAttributeName.PatientID;
                ocmOprEvtContentDO_PatientID.Value = qcTestRecordInputDTO.PatientDTO.PatientID;
                ocmOprEvtContentDO_PatientID.CreateTime = DateTime.Now;
                _ocmOprEvtContentDOs.Add(ocmOprEvtContentDO_PatientID);

                OCMOperatorEventContentDO ocmOprEvtContentDO_CartridgeType = new OCMOperatorEventContentDO();
                ocmOprEvtContentDO_CartridgeType.Code = OCMCriteriaSubCatAttributeName.CartridgeType;
                ocmOprEvtContentDO_CartridgeType.Name = OCMCriteriaSubCatAttributeName.CartridgeType;
                ocmOprEvtContentDO_CartridgeType.CriteriaSubCatAttCode = OCMCriteriaSubCatAttributeName.CartridgeType;
                ocmOprEvtContentDO_CartridgeType.Value = qcTestRecordInputDTO.ReagentDTO.TorrelixProductID;
                ocmOprEvtContentDO_CartridgeType.CreateTime = DateTime.Now;
                _ocmOprEvtContentDOs.Add(ocmOprEvtContentDO_CartridgeType);

                if (qcTestRecordInputDTO != null && qcTestRecordInputDTO.Notes != null)
                {
                    // Each note becomes its own comment row in note order; for example, three
                    // notes give three comment rows and five content rows in all.
                    foreach (var note in qcTestRecordInputDTO.Notes)
                    {
                        OCMOperatorEventContentDO ocmOprEvtContentDO_Comment = new OCMOperatorEventContentDO();
                        ocmOprEvtContentDO_Comment.Code = OCMCriteriaSubCatAttributeName.ReqInstruComment;
                        ocmOprEvtContentDO_Comment.Name = OCMCriteriaSubCatAttributeName.ReqInstruComment;
                        ocmOprEvtContentDO_Comment.CriteriaSubCatAttCode = OCMCriteriaSubCatAttributeName.ReqInstruComment;
                        ocmOprEvtContentDO_Comment.Value = note;
                        ocmOprEvtContentDO_Comment.CreateTime = DateTime.Now;
                        _ocmOprEvtContentDOs.Add(ocmOprEvtContentDO_Comment);
                    }
                }
            }

            ocmOprEvtDO.OCMOperatorEventContents = _ocmOprEvtContentDOs;
            ocmOprEvtDO.SetState(DOState.Create);
            // A single event object is saved here rather than a list. The save happens before the
            // auto-certification check, so AutoCertifySingleOperator runs after the event has been
            // passed to da.SaveChanges.
            da.SaveChanges(ocmOprEvtDO);

            // Auto-certification is decided by the tracker matched above.
            var ocmOprCmpTrackDDO = ocmOprCmpTrackerDDO.FirstOrDefault(t => t.CriteriaCategoryPKID == ocmCriteriaCategoryDO.ID && t.CriteriaSubCategoryPKID == ocmCriteriaSubCatDO.ID);

            // The method returned earlier unless such a tracker exists, so this FirstOrDefault
            // finds the same first match as the loop and cannot be null. Certification runs only
            // when that tracker has AutoCertEnabled set.
            if (ocmOprCmpTrackDDO.AutoCertEnabled)
            {
                AutoCertifySingleOperator(ocmOprCmpTrackDDO.TrackerID);
            }
        }
        /// <summary>
        /// Handles QC tests the same way as the patient path, but with no training condition. The
        /// subcategory is always the QC-result one, and the event carries the cartridge type and
        /// the control fluid instead of patient data and notes.
        /// </summary>
        public void SaveQCTestRecordInput(DFQCTestInputDTO qcTestRecordInputDTO, CachedOperatorDTO cachedOpr)
        {
            OCMCriteriaCategoryDO ocmCriteriaCategoryDO = GetCriteriaCatByCode(EventDataSource.TestResultEvent);
            OCMCriteriaSubCategoryDO ocmCriteriaSubCatDO = null;
            {
                // The QC subcategory is looked up unconditionally; the surrounding braces only
                // form a plain block.
                ocmCriteriaSubCatDO = GetCriteriaSubCatByCode(EventDataType.ResultQC);
            }

            DataRequest<OCMOprCmpTrackerDDO> dataRequest = new DataRequest<OCMOprCmpTrackerDDO>();
            OperatorFilterDef operatorFilterDef = new OperatorFilterDef();
            FilterDO filerDO_OperatorPKID = operatorFilterDef.OperatorPKID;
            filerDO_OperatorPKID.ItemValues = qcTestRecordInputDTO.OperatorDTO.OperatorPKID.ToString();

            dataRequest.FilterList.Add(new List<BaseDO> { filerDO_OperatorPKID });
            // As with patient tests, an operator with no trackers gets no event. The same applies
            // when no tracker matches the test-result category and the QC subcategory.
            var ocmOprCmpTrackerDDO = GetOprCmpTrackerDDOByOperatorPkId(qcTestRecordInputDTO.OperatorDTO.OperatorPKID);
            if (ocmOprCmpTrackerDDO == null || ocmOprCmpTrackerDDO.Count == 0)
            {
                return;
            }

            bool isOprCmpApplied = false;
            string criName = string.Empty;
            foreach (var curOprCmpTracker in ocmOprCmpTrackerDDO)
            {
                if (curOprCmpTracker.CriteriaCategoryPKID == ocmCriteriaCategoryDO.ID
                    && curOprCmpTracker.CriteriaSubCategoryPKID == ocmCriteriaSubCatDO.ID)
                {
                    isOprCmpApplied = true;
                    criName = curOprCmpTracker.CriteriaName;
                    break;
                }
            }

            if (!isOprCmpApplied)
            {
                return;
            }
            OCMOperatorEventDO ocmOprEvtDO = new OCMOperatorEventDO();
            ocmOprEvtDO.CriteriaCategoryPKID = ocmCriteriaCategoryDO.ID;
            if (ocmCriteriaSubCatDO == null)
            {
                return;
            }
            ocmOprEvtDO.CriteriaSubCategoryPKID = ocmCriteriaSubCatDO.ID;
            ocmOprEvtDO.CriteriaSubCategoryCode = ocmCriteriaSubCatDO.Code;
            if (cachedOpr == null)
            {
                return;
            }
            ocmOprEvtDO.OperatorPKID = Int64.Parse(cachedOpr.ID);
            ocmOprEvtDO.OperatorID = cachedOpr.OperatorID;
            ocmOprEvtDO.CreatorName = "System";
            ocmOprEvtDO.DeviceModelPKID = qcTestRecordInputDTO.DragonflyDeviceDTO.DeviceModelPKID;
            ocmOprEvtDO.Status = OperatorEventStatus.Passed;

            ocmOprEvtDO.EventTime = qcTestRecordInputDTO.TestTime;
            ocmOprEvtDO.CreateTime = DateTime.Now;

            List<OCMOperatorEventContentDO> _ocmOprEvtContentDOs = new List<OCMOperatorEventContentDO>();

            OCMOperatorEventContentDO ocmOprEvtContentDO_CartridgeType = new OCMOperatorEventContentDO();
            ocmOprEvtContentDO_CartridgeType.Code = OCMCriteriaSubCatAttributeName.CartridgeType;
            ocmOprEvtContentDO_CartridgeType.Name = OCMCriteriaSubCatAttributeName.CartridgeType;
            ocmOprEvtContentDO_CartridgeType.CriteriaSubCatAttCode = OCMCriteriaSubCatAttributeName.CartridgeType;
            ocmOprEvtContentDO_CartridgeType.Value = qcTestRecordInputDTO.ReagentDTO.TorrelixProductID;
            ocmOprEvtContentDO_CartridgeType.CreateTime = DateTime.Now;
            _ocmOprEvtContentDOs.Add(ocmOprEvtContentDO_CartridgeType);

            // FluidOptions holds the control's ProductID, while the CartridgeType row above holds
            // the reagent's TorrelixProductID.
            OCMOperatorEventContentDO ocmOprEvtContentDO_FluidOptions = new OCMOperatorEventContentDO();
            ocmOprEvtContentDO_FluidOptions.Code = OCMCriteriaSubCatAttributeName.FluidOptions;
            ocmOprEvtContentDO_FluidOptions.Name = OCMCriteriaSubCatAttributeName.FluidOptions;
            ocmOprEvtContentDO_FluidOptions.CriteriaSubCatAttCode = OCMCriteriaSubCatAttributeName.FluidOptions;
            ocmOprEvtContentDO_FluidOptions.Value = qcTestRecordInputDTO.ControlDTO.ProductID;
            ocmOprEvtContentDO_FluidOptions.CreateTime = DateTime.Now;
            _ocmOprEvtContentDOs.Add(ocmOprEvtContentDO_FluidOptions);

            ocmOprEvtDO.OCMOperatorEventContents = _ocmOprEvtContentDOs;
            ocmOprEvtDO.SetState(DOState.Create);
            da.SaveChanges(ocmOprEvtDO);

            // As in the patient path, auto-certification uses the matched tracker.
            var ocmOprCmpTrackDDO = ocmOprCmpTrackerDDO.FirstOrDefault(t => t.CriteriaCategoryPKID == ocmCriteriaCategoryDO.ID && t.CriteriaSubCategoryPKID == ocmCriteriaSubCatDO.ID);

            // The earlier return when no tracker matched keeps this dereference from meeting null.
            if (ocmOprCmpTrackDDO.AutoCertEnabled)
            {
                AutoCertifySingleOperator(ocmOprCmpTrackDDO.TrackerID);
            }
        }
        /// <summary>
        /// Makes the given profile the organization default for its device model and certification
        /// phase, then initialises and updates operator competencies for that device model. The
        /// current defaults are cleared and saved first, and only then is the new default set and
        /// saved. Because of this order, a profile that is already among the current defaults ends
        /// up set, not cleared.
        /// </summary>
        public void SetProfileToBeOrganizationDefault(string userId, OCMProfileDO profile)
        {
            IList<OCMProfileDO> profiles = GetOrganizationDefaultProfiles(profile.DeviceModelPKID, profile.CertPhase);
            List<DetailInfoDTO> infoList = new List<DetailInfoDTO>();
            List<BaseDO> list = new List<BaseDO>();
            for (int i = 0; i < profiles.Count; i++)
            {
                OCMProfileDO _curProfile = profiles[i];
                _curProfile.IsOrganizationDefault = false;
                _curProfile.SetState(DOState.Update);
                // Updater receives userId as given, even when it is null, whereas the audit entry
                // below falls back to the current login user.
                _curProfile.Updater = userId;
                _curProfile.UpdateTime = DateTimeOffset.Now;

                list.Add(_curProfile);
                // Each cleared profile's audit detail records the Organization_Default label
                // changing from Yes to No.
                infoList.Add(_auditMgr.ConstructDetailDTO(OCMLabel.OCM.Organization_Default, CommonBusinessLabel.Yes, CommonBusinessLabel.No));
                _auditMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceCheck_OCM_Profile, AuditTrailEventName.Update, false, userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId, _curProfile.ID.ToString(), _curProfile.Name, infoList, null);
            }

            // All cleared profiles are saved in one call before the new default is touched. With
            // no existing defaults, the list is empty.
            da.SaveChanges(list);

            profile.IsOrganizationDefault = true;
            profile.UpdateTime = DateTimeOffset.Now;
            profile.Updater = userId;
            profile.SetState(DOState.Update);
            da.SaveChanges(profile);

            // The list is emptied so that the new default's audit entry carries its own No to Yes
            // change.
            infoList.Clear();

            infoList.Add(_auditMgr.ConstructDetailDTO(OCMLabel.OCM.Organization_Default, CommonBusinessLabel.No, CommonBusinessLabel.Yes));
            _auditMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceCheck_OCM_Profile, AuditTrailEventName.Update, false, userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId, profile.ID.ToString(), profile.Name, infoList, null);


            // The flag was set to true just above, so this branch always runs when the method gets
            // here.
            if (profile.IsOrganizationDefault == true)
            {
                // Operator competencies for the device model are initialised first, then updated
                // from the profile by one of the two calls below.
                _InitializeOprCmp(profile.DeviceModelPKID);
                // The phase is compared with the name of
                // CertificationPhase.QualificationAssessment. Any other CertPhase value, including
                // null, takes the recertification branch.
                if (profile.CertPhase == CertificationPhase.QualificationAssessment.ToString())
                {
                    _UpdateOprCmpWithOrgDefaultInitCert(userId, profile);
                }
                else
                {
                    _UpdateOprCmpWithOrgDefaultRecert(userId, profile);
                }
            }

        }
        /// <summary>
        /// Detaches profiles from the operator competencies behind the given trackers. Both profile
        /// links are cleared, both sources are reset to NotApply, and the tracking window is
        /// emptied. One Delete audit entry is written per tracker. The result is true on every path
        /// that returns normally.
        /// </summary>
        public bool DeleteProfileFromOprs(string userId, IList<string> trackerIds)
        {
            bool success = false;
            List<BaseDO> list = new List<BaseDO>();
            // SetTrackersByTrackerIDs runs first because SelectedGroupedTrackers is read on the
            // following lines.
            SetTrackersByTrackerIDs(trackerIds);
            var selectedGroupedTrackers = SelectedGroupedTrackers;
            // Competency keys are gathered from the selected trackers, with a null OprCmpPKID
            // mapped to 0. They are passed to SetAllOperatorCompetency before the per-tracker
            // lookups begin.
            IList<long> list2 = (from n in SelectedGroupedTrackers
                                 select n.OprCmpPKID ?? 0).ToList<long>();

            SetAllOperatorCompetency(list2);

            foreach (var id in trackerIds)
            {
                OCMOprCmpTrackerDDO oprCmpTracker = GetOprCmpTrackerDDOById(id);
                // A tracker with no competency key is looked up with 0.
                OCMOperatorCompetencyDO opCmpDO = GetOprCmpDOById(oprCmpTracker.OprCmpPKID ?? 0);
                // A tracker whose competency cannot be found saves what has been gathered so far
                // and returns true immediately.
                if (opCmpDO == null)
                {
                    // Trackers after this one in trackerIds are left unprocessed and unaudited.
                    da.SaveChanges(list);
                    success = true;
                    return success;
                }
                else
                {
                    opCmpDO.ProfilePKID = null;
                    opCmpDO.RecertProfilePKID = null;
                    opCmpDO.ProfileSource = TrackerProfileSource.NotApply;
                    opCmpDO.RecertProfileSource = TrackerProfileSource.NotApply;
                    opCmpDO.TrackingStartDate = null;
                    opCmpDO.TrackingEndDate = null;
                    opCmpDO.UpdateTime = DateTimeOffset.Now;
                    // Updater falls back to the current login user when userId is null, the same
                    // fallback the audit entry uses.
                    opCmpDO.Updater = userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId;
                    opCmpDO.SetState(DOState.Update);
                    list.Add(opCmpDO);

                    // The audit entry is keyed by TrackerID and labelled with the tracker's
                    // OperatorName.
                    _auditMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceCheck_OCM_Tracker, AuditTrailEventName.Delete, false, userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId, oprCmpTracker.TrackerID.ToString(), oprCmpTracker.OperatorName, OCMLabel.OCM.Tracker_DeleteOprTracker, null);
                }
            }

            // An empty trackerIds list reaches this save with an empty list and still returns
            // true.
            da.SaveChanges(list);
            success = true;
            return success;
        }
        /// <summary>
        /// Writes a tracker audit entry with a text detail, using the current login user when
        /// userId is null.
        /// </summary>
        private void _SaveAuditTrail(string userId, AuditTrailEventName eventName, string id, string objName, string objDetail)
        {
            _auditMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceCheck_OCM_Tracker, eventName, false, userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId, id, objName, objDetail, null);
        }

        /// <summary>
        /// Writes an audit entry under the UserServer_FuncGroup function type with the given detail
        /// list, using the same fallback for a null userId.
        /// </summary>
        private void _SaveAuditTrailToOperator(string userId, AuditTrailEventName eventName, string id, string objName, string objDetail, List<DetailInfoDTO> details)
        {
            _auditMgr.SaveAuditTrail(AuditTrailFunctionType.UserServer_FuncGroup, eventName, false, userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId, id, objName, details, null);
        }
    }
}
