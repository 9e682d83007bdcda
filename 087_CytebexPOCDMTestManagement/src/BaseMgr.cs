/*
 * Wraps a lazily obtained IDataAccessSearch with CRUD, load and search helpers for BaseDO objects.
 * The CRUD methods give each object a DOState before passing it to SaveChanges. A test record
 * search turns each "Type.Property" criterion into a list of filter objects through
 * _GetFilterList. _GetDataRequest groups those lists by type into a DataRequest that the data
 * layer then searches. _GetFilterList builds its filters through LoadQuery, which uses the same
 * DataAccess instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.TestManagement
{
    public class BaseMgr
    {
        #region members 
        /// <summary>
        /// Maps criterion type names to the type instantiated for ID filters. _GetFilterList
        /// indexes it directly, so an unknown type name throws KeyNotFoundException. DeviceModelDO
        /// maps to DeviceDO, which matches how model criteria become device filters elsewhere in
        /// this class.
        /// </summary>
        private static Dictionary<string, Type> _doType =
            new Dictionary<string, Type>
            {
                {"TestTypeDO", typeof(TestTypeDO)},
                {"LocationDO", typeof(LocationDO)},
                {"DeviceDO", typeof(DeviceDO)},
                {"DeviceModelDO", typeof(DeviceDO)},
                {"OperatorDO", typeof(OperatorDO)},
                {"PatientDO", typeof(PatientDO)}
            };

                
        /// <summary>
        /// Property names a criterion may target. _GetDataRequest skips any criterion whose second
        /// path segment is not in this list, and the string comparison is case-sensitive.
        /// </summary>
        public static List<string> _supportedFields = new List<string>
        {
            "ID",
            "Name"
        };
        
        #endregion


        #region Properties
        
        private IDataAccessSearch _dataAccess;
        /// <summary>
        /// Fetched from DataAccessor.GetInstance on first read and cached after that. Assigning a
        /// value replaces the cached instance, so setting one before first use means GetInstance is
        /// never called.
        /// </summary>
        protected IDataAccessSearch DataAccess
        {
            get
            {
                if (_dataAccess == null)
                {
                    _dataAccess = DataAccessor.GetInstance();
                }
                return _dataAccess;
            }
            set
            {
                _dataAccess = value;
            }
        }

        #endregion


        #region Bussiness methods for CRUD
        /// <summary>
        /// A null object is ignored; otherwise it is marked New and passed to SaveChanges with that
        /// state.
        /// </summary>
        public void Add(BaseDO baseObj)
        {
            if (baseObj != null)
            {
                baseObj.SetState(DOState.New);
                DataAccess.SaveChanges(baseObj);
            }
        }

        /// <summary>
        /// Marks every element New, then saves the whole list in one SaveChanges call. A null list
        /// is ignored, but a null element throws on SetState before anything is saved.
        /// </summary>
        public void Add(List<BaseDO> baseObjs)
        {
            if (baseObjs != null)
            {
                foreach (BaseDO v in baseObjs)
                {
                    v.SetState(DOState.New);
                }

                DataAccess.SaveChanges(baseObjs);
            }
        }

        public BaseDO Find(BaseDO baseObj)
        {
            return DataAccess.Find(baseObj);
        }

        /// <summary>
        /// Same pattern as Add, but with the Modified state.
        /// </summary>
        public void Update(BaseDO baseObj)
        {
            if (baseObj != null)
            {
                baseObj.SetState(DOState.Modified);
                DataAccess.SaveChanges(baseObj);
            }
        }


        public void Update(List<BaseDO> baseObjs)
        {
            if (baseObjs != null)
            {
                foreach (BaseDO v in baseObjs)
                {
                    v.SetState(DOState.Modified);
                }
                DataAccess.SaveChanges(baseObjs);
            }
        }


        public void Delete(BaseDO baseObj)
        {
            if (baseObj != null)
            {
                baseObj.SetState(DOState.Deleted);
                DataAccess.SaveChanges(baseObj);
            }
        }


        /// <summary>
        /// Unlike the list forms of Add and Update, each element is marked Deleted and saved with
        /// its own SaveChanges call. An exception partway through therefore leaves the earlier
        /// elements already passed to the data layer.
        /// </summary>
        public void Delete(List<BaseDO> baseObjs)
        {
            if (baseObjs != null)
            {
                foreach (BaseDO v in baseObjs)
                {
                    v.SetState(DOState.Deleted);
                    DataAccess.SaveChanges(v);
                }
            }
        }
        #endregion


        #region Bussiness methods for loading data

        /// <summary>
        /// A null result from the data layer becomes an empty list, so callers never receive null.
        /// </summary>
        public List<T> Load<T>(T loadType) where T : BaseDO
        {
            List<T> baseList = DataAccess.Load(loadType) ?? new List<T>();
            return baseList;
        }

        public List<T> Search<T>(DataRequest<T> r) where T : BaseDO, new()
        {
            List<T> baseList = DataAccess.Search<T>(r) ?? new List<T>();
            return baseList;
        }

        /// <summary>
        /// Builds the request from the criteria and dates, then searches TestRecordDO; a null
        /// result becomes an empty list.
        /// </summary>
        public List<TestRecordDO> Search(TestRecordSearchCriteriaDDO searchDDO)
        {
            DataRequest<TestRecordDO> r = _GetDataRequest(searchDDO);
            List<TestRecordDO> baseList = DataAccess.Search<TestRecordDO>(r) ?? new List<TestRecordDO>();
            return baseList;
        }

        /// <summary>
        /// Returns the objects one criterion filters by, or an empty list when the value selects
        /// nothing. ID criteria yield a new object carrying only that ID, or for DeviceModelDO
        /// every device of that model. Name criteria are handled only for TestTypeDO and
        /// DeviceModelDO; other types return empty.
        /// </summary>
        private List<BaseDO> _GetFilterList(string typeName, string propertyName, string propertyValue)
        {
            Type type = _doType[typeName];
            List<BaseDO> filterList = new List<BaseDO>();

            if (propertyName == "ID")
            {
                // TryParse writes 0 into id when the value is not an integer, so non-numeric, zero
                // or negative IDs produce no filter. For example, "abc" gives 0 and an empty list.
                int id = 1;
                int.TryParse(propertyValue, out id);

                if (id > 0 && typeName == "DeviceModelDO")
                {
                    //a device model search filters by all devices of that model
                    IQueryable<DeviceDO> mList = LoadQuery<DeviceDO>().Where(c => c.DeviceModel != null &&
                        c.DeviceModel.ID == id);
                    foreach (DeviceDO dDObj in mList)
                    {
                        filterList.Add(dDObj);
                    }
                }
                else if (id > 0)
                {

                    // Creates an instance of the mapped type, e.g. a LocationDO for
                    // "LocationDO.ID" = "3", then sets its ID to 3.
                    BaseDO dobj = Activator.CreateInstance(type) as BaseDO;
                    if (dobj != null)
                    {
                        dobj.ID = id;
                        filterList.Add(dobj);

                    }
                }
            }
            else if (propertyName == "Name")
            {
                switch (typeName)
                {
                    case "TestTypeDO":
                        {
                            //for search of the control QC
                            if (propertyValue.Equals("QC"))
                            {
                                // "QC" selects every test type with a non-null Name other than
                                // "PATIENT".
                                IQueryable<TestTypeDO> tList =
                                LoadQuery<TestTypeDO>().Where(c => c.Name != null &&
                                               !(c.Name.Equals("PATIENT")));
                                foreach (TestTypeDO ttDObj in tList)
                                {
                                    filterList.Add(ttDObj);
                                }
                            }
                            else
                            {
                                // "ALL" adds nothing. Any other value adds the first test type
                                // whose Name equals it.
                                if (!propertyValue.Equals("ALL"))
                                {
                                    TestTypeDO ttDObj = Activator.CreateInstance(type) as TestTypeDO;
                                    if (ttDObj != null)
                                    {
                                        ttDObj.Name = propertyValue;
                                        ttDObj = LoadQuery<TestTypeDO>().Where(c => c.Name != null &&
                                       c.Name.Equals(propertyValue)).FirstOrDefault();
                                        filterList.Add(ttDObj);
                                    }
                                }
                            }
                            break;
                        }

                    case "DeviceModelDO":
                        {
                            //a device model search filters by all devices of that model
                            if (!propertyValue.Equals("ALL"))
                            {
                                // Devices whose model Name equals the value.
                                IQueryable<DeviceDO> mList = LoadQuery<DeviceDO>().Where(c => c.DeviceModel != null && c.DeviceModel.Name != null &&
                                    c.DeviceModel.Name.Equals(propertyValue));
                                foreach (DeviceDO dDObj in mList)
                                {
                                    filterList.Add(dDObj);
                                }
                            }
                            break;

                        }

                    default:
                        break;
                }
            }

            return filterList;
        }

        private DataRequest<TestRecordDO> _GetDataRequest(TestRecordSearchCriteriaDDO searchDDO)
        {
            DataRequest<TestRecordDO> r = new DataRequest<TestRecordDO>();

            Dictionary<string, List<BaseDO>> filterDic = new Dictionary<string, List<BaseDO>>();

            // Each criterion Name must be non-null and shaped "Type.Property". Names without a dot
            // are skipped, and segments after the second are ignored.
            foreach (CriteriaDDO cDDO in searchDDO.CriteriaList)
            {
                string[] propertyPath = cDDO.Name.Split('.');
                string typeName;
                string propertyName;
                if (propertyPath.Length > 1)
                {
                    typeName = propertyPath[0];
                    propertyName = propertyPath[1];

                    if (_supportedFields.Contains(propertyName))
                    {
                        List<BaseDO> filterList = _GetFilterList(typeName, propertyName, cDDO.Value);
                        //for search of device model, we need to change to device
                        if (typeName.Equals("DeviceModelDO"))
                        {
                            // Device model filters are merged under DeviceDO. For example,
                            // "DeviceDO.ID" = "7" and "DeviceModelDO.Name" = "X" end up in one
                            // list holding device 7 and every device of model X.
                            typeName = "DeviceDO";
                        }
                        // Criteria on the same type accumulate into one list. A type whose
                        // supported criteria matched nothing still gets an empty list.
                        if (!filterDic.ContainsKey(typeName))
                        {
                            filterDic.Add(typeName, new List<BaseDO>());
                        }
                        List<BaseDO> baseList = filterDic[typeName];
                        baseList.AddRange(filterList);
                    }
                }
            }
            //hardcoded for TestRecordDO
            r.SelectedType = new TestRecordDO();
            // Dates are copied only when given; otherwise the request keeps whatever StartDate and
            // EndDate it was constructed with.
            if (searchDDO.TestDateRangeStart != null)
            {
                r.StartDate = searchDDO.TestDateRangeStart.Value;
            }
            if (searchDDO.TestDateRangeEnd != null)
            {
                r.EndDate = searchDDO.TestDateRangeEnd.Value;
            }

            r.FilterList = new List<List<BaseDO>>();
            // Each type's list becomes one inner list of FilterList. For example, criteria on
            // LocationDO and DeviceDO give two inner lists.
            foreach (List<BaseDO> filterList in filterDic.Values)
            {
                r.FilterList.Add(filterList);
            }
            return r;
        }
        public IQueryable<T> LoadQuery<T>() where T : BaseDO
        {
            try
            {
                // OverwriteChanges makes loaded objects take the store's current values over any
                // values already tracked.
                IQueryable<T> baseList = DataAccess.LoadQuery<T>(System.Data.Objects.MergeOption.OverwriteChanges) ?? new List<T>().AsQueryable();
                return baseList;
            }
            catch (Exception ExCep)
            {
                // Any exception is written to the console and turned into a null result instead of
                // being propagated.
                Console.WriteLine(ExCep.ToString());
                return null;
            }
        }
        #endregion

    }
}
