/*
 * Read-only queries for operator management. Each method builds a LINQ query through DataAccessor
 * with MergeOption.OverwriteChanges, so entities already tracked are refreshed with stored values.
 * The results come back as lists, arrays, counts or flags. Most methods use the shared
 * DataAccessor.GetInstance(), while the two certification methods create their own DataAccessor.
 * Location-scoped methods walk the location tree: LoadAllOperatorHomeLocations starts from the
 * current login user's organization, and LoadOperators starts from a location chosen by a request
 * parameter. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Linq.Expressions;

namespace Cytebex.POC.DM.OperatorManagement
{
    public partial class OperatorMgr : IOperatorMgr
    {
        public List<OperatorNoteDO> getNotes(long id)
        {
            // Matches notes by the related operator's ID and returns an empty list when there are
            // none.
            return
                DataAccessor.GetInstance().LoadQuery<OperatorNoteDO>(MergeOption.OverwriteChanges).Where(
                    c => c.Operator.ID == id).ToList();
        }

        public List<OperatorDO> Load()
        {
            return DataAccessor.GetInstance().Load<OperatorDO>(new OperatorDO());
        }

        public DataStatisticsDO GetStatistics()
        {
            DataStatisticsDO statisticsDO = new DataStatisticsDO();
            // TotalCount counts every operator row in one query, while AlertedCount is always set
            // to zero here.
            statisticsDO.TotalCount = DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).
                                          Count();
            statisticsDO.AlertedCount = 0;
            return statisticsDO;
        }

        public bool IsValidOperator(OperatorDO operatorDO)
        {
            // A null operator or a blank Code returns false before any query runs.
            if (operatorDO == null)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(operatorDO.Code))
            {
                return false;
            }
            // True only when some stored operator has a Code equal to the given one; other fields
            // of operatorDO are not compared.
            OperatorDO fw = DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.Code.Equals(operatorDO.Code)).FirstOrDefault();

            if (fw == null) return false;
            return true;
        }

        public List<LocationDO> LoadAllOperatorHomeLocations()
        {

            DataAccessor dataAccessor = DataAccessor.GetInstance();
            var locationMgr = new LocationMgr();
            string currentLoginUserID = UserRoleMgr.GetCurrentLoginUserID();
            // Takes the organization's direct children. Each child's active children, the
            // organization's grandchildren, are then collected.
            ICollection<LocationDO> fw = locationMgr.LoadOrganization(currentLoginUserID).LocationChildren;

            List<LocationDO> sdf = new List<LocationDO>();

            foreach (var each in fw)
            {
                // A direct child named "Unassigned" is skipped together with its whole subtree.
                if (each.Name == "Unassigned") continue;
                if (each.LocationChildren != null)
                {
                    foreach (var each2 in each.LocationChildren.Where(c => c.Active == true))
                    {
                        // Example: org with children A and Unassigned, where A has active X and
                        // inactive Y, yields [X].
                        sdf.Add(each2);
                    }
                }
            }

            // 去掉on because when new agency created, didn't has direct child under org. 2012/04/03
            if (sdf.Count == 0)
            {
                // When no grandchild was collected, this returns every location named "Unassigned"
                // instead of an empty list.
                return
                    dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "Unassigned").ToList
                        ();
            }

            return sdf;
        }

        /// <summary>
        /// Get all the Certificates for a particular operator
        /// </summary>
        /// <param name="opID">Id of the particular operator</param>
        /// <returns>List of certificates</returns>
        public List<CertificationDO> LoadCertificatesByOperatorID(long opID)
        {
            List<CertificationDO> lstCertificates = new List<CertificationDO>();
            DataAccessor dataAccessor = DataAccessor.GetInstance();
            // The query is deferred: Count() runs it once and the foreach runs it again. Only
            // certifications with a GrantedExpirationDate are included.
            var fw =
                dataAccessor.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(
                    c => c.Operator.ID == opID && c.GrantedExpirationDate != null);
            if (fw == null || fw.Count() == 0)
            {
                // Callers get null rather than an empty list when the operator has no matching
                // certificates.
                return null;
            }
            foreach (CertificationDO cert in fw)
            {
                lstCertificates.Add(cert);
            }
            return lstCertificates;
        }

        public List<TestRecordDO> LoadTestRecordsByOperatorIds(long[] operatorIds)
        {
            // Keeps records of any listed operator that did not fail and whose test type name is
            // not "PATIENT".
            List<TestRecordDO> reslut = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).
                Where(t => operatorIds.Contains(t.Operator.ID) && t.Failed == false && t.TestType.Name != "PATIENT").
                ToList();
            return reslut;
        }

        public List<OperatorDO> LoadOperators(RequestDO request)
        {

            Guid locGuid = Guid.Empty;
            // A missing, null or empty LocationGUID means no location filter. A value that is not
            // a GUID makes the Guid constructor throw FormatException.
            CommandParameterDO fw = request.Parameters.Where(c => c.Name == "LocationGUID").FirstOrDefault();
            if (fw != null && fw.Value != null && !fw.Value.Equals(""))
                locGuid = new Guid(fw.Value);

            if (locGuid.Equals(Guid.Empty))
            {
                // Without a location every operator is returned.
                var qw =
                    DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).ToList();
                return qw;

            }

            // First() throws InvalidOperationException when no location has this SequenceNum.
            var inputLoc = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.SequenceNum.Equals(locGuid)).First();

            // All Operators
            if (inputLoc.LocationType.ID == (long)LocationConstants.LocationType.Organization)
            {
                // An organization-type location returns all operators, the same as having no
                // location.
                var gfd =
                    DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).ToList();
                return gfd;
            }
            // 2012March02 Only for this agency's operator
            if (inputLoc.LocationType.IsBase)
            {
                // A base-type location returns only operators whose home is exactly this location.
                return DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.HomeLocation.ID == inputLoc.ID).ToList();
            }

            IQueryable<OperatorDO> trh = DataAccessor.GetInstance().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges);
            //观看特定区域的操作手。

            ICollection<LocationDO> allLocations = inputLoc.LocationChildren;
            // A non-base location without children returns null.
            if (allLocations.Count == 0) return null;

            List<OperatorDO> fwws = new List<OperatorDO>();
            // All operators are loaded and checked in memory. An operator is kept when its home
            // location's SequenceNum matches a direct child of inputLoc; deeper descendants are
            // not searched.
            foreach (var op in trh)
            {
                if ((allLocations.Where(c => c.SequenceNum.Equals(op.HomeLocation.SequenceNum))
                        ).FirstOrDefault() != null)
                { fwws.Add(op); }
            }

            return fwws;
        }


        public DataItem[] LoadDeviceModelArray()
        {
            var fw =
                DataAccessor.GetInstance().LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);

            // Count() runs its own query, and the array is sized from it before the foreach
            // enumerates the rows.
            DataItem[] items = new DataItem[fw.Count()];

            int i = 0;
            foreach (var each in fw)
            {
                DataItem dataItem = new DataItem();
                // Concatenating with "" turns the numeric ID into its string form, e.g. 42 becomes
                // "42".
                dataItem.ID = each.ID + "";
                dataItem.Description = each.Description;
                items[i] = dataItem;
                i++;
            }

            return items;
        }

        /// <summary>
        /// Load base location node list.
        /// </summary>
        public List<LocationDO> LoadBaseLocations()
        {
            List<LocationDO> fw = new List<LocationDO>();

            // Returns every location whose type is flagged IsBase, regardless of its place in the
            // tree.
            var q = DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.IsBase == true);
            foreach (var each in q)
            {
                fw.Add(each);
            }

            return fw;
        }
        

        #region Operator Certification related

        public int CertificateAwaitingCount()
        {
            int completeCount = 0;
            DataAccessor dataAccessor = new DataAccessor();
            // Only current profiles are read, and the Status check below runs in memory.
            var fi = dataAccessor.LoadQuery<CertPolicyProfileDO>(MergeOption.OverwriteChanges).Where(c => c.Current == true).ToList();

            foreach (var each in fi)
            {
                // Profiles are counted when their Status is exactly "Completed", "In Progress" or
                // "Activated"; any other status is ignored.
                if (each.Status == "Completed" || each.Status == "In Progress" || each.Status == "Activated")
                {
                    completeCount++;
                }
            }

            return completeCount;
        }
        

        public bool IsCertified(string operatorID, DeviceDO dev)
        {
            DataAccessor dataAccessor = new DataAccessor();
            // operatorID is compared with the operator's Code, not its numeric ID. One non-deleted
            // certification for the device's model is enough to return true.
            CertificationDO fw = dataAccessor.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.Operator.Code == operatorID && c.DeviceModel.ID == dev.DeviceModel.ID && c.Deleted == false).FirstOrDefault();
            if (fw != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
