/*
 * Picks the database view a test-record query should read, based on the request's test-time range
 * and the partition metadata. One shared instance keeps a list of partitions, loaded from
 * TablePartitionDO rows with the primary IVISDM schema appended last, plus fixed function-name
 * maps to primary and union-all views. Both routing methods first ask NewPartitionDetector whether
 * the partition count changed and rebuild the list if it did. GetViewName then returns a
 * partition's base view, a junction view, or the union-all view.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Cytebex.POC.DM.SQLDataAcess
{
    /*
     It's designer is based on assumption that the pkid is a incremental integer.
    */
    public class TestRecordViewRouter
    {
        private static readonly TestRecordViewRouter _Router = new TestRecordViewRouter();
        /// <summary>
        /// Partition count last reported by NewPartitionDetector; while it is zero, GetViewName
        /// returns primary views.
        /// </summary>
        private static int _PartitionTableCount = 0;
        /// <summary>
        /// Request start and end times are instance fields on a shared instance, so GetViewName
        /// calls are serialized on _RangeLock.
        /// </summary>
        protected DateTime _RequestStartTime;
        protected DateTime _RequestEndTime;
        private readonly object _RangeLock = new object();

        //TestRecord
        private IDictionary<string, string> _FuncName2PrimaryViews;
        private IDictionary<string, string> _FuncName2UnionAllViews;
        private PartitionTable _PrimarySchemaInfo;

        public static TestRecordViewRouter Instance()
        {
            return _Router;
        }

        /// <summary>
        /// Partitions in query order followed by the primary schema; this list also serves as the
        /// lock object in _RefreshCheck.
        /// </summary>
        private List<PartitionTable> _PartTables = new List<PartitionTable>();
        /// <summary>
        /// Passes the current count to the detector, takes the count it reports through the out
        /// parameter, and then loads the metadata that depends on it.
        /// </summary>
        protected TestRecordViewRouter()
        {
            int count = _PartitionTableCount;            
            NewPartitionDetector.HasNewParition(_PartitionTableCount, out count);
            _PartitionTableCount = count;
            _BuildMetaData();

        }

        public string CurrentSchemaName { get; set; }
        //try to decide which schema will be used based the 'TestTime'
        public string RouteSchemaName(DateTime testTime)
        {
            _RefreshCheck();

            string schemaName = "";

            // With no partitions the primary schema IVISDM is chosen; otherwise a time that
            // matches nothing leaves the empty string.
            if (_PartitionTableCount == 0)
            {
                schemaName = "IVISDM";
            }

            for (int i = 0; i < _PartTables.Count; i++)
            {
                PartitionTable pt = _PartTables[i];
                if (testTime <= pt.RangeTestEndDate && testTime >= pt.RangeTestStartDate)
                {
                    schemaName = pt.SchemaName;
                }

                //test disconnect with two range.
                if (i > 0 && testTime > _PartTables[i - 1].RangeTestEndDate && testTime < _PartTables[i].RangeTestStartDate)
                {
                    // A time in the gap between two consecutive partitions goes to the later one:
                    // with one ending on day 10 and the next starting on day 15, day 12 routes to
                    // the second. Later matches overwrite earlier ones.
                    schemaName = _PartTables[i].SchemaName;
                }
            }

            CurrentSchemaName = schemaName;

            return schemaName;
        }

        /// <summary>
        /// Runs under _RangeLock because the request range is held in instance fields. Example: a
        /// detail request whose TestTime lies inside a single partition's test dates sets both ends
        /// to that time, both loop checks pick that partition, and its S view is returned.
        /// </summary>
        public string GetViewName<T>(DataRequest<T> request, string funcName) where T : BaseDO
        {
            string viewName = "";
            lock (_RangeLock)
            {
                _RefreshCheck();
                if (_PartitionTableCount == 0)
                {
                    return _GetPrimaryView(funcName);

                }

                // List requests take their range from date filters; every other request type
                // collapses to the single TestTime.
                if (request.RequestType == DataRequestType.GetRecords)
                {
                    _ProcessDateRange(request.FilterList);
                }
                else
                {
                    _ProcessDateRange4DetailRequest(request);
                }


                PartitionTable partTable4RequestStartTime = null;
                PartitionTable partTable4RequestEndTime = null;
                PartitionTable firstPartTable = _PartTables.First();
                PartitionTable lastPartTable = _PartTables.Last();

                // Both presets end up set only when the request ends at or before the first
                // partition's start and also begins at or after the last partition's start; that
                // combination goes straight to the union-all view.
                if (_RequestEndTime <= firstPartTable.RangeTestStartDate)
                {
                    partTable4RequestStartTime = firstPartTable;
                }

                if (_RequestStartTime >= lastPartTable.RangeTestStartDate)
                {
                    partTable4RequestEndTime = lastPartTable;
                }

                //RequestStartTime in far before range and RequestEndTime in far after range 
                if (partTable4RequestStartTime != null && partTable4RequestEndTime != null)
                {
                    return _GetUnionAllView(funcName);
                }

                // The start table is a partition holding the whole range and the end table one
                // holding the end, with later entries overwriting earlier ones. With no date
                // filter, only the primary schema's open end contains MaxValue, no start table is
                // found, and the union-all view results.
                foreach (PartitionTable partT in _PartTables)
                {
                    if (_RequestStartTime >= partT.RangeTestStartDate && _RequestEndTime <= partT.RangeTestEndDate)
                    {
                        partTable4RequestStartTime = partT;
                    }

                    if (_RequestEndTime >= partT.RangeTestStartDate && _RequestEndTime <= partT.RangeTestEndDate)
                    {
                        partTable4RequestEndTime = partT;
                    }
                }


                //both of time in one partition table. It's the best case.
                if (partTable4RequestStartTime != null && partTable4RequestStartTime.Equals(partTable4RequestEndTime))
                {
                    // Equals compares start PKIDs, so this means both ends resolved to the same
                    // partition.
                    return partTable4RequestStartTime.GetBaseView(funcName);
                }

                //junction happended.
                if (partTable4RequestStartTime != null && partTable4RequestEndTime != null &&
                    Math.Abs(partTable4RequestStartTime.SortingOrder - partTable4RequestEndTime.SortingOrder) == 1)
                {
                    // The junction view is taken from the start partition when the two
                    // SortingOrder values differ by exactly 1.
                    viewName = partTable4RequestStartTime.GetJunctionView(funcName);
                }
                else
                {
                    //other cases.
                    viewName = _GetUnionAllView(funcName);
                }

                return viewName;
            }

        }

        /// <summary>
        /// Primary views always load; union-all views and partitions load only when the detector
        /// reported partitions.
        /// </summary>
        private void _BuildMetaData()
        {
            _LoadPrimarySchemaViews();

            if (_PartitionTableCount > 0)
            {
                _LoadUnionAllViews();
                _LoadPartitionTables();
            }

        }

        private void _RefreshMetaData()
        {
            _PartTables.Clear();
            _LoadUnionAllViews();
            _LoadPartitionTables();

        }

        /// <summary>
        /// If several filter lines start with a date range, the last one wins; without one, the
        /// range is unbounded.
        /// </summary>
        protected virtual void _ProcessDateRange(List<List<BaseDO>> filters)
        {
            // The unbounded defaults are reset on every call so that a previous request's range
            // does not carry over.
            _RequestStartTime = DateTime.MinValue;
            _RequestEndTime = DateTime.MaxValue;
            foreach (List<BaseDO> filterLine in filters)
            {
                // Each filter line must hold at least one condition, and only its first condition
                // is checked.
                BaseDO firstCondition = filterLine.First();
                if (firstCondition.GetType().Equals(new DateRangeFilterDO().GetType()))
                {
                    DateRangeFilterDO dateFilter = (DateRangeFilterDO)firstCondition;
                    _RequestStartTime = dateFilter.StartDate;
                    _RequestEndTime = dateFilter.EndDate;
                }
            }
        }

        protected DateTime _ProcessDateRange4DetailRequest<T>(DataRequest<T> request) where T : BaseDO
        {
            _RequestStartTime = request.TestTime;
            _RequestEndTime = request.TestTime;
            return _RequestStartTime;
        }

        private string _GetPrimaryView(string funcName)
        {
            string viewName = "";
            // An unknown function name leaves viewName null, and that null is returned.
            _FuncName2PrimaryViews.TryGetValue(funcName, out viewName);
            return viewName;
        }

        private string _GetUnionAllView(string funcName)
        {
            string viewName = "";
            _FuncName2UnionAllViews.TryGetValue(funcName, out viewName);
            return viewName;
        }

        private void _RefreshCheck()
        {
            // one check at a time: the dashboard's sections route at once, and a call that found the
            // new count read the partitions while another refilled them
            lock (_PartTables)
            {
            // The detector receives the stored count and reports the current one; only a change
            // triggers a rebuild.
            int out_count = _PartitionTableCount;
            //only check the count of tableRecord. 
            bool hasNewTables = NewPartitionDetector.HasNewParition(_PartitionTableCount, out out_count);
            if (hasNewTables)
            {
                _PartitionTableCount = out_count;
                _RefreshMetaData();
            }
            }
        }

        private void _LoadUnionAllViews()
        {
            this._FuncName2UnionAllViews = new Dictionary<string, string>
            {
                {"PatientTests", "DM_V_UnionAll_PatientTestRecord"},
                {"QC", "DM_V_UnionAll_QCRecord"},
                {"DataLog", "DM_V_UnionAll_DatalogRecord"},
                {"QualityCheck", "DM_V_UnionAll_QCC"}
            };

        }

        //testrecord
        private void _LoadPrimarySchemaViews()
        {
            this._FuncName2PrimaryViews = new Dictionary<string, string>
            {
                {"PatientTests", "DM_V_PatientTestRecord"},
                {"QC", "DM_V_QCRecord"},
                {"DataLog", "DM_V_DataLogRecord"},
                {"QualityCheck", "DM_V_QCCRecord"}
            };
        }

        /// <summary>
        /// Only rows for the test-record table are read, and each must have both test times because
        /// .Value is taken.
        /// </summary>
        private void _LoadPartitionTables()
        {
            DataAccessor da = new DataAccessor();

            var q = da.LoadQuery<TablePartitionDO>();

            List<TablePartitionDO> allParts =
                q.Where(c => c.TableName == "TORRELIXTestRecord").ToList();

            foreach (TablePartitionDO part in allParts)
            {
                var partTable = new PartitionTable(part.SchemaName,
                    part.TestTimeStart.Value, part.TestTimeEnd.Value, part.PKIDStart, part.PKIDEnd
                    , part.CreateTimeStart, part.CreateTimeEnd);
                partTable.BuildViewData(part);
                _PartTables.Add(partTable);
            }

            // The primary schema goes last, and SortingOrder then numbers the list from 1; two
            // partitions plus the primary get 1, 2 and 3.
            _PartTables.Add(_LoadPrimarySchemaInfo());

            for (int i = 0; i < _PartTables.Count; i++)
            {
                _PartTables[i].SortingOrder = i + 1;
            }

        }

        private PartitionTable _LoadPrimarySchemaInfo()
        {
            // The primary partition starts at the lowest test-record PKID and at that record's
            // test time, and its test range is open-ended at DateTime.MaxValue.
            long minPKID = DirectDBQuery.QueryLongNum(StaticSQLDef.QueryTestRecordMinPKID);
            DateTime minTestTime = DirectDBQuery.QueryDateTime(StaticSQLDef.QueryTestRecordMinTestTime(minPKID));
            this._PrimarySchemaInfo = new PartitionTable("IVISDM", minTestTime, DateTime.MaxValue, minPKID, 10000000, DateTimeOffset.Now, DateTimeOffset.Now);

            var v = new List<DataView>();
            v.Add(new DataView { FuncName = "PatientTests", ViewName = "DM_V_PatientTestRecord", ViewType = "S" });
            v.Add(new DataView { FuncName = "QC", ViewName = "DM_V_QCRecord", ViewType = "S" });
            v.Add(new DataView { FuncName = "DataLog", ViewName = "DM_V_DataLogRecord", ViewType = "S" });
            v.Add(new DataView { FuncName = "QualityCheck", ViewName = "DM_V_UnionAll_QCC", ViewType = "S" });

            this._PrimarySchemaInfo.SetViews(v);

            return _PrimarySchemaInfo;
        }
    }

    /// <summary>
    /// Inherits all routing unchanged; a new instance runs the base constructor and gets its own
    /// partition list and locks.
    /// </summary>
    public class TestRecord4DetailViewRouter : TestRecordViewRouter
    {
    }


}
