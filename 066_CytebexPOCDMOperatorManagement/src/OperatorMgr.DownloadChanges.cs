/*
 * Builds and tracks the operator data that devices download. It clears a device's incremental
 * operator cache, looks up operator ID records for a device's facility and model, and adds delete
 * entries for cached operators into an incremental download list. It also keeps download and
 * change timestamps in rows keyed by a type string, and counts and loads certifications. Most
 * methods open and dispose their own DataAccessor; _AddRemovedOprCert instead works inside the
 * caller's accessor, and HasExpiredOperators keeps its last count in the static
 * _lastExpiredCertCount between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Data.EntityClient;
using System.Data.Objects;

namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {
        #region IOperatorMgr Members

        /// <summary>
        /// Deletes the device's cache rows in one save: with isFull false only rows already stamped
        /// with IncreUpdateTime are removed, and with isFull true every row of the device is
        /// removed.
        /// </summary>
        public void CleanDeviceOprCache(long devicePKID, bool isFull)
        {
            var da = new DataAccessor();
            var bdos = new List<BaseDO>();
            var cacheQuery = from c in da.LoadQuery<DeviceOprIncreCacheDO>()
                             where c.DevicePKID == devicePKID
                             select c;

            foreach (var cache in cacheQuery)
            {
                if (cache.IncreUpdateTime != null)
                {
                    cache.SetState(DOState.Delete);
                    bdos.Add(cache);
                }
                else
                {
                    // In this branch the row has no IncreUpdateTime, so isFull alone decides
                    // whether it is deleted.
                    if (cache.IncreUpdateTime == null && isFull)
                    {
                        cache.SetState(DOState.Delete);
                        bdos.Add(cache);
                    }
                }
            }

            // When nothing matches, an empty list is saved, so nothing is written.
            da.SaveChanges(bdos);
            da.Dispose();
        }

        /// <summary>
        /// The id is matched against the device's ID, not its PKID; the device's facility and model
        /// become the two search filters, run as the system user.
        /// </summary>
        public List<DeviceOperatorIDDDO> GetOperatorIDList(long id)
        {
            var da = new DataAccessor();
            var request = new DataRequest<DeviceOperatorIDDDO>();
            List<DeviceOperatorIDDDO> ddoList = null;
            var filter = new OperatorCert4InstrFilterDef();

            // An ID that matches no device gives an empty list.
            var device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            if (device == null)
            {
                da.Dispose();
                return new List<DeviceOperatorIDDDO>();
            }

            FilterDO f1 = filter.FacilityLocPKID;
            // For a device at facility 7 with model 3, the filters carry the strings "7" and "3".
            f1.ItemValues = device.FacilityPKID.ToString();
            // Each filter is added as its own inner list of the request's filter list.
            request.FilterList.Add(new List<BaseDO>() { f1 });
            FilterDO f2 = filter.DeviceModelPKID;
            f2.ItemValues = device.DeviceModelPKID.ToString();
            request.FilterList.Add(new List<BaseDO>() { f2 });
            request.LoginName = SecurityConstant.User_Sys_Key;
            // ToList runs the search before the accessor is disposed on the next line.
            ddoList = da.Search<DeviceOperatorIDDDO>(request).ToList();
            da.Dispose();
            return ddoList;
        }

        #endregion

        /// <summary>
        /// For incremental downloads, appends a Delete entry for each cached operator of the device
        /// who holds a certification for the fixed model name. It then stamps each used cache row
        /// with the current time and saves with the caller's accessor, which is not disposed here.
        /// </summary>
        private void _AddRemovedOprCert(DataAccessor da, List<DeviceOperatorDDO> ddoList, long devicePKID, bool isFull)
        {

            var cacheQuery = from c in da.LoadQuery<DeviceOprIncreCacheDO>()
                             where c.DevicePKID == devicePKID
                             select c;

            // Full downloads add no removal entries; the query is deferred and so never runs in
            // that case.
            if (isFull)
            {
                return;
            }

            List<DeviceOprIncreCacheDO> caches = cacheQuery.ToList();

            if (caches.Count == 0)
            {
                return;
            }

            if (ddoList == null)
            {
                ddoList = new List<DeviceOperatorDDO>();
            }

            var dos = new List<BaseDO>();

            foreach (var cache in caches)
            {
                var query = from c in da.LoadQuery<OperatorDO>()
                            where c.ID == cache.OperatorPKID
                            select c;

                var opr = query.FirstOrDefault();

                if (opr != null)
                {
                    // Only the first certification for that model counts; an operator without one
                    // gets no entry, and the cache row is left as it was.
                    var cert = opr.Certifications.Where(c => c.DeviceModel.Name == "i-STAT500").FirstOrDefault();

                    if (cert != null)
                    {
                        var ddo = new DeviceOperatorDDO();
                        ddo.OperatorPKID = cache.OperatorPKID.Value;
                        // The ID comes from the cache's old ID, not the operator's present one.
                        ddo.OperatorID = cache.OldOperatorID;
                        ddo.FirstName = opr.FirstName;
                        ddo.LastName = opr.LastName;
                        ddo.MiddleName = opr.MiddleName;
                        ddo.Permission = opr.RoleByOperators.FirstOrDefault().Role.POCT1Code.ToString();
                        ddo.ActiveDate = cert.StartDate;
                        ddo.ExpirationDate = cert.GrantedExpirationDate;
                        ddo.Password = String.Empty;
                        ddo.OprCUDCode = (int)OperatorCUDCode.Delete;
                        // Falls back to the cache row's CreateTime when it has never been stamped.
                        ddo.OprUpdtateTime = cache.IncreUpdateTime == null ? cache.CreateTime : cache.IncreUpdateTime.Value;
                        ddoList.Add(ddo);

                        // Once stamped, the row counts as already sent, so a later
                        // CleanDeviceOprCache with isFull false deletes it.
                        cache.SetState(DOState.Unspecified, true);
                        cache.IncreUpdateTime = DateTimeOffset.Now;
                        dos.Add(cache);
                    }
                }
            }

            da.SaveChanges(dos);
        }

        /// <summary>
        /// Sets the operator download time to DateTime.MinValue, creating the row if it does not
        /// exist, so any recorded change time is later than it.
        /// </summary>
        public static void ResetUploadTimeForOperator()
        {
            using (DataAccessor logicalDA = new DataAccessor())
            {
                DataDownLoadDO ddownLoad = (from c in logicalDA.LoadQuery<DataDownLoadDO>()
                                            where string.Compare(c.Type, "iSTATDEOperator", true) == 0
                                            select c).FirstOrDefault();
                if (ddownLoad == null)
                {
                    logicalDA.SaveChanges(new DataDownLoadDO()
                    {
                        Type = "iSTATDEOperator".ToString(),
                        UpdateTime = DateTime.MinValue
                    });
                }
                else
                {
                    ddownLoad.UpdateTime = DateTime.MinValue;
                    logicalDA.SaveChanges(ddownLoad);
                }
            }
        }

        /// <summary>
        /// Reports whether the change row's time is later than the download row's. Either missing
        /// row gives null, and a comparison with null is false. For example, a download at 10:00
        /// and a change at 10:05 gives true.
        /// </summary>
        public static bool HasDetectedOperatorsChange()
        {
            using (DataAccessor logicalDA = new DataAccessor())
            {
                DateTime? operatorDtTime = (from c in logicalDA.LoadQuery<DataDownLoadDO>()
                                            where
                                            string.Compare(c.Type, "iSTATDEOperator", true) == 0
                                            select c.UpdateTime).FirstOrDefault();

                DateTime? operatorChanged = (from c in logicalDA.LoadQuery<DataDownLoadDO>()
                                             where
                                             string.Compare(c.Type, "iSTATDEOperatorChanged", true) == 0
                                             select c.UpdateTime).FirstOrDefault();
                return operatorChanged > operatorDtTime;
            }
        }

        public static int GetOperatorsExpired(string deviceModel, DateTime expirationDate)
        {
            using (var da = new DataAccessor())
            {
                // Counts active operators' certifications for the model, matched without regard to
                // case, that expire on or before the given date, where the operator's home
                // location is set and not named "Unassigned". The DateTime is converted with the
                // local offset.
                var count = (from c in da.LoadQuery<CertificationDO>()
                             where
                             string.Compare(c.Operator.Active, "Y", true) == 0
                            && string.Compare(c.DeviceModel.Name, deviceModel, true) == 0
                             && c.ExpirationDate <= (DateTimeOffset)expirationDate
                             && c.Operator != null && c.Operator.HomeLocation != null &&
                             c.Operator.HomeLocation.Name != "Unassigned"
                             select c).Count();

                return count;
            }
        }

        /// <summary>
        /// Returns true when the expired count differs from the one stored by the previous call, in
        /// either direction, and stores the new count. If the last call saw 4 and now 3 expire,
        /// this returns true and stores 3; a following call that still sees 3 returns false.
        /// </summary>
        public static bool HasExpiredOperators()
        {
            var count = OperatorMgr.GetOperatorsExpired("i-STAT300", DateTime.Now);

            if (count != OperatorMgr._lastExpiredCertCount)
            {
                OperatorMgr._lastExpiredCertCount = count;
                return true;
            }

            return false;

        }

        public static bool IsEnabledOperatorGlobalList()
        {
            // Returns false without any lookup.
            return false;
        }

        #region IOperatorMgr Members

        public List<CertificationDO> GetCertificates(DeviceDO device)
        {
            // The accessor from GetInstance is disposed after the list is built, so the result
            // must not need further lazy loading.
            var dal = DataAccessor.GetInstance();

            // Only certifications that are not deleted, have a granted expiration date and have
            // not yet expired, held by active operators, are kept before the location filter is
            // applied. What the operator list's message reads of each is loaded with it, as the
            // accessor is disposed before the list is used.
            var query = from c in dal.LoadQuery<CertificationDO>().Include("DeviceModel").Include("Role").Include("Operator.RoleByOperators.Role")
                        where c.DeviceModel.ID == device.DeviceModel.ID &&
                                c.Deleted == false &&
                                c.Operator.Active.ToUpper() == "Y" &&
                                c.GrantedExpirationDate != null && c.ExpirationDate >= (DateTimeOffset)DateTime.Now
                        select c;

            // Location filtering turns the query into a list before the accessor is disposed.
            var certificates = _FilterCertificateByLocation(query, device.Location);
            dal.Dispose();
            return certificates;
        }

        #endregion

        #region IOperatorMgr Members

        public List<CertificationDO> GetCertificates(DeviceDO device, DateTime startTime, DateTime endTime)
        {
            // Returns null for any time range.
            return null;
        }

        #endregion
        #region IOperatorMgr Members

        public BaseISMessageDO LoadData4POCT1()
        {
            // Loads with a start time ten years before now and no second argument.
            return this.LoadData4POCT1(DateTime.Now.AddYears(-10), null);

        }
        #endregion
    }
}
