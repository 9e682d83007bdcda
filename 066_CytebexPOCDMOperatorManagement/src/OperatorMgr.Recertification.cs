/*
 * Recertifies operator certificates for device models, and covers operator search and update, a
 * competency report and the operator list sent down to a device. _Recert finds each certificate by
 * its ID or by its operator and model pair. If the pair has a tracker, certification goes through
 * TrackerMgr. Otherwise the certificate is edited in place, its changes are logged for the audit
 * trail, and it is returned to the caller to save. GetOperatorDownloadData finds the device,
 * filters by its facility and model, trims the result to the newest 4000 rows and passes it to
 * _AddRemovedOprCert before the accessor is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using System.Linq.Expressions;
using System.Data.Objects.DataClasses;
using System.Data.SqlTypes;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.NotificationMgr;

namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {
        /// <summary>
        /// Returns only the certificates edited in place. Certificates handled through a tracker,
        /// or not found, add nothing to the returned list or to auditList. RetrieveByCertID chooses
        /// the lookup: true parses t.ID as a certificate key, false parses t.OperatorPKID and
        /// t.DeviceModelPKID. Any of these must be numeric or long.Parse throws.
        /// </summary>
        private List<BaseDO> _Recert(List<CertificateDTO> certs, string comment, string userId, out List<AuditTrailDTO> auditList, DataAccessor da, bool RetrieveByCertID)
        {
            // Assigned first, so the out list always exists, even when certs is empty or nothing
            // matches.
            auditList = new List<AuditTrailDTO>();
            AuditTrailMgr atMrg = new AuditTrailMgr();
            List<BaseDO> toSave = new List<BaseDO>();
            TrackerMgr trackerMgr = new TrackerMgr();

            long oprid = 0; long modelid = 0;
            CertificationDO cert = null;

            foreach (var t in certs)
            {
                // Reset on each pass, so a miss never reuses the previous item's certificate.
                cert = null;
                if (RetrieveByCertID)
                {
                    long certid = long.Parse(t.ID);
                    cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == certid).FirstOrDefault();
                    // When no certificate has the ID, oprid and modelid keep their old values, but
                    // the null check below skips the item, so they are never used.
                    if (cert != null)
                    {
                        oprid = cert.UserPKID;
                        modelid = cert.DeviceModelPKID;
                    }
                }
                else
                {
                    oprid = long.Parse(t.OperatorPKID);
                    modelid = long.Parse(t.DeviceModelPKID);

                    cert = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(
                            c => c.Operator.ID == oprid
                            && c.DeviceModel.ID == modelid
                            ).FirstOrDefault();
                }


                if (cert != null)
                {
                    List<DetailInfoDTO> messageList = new List<DetailInfoDTO>();

                    RoleByOperatorDO roleByOp = da.LoadQuery<RoleByOperatorDO>(MergeOption.OverwriteChanges).Where(n => n.OperatorPKID == oprid).FirstOrDefault();
                 
                    DateTimeOffset? prefCertTime = null;
                    if (!string.IsNullOrEmpty(t.StartDate))
                        prefCertTime = DateUtilities.ConvertToDateTime(t.StartDate, "00:00");                 

                    DateTimeOffset? certifyTime = null;

                    // Original certification date, by precedence: the input's
                    // InitialCertificationDate, then the stored OriginalCertDate, then the input
                    // StartDate. An input with only StartDate, on a certificate with no original
                    // date, gets that start date. If all three are missing, the result stays null.
                    if (!string.IsNullOrEmpty(t.InitialCertificationDate))
                        certifyTime = DateUtilities.ConvertToDateTime(t.InitialCertificationDate, "00:00");
                    else if (cert.OriginalCertDate != null)
                        certifyTime = cert.OriginalCertDate.Value;
                    else
                        certifyTime = prefCertTime;

                    // An empty ExpiredDate makes the certificate expire now.
                    DateTimeOffset expTime = string.IsNullOrEmpty(t.ExpiredDate) ? DateTimeOffset.Now : DateUtilities.ConvertToDateTime(t.ExpiredDate, "00:00");

                    OCMOprCmpTrackerDDO tracker = trackerMgr.GetTrackersByOperatorIDAndDeviceModel(oprid, modelid);
                    if (tracker != null)
                    {
                        // The tracker path falls back to now when no start date was given. The
                        // certificate object here is not edited, saved or audited.
                        trackerMgr.CertifyOperatorByTracker(userId, tracker.TrackerID, prefCertTime??DateTimeOffset.Now,expTime, comment, CertificationMethod.Manual, certifyTime);
                    }

                    else
                    {

                        // Edits start here. From this point the certificate is marked updated and
                        // added to toSave.
                        cert.SetState(DOState.Updated, true);
                        cert.Lockout = false;
                        cert.Deleted = false;

                        // Unlike prefCertTime, which stays null, an empty StartDate here becomes
                        // now.
                        DateTimeOffset startT = string.IsNullOrEmpty(t.StartDate) ? DateTimeOffset.Now : DateUtilities.ConvertToDateTime(t.StartDate, "00:00");                     
                       
                        // The three comparisons must run before the assignments below, or old and
                        // new values would match and no audit detail would be recorded. Only
                        // values that change produce a message.
                        if (cert.OriginalCertDate != certifyTime)
                            messageList.Add(atMrg.ConstructDetailDTO(OperatorLabelConst.OriginalCertifyDate, DateUtilities.ConvertToDateString(cert.OriginalCertDate),DateUtilities.ConvertToDateString(certifyTime)));
                        if (cert.StartDate != startT)
                            messageList.Add(atMrg.ConstructDetailDTO(OperatorLabelConst.CertifyDate, DateUtilities.ConvertToDateString(cert.StartDate), DateUtilities.ConvertToDateString(startT)));
                        if (cert.ExpirationDate != expTime)
                            messageList.Add(atMrg.ConstructDetailDTO(cert.DeviceModel.Description, DateUtilities.ConvertToDateString(cert.GrantedExpirationDate), DateUtilities.ConvertToDateString(expTime)));
                        // The granted and current expiration dates are both set to the same value.
                        cert.StartDate = startT;                        
                        cert.OriginalCertDate = certifyTime;
                        cert.GrantedExpirationDate = expTime;
                        cert.ExpirationDate = expTime;
                        cert.IsInitialCert = false;
                        cert.CertMethod = string.IsNullOrEmpty(t.CertificationMethod) ? OperatorConstant.Manual : t.CertificationMethod;

                        long roleid;
                        // A role ID that is missing or not numeric leaves the stored role
                        // unchanged.
                        if (!string.IsNullOrEmpty(t.RolePKID) && long.TryParse(t.RolePKID, out roleid))
                            cert.RolePKID = roleid;

                        cert.CreateTime = DateTimeOffset.Now;
                        cert.Operator.CreateTime = DateTimeOffset.Now;
                        cert.Operator.IncrIndicatorTime = DateTimeOffset.Now;
                        cert.UpdateTime = DateTimeOffset.Now;
                        cert.CUDCode = (int)CUD.Update;

                        // The final lockout follows the operator's Active flag and overrides the
                        // earlier reset. Any value other than "Y" locks the certificate.
                        if (cert.Operator.Active == "Y")
                        {
                            cert.Lockout = false;//fogbug 1419
                        }
                        else
                        {
                            cert.Lockout = true;
                        }

                        // Sets a flag held outside this method for every device model except the
                        // one named here.
                        if (cert.DeviceModel.Name != "i-STAT500")
                        {
                            isOperatorChangeDLTime = true;
                        }
                        // A note is added only for a comment that is not blank. The note
                        // collection is created first if the certificate has none.
                        if (comment.Trim() != "")
                        {
                            if (cert.CertificateNotes == null)
                            {
                                cert.CertificateNotes = new List<CertificateNoteDO>();
                            }
                            cert.CertificateNotes.Add(new CertificateNoteDO { Description = comment, Name = comment, CreateTime = DateTimeOffset.Now, LoginName = userId });

                        }

                        toSave.Add(cert);

                        // For example, a model description "Analyzer" and operator code "1234"
                        // give "Analyzer: 1234".
                        string objectname = string.Format("{0}: {1}", cert.DeviceModel.Description, cert.Operator.Code);

                        auditList.Add(new AuditTrailDTO { Updator = userId, ObjectID = cert.Operator.ID.ToString(), ObjectName = objectname, LogInformationList = messageList });
                    }
                }
            }
            // Closed once, after the loop, because the tracker branch uses it on each pass.
            trackerMgr.CloseDb();
            return toSave;
        }
    

        /// <summary>
        /// Recertification entry point that always looks certificates up by their own IDs.
        /// </summary>
        private List<BaseDO> _PersistRecertification(List<CertificateDTO> certs, string comment, string userId, out List<AuditTrailDTO> auditList, DataAccessor da)
        {
            return _Recert(certs, comment, userId, out auditList, da, true);
        }

        private List<CertificationDO> _FilterCertificateByLocation(IQueryable<CertificationDO> query, LocationDO deviceLocation)
        {
            // A certificate is kept only when its operator is linked to the device's department (a
            // link that is not deleted). A device in a ward is matched against the ward's parent
            // location instead.
            long deviceDeptLocationPKID = deviceLocation.ID;

            //This means the device is in the Ward, the department for this ward should be found from LocationHierarchy Table
            if (deviceLocation.LocationType.Name == "Ward")
                deviceDeptLocationPKID = deviceLocation.LocationParent.ID;

            List<CertificationDO> filteredCerts = new List<CertificationDO>();

            // Enumerating runs the query. The location check then runs in memory on each
            // certificate's operator.
            foreach (var cert in query)
            {
                var opLocs = cert.Operator.OperatorByLocations;

                if (opLocs.Any(opLoc => opLoc.FacilityLocPKID == deviceDeptLocationPKID && opLoc.CUDCode != (short)CUDState.D))
                    filteredCerts.Add(cert);
            }

            return filteredCerts;
        }

        #region IOperator methods
        public OperatorsDMLDO LoadData4POCT1(DateTime dateFile, long DeviceModelID)
        {
            return null;
        }

        public GridData LoadData()
        {
            return null;
        }

        public List<OperatorDO> OperatorSearch(IDictionary<string, string> parameters)
        {
            var keys = parameters.Keys.ToList();

            // An empty parameter set returns null, not an empty list, and the search is never run.
            if (keys.Count == 0)
                return null;

            DataAccessor da = DataAccessor.GetInstance();

            var list = da.TextSearch<OperatorDO>(parameters);
            return list;
        }

        private ICollection<CertificationByCartridgeTypeDO> _SynchCertificateByCartridgeTypeMapping(ICollection<CertificationByCartridgeTypeDO> input, CertificationDO cert, List<CartridgeTypeDO> cartridgeTypes)
        {
            List<CertificationByCartridgeTypeDO> list = new List<CertificationByCartridgeTypeDO>();
            foreach (var inItem in input)
            {
                CertificationByCartridgeTypeDO mapping = new CertificationByCartridgeTypeDO
                {
                    Certification = cert,
                    cartridgeType = cartridgeTypes.Single(c => c.ID == inItem.cartridgeType.ID)
                };

                list.Add(mapping);
            }

            return list;
        }

        private List<OperatorDO> _ConvertIQuery2List(IQueryable<OperatorDO> inputOperators)
        {
            // Null or empty input gives null. Otherwise the query runs again, once for the count
            // and once for the copy.
            if (inputOperators == null || inputOperators.Count() == 0)
                return null;

            List<OperatorDO> operators = new List<OperatorDO>(inputOperators.Count());

            foreach (var op in inputOperators)
                operators.Add(op);

            return operators;
        }

        public void Update(string operatorPKID, OperatorDO inputUser)
        {
            long pk = long.Parse(operatorPKID);
            // First throws when no operator has this key. Only the name and the three phone fields
            // are copied from inputUser.
            var op = DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.ID == pk).First();
            op.FirstName = inputUser.FirstName;
            op.LastName = inputUser.LastName;
            op.HomePhone = inputUser.HomePhone;
            op.MobilePhone = inputUser.MobilePhone;
            op.WorkPhone = inputUser.WorkPhone;
            op.SetState(DOState.Updated, false);
            DataAccessor.GetInstance().SaveChanges(op);
        }
        #endregion
        #region IManagement<OperatorDO> methods
        public List<OperatorDO> GetOperatorList()
        {
            return Search(new SearchCriteria());

        }

        #endregion
        #region IMetaData<OperatorDO> methods
        public OperatorDO Find(long id)
        {
            // Loads the whole unfiltered search result and picks the match in memory. An unknown
            // id returns null.
            return Search(new SearchCriteria()).FirstOrDefault(user => user.ID == id);
        }
        #endregion

        #region IReport methods
        public List<OperatorCompetencyItem> ReadOperatorCompetencyItems(DeviceDO device)
        {
            // Builds one item for each competency of each active policy profile with status
            // "Activated", tagged with the operator code of the profile's certificate.
            List<OperatorCompetencyItem> competencyItems = new List<OperatorCompetencyItem>();
            DataAccessor da = new DataAccessor();

            IQueryable<CertPolicyProfileDO> ipQuery = da.LoadQuery<CertPolicyProfileDO>(MergeOption.OverwriteChanges).Where(c => 
                c.Active == true 
                && c.Status.Equals("Activated") 
                && !c.Status.Equals("Completed"));

            foreach (var ip in ipQuery)
            {
                string opCode = ip.Certification.Operator.Code;

                foreach (var comptItem in ip.CompetencyByPolicyProfiles)
                {
                    string compName = comptItem.CompetencyDef.Name;
                    string compDescription = comptItem.CompetencyDef.Description;

                    OperatorCompetencyItem item = new OperatorCompetencyItem { EventName = compName, EventDescripiton = compDescription, OperatorID = opCode };
                    competencyItems.Add(item);
                }
            }

            return competencyItems;
        }
        #endregion

        /// <summary>
        /// isFull true returns rows for the device's facility and model, leaving out deleted
        /// operators. False keeps only rows whose IncrIndicatorTime is later than
        /// operatorUpdateDTT. With a null operatorUpdateDTT that lifted comparison is always false,
        /// so no rows are kept.
        /// </summary>
        public List<DeviceOperatorDDO> GetOperatorDownloadData(long id,DateTimeOffset? operatorUpdateDTT, bool isFull)
        {

            DataAccessor da = new DataAccessor();
            DataRequest<DeviceOperatorDDO> dataRequest = new DataRequest<DeviceOperatorDDO>();
            List<DeviceOperatorDDO> fullData = null;



            //Filters
            OperatorCert4InstrFilterDef filterDef = new OperatorCert4InstrFilterDef();
            var device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            if (isFull)
            {
                // Both branches build the same facility and model filters and run the search under
                // the system login key.
                var nodesFilter = filterDef.FacilityLocPKID;
                nodesFilter.ItemValues = device.FacilityPKID.ToString();

                dataRequest.FilterList.Add(new List<BaseDO>() { nodesFilter });

                var models = filterDef.DeviceModelPKID;
                models.ItemValues = device.DeviceModelPKID.ToString();
                dataRequest.FilterList.Add(new List<BaseDO>() { models });
                dataRequest.LoginName = SecurityConstant.User_Sys_Key;

                // Newest rows by IncrIndicatorTime come first. From 5000 matching rows, only the
                // 4000 most recent are kept.
                fullData = da.Search<DeviceOperatorDDO>(dataRequest).Where(c=>c.OprCUDCode!=(int)CUD.Delete).OrderByDescending(o => o.IncrIndicatorTime).Take(4000).ToList();

            }
            else
            {
                var nodesFilter = filterDef.FacilityLocPKID;
                nodesFilter.ItemValues = device.FacilityPKID.ToString();

                dataRequest.FilterList.Add(new List<BaseDO>() { nodesFilter });

                var models = filterDef.DeviceModelPKID;
                models.ItemValues = device.DeviceModelPKID.ToString();
                dataRequest.FilterList.Add(new List<BaseDO>() { models });

                //Space Holder for LoginUser
                dataRequest.LoginName = SecurityConstant.User_Sys_Key;

                List<DeviceOperatorDDO> data = da.Search<DeviceOperatorDDO>(dataRequest);
                // Deleted operator rows are not filtered out here, unlike in the full branch, so
                // changes since the given time include them.
                fullData = data.Where(c => c.IncrIndicatorTime > operatorUpdateDTT).OrderByDescending(o => o.IncrIndicatorTime).Take(4000).ToList();
            }

            // Runs before Dispose because it is given the same accessor, along with the device id,
            // the row list and the mode.
            _AddRemovedOprCert(da, fullData,id,isFull);
            da.Dispose();
            return fullData;
        }
    }
}
