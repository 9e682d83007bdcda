/*
 * Saves edits to one operator and records what changed. A separately loaded copy of the stored
 * operator is the baseline, and each differing field adds an entry to an audit detail list. Role
 * mapping, certification expiry and lockout, and work-location mappings are adjusted around a
 * single save through da. Afterwards it raises operator events when setup-relevant fields changed
 * or the operator was deactivated, writes one audit trail record, and refreshes the operator
 * cache. Two static helpers run TrackerMgr competency updates and close its database afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.Utilities;
using System.Data.Common;
using System.Data.Objects;

namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {     
        public void UpdateOperator(OperatorDO operatorDO, DataAccessor da, long? RoleId = null, string userId = null, List<string> workLocationIDs = null)
        {
            AuditTrailMgr AuditTrailMgr = new AuditTrailMgr();

            List<DetailInfoDTO> AuditTrailDetails = new List<DetailInfoDTO>();

            DataAccessor refreshdDa = new DataAccessor();

            bool isAppnSetupChanged = false;

            bool isOperatorDeactivatedAndPasswordLocked = false;

            // The baseline is read through a new accessor rather than da, so the old values
            // compared below are kept apart from the edited operatorDO.
            OperatorDO operatorFromDB = refreshdDa.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == operatorDO.ID).First();

            // Without a stored operator, the method returns before any save, event or audit entry.
            if (operatorFromDB == null)
                return;

            // A location named "Unassigned" must exist, because First gives no default. Its name
            // stands in for a missing home location, so a null home location on either side
            // compares equal.
            LocationDO unassignHomeLocation = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Unassigned").First();

            LocationDO valueHomeLocation = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == operatorDO.HomelocationPKID).FirstOrDefault();

            string oldHomeLocation = operatorFromDB.HomeLocation != null ? operatorFromDB.HomeLocation.Name : unassignHomeLocation.Name;

            string newHomeLocation = operatorDO.HomeLocation != null ? operatorDO.HomeLocation.Name : unassignHomeLocation.Name;

            var oldOperatorLocation = operatorFromDB.OperatorByLocations;

            List<String> oldWorkLocationNameList = new List<string>();

            List<String> newWorkLocationNameList = new List<string>();

            string oldWorkLocation = "";

            // Old work-location names are gathered before SaveChanges and the reassignment below
            // change the mappings. Mappings marked for deletion are skipped, and ordering by ID
            // keeps the joined string stable for comparison.
            if (oldOperatorLocation != null)
            {
                foreach (OperatorByLocationDO mapping in oldOperatorLocation.Where(x=>!(x.CUDCode == DataHandlerConst.DB_TRANSACTION_CODE_DEL)).OrderBy(x=>x.ID))
                    oldWorkLocationNameList.Add(da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == mapping.FacilityLocPKID).Name);
            }

            // Marks operatorDO as updated before any field is compared, so the later save treats
            // it as an update.
            operatorDO.SetState(DOState.UPDATED, true);

            // Name, operator code, role and home location changes set isAppnSetupChanged, which
            // later raises the update event. Phone, email, password, interface ID and manager
            // changes are only audited.
            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.FirstName, operatorDO.FirstName))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.FirstName, operatorFromDB.FirstName, operatorDO.FirstName));

                isAppnSetupChanged = true;
            }

            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.MiddleName, operatorDO.MiddleName))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.MiddleName, operatorFromDB.MiddleName, operatorDO.MiddleName));

                isAppnSetupChanged = true;
            }

            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.LastName, operatorDO.LastName))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.LastName, operatorFromDB.LastName, operatorDO.LastName));

                isAppnSetupChanged = true;
            }

            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.MobilePhone, operatorDO.MobilePhone))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.CellPhone, operatorFromDB.MobilePhone, operatorDO.MobilePhone));
            }

            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.WorkPhone, operatorDO.WorkPhone))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.WorkPhone, operatorFromDB.WorkPhone, operatorDO.WorkPhone));
            }

            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.HomePhone, operatorDO.HomePhone))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.HomePhone, operatorFromDB.HomePhone, operatorDO.HomePhone));
            }

            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.Email, operatorDO.Email))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.Email, operatorFromDB.Email, operatorDO.Email));
            }

            // On a code change, the stored record is passed to _ArchiveOpr4IncrDownload, so the
            // old code rather than the new one is what gets archived.
            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.Code, operatorDO.Code))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.OperatorID, operatorFromDB.Code, operatorDO.Code));

                isAppnSetupChanged = true;

                _ArchiveOpr4IncrDownload(operatorFromDB);
            }

            // Both sides are logged as the mask string, so a password change is audited without
            // ever recording a password value.
            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.Password, operatorDO.Password))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.Password, CommonLabelConstants.PasswordMaskString, CommonLabelConstants.PasswordMaskString));
            }

            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.RFID, operatorDO.RFID))
            {
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.InterfaceID, operatorFromDB.RFID, operatorDO.RFID));
            }

            // A null or zero RoleId leaves the role mapping untouched. A RoleId with no matching
            // role is also ignored.
            if (RoleId.HasValue && RoleId != 0)
            {
                RoleDO role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == RoleId).FirstOrDefault();

                if (role != null)
                {
                    RoleByOperatorDO roleByOperator = da.LoadQuery<RoleByOperatorDO>(MergeOption.OverwriteChanges).Where(c => c.Operator.ID == operatorDO.ID).FirstOrDefault();

                    // With no existing mapping, RoleByOperators is replaced by a new one-element
                    // list. The audit entry shows an empty old value.
                    if (roleByOperator == null)
                    {
                        operatorDO.RoleByOperators = new List<RoleByOperatorDO>();

                        operatorDO.RoleByOperators.Add(new RoleByOperatorDO() { Operator = operatorDO, Role = role, CreateTime = DateTime.Now });

                        isAppnSetupChanged = true;

                        AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.Role, "", LabelMgr.GetRuntimeLabel(role.Description)));
                    }
                    else
                    {
                        string oldRoleDescription = LabelMgr.GetRuntimeLabel(roleByOperator.Role.Description);

                        // Only a real role change is audited and flagged. The existing mapping
                        // becomes the sole member of RoleByOperators.
                        if (roleByOperator.Role.ID != role.ID)
                        {
                            List<RoleByOperatorDO> roleByOperators = new List<RoleByOperatorDO>();

                            roleByOperators.Add(roleByOperator);  //to trigger delete

                            operatorDO.RoleByOperators = roleByOperators;

                            isAppnSetupChanged = true;

                            AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.Role, oldRoleDescription, LabelMgr.GetRuntimeLabel(role.Description)));
                        }

                        // The existing mapping is pointed at the requested role in both branches.
                        // When the IDs already match, this changes nothing and no audit entry is
                        // added.
                        roleByOperator.Role = role;
                    }
                }

            }

            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.IsManager, operatorDO.IsManager))
            {
                // Values are rendered as Yes or No, and anything other than true, including null,
                // shows as No.
                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.IsManager, operatorFromDB.IsManager == true ? CommonLabelConstants.Yes : CommonLabelConstants.No, operatorDO.IsManager == true ? CommonLabelConstants.Yes : CommonLabelConstants.No));
            }

            // Compared by name, not ID. The literal "Unassigned" is swapped for the label constant
            // only for display in the audit entry.
            if (oldHomeLocation != newHomeLocation)
            {
                string oldVal = oldHomeLocation == "Unassigned" ? CommonLabelConstants.Unassigned : oldHomeLocation;

                string newVal = newHomeLocation == "Unassigned" ? CommonLabelConstants.Unassigned : newHomeLocation;

                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.HomeLocation, oldVal, newVal));

                isAppnSetupChanged = true;
            }

            // Only "N" and "Y" trigger certification changes. Any other new value is audited
            // without touching certifications or lockout.
            if (AuditTrailMgr.HasUpdateOldToNew(operatorFromDB.Active, operatorDO.Active))
            {
                // On deactivation, every certification expires now and is locked, and the
                // operator's password is locked. The flag set here later raises a certification
                // delete event.
                if (operatorDO.Active == "N" ) //if deactivates an operator, all operator progress need to be closed:  certification to expire at once, password to lock 
                {
                    foreach (CertificationDO certification in operatorDO.Certifications)
                    {
                        certification.CreateTime = DateTime.Now;
                        certification.ExpirationDate = DateTime.Now;
                        certification.Lockout = true;
                    }

                    operatorDO.Lockout = true;

                    isOperatorDeactivatedAndPasswordLocked = true;
                }

                // On reactivation, each certification's expiry is restored from
                // GrantedExpirationDate, and certifications and the password are unlocked. No
                // event is raised for this.
                if (operatorDO.Active == "Y") //reactivates an operator, set expiry date and password lock off
                {
                    foreach (CertificationDO certification in operatorDO.Certifications)
                    {
                        certification.CreateTime = DateTime.Now;
                        certification.ExpirationDate = certification.GrantedExpirationDate;
                        certification.Lockout = false;
                    }

                    operatorDO.Lockout = false;
                }

                AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.Active, operatorFromDB.Active, operatorDO.Active));
            }

            // Stamped on every update, whether or not any field changed.
            operatorDO.CreateTime = DateTime.Now;

            // Saves fields, role mapping and certifications before work locations are reconciled
            // against the saved operator.
            da.SaveChanges(operatorDO);

            string newWorkLocation = "";

            // Requires HomelocationPKID to have a value, because .Value is read directly. The list
            // is passed by ref, and if it comes back null, work-location reconciliation and its
            // audit entry are skipped.
            AssignHomeLocInWorkLocList(ref workLocationIDs, operatorDO.HomelocationPKID.Value, operatorDO.ID);

            if (workLocationIDs != null)
            {
                AssignWorkLocationForSingleOperator(operatorDO, workLocationIDs, da);

                newWorkLocationNameList = new List<string>();

                // New names are read from operatorDO after reassignment, with the same deletion
                // filter and ID ordering as the old list.
                foreach (OperatorByLocationDO mapping in operatorDO.OperatorByLocations.Where(x => !(x.CUDCode == DataHandlerConst.DB_TRANSACTION_CODE_DEL)).OrderBy(x => x.ID))
                    newWorkLocationNameList.Add(da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.ID == mapping.FacilityLocPKID).Name);

                // Names are joined with " / ", for example "Dock / Lab". Because the comparison is
                // on the joined strings, a change in order alone also counts as a change.
                oldWorkLocation = string.Join(" / ", oldWorkLocationNameList);
                newWorkLocation = string.Join(" / ", newWorkLocationNameList);

                if (AuditTrailMgr.HasUpdateOldToNew(oldWorkLocation, newWorkLocation))
                {
                    AuditTrailDetails.Add(AuditTrailMgr.ConstructDetailDTO(OperatorLabelConst.WorkLocation, oldWorkLocation, newWorkLocation));
                }
            }

            // The update event carries the stored operator's ID and the update transaction code.
            if (isAppnSetupChanged)
            {
                OperatorEventArgs e = new OperatorEventArgs(operatorFromDB.ID, DataHandlerConst.DB_TRANSACTION_CODE_UPD, OperatorEventChangeType.Opertor);

                // A handler is subscribed before each raise.
                OperatorEvent += new OperatorEventHandler(OperatorDLDEventHandler.OnOperatorEventChange);

                RaiseOperatorEvent(e);
            }

            // Deactivation also raises a certification-type event with the delete code, in
            // addition to any update event above.
            if (isOperatorDeactivatedAndPasswordLocked)
            {
                OperatorEventArgs e = new OperatorEventArgs(operatorDO.ID, DataHandlerConst.DB_TRANSACTION_CODE_DEL, OperatorEventChangeType.Certification);

                OperatorEvent += new OperatorEventHandler(OperatorDLDEventHandler.OnOperatorEventChange);

                RaiseOperatorEvent(e);
            }

            // For example, FirstName "Ann", empty MiddleName, LastName "Lee" and Code "OP1" give
            // "Ann  Lee: OP1", with a double space.
            string operatorShortDescription = string.Format("{0}: {1}", operatorDO.FirstName + " " + operatorDO.MiddleName + " " + operatorDO.LastName, operatorDO.Code);

            // An audit record is written on every call that gets past the null check, even when
            // AuditTrailDetails is empty. A null userId falls back to the logged-in user.
            AuditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.Operator_ModifyOperator, false, userId == null ? UserRoleMgr.GetCurrentLoginUserID() : userId, operatorFromDB.ID.ToString(), operatorShortDescription, AuditTrailDetails);

            // Runs last, so the cache is refreshed only after the save, the events and the audit
            // write.
            AppCacheMgr.GetInstance().RefreshOperatorCache();
        }

        /// <summary>
        /// Runs the default-competency update before the post-certification update for one
        /// operator, then closes the tracker's database.
        /// </summary>
        private static void UpdateOperatorCompetency(string userId, long operatorId)
        {
            TrackerMgr trackerMgr = new TrackerMgr();

            trackerMgr.UpdateDefaultOprCmpForSingleOperator(userId, operatorId);

            trackerMgr.UpdateOprCmpAfterCertification(userId, operatorId);

            trackerMgr.CloseDb();
        }

        /// <summary>
        /// Creates competencies for a batch of imported operators through one TrackerMgr, then
        /// closes its database.
        /// </summary>
        private static void CreateOperatorCompetencyForImportedOprs(string userId, IList<BaseDO> operators)
        {
            TrackerMgr trackerMgr = new TrackerMgr();

            trackerMgr.CreateOprCmpForImportedOperators(userId, operators);

            trackerMgr.CloseDb();
        }
    }
}
