/*
 * Records a certification for an operator on a device model and then realigns the operator's
 * competency tracking records. _SaveCertification works under _lock. It loads the tracker's
 * competency status, any existing certification and the operator's role, then creates or updates
 * the single certification for that operator and device model pair. It appends a history entry
 * holding a snapshot of credited and not-credited elements, saves, and writes audit entries that
 * carry the before and after dates. The two UpdateOprCmpAfterCertification methods swap in a
 * recertification profile or drop a non-APC profile, then recompute the tracking window from an
 * expiration date via GetCriteriaWindowDates; the private one saves a single record, the public
 * one saves in one batch every record of an operator that has a matching certification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using System.Data.Entity;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        #region Certification

        /// <summary>
        /// Creates or updates the certification for tracker.OperatorPKID and
        /// tracker.DeviceModelPKID, adds a history row, saves, and audits as Certify for a new
        /// certification or Recertify for an existing one; comment must not be null because it is
        /// trimmed below.
        /// </summary>
        private void _SaveCertification(string userId, OCMOprCmpTrackerDDO tracker, DateTimeOffset? certifyDate, DateTimeOffset? expirationDate, string comment, CertificationMethod certMethod, DateTimeOffset? originalCertDate)
        {
            // The whole load, modify and save sequence runs under _lock, so callers sharing this
            // lock cannot both find no certification for the same pair and each create one.
            lock (_lock)
            {
                // Its CreditElements and NotCreditElements become the profile history snapshot,
                // and its CompetencyProfile supplies the profile names.
                CompetencyTrackerStatusDTO compTrackerStatus = GetOprCompetencyStatusById(tracker.TrackerID);

                // OverwriteChanges reloads current database values instead of cached ones; only
                // the first certification matching operator and device model is used.
                CertificationDO certification = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(n => n.UserPKID == tracker.OperatorPKID && n.DeviceModelPKID == tracker.DeviceModelPKID).FirstOrDefault();

                RoleByOperatorDO roleByOperator = da.LoadQuery<RoleByOperatorDO>(MergeOption.OverwriteChanges).Where(n => n.OperatorPKID == tracker.OperatorPKID).FirstOrDefault();
                RoleDO defaultRole = null;
                // The role named "USER" is looked up only when the operator has no role link of
                // its own.
                if(roleByOperator == null)
                    defaultRole = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "USER").FirstOrDefault();

                // A null certifyDate means now; only its date part is stored.
                DateTimeOffset cd = certifyDate == null ? DateTimeOffset.Now : (DateTimeOffset)certifyDate;

                //Whether need to create new certification or update existing one.

                DateTimeOffset? _originalCertDate = null;
                // These hold the pre-update values for the audit comparison; for a new
                // certification they stay null, so every date later counts as changed.
                DateTimeOffset? _startDate = null;
                DateTimeOffset? _expiryDate = null;
                bool isRecert = false;
                if (certification == null)
                {
                    certification = new CertificationDO();
                    // With no originalCertDate passed, the certify date's day becomes the original
                    // date, for example a null certifyDate gives today.
                    certification.OriginalCertDate = originalCertDate.HasValue ? originalCertDate.Value.Date : cd.Date;
                    certification.CreateTime = DateTimeOffset.Now;
                    certification.IsInitialCert = true;
                    // CUDCode 1 goes with the Created state here and 2 with the Modified state
                    // below.
                    certification.CUDCode = 1;
                    certification.SetState(DOState.Created);
                }
                else
                {
                    certification.CUDCode = 2;
                    certification.SetState(DOState.Modified);
                    certification.IsInitialCert = false;
                    // Previous values are captured before any field is overwritten.
                    _originalCertDate = certification.OriginalCertDate;
                    _startDate = certification.StartDate;
                    _expiryDate = certification.ExpirationDate;
                    // An existing original certification date is kept unless the caller passes a
                    // new one.
                    if (originalCertDate.HasValue) certification.OriginalCertDate = originalCertDate.Value.Date;
                    isRecert = true;
                }

                // First throws if no operator row matches tracker.OperatorPKID, so the operator
                // must exist.
                certification.Operator = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == tracker.OperatorPKID).First();
                certification.Operator.IncrIndicatorTime = DateTimeOffset.Now;
                certification.Lockout = false;

                // The default expiry counts the configured months from now, not from certifyDate,
                // and is cut to a date when stored.
                DateTimeOffset dtOffsetExpiryDate = expirationDate == null ? DateTimeOffset.Now.AddMonths(OCMDefaultConfig.DEFAULT_CERTIFICATION_MONTHS) : (DateTimeOffset)expirationDate;
                        
                certification.CertMethod = certMethod.ToString();
                certification.Name = tracker.DeviceModelName + "-" + tracker.OperatorID;
                certification.UserPKID = tracker.OperatorPKID;
                certification.DeviceModelPKID = tracker.DeviceModelPKID;
                certification.ExpirationDate = dtOffsetExpiryDate.Date;
                // The granted expiration starts out equal to the expiration just set.
                certification.GrantedExpirationDate = certification.ExpirationDate;
                certification.StartDate = cd.Date;
                certification.UpdateTime = DateTimeOffset.Now;
                certification.Deleted = false;
                // Lockout is cleared above and set again here whenever the operator's Active flag
                // is anything but "Y".
                if (certification.Operator.Active != "Y")
                {
                    certification.Lockout = true;
                }
            
            
                certification.Name = tracker.DMDescription + "-" + tracker.OperatorID;
                long? _operatorRoleId = null;
                // The operator's own role wins; the "USER" role is used only as a fallback, and
                // RolePKID stays null when neither exists.
                if (roleByOperator != null)
                {
                    _operatorRoleId = roleByOperator.RolePKID;
                }
                else if (defaultRole != null)
                {
                    _operatorRoleId = defaultRole.ID;
                }
                certification.RolePKID = _operatorRoleId;

                certification.CertifiedBy = userId;
                certification.Deleted = false;

                // A blank or whitespace comment adds no note but is still copied into the history
                // row below.
                if (comment.Trim() != string.Empty)
                {
                    if (certification.CertificateNotes == null) certification.CertificateNotes = new List<CertificateNoteDO>();
                    certification.CertificateNotes.Add(new CertificateNoteDO()
                    {
                        Description = comment,
                        Name = comment,
                        CreateTime = DateTimeOffset.Now,
                        LoginName = userId
                    });
                }

                // The history is also linked through certHistory.Certification below, so the link
                // does not rest on the ID alone; UpdateTime and ExpirationDate are already set, so
                // their null fallbacks do not apply here.
                CertificationHstryDO certHistory = new CertificationHstryDO()
                {
                    CertificationPKID = certification.ID,
                    LocationName = tracker.LocationName,
                    CertifiedDate = certification.UpdateTime == null ? DateTimeOffset.Now : (DateTimeOffset)certification.UpdateTime,
                    ExpirationDate = certification.ExpirationDate == null ? DateTimeOffset.Now : (DateTimeOffset)certification.ExpirationDate,
                    DeviceModelPKID = tracker.DeviceModelPKID,
                    Comment = comment,
                    CertifyBy = userId,
                    CertPhase = tracker.CertPhase
                };
            
                // Without a competency profile the history row gets no profile name.
                if (compTrackerStatus.CompetencyProfile != null)
                {
                    certHistory.OCMProfileName = compTrackerStatus.CompetencyProfile.Name;
                    certHistory.OCMProfileVersion = null;
                }

                if (certification.CertificationHstries == null) { certification.CertificationHstries = new List<CertificationHstryDO>(); }
                certification.CertificationHstries.Add(certHistory);
                certHistory.Certification = certification;

                certHistory.CertificationProfileHstries = new List<CertificationProfileHstryDO>();
                // Each credited and each not-credited element becomes one profile history row,
                // told apart by Status; both loops read CompetencyProfile.DisplayName.
                foreach(var item in compTrackerStatus.CreditElements)
                {
                    CertificationProfileHstryDO newCP = new CertificationProfileHstryDO()
                    {
                        DeviceModelPKID = tracker.DeviceModelPKID,
                        CriteriaDetails = item.CriteriaInfo,
                        CriteriaCategoryPKID = item.Source.ID,
                        CriteriaSubCategoryPKID = item.SubCategory.ID,
                        Source = item.Source.DisplayName,
                        Name = compTrackerStatus.CompetencyProfile.DisplayName,
                        Version = string.Empty, //Don't need this field, the profile name contain version info.
                        Status = item.Status,
                        SuperUser = item.SuperUser,
                        CreateTime = DateTimeOffset.Now,
                        Comment = item.Comment,
                        EventTime = item.CreditedTime,
                        Description = item.Description
                    };
                    certHistory.CertificationProfileHstries.Add(newCP);
                }
                foreach (var item in compTrackerStatus.NotCreditElements)
                {
                    CertificationProfileHstryDO newCP = new CertificationProfileHstryDO()
                    {
                        DeviceModelPKID = tracker.DeviceModelPKID,
                        CriteriaDetails = item.CriteriaInfo,
                        CriteriaCategoryPKID = item.Source.ID,
                        CriteriaSubCategoryPKID = item.SubCategory.ID,
                        Source = item.Source.DisplayName,
                        Name = compTrackerStatus.CompetencyProfile.DisplayName,
                        Version = string.Empty,
                        Status = item.Status,
                        SuperUser = item.SuperUser,
                        CreateTime = DateTimeOffset.Now,
                        Comment = item.Comment,
                        EventTime = item.CreditedTime,
                        Description = item.Description
                    };
                    certHistory.CertificationProfileHstries.Add(newCP);
                }

                // One SaveChanges call on the certification; audit entries are written only after
                // it returns.
                da.SaveChanges(certification);

                List<DetailInfoDTO> details = new List<DetailInfoDTO>();

                // Each date that differs from its captured value adds a before and after detail
                // row; a recertification with the same expiration day adds no expiry row.
                if (certification.OriginalCertDate != _originalCertDate)
                {
                    details.Add(_auditMgr.ConstructDetailDTO(OperatorLabelConst.OriginalCertifyDate, DateUtilities.ConvertToDateString(_originalCertDate), DateUtilities.ConvertToDateString(certification.OriginalCertDate)));
                }
                if (certification.StartDate != _startDate)
                {
                    details.Add(_auditMgr.ConstructDetailDTO(OperatorLabelConst.CertifyDate, DateUtilities.ConvertToDateString(_startDate), DateUtilities.ConvertToDateString(certification.StartDate)));
                }

                if (certification.ExpirationDate != _expiryDate)
                {
                    // The expiry change is labelled with the device model description, not a fixed
                    // label.
                    details.Add(_auditMgr.ConstructDetailDTO(tracker.DMDescription, DateUtilities.ConvertToDateString(_expiryDate), DateUtilities.ConvertToDateString(certification.ExpirationDate)));
                }

                // The certification method picks the message, and the event goes both to the
                // tracker trail and, with the date details, to the operator trail.
                _SaveAuditTrail(userId, isRecert ? AuditTrailEventName.Recertify : AuditTrailEventName.Certify, tracker.TrackerID, tracker.OperatorName, certMethod == CertificationMethod.Auto ? OCMLabel.OCM.Tracker_AutoCertified : OCMLabel.OCM.Tracker_ManuallyCertified);
                _SaveAuditTrailToOperator(userId, isRecert ? AuditTrailEventName.Recertify : AuditTrailEventName.Certify, tracker.OperatorPKID.ToString(), tracker.OperatorName, certMethod == CertificationMethod.Auto ? OCMLabel.OCM.Tracker_AutoCertified : OCMLabel.OCM.Tracker_ManuallyCertified, details);
            }
        }

        #endregion

        #region OCM Certification

        /// <summary>
        /// Realigns one competency record after certification and saves it at once; a null record
        /// does nothing.
        /// </summary>
        private void _UpdateOprCmpAfterCertification(string userId, OCMOperatorCompetencyDO oprCmp, DateTimeOffset certExpirationDt)
        {
            if (oprCmp == null) return;

            // The original profile in the OCMOperatorCompetencyDO is used as the default filter criteria to filter  
            // the clinical data and APC partial credits; in future, the profile view for an operator should
            // honor the original profile the operator was tied to, even though the original profile might not be the current profile
            // in effect. Therefore we only update the profile when certification has a different profile attached (source is tablet),
            // but leave the original profile intact.
            if (oprCmp != null && oprCmp.OCMRecertProfile != null)
            {
                // A pending recertification profile replaces the current one together with its
                // source.
                oprCmp.OCMProfile = oprCmp.OCMRecertProfile;
                oprCmp.ProfileSource = oprCmp.RecertProfileSource;
            } 
            else if (oprCmp != null && oprCmp.OCMProfile != null && oprCmp.OCMProfile.CertPhase != CertificationPhase.APC.ToString())
            {
                // With no recertification profile, a non-APC profile is cleared, while an APC
                // profile is kept.
                oprCmp.OCMProfile = null;
                oprCmp.ProfileSource = null;
            }

            if (oprCmp.OCMProfile != null)
            {
                // The tracking window is derived from the certification expiration date and is set
                // only while a profile remains; otherwise both dates are cleared.
                oprCmp.TrackingStartDate = GetCriteriaWindowDates(certExpirationDt).Item1;
                oprCmp.TrackingEndDate = GetCriteriaWindowDates(certExpirationDt).Item2;
            }
            else
            {
                oprCmp.TrackingStartDate = null;
                oprCmp.TrackingEndDate = null;
            }

            oprCmp.Updater = userId;
            oprCmp.UpdateTime = DateTimeOffset.Now;

            // The record is marked modified and saved on its own, apart from the certification
            // save.
            oprCmp.SetState(DOState.Modified);
            da.SaveChanges(oprCmp);
        }

        #endregion

        /// <summary>
        /// Batch form for every competency record of an operator: the same profile swap is applied,
        /// and records are saved together only when a certification for their device model exists.
        /// </summary>
        public void UpdateOprCmpAfterCertification(string userId, long operatorPKID)
        {
            IList<OCMOperatorCompetencyDO> oprCmpList = GetOprCmpDOByOprPKID(operatorPKID);
            // Certifications are matched by the navigation Operator.ID, loaded fresh with
            // OverwriteChanges.
            IList<CertificationDO> certificationList = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(n => n.Operator.ID == operatorPKID).ToList();
            // Nothing is changed or saved when the operator has no competency records or no
            // certifications.
            if (oprCmpList == null || oprCmpList.Count == 0 || certificationList == null || certificationList.Count == 0) return;

            List<BaseDO> items = new List<BaseDO>();
            
            foreach (var oprCmp in oprCmpList)
            {
                // Now is the fallback expiration when neither a profile interval nor a stored
                // expiration supplies one.
                DateTimeOffset certExpirationDt = DateTimeOffset.Now;

                // The original profile in the OCMOperatorCompetencyDO is used as the default filter criteria to filter  
                // the clinical data and APC partial credits; in future, the profile view for an operator should
                // honor the original profile the operator was tied to, even though the original profile might not be the current profile
                // in effect. Therefore we only update the profile when certification has a different profile attached (source is tablet),
                // but leave the original profile intact.
                if (oprCmp != null && oprCmp.OCMRecertProfile != null)
                {
                    oprCmp.OCMProfile = oprCmp.OCMRecertProfile;
                    oprCmp.ProfileSource = oprCmp.RecertProfileSource;
                }
                else if (oprCmp != null && oprCmp.OCMProfile != null && oprCmp.OCMProfile.CertPhase != CertificationPhase.APC.ToString())
                {
                    certExpirationDt = DateTimeOffset.Now.AddMonths(oprCmp.OCMProfile.CertInterval);
                    oprCmp.OCMProfile = null;
                    oprCmp.ProfileSource = null;
                }

                // The certification is paired with the record by device model.
                CertificationDO cert = certificationList.Where(n => n.UserPKID == operatorPKID && n.DeviceModelPKID == oprCmp.DeviceModelPKID).FirstOrDefault();
                if (cert != null)
                {
                    // A null stored expiration keeps the fallback computed above.
                    certExpirationDt = cert.ExpirationDate ?? certExpirationDt;

                    if (oprCmp.OCMProfile == null)
                    {
                        oprCmp.TrackingStartDate = null;
                        oprCmp.TrackingEndDate = null;
                    }
                    else
                    {
                        // A stored MinValue counts as unset: with a CertInterval of 24 the window
                        // is derived from now plus 24 months.
                        if (cert.ExpirationDate == DateTimeOffset.MinValue)
                        {
                            certExpirationDt = DateTimeOffset.Now.AddMonths(oprCmp.OCMProfile.CertInterval);
                        }

                        oprCmp.TrackingStartDate = GetCriteriaWindowDates(certExpirationDt).Item1;
                        oprCmp.TrackingEndDate = GetCriteriaWindowDates(certExpirationDt).Item2;
                    }

                    oprCmp.Updater = userId;
                    oprCmp.UpdateTime = DateTimeOffset.Now;

                    oprCmp.SetState(DOState.Modified);
                    // Only records with a matching certification are queued; others are left
                    // untouched.
                    items.Add(oprCmp);
                }
            }

            // All queued records go in one SaveChanges call, which is made even when the list is
            // empty.
            da.SaveChanges(items);
        }
    }
}
