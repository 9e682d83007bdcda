/*
 * Models one partition of the test-record data: its schema, test-date range, PKID range,
 * create-time range and its views, each kept as a DataView with a function name and a type code.
 * Lookups use type S for a base view and J for a junction view. Ordering and equality go only by
 * the starting PKID, which is how TestRecordViewRouter tells whether both ends of a request fell
 * in one partition.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.SQLDataAcess
{

    public class DataView
    {
        public string ViewName { get; set; }
        public string FuncName { get; set; }
        public string ViewType { get; set; }
    }

    public class PartitionTable : IComparable<PartitionTable>
    {
        private string _SchemaName;
        private DateTime _StartTestDate;
        private DateTime? _endTestDate;
        private long _StartPKID;
        private long _EndPKID;
        private DateTimeOffset? _CreateTimeStart;
        private DateTimeOffset? _CreateTimeEnd;

        private List<DataView> _AllViews = new List<DataView>();

        /// <summary>
        /// The end test date is held in a nullable field, but this constructor always fills it, so
        /// RangeTestEndDate has a value for every instance.
        /// </summary>
        public PartitionTable(string schemaName, DateTime startTestDate, DateTime endTestDate, long startPKID, long endPKID
            ,DateTimeOffset createStartTime, DateTimeOffset createEndTime)
        {
            _SchemaName = schemaName;
            _StartTestDate = startTestDate;
            _endTestDate = endTestDate;
            _StartPKID = startPKID;
            _EndPKID = endPKID;
            _CreateTimeStart = createStartTime;
            _CreateTimeEnd = createEndTime;
        }

        /// <summary>
        /// Compares only RangeStartRecordPKID: starts of 100 and 200 give -1, 200 and 100 give 1,
        /// and equal starts give 0.
        /// </summary>
        public int CompareTo(PartitionTable other)
        {
            int result = -1;

            if (this.RangeStartRecordPKID < other.RangeStartRecordPKID)
            {
                result = -1;
            }
            else if (this.RangeStartRecordPKID > other.RangeStartRecordPKID)
            {result = 1;
            }
            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Two partitions count as equal when their start PKIDs match, whatever their schemas or
        /// dates are.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }

            PartitionTable thatTable = (PartitionTable)obj;
            return RangeStartRecordPKID == thatTable.RangeStartRecordPKID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public string GetBaseView(string funcName)
        {
            return GetView(funcName, "S"); 
        }

        public string GetJunctionView(string funcName)
        {
            return GetView(funcName, "J");
        }

        /// <summary>
        /// Takes the first match in list order and returns null when no view has both the function
        /// name and the type; for example, a partition holding only an S view for QC returns null
        /// from GetJunctionView("QC").
        /// </summary>
        private string GetView(string funcName, string type)
        {
            var fdo = _AllViews.Where(c => c.FuncName == funcName && c.ViewType == type).FirstOrDefault();
            if (null != fdo)
            {
                return fdo.ViewName;
            }

            return null;
        }

        public string SchemaName
        {
            get { return _SchemaName; }
        }

        public DateTime RangeTestStartDate
        {
            get { return _StartTestDate; }
        }

        public DateTime? RangeTestEndDate
        {
            get { return _endTestDate; }
        }

        public long RangeStartRecordPKID
        {
            get { return _StartPKID; }
        }

        /// <summary>
        /// TestRecordViewRouter sets this to the 1-based list position, so neighbouring partitions
        /// differ by exactly 1.
        /// </summary>
        public int SortingOrder { get; set; }

        public long RangeEndRecordPKID
        {
            get { return _EndPKID; }
        }

        public DateTimeOffset? CreateTimeStart
        {
            get { return _CreateTimeStart; }
        }

        public DateTimeOffset? CreateTimeEnd
        {
            get { return _CreateTimeEnd; }
        }

        public void SetViews(List<DataView> views)
        {
            _AllViews = views;
        }

        public void BuildViewData(TablePartitionDO partTableDO)
        {
            var allViews = partTableDO.APOCDMPartitionViews.ToList();
            _AllViews = new List<DataView>();
            foreach (var view in allViews)
            {
                _AllViews.Add(new DataView { ViewName = view.Name, FuncName = view.FunctionName, ViewType = view.Type });
            }
        }
    }
}
