/*
 * Changes certification and operator records: locking or unlocking a certification, changing its
 * role, adding operator notes, activating or deactivating an operator, and extending a
 * certification's expiry. Each method reloads its entities with MergeOption.OverwriteChanges,
 * marks them updated, stamps CreateTime with the current time and saves them. UpdateLockOut and
 * UpdateRole record the comment through AddNote. Lockout, activation and recertification changes
 * then subscribe OperatorDLDEventHandler.OnOperatorEventChange and raise OperatorEvent. Lockout
 * and recertification changes also write an audit trail entry.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {
        /// <summary>
        /// Update lockout status
        /// </summary>
        public CertificationDO UpdateLockOut(string userId, string ID, string lockout, string comment, DataAccessor da)
        {
            var audit = new AuditTrailMgr();
            // Holds the before/after pairs for the audit entry written at the end. It stays empty
            // when the lockout value does not change.
            var details = new List<DetailInfoDTO>();
            var id = Convert.ToInt32(ID);
            // ID must name an existing certification, because cert and cert.Operator are used
            // below without a check.
            var cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            var opr = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == cert.Operator.ID).FirstOrDefault();
            cert.SetState(DOState.Updated, true);

            // Any value other than OperatorConstant.Yes, including null, means not locked out.
            var newLockOut = lockout == OperatorConstant.Yes ? true : false;
            if (newLockOut != cert.Lockout)
            {
                // The "before" value treats a null Lockout as No; the "after" value is the
                // runtime label for the raw lockout string.
                details.Add(audit.ConstructDetailDTO(OperatorLabelConst.Lockout, cert.Lockout == true ? 
                    CommonLabelConstants.Yes : CommonLabelConstants.No , 
                    LabelMgr.GetRuntimeLabel(lockout)));  
            }
            
            cert.Lockout = (lockout == OperatorConstant.Yes? true : false);
            if (lockout == OperatorConstant.Yes)
            {
                // The string is split into day, month and year and rebuilt as midnight UTC of the
                // epoch start: ["01","01","1970"] gives year 1970, month 1, day 1. Locking expires
                // the certification at that date and flags it Deleted.
                var initialDateOfEpoc = @"01/01/1970";
                var splittedDate = initialDateOfEpoc.Split('/');
                DateTimeOffset initialDate = new DateTimeOffset(Convert.ToInt32(splittedDate[2]), Convert.ToInt32(splittedDate[1]), Convert.ToInt32(splittedDate[0]),0,0,0,TimeSpan.Zero);                           
                cert.ExpirationDate = initialDate;
                cert.CreateTime = DateTime.Now;
                cert.Deleted = true;
            }
            else
            {
                // Unlocking restores the granted expiry. Deleted and CreateTime change only when
                // that date is still in the future; a past or null GrantedExpirationDate leaves
                // the certification flagged as it was.
                cert.ExpirationDate = cert.GrantedExpirationDate;
                if(cert.GrantedExpirationDate>DateTime.Now){
                    cert.CreateTime = DateTime.Now;
                    cert.Deleted = false;

                }
            }
            da.SaveChanges(cert);

            // A null or empty comment adds no note.
            if (!String.IsNullOrEmpty(comment))
            {
                AddNote(id, comment, userId, da);
            }

            // The two counts use different filters. For example, three certifications with granted
            // dates and two locked give 2 ≠ 3, so the operator is unlocked. An operator whose
            // certifications have no granted dates and none locked gives 0 = 0, so the operator is
            // locked.
            var certCount = opr.Certifications.Where(c => c.GrantedExpirationDate.HasValue).Count();
            var LockedOutCertCount = opr.Certifications.Where(c => c.Lockout == true).Count();

            // Operator lockout is recomputed and saved on every call, whichever branch is taken.
            if (LockedOutCertCount == certCount)
            {
                opr.SetState(DOState.Updated, true);
                opr.Lockout = true;
                opr.CreateTime = DateTimeOffset.Now;
                da.SaveChanges(opr);
            }
            else
            {
                opr.SetState(DOState.Updated, true);
                opr.Lockout = false;
                opr.CreateTime = DateTimeOffset.Now;
                da.SaveChanges(opr);

            }

            var oeArgs = new OperatorEventArgs((short)OperatorEventType.Certification, cert.ID, OperatorEventChangeType.Certification);
            // The handler is attached once before raising, also on repeated calls on the same
            // instance.
            OperatorEvent += OperatorDLDEventHandler.OnOperatorEventChange;
            RaiseOperatorEvent(oeArgs);

            //Saving to Audit
            var audTrailDesc = string.Format("{0}: {1}", cert.DeviceModel.Description, cert.Operator.Code);
            audit.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.OperatorManagementLockOutChanged,
                false, userId, cert.Operator.ID.ToString(), audTrailDesc, details);
            return cert;
        }

        /// <summary>
        /// Update role
        /// </summary>
        public CertificationDO UpdateRole(string userId, string ID, string roleID, string comment, DataAccessor da)
        {
            // Int64.Parse throws on a non-numeric ID.
            var id = Int64.Parse(ID);
            var cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            cert.SetState(DOState.Updated, true);

            var roleId = long.Parse(roleID);
            // A roleID that matches no role sets cert.Role to null.
            cert.Role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == roleId).FirstOrDefault();
            cert.CreateTime = DateTime.Now; //since cert is being update
            da.SaveChanges(cert);
            // AddNote is called here without checking the comment, so an empty comment still
            // creates a note.
            AddNote(id, comment, userId, da);
            return cert;
        }

        /// <summary>
        /// Add new opearator note
        /// </summary>
        public void AddNote(Int64 certificationID, string comment, string userName, DataAccessor da)
        {
            // The certification is used only to reach its operator. The note is attached to the
            // operator, not to the certification.
            var cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == certificationID).FirstOrDefault();
            var opr = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == cert.Operator.ID).FirstOrDefault();
            var note = new OperatorNoteDO();
            note.CreateTime = DateTimeOffset.Now;
            note.Description = comment;
            note.LoginName = userName;
            note.Operator = opr;
            note.SetState(DOState.Created);
            da.SaveChanges(note);
        }

        /// <summary>
        /// Deactivate
        /// </summary>
        public OperatorDO Deactivate(long oprID, string status)
        {
            // Uses its own DataAccessor rather than one passed by the caller, so its saves are
            // independent of any caller's context.
            var da = new DataAccessor();
            var opr = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == oprID).FirstOrDefault();
            opr.SetState(DOState.Updated);

            // OperatorConstant.Yes reactivates the operator: each certification gets its granted
            // expiry back and is unlocked. Any other status locks every certification and expires
            // it now.
            if (status == OperatorConstant.Yes)
            {
                foreach (var cert in opr.Certifications)
                {
                    cert.CreateTime = DateTime.Now;
                    cert.ExpirationDate = cert.GrantedExpirationDate;
                    cert.Lockout = false;
                }

                opr.Lockout = false;
            }
            else
            {
                foreach (var cert in opr.Certifications)
                {
                    cert.CreateTime = DateTime.Now;
                    cert.ExpirationDate = DateTime.Now;
                    cert.Lockout = true;
                }

                opr.Lockout = true;
            }

            // The status string is stored as given.
            opr.Active = status;
            opr.CreateTime = DateTime.Now;
            da.SaveChanges(opr);

            //call multicast delegate.
            {
                OperatorEventArgs oeArgs = null;
                // Only OperatorConstant.No raises Deactivate. Any other status raises Activate,
                // including a value that took the locking branch above.
                if (status == OperatorConstant.No)
                {
                    oeArgs = new OperatorEventArgs(opr.ID, (short)OperatorEventType.Deactivate, OperatorEventChangeType.Opertor);
                }
                else
                {
                    oeArgs = new OperatorEventArgs(opr.ID, (short)OperatorEventType.Activate, OperatorEventChangeType.Opertor);
                }

                OperatorEvent += OperatorDLDEventHandler.OnOperatorEventChange;
                RaiseOperatorEvent(oeArgs);
            }

            return opr;
        }

        /// <summary>
        /// Recertify
        /// </summary>
        public void Recertify(long certificationID, string date, string status, DataAccessor da)
        {
            bool didExpiryDateChange = false;
            var cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == certificationID).FirstOrDefault();
            var opr = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == cert.Operator.ID).FirstOrDefault();
            opr.SetState(DOState.Updated);
            cert.SetState(DOState.Updated);
            // The date is parsed at midnight ("00:00").
            var expDate = (DateTimeOffset)DateUtilities.ConvertToDateTime(date, "00:00");
            // The expiry only ever moves later. A null granted date always accepts the new date. A
            // requested date equal to or earlier than the granted one leaves both dates,
            // CreateTime and Deleted unchanged.
            if ( cert.GrantedExpirationDate == null || DateTimeOffset.Compare(expDate, cert.GrantedExpirationDate.Value) > 0)
            {
                cert.GrantedExpirationDate = expDate;
                cert.ExpirationDate = expDate;
                cert.CreateTime = DateTimeOffset.Now;
                cert.Deleted = false;
                didExpiryDateChange = true;
            }
            // Active is set and saved whether or not the expiry changed.
            opr.Active = status;
            da.SaveChanges(opr);
            da.SaveChanges(cert);

            // The audit entry and the event are produced only when the expiry moved. The audit
            // records "System" as the user.
            if (didExpiryDateChange)
            {
                var audit = new AuditTrailMgr();
                string description = LabelMgr.GetParameterizedLabel(
                    "Msg_NumCertificationForOprExtended", new string[] {cert.DeviceModel.Description, opr.FirstName + " " + opr.LastName, DateUtilities.ConvertToDateString(expDate)});
                audit.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.OperatorManagementRecertify,
                    false, "System", opr.ID.ToString(), "", description);

                var oeArgs = new OperatorEventArgs(opr.ID, (short)OperatorEventType.Certification, OperatorEventChangeType.Certification);
                OperatorEvent += OperatorDLDEventHandler.OnOperatorEventChange;
                RaiseOperatorEvent(oeArgs);
            }
        }
    }
}
