/*
 * Certifies, recertifies and imports operator certifications for operator and device-model pairs,
 * adds new operators, replaces an operator's work locations and works out a certification's
 * status. The group methods send certificate DTOs to the _Persist helpers, which return unsaved
 * data objects and hand back audit-trail DTOs through an out parameter. The caller writes the
 * audit entries, saves the objects through a DataAccessor and queues certificate emails. When the
 * isOperatorChangeDLTime flag of this partial class is set, it attaches OperatorDLDEventHandler to
 * OperatorEvent and raises an OperatorDLTime event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Objects;
using System.Linq.Expressions;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Utilities;


namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {
        #region IOperatorMgr 成员

        /// <summary>
        /// The certify the certificates passed in
        /// <param name="certs">list of certificates</param>
        /// <param name="comment">the comment for the certification</param>
        /// <param name="userId">current logged in user</param>
        /// <returns>The list of certified objects created</returns>
        /// </summary>
        public List<CertificationDO> CertifyByGroup(List<CertificateDTO> certs, string comment, string userId)
        {
            // Every step in this call shares the one DataAccessor created here, so the helpers and
            // the SaveChanges calls below work against the same context.
            var mgr = new AuditTrailMgr();
            var da = new DataAccessor();
            var dos = da.LoadQuery<DeviceModelDO>().ToList();
            List<AuditTrailDTO> auditTrailDtos = new List<Framework.AuditTrailDTO>();
            var saveDOs = new List<BaseDO>();
            var results = new List<CertificationDO>();
            var existingCerts = new List<CertificateDTO>();
            var newCerts = new List<CertificateDTO>();
            // The first-time branch below is chosen only when this query finds no certification
            // rows at all in the system, not only none for the selected operators.
            var currentCertifications = da.LoadQuery<CertificationDO>();
            //if there are no certifications in the system, 
            //ignore whatever was selected in the certs list since even if all operators
            //were selected for certification, these operator are not yet created.
            List<BaseDO> certEvents = new List<BaseDO>();
            // With an empty certification table every pair must be new, so all certs go straight
            // to initial certification and the per-pair lookup below is skipped; this branch
            // returns early and never raises the DL-time event.
            if (currentCertifications == null || currentCertifications.Count() == 0)
            {
                // The helper returns unsaved certification objects and replaces auditTrailDtos
                // through the out parameter; each object is later cast to CertificationDO, so it
                // must return only certifications.
                saveDOs = _PersistInitialCert(certs, comment, userId, out auditTrailDtos, da);
                da.SaveChanges(saveDOs);

                // Each saved certification gets a "Certified" email queued, and the list of
                // objects is also what the caller gets back.
                foreach (BaseDO saveDo in saveDOs)
                {
                    CertificationDO newDo = new CertificationDO();
                    newDo = (CertificationDO)saveDo;
                    results.Add(newDo);

                    // Add to Queue
                    QueueCertificateEmail(newDo, "Certified", da);
                }

                // Audit entries here are written after SaveChanges, so a failed save leaves no
                // audit record.
                foreach (AuditTrailDTO AuditTrailDto in auditTrailDtos)
                {
                    mgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.Operator_Certify, false, AuditTrailDto.Updator, AuditTrailDto.ObjectID, AuditTrailDto.ObjectName, AuditTrailDto.LogInformationList);
                }

                // Audit entries are written before this return, so the caller gets the results
                // only after the audit trail is saved.
                return results;
            }

            //otherwise foreach certification to create, check if it already exist and
            //if so, then no need to create or certify.
            foreach (var item in certs)
            {
                // long.Parse throws FormatException on a non-numeric or empty PKID and
                // OverflowException on a value outside the long range, which stops the whole batch
                // before anything is saved.
                long opid = long.Parse(item.OperatorPKID);
                long modelid = long.Parse(item.DeviceModelPKID);

                // Runs one database count per selected pair; any match, even several rows for the
                // same operator and model, sends the pair to recertification instead of creation.
                int count = da.LoadQuery<CertificationDO>().Where(c => c.Operator.ID == opid && c.DeviceModel.ID == modelid).Count();

                if (count > 0)
                {
                    existingCerts.Add(item);
                }
                else
                {
                    newCerts.Add(item);
                }
            }

            //create the new certifications for
            //certifications that have not been yet created.
            saveDOs = _PersistInitialCert(newCerts, comment, userId, out auditTrailDtos, da);

            // auditTrailDtos is overwritten by the next out call, so the certify entries must be
            // written here, before the recertify helper runs; in this branch they are written
            // before SaveChanges.
            foreach (AuditTrailDTO AuditTrailDto in auditTrailDtos)
            {
                mgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.Operator_Certify, false, AuditTrailDto.Updator, AuditTrailDto.ObjectID, AuditTrailDto.ObjectName, AuditTrailDto.LogInformationList);
            }


            //recertify the certifications created previously
            certEvents = _PersistRecert(existingCerts, comment, userId, out auditTrailDtos, da);

            // These entries use the Operator_Recertify event name and hold only the existing pairs
            // handled by _PersistRecert.
            foreach (AuditTrailDTO AuditTrailDto in auditTrailDtos)
            {
                mgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.Operator_Recertify, false, AuditTrailDto.Updator, AuditTrailDto.ObjectID, AuditTrailDto.ObjectName, AuditTrailDto.LogInformationList);
            }
            List<CertificationDO> allCerts = new List<CertificationDO>();
            // New certifications are saved before the recertification events, and both sets go
            // into one returned list in that order, new ones first.
            if (saveDOs.Count > 0)
            {
                da.SaveChanges(saveDOs);

                foreach (BaseDO saveDo in saveDOs)
                {
                    CertificationDO newDo = new CertificationDO();
                    newDo = (CertificationDO)saveDo;
                    allCerts.Add(newDo);

                    // Add to Queue
                    QueueCertificateEmail(newDo, "Certified", da);
                }
            }

            // Recertified rows also queue a "Certified" email, the same as new rows, whatever
            // their expiration date.
            if (certEvents.Count > 0)
            {
                da.SaveChanges(certEvents);

                foreach (BaseDO saveDo in certEvents)
                {
                    CertificationDO newDo = new CertificationDO();
                    newDo = (CertificationDO)saveDo;
                    allCerts.Add(newDo);

                    // Add to Queue
                    QueueCertificateEmail(newDo, "Certified", da);
                }
            }


            // The handler is attached with += on each call before the event is raised, and the
            // event fires once per call no matter how many certifications were saved.
            if (isOperatorChangeDLTime)
            {

                OperatorEvent += new OperatorEventHandler(OperatorDLDEventHandler.OnOperatorEventChange);

                OperatorEventArgs e = new OperatorEventArgs(OperatorEventChangeType.OperatorDLTime);
                RaiseOperatorEvent(e);
            }

            return allCerts;

        }
        /// <summary>
        /// The certify the certificates passed in
        /// <param name="certs">list of certificates</param>
        /// <param name="comment">the comment for the certification</param>
        /// <param name="userId">current logged in user</param>
        /// <returns>The list of certified objects created</returns>
        /// </summary>
        public List<CertificationDO> RecertifyByGroup(List<CertificateDTO> certs, string comment, string userId)
        {
            // Unlike CertifyByGroup, this method does not check whether the pairs exist; every
            // cert is passed to _PersistRecertification.
            var mgr = new AuditTrailMgr();
            var da = new DataAccessor();
            List<AuditTrailDTO> auditTrailDtos = new List<Framework.AuditTrailDTO>();
            var saveDOs = new List<BaseDO>();
            // The helper both builds the objects and fills auditTrailDtos through the out
            // parameter.
            saveDOs = _PersistRecertification(certs, comment, userId, out auditTrailDtos, da);
            List<CertificationDO> newCert = new List<CertificationDO>();
            if (saveDOs.Count > 0)
            {
                da.SaveChanges(saveDOs);

                foreach (BaseDO saveDo in saveDOs)
                {
                    CertificationDO newDo = new CertificationDO();
                    newDo = (CertificationDO)saveDo;
                    newCert.Add(newDo);

                    // Only certifications with an expiration date queue an email, and the email
                    // carries the status computed below, for example "Due" when the date falls
                    // inside the warning window.
                    if (newDo.GrantedExpirationDate != null)
                    {
                        // Add to Queue
                        QueueCertificateEmail(newDo, ComputeOperatorCertStatus(newDo.GrantedExpirationDate), da);
                    }
                }


                // The DL-time event here is raised only when at least one object was saved, unlike
                // in CertifyByGroup.
                if (isOperatorChangeDLTime)
                {
                    OperatorEvent += new OperatorEventHandler(OperatorDLDEventHandler.OnOperatorEventChange);

                    OperatorEventArgs e = new OperatorEventArgs(OperatorEventChangeType.OperatorDLTime);
                    RaiseOperatorEvent(e);
                }

            }



            // Audit entries are written even when nothing was saved, since this loop sits outside
            // the count check.
            foreach (AuditTrailDTO AuditTrailDto in auditTrailDtos)
            {
                mgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.Operator_Recertify, false, AuditTrailDto.Updator, AuditTrailDto.ObjectID, AuditTrailDto.ObjectName, AuditTrailDto.LogInformationList);
            }

            return newCert;
        }


        /// <summary>
        /// Replaces the work locations of the operator
        /// </summary>
        /// <param name="operatorObjectID">oprator id</param>
        /// <param name="locationIDList">list of location ids</param>
        public void SaveOperationLocations(string operatorObjectID, List<long> locationIDList)
        {
            // long.Parse throws on a non-numeric id before any data is touched.
            long oprId = long.Parse(operatorObjectID);

            // This method uses the shared DataAccessor from GetInstance, while the other methods
            // here create their own.
            var da = DataAccessor.GetInstance();
            var locations = da.LoadQuery<LocationDO>();         //so the ID will be cached
            var op = da.Find<OperatorDO>(new OperatorDO(), oprId);

            // An empty list returns before anything is deleted, so the operator keeps their
            // current locations; it cannot be used to clear them.
            if (locationIDList.Count == 0)
            {
                return;
            }
            //delete all OperatorByLocationDO
            ICollection<OperatorByLocationDO> currentOprLocs = op.OperatorByLocations;
            var saveDos = new List<BaseDO>();

            // Existing links are only marked Deleted and are removed by the SaveChanges that
            // follows.
            if (currentOprLocs.Count > 0)
            {
                foreach (OperatorByLocationDO oprLoc in currentOprLocs)
                {
                    oprLoc.SetState(DOState.Deleted);
                    saveDos.Add(oprLoc);
                }
            }
            // The deletions are saved in their own call before the new links are built, so if the
            // second save fails the operator is left with no work locations.
            da.SaveChanges(saveDos);

            //then create the OperatorByLocationDO

            saveDos = new List<BaseDO>();
            // Each id becomes one new link row; a repeated id in the list gives two rows for the
            // same location.
            foreach (long locId in locationIDList)
            {
                OperatorByLocationDO oprLoc = new OperatorByLocationDO();
                oprLoc.Operator = op;
                oprLoc.FacilityLocPKID = locId;
                saveDos.Add(oprLoc);
            }
            da.SaveChanges(saveDos);
        }
        #region Helper Function


        /// <summary>
        /// Persist the imported certifications: initial certifications for the new ones
        /// and recertifications for the existing ones
        /// </summary>
        /// <param name="oldcerts">existing certificates to recertify</param>
        /// <param name="newcerts">new certificates to certify</param>
        public void CreateImportedCertifications(List<CertificateDTO> oldcerts, List<CertificateDTO> newcerts)
        {
            // Imported certifications are recorded under the current login user and an empty
            // comment, and no certificate emails are queued for them.
            string userId = UserRoleMgr.GetCurrentLoginUserID();
            var mgr = new AuditTrailMgr();
            var da = new DataAccessor();
            List<AuditTrailDTO> auditTrailDtos = new List<Framework.AuditTrailDTO>();
            var saveDOs = new List<BaseDO>();
            var certrecEvents = new List<BaseDO>();
            // Callers must already have split the pairs into new and old; this method does not
            // check the database.
            saveDOs = _PersistInitialCert(newcerts, "", userId, out auditTrailDtos, da);
            foreach (AuditTrailDTO AuditTrailDto in auditTrailDtos)
            {
                // Audit entries with an empty log list are skipped here, unlike in the group
                // methods.
                if (AuditTrailDto.LogInformationList.Count > 0)
                {
                    mgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.Operator_Certify, false, AuditTrailDto.Updator, AuditTrailDto.ObjectID, AuditTrailDto.ObjectName, AuditTrailDto.LogInformationList);
                }
            }

            certrecEvents = _PersistRecert(oldcerts, "", userId, out auditTrailDtos, da);
            foreach (AuditTrailDTO AuditTrailDto in auditTrailDtos)
            {
                if (AuditTrailDto.LogInformationList.Count > 0)
                {
                    mgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.Operator_Recertify, false, AuditTrailDto.Updator, AuditTrailDto.ObjectID, AuditTrailDto.ObjectName, AuditTrailDto.LogInformationList);
                }
            }
            // New certifications are saved before recertifications; the audit entries above are
            // already written by then.
            if (saveDOs.Count > 0)
            {
                da.SaveChanges(saveDOs);
            }
            if (certrecEvents.Count > 0)
            {
                da.SaveChanges(certrecEvents);
            }
            // The DL-time event fires once per import when the flag is set, even if both lists
            // were empty.
            if (isOperatorChangeDLTime)
            {

                OperatorEvent += new OperatorEventHandler(OperatorDLDEventHandler.OnOperatorEventChange);

                OperatorEventArgs e = new OperatorEventArgs(OperatorEventChangeType.OperatorDLTime);
                RaiseOperatorEvent(e);
            }
        }

        /// <summary>
        /// Persist the new operator created
        /// </summary>
        /// <param name="operatorDO">operatorDo to save</param>
        /// <param name="da">dateaccessor</param>
        /// <param name="RoleId">Role that the operator was assigned to.  If this is the default add operator def case, then no role maybe .  null means always add</param>
        public void SaveNewOperator(OperatorDO operatorDO, DataAccessor da, long? RoleId = null, List<string> workLocationIDs = null,string userId= null)
        {
            // When no userId is passed, the runtime label for "System" is used as the actor in the
            // competency update and in the audit entry.
            var mgr = new AuditTrailMgr();
            userId = userId == null ? LabelMgr.GetRuntimeLabel("System") : userId;

            // A role is linked only when RoleId is given and matches a stored role; an unknown id
            // is silently ignored.
            if (RoleId != null)
            {
                var adminRole = da.LoadQuery<RoleDO>().Where(c => c.ID == RoleId).FirstOrDefault();

                if (adminRole != null)
                {
                    // A new collection is assigned, so any role links already set on the object
                    // are dropped before the single admin link is added.
                    operatorDO.RoleByOperators = new List<RoleByOperatorDO> ();
                    operatorDO.RoleByOperators.Add(new RoleByOperatorDO() { Operator = operatorDO, Role = adminRole, CreateTime = DateTime.Now });
                }
            }

            // The save must run first so that operatorDO.ID holds the stored key used by the
            // location, event and audit steps below.
            da.SaveChanges(operatorDO);

            // Despite its name, operatorID holds the home location key; .Value throws
            // InvalidOperationException if the operator has no home location.
            long operatorID = operatorDO.HomelocationPKID.Value;
            // The list is passed by ref, so the helper may replace or fill it before the count
            // check below.
            AssignHomeLocInWorkLocList(ref workLocationIDs, operatorID, operatorDO.ID);

            if (workLocationIDs != null && workLocationIDs.Count > 0)
            {
                AssignWorkLocationForSingleOperator(operatorDO, workLocationIDs, da);
            }

            // The handler is attached only when the operator arrives with certifications; Active
            // "Y" raises Certify, "N" raises DeCertify, and any other value raises nothing.
            if (operatorDO.Certifications != null && operatorDO.Certifications.Count > 0)
            {
                OperatorEvent += new OperatorEventHandler(OperatorDLDEventHandler.OnOperatorEventChange);
                if (operatorDO.Active == "Y")
                {

                    OperatorEventArgs e = new OperatorEventArgs(operatorDO.ID, (short)DLActionType.Certify, OperatorEventChangeType.Certification);
                    RaiseOperatorEvent(e);
                }
                if (operatorDO.Active == "N")
                {
                    OperatorEventArgs e = new OperatorEventArgs(operatorDO.ID, (short)DLActionType.DeCertify, OperatorEventChangeType.Certification);
                    RaiseOperatorEvent(e);
                }
            }
            //redister email alert
            UpdateOperatorCompetency(userId, operatorDO.ID);

            //audit trail
            string fullname = operatorDO.FirstName + " " + operatorDO.MiddleName + " " + operatorDO.LastName;
            // A null middle name adds nothing, so "Ann", null, "Lee" and code "OP1" give "Ann
            // Lee: OP1" with two spaces.
            string objectName = string.Format("{0}: {1}", fullname, operatorDO.Code);
            // The same formatted name is passed as both the object name and the log text.
            mgr.SaveAuditTrail(AuditTrailFunctionType.OperatorManagement, AuditTrailEventName.Operator_AddOperator, false, userId, operatorDO.ID.ToString(), objectName, objectName);
        }


        /// <summary>
        /// Updates Operator Deactivate
        /// </summary>
        public void UpdateOperator(long oprID,string status)
        {
            // Delegates to Deactivate with the status string passed through unchanged.
            Deactivate(oprID, status);
        }


        
        /// <summary>
        /// Updates Operator Lockout
        /// </summary>
        public void UpdateOperator(long ID, string lockout,string comment,string userId, DataAccessor da)
        {
             // Delegates to UpdateLockOut, which takes the user id first and the operator id as a
             // string.
             UpdateLockOut(userId, ID.ToString(), lockout,comment,da);

        }

        #endregion
        #endregion

        #region IOperatorMgr 成员


        /// <summary>
        /// This method is used to compute if an Operator Certification is expired or expires within the configured warning period.
        /// </summary>
        /// <param name="grantedExpirationDate">GrantedExpirationDate,</param>
        /// <returns></returns>
        public string ComputeOperatorCertStatus(DateTimeOffset? grantedExpirationDate)
        {
            // No expiration date gives an empty string, which RecertifyByGroup avoids by checking
            // for null first.
            if (grantedExpirationDate == null)
            {
                return string.Empty;
            }

            AppCacheMgr appcache = AppCacheMgr.GetInstance();
            // The warning window in days comes from the CertificationExpireWarning system setting;
            // a value that is not an integer gives an empty string rather than an exception.
            string strDays = appcache.GetSysConfigItemStringValue("CertificationExpireWarning");
            int numDays;
            if (!Int32.TryParse(strDays, out numDays))
            {
                return string.Empty;
            }

            DateTimeOffset curDateOffset = DateTimeOffset.Now;
            // Compared with the current time, not the current date, so a certification expiring
            // earlier today is already "Expired".
            if (grantedExpirationDate < curDateOffset)
            {
                return "Expired";
            }
            else if (grantedExpirationDate >= curDateOffset && grantedExpirationDate < curDateOffset.AddDays(numDays))
            {
                // With a window of 30 days, a date 10 days ahead gives "Due"; a window of zero or
                // less never gives "Due".
                return "Due";
            }

            // Reached when the date is at or past now plus the window, for example 40 days ahead
            // with a window of 30.
            return "Certified";


           
        }

        #endregion
    }
}
