/*
 * Polls the test-record table on a background task and raises TestRecordCountEvent whenever the
 * total changes. The loop ends when the total reaches the given threshold or Kill clears the run
 * flag. With threshold 600, reads of 0, 0, 250 and 600 raise events for 0, 250 and 600. Each read
 * is followed by a delay before the threshold check, so the loop exits one interval after the
 * final read.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.OS;
using Cytebex.POC.Framework;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Data;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public class TestRecordCountArgs : EventArgs
    {
        /// <summary>
        /// Holds the count of all TestRecordDO rows, not only unsent ones.
        /// </summary>
        public int TotalCount;
    }

    public class DatabaseUtils
    {
        private bool _runReportTestRecordCount;
        private int _numberUnsentRecords;

        public event Action<TestRecordCountArgs> TestRecordCountEvent;

        public void Kill()
        {
            _runReportTestRecordCount = false;
        }

        /// <summary>
        /// Setting the flag before starting the task ensures the loop's first check sees it as
        /// running.
        /// </summary>
        public void ReportTestRecordCount(int millisecondInterval, int numberUnsentRecords)
        {
            _numberUnsentRecords = numberUnsentRecords;
            _runReportTestRecordCount = true;

            Task.Factory.StartNew(() =>
                _ReportTestRecordCountThreadProc(millisecondInterval));
        }

        private void _ReportTestRecordCountThreadProc(int millisecondInterval)
        {
            int compareTotalCount = -1;  // guarantees at least one raise event
            while (_runReportTestRecordCount)
            {
                int totalCount = _ReadNumberTestRecords();
                if (totalCount != compareTotalCount)
                {
                    _RaiseTestRecordCountEvent(new TestRecordCountArgs() { TotalCount = totalCount });
                }
                compareTotalCount = totalCount;
                _Delay(millisecondInterval);
                if (totalCount >= _numberUnsentRecords)
                {
                    _runReportTestRecordCount = false;
                }
            }
        }

        /// <summary>
        /// Blocks the polling thread for the interval through Thread.Sleep.
        /// </summary>
        private Task _Delay(int milliseconds)
        {
            System.Threading.Thread.Sleep(milliseconds);
            var tcs = new TaskCompletionSource<object>();
            new System.Threading.Timer(_ => tcs.SetResult(null)).Change(milliseconds, -1);
            return tcs.Task;
        }

        private int _ReadNumberTestRecords()
        {        
            // Counts by loading every record into a list, so cost grows with table size.
            var queryData = DataAccessor.GetInstance().LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges);
            var dataList = queryData.Where(c=> true ).ToList();

            return dataList.Count;
          
        }

        private void _RaiseTestRecordCountEvent(TestRecordCountArgs args)
        {
            Action<TestRecordCountArgs> evt = TestRecordCountEvent;
            if (evt != null)
            {
                evt(args);
            }
        }
    }
}
