using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Carries one paged, filtered query between caller and service. T is the data object type
    /// being searched, and SelectedType holds an instance of it.
    /// </summary>
    public class DataRequest<T>
        where T : BaseDO
    {
        /// <summary>
        /// This keeps all filters for searching.
        /// </summary>
        private List<List<BaseDO>> _FilterList = new List<List<BaseDO>>();

        /// <summary>
        /// All data which request should return
        /// </summary>
        private List<BaseDO> _DisplayList = new List<BaseDO>();

        private List<DetailFunctionType> _RequestedFuncList;

        /// <summary>
        /// Each inner list is one group of filter values. The setter replaces the whole list, so a
        /// null assigned here makes AddFilterValues and RemoveFilterValues throw.
        /// </summary>
        public List<List<BaseDO>> FilterList
        {
            get { return _FilterList; }
            set { _FilterList = value; }
        }

        public DateTime TestTime { get; set; }

        /// <summary>
        /// DateTime.MinValue marks a date that has not been set; callers compare against it rather
        /// than null.
        /// </summary>
        private DateTime _StartDate = DateTime.MinValue;
        private DateTime _EndDate = DateTime.MinValue;

        private bool _OverLimit;
        private int _QueryCount;
        private int _AllowedAcountLimit;

        public bool IsReport { get { return _IsReport; } set { _IsReport = value; } }

        public List<DetailFunctionType> RequestedFuncList
        {
            get { return _RequestedFuncList; }
            set { _RequestedFuncList = value; }
        }

        /// <summary>
        /// If Request is first time only return "Total" Row counts. If Request is second time then only need to return the data.
        /// </summary>
        public DataRequestType RequestType { get { return _RequestDataType; } set { _RequestDataType = value; } }


        private string _CurrentLoginName;
        public string LoginName { get { return _CurrentLoginName; } set { _CurrentLoginName = value; } }

        /// <summary>
        /// Removes by reference equality on the list object, so only the same list instance passed
        /// to AddFilterValues is removed. An unknown list is silently ignored.
        /// </summary>
        public void RemoveFilterValues(List<BaseDO> filterValues)
        {
            _FilterList.Remove(filterValues);
        }

        /// <summary>
        /// Becareful when add new list, you cannot Add(_listBaseDO.Add()) since add() will return a new list not add to _listBaseDO.
        /// </summary>
        /// <param name="filterValues"></param>
        public void AddFilterValues(List<BaseDO> filterValues)
        {
            // The same list instance can be added more than once, and later changes to it show up
            // in the stored filter.
            _FilterList.Add(filterValues);
        }

        // This contains the passing in function from UI
        public FunctionType FunctionType { get; set; }
        DataRequestType _RequestDataType;

        /// <summary>
        /// OverLimit, QueryCount and AllowedCountLimit are plain storage; nothing in this class
        /// compares the count to the limit.
        /// </summary>
        public bool OverLimit { get { return _OverLimit; } set { _OverLimit = value; } }
        public int QueryCount { get { return _QueryCount; } set { _QueryCount = value; } }
        public int AllowedCountLimit { get { return _AllowedAcountLimit; } set { _AllowedAcountLimit = value; } }

        /// <summary>
        /// Returns the live internal list, so changes made by the caller affect this request.
        /// </summary>
        public List<BaseDO> GetDisplayList() { return _DisplayList; }
        public void AddDisplayItem(BaseDO dataItem) { _DisplayList.Add(dataItem); }

        public DateTime StartDate { get { return _StartDate; } set { _StartDate = value; } }

        public T SelectedType { get; set; }

        public DateTime EndDate { get { return _EndDate; } set { _EndDate = value; } }

        public int TotalRowCountReturned { get; set; }
        /// <summary>
        /// Together with PageSize this picks the slice of rows to return; OrderByColumn is what
        /// keeps that slice stable between page requests.
        /// </summary>
        public int RequestedStartRowNum { get; set; }

        /// <summary>
        /// The number of records that to be retrieved from the database per "page" request. 
        /// For example, if a user uses pagination and selects 20 as the number records to show in a page (out of possibly 1000 records), 
        /// PageSize will be 20.
        /// </summary>
        public int PageSize { get; set; }

        bool _IsReport;
       
        //This info can be obtained from TotalRowCountReturned/(StartRow parame for query). Considering add more complicated page design, add set property.
        private int _TotalPages;
        public int TotalPages 
        { 
            // The getter overwrites any value set through the setter whenever PageSize is
            // non-zero, so the setter only sticks while PageSize is 0.
            get 
            {
                // Integer division rounded up: 40 rows at PageSize 20 gives 2, and 41 rows gives 3.
                // A PageSize of 0 skips the
                // calculation and returns whatever was last set.
                if (PageSize != 0){ _TotalPages = TotalRowCountReturned / PageSize + (TotalRowCountReturned % PageSize != 0 ? 1 : 0); }
                return _TotalPages;
            }
            set
            { _TotalPages = value; }
        }

        /// <summary>
        /// This used for our customized query, in addition to sort, the order by clause is also used to help paging.
        /// </summary>
        public string OrderByColumn { get; set; }
    } // Class: DataRequest
} //Namespace: Cytebex.POC.Framework
