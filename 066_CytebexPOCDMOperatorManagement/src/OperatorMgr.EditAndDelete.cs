/*
 * Edits an operator's details, deactivates operators, refreshes facility mappings used for DFE
 * data and records incremental-download cache rows for i-STAT500 devices. Update loads the
 * operator and its new home location, copies the edited fields and passes the entity to the
 * UpdateOperator overload on the same accessor. It then reruns competency updates only when the
 * home location changed. DeleteOperator soft-deletes in one pass and reloads in a second pass to
 * report results. The static fields are shared by every OperatorMgr instance;
 * _DeviceModelName2PKID is the lookup that _LoadFullOperatorList indexes by model name.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {
        private static int _lastExpiredCertCount = 0;

        private static bool _INITED = false;
        /// <summary>
        /// Static, so every instance and thread sees the same map. A model name that is not a key
        /// makes the indexer in _LoadFullOperatorList throw KeyNotFoundException.
        /// </summary>
        private static IDictionary<string, long> _DeviceModelName2PKID = new Dictionary<string, long>();
        private static List<OperatorDO> _Operators = null;
        private static int _duedays = 0;

        #region IOperatorMgr Members

        public void Update(string operatorPKID, long roleID, long homeLocationID,
                            long operatorMgrID, bool isMgr, string firstName,
                                string middleName, string lastName, string workPhone, string mobilePhone,
                                    string homePhone, string email, string operatorid,
                                        string password, string interfaceid,
                                          List<string> workLocationIDs, string userId = null)
        {
            // long.Parse throws on a null, empty or non-numeric ID. Trim only removes surrounding
            // whitespace, so " 42 " parses to 42.
            long longOprPKID = long.Parse(operatorPKID.Trim());
            using (DataAccessor da = new DataAccessor())
            {

                // First throws when no operator has this ID. OverwriteChanges replaces any cached
                // copy with the stored values before the edits are applied.
                OperatorDO dataOP = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).
                                                        Where(c => c.ID == longOprPKID).First();
                // First throws for an unknown location, so the home location ID must exist before
                // anything is changed.
                LocationDO lcDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).
                                                        Where(c => c.ID == homeLocationID).First();
                // An operator without a home location compares as 0. Setting any real location on
                // it therefore counts as a change.
                long oldhomelocationid = dataOP.HomeLocation != null ? dataOP.HomeLocation.ID : 0;
                long newhomelocationid = lcDO != null ? lcDO.ID : 0;

                // A manager ID of 0 is stored as null, meaning no manager.
                if (operatorMgrID == 0)
                    dataOP.ManagerPKID = default(long?);
                else
                    dataOP.ManagerPKID = operatorMgrID;
                dataOP.FirstName = firstName;
                dataOP.MiddleName = middleName;
                dataOP.LastName = lastName;
                dataOP.MobilePhone = mobilePhone;
                dataOP.WorkPhone = workPhone;
                dataOP.HomePhone = homePhone;
                dataOP.Email = email;
                dataOP.Code = operatorid;
                // the detail screen shows a stored password as the mask: the mask sent back keeps it
                dataOP.Password = password == DM.TemplateService.CommonLabelConstants.PasswordMaskString ? dataOP.Password : password;
                dataOP.RFID = interfaceid;
                dataOP.HomeLocation = lcDO;
                dataOP.IsManager = isMgr;

                UpdateOperator(dataOP, da, roleID, userId, workLocationIDs);

                // Moving from location 5 to 7 reruns competency updates. Saving with location 5
                // again does not.
                if (oldhomelocationid != newhomelocationid)
                {
                    UpdateOperatorCompetency(userId, dataOP.ID);
                }
            }
        }

        /// <summary>
        /// The handler is copied to a local first. A handler removed between the null check and the
        /// call then cannot cause a NullReferenceException.
        /// </summary>
        protected virtual void RaiseOperatorEvent(OperatorEventArgs e)
        {
            OperatorEventHandler handler = _operatorEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Nothing is physically deleted. Each operator is locked and set inactive, its
        /// certifications are locked out and expired, and an audit entry is written. The returned
        /// list holds the IDs that read "N" when reloaded.
        /// </summary>
        public List<string> DeleteOperator(List<string> OperatorIDs, string userid)
        {
            string activeTo = DM.TemplateService.CommonLabelConstants.Yes;
            string activeFrom = DM.TemplateService.CommonLabelConstants.No;
            bool certsChanged = false;
            List<string> toList = new List<string>();
            AuditTrailMgr mgr = new AuditTrailMgr();
            // This detail list is built once, and every operator's audit entry in this call reuses
            // it.
            List<DetailInfoDTO> list = new List<DetailInfoDTO>();
            list.Add(mgr.ConstructDetailDTO(DM.TemplateService.OperatorLabelConst.Active, activeTo, activeFrom));

            using (DataAccessor da = new DataAccessor())
            {
                foreach (string id in OperatorIDs)
                {
                    // Null entries are skipped. A non-numeric entry makes long.Parse throw partway
                    // through, after earlier operators were already saved.
                    if (id != null)
                    {
                        long opId = long.Parse(id);
                        OperatorDO oprDO = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(
                            c => c.ID == opId).FirstOrDefault();
                        foreach (var cert in oprDO.Certifications)
                        {
                            // Each certification's expiry is moved to the current instant and the
                            // certification is locked out.
                            cert.CreateTime = DateTimeOffset.Now;
                            cert.ExpirationDate = DateTimeOffset.Now;
                            cert.Lockout = true;
                            certsChanged = true;                            
                        }
                        oprDO.Lockout = true;
                        oprDO.Active = "N";
                        oprDO.CreateTime = DateTimeOffset.Now;
                        // The audit entry is written before the operator is saved.
                        mgr.SaveAuditTrail(AuditTrailFunctionType.ParameterManagement, AuditTrailEventName.DeleteOperator, false,
                                       userid, id, "", list);
                        da.SaveChanges(oprDO);
                        if (certsChanged)
                        {
                            OperatorEventArgs e = new OperatorEventArgs(oprDO.ID, (short)3, OperatorEventChangeType.Opertor);
                            this.OperatorEvent += new OperatorEventHandler(OperatorDLDEventHandler.OnOperatorEventChange);
                            RaiseOperatorEvent(e);
                        }
                    }
                }

                // Each operator is reloaded with OverwriteChanges, so the result reflects stored
                // values rather than the edited in-memory objects.
                foreach (string id in OperatorIDs)
                {
                    if (id != null)
                    {
                        long opId = long.Parse(id);
                        OperatorDO oprDO = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(
                            c => c.ID == opId).FirstOrDefault();
                        if (oprDO.Active == "N")
                        {
                            toList.Add(id);
                        }
                    }
                }

            }
            return toList;
        }

        /// <summary>
        /// Save DFEs to DB from a DTO list
        /// update only and won't insert
        /// </summary>
        public bool SaveDFEList(List<DFEEntryDTO> dfeList, string deviceModelName, out string errorNote)
        {
            using (DataAccessor da = new DataAccessor())
            {
                // FirstOrDefault gives null for an unknown model name, and the next line then
                // throws. A model without a device type throws on Value.
                DeviceModelDO DM = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(
                 m => m.Name == deviceModelName).FirstOrDefault();
                // The model's DeviceTypePKID is passed in, and the other overload compares it with
                // DeviceType.ID on each mapping.
                return SaveDFEList(dfeList, DM.DeviceTypePKID.Value, out errorNote);
            }
        }

        /// <summary>
        /// Save DFEs to DB from a DTO list
        /// update only and won't insert
        /// </summary>
        public bool SaveDFEList(List<DFEEntryDTO> dfeList, long deviceModelID, out string errorNote)
        {
            // Only each entry's LocationID is read from dfeList. The rest of each DTO is not used
            // here.
            bool ret = true;
            errorNote = "";

            //update custom DFE for certified operators in dfeList's locations
            DataAccessor DA = new DataAccessor();
            ExceptionStatusDO statusDO = new ExceptionStatusDO();
            var trackMgr = new TrackerMgr();
            // Errors inside the lambda are reported through statusDO instead of escaping. They
            // become errorNote and a false return value.
            DMExceptionMgr.Process(() =>
            {
                List<OperatorByLocationDO> locMappings = new List<OperatorByLocationDO>();
                var locids = (from x in dfeList select x.LocationID);
                var locationKeys = new BaseMgr<LocationDO>().ConvertLocIDStrToLongList(locids.ToList()).AsQueryable();
                // Only mappings in the listed facilities and for this device type are loaded.
                // Duplicate location IDs match the same mapping once.
                locMappings = DA.LoadQuery<OperatorByLocationDO>(MergeOption.OverwriteChanges).Where(
                    c => locationKeys.Contains(c.FacilityLocPKID.Value) && 
                        c.DeviceType.ID == deviceModelID).ToList();
                foreach (OperatorByLocationDO locMapping in locMappings)
                {
                    // A mapping without a GUID gets a new one before the tracker update and the
                    // save. Existing GUIDs are kept.
                    if (locMapping.OperatorByLocationGuid == Guid.Empty)
                    {
                        locMapping.OperatorByLocationGuid = Guid.NewGuid();
                    }
                }

                trackMgr.UpdateCUDCode(locMappings);
                DA.SaveChanges(locMappings.Cast<BaseDO>().ToList());
                trackMgr.ReinitDB();
            }, statusDO);
            if (!statusDO.Success)
            {
                errorNote = statusDO.Message;
                ret = false;
            }

            // The accessor and tracker are closed after Process returns, whether or not it
            // succeeded.
            DA.Dispose();
            trackMgr.CloseDb();
            return ret;
        }

        /// <summary>
        /// archive operator oldOpr's i-STAT500 certs etc. for incremental download 
        /// </summary>
        /// <param name="oldOpr"></param>
        private void _ArchiveOpr4IncrDownload(OperatorDO oldOpr)
        {
            // Only operators holding at least one i-STAT500 certification are archived. Each
            // facility mapping adds one row per i-STAT500 device there. For example, 2 mappings
            // with 3 devices each give 6 rows.
            DataAccessor DASSD = new DataAccessor();
            List<BaseDO> increCacheList = new List<BaseDO>();
            var istat500 = from c in oldOpr.Certifications where c.DeviceModel.Name == "i-STAT500" select c;
            if (istat500.Count() > 0)
            {
                foreach (var opLocMapping in oldOpr.OperatorByLocations)
                {
                    // The query lambda captures this local, which ties each device query to the
                    // current mapping.
                    var locMapping = opLocMapping;
                    // based on opr and its pb loc, search for related devices
                    var deviceList = DASSD.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges
                                ).Where(c => c.FacilityPKID == locMapping.FacilityLocPKID &&
                                                c.DeviceModel.Name == "i-STAT500");

                    // archive cache record
                    foreach (var dev in deviceList)
                    {
                        var cache = new DeviceOprIncreCacheDO();
                        // Marking the row New makes SaveChanges insert it.
                        cache.SetState(DOState.New, true);

                        // The operator's current Code is stored as OldOperatorID.
                        cache.OldOperatorID = oldOpr.Code;
                        cache.DevicePKID = dev.ID;
                        cache.OperatorPKID = oldOpr.ID;
                        cache.CreateTime = DateTime.Now;

                        increCacheList.Add(cache);
                    }
                }
                // All rows are saved in one call. With no matching devices, the list is empty.
                DASSD.SaveChanges(increCacheList);
            }
        }
        #endregion
    }
}
