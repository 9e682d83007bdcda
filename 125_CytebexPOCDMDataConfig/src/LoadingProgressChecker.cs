/*
 * Blocks the caller until a data table gains an expected number of rows. It reads the current row
 * count through a DataAccessor and adds the requested increment to get a target. It then re-counts
 * every five seconds until the target is reached. Finally it prints the type name and the final
 * total, then disposes the accessor.
 */
using System;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Threading;


namespace Cytebex.POC.DM.DataConfig
{
    public class LoadingProgressChecker<T> where T : BaseDO
    {

        private T _TableOnCheck; //initialized in Start
        private int _ExpectedTotalCount;
        private DataAccessor _Accessor = new DataAccessor();
        private int interval = 5; //check every 5 seconds

        public LoadingProgressChecker() { }

        /// <summary>
        /// For example, 100 existing rows and countIncr 99 give a target of 199, and the loop ends
        /// at the first count of 199 or more. A countIncr of zero or less returns after one count.
        /// Only the type of tableName is used, and only in the message.
        /// </summary>
        public void Start(T tableName, int countIncr, int outputBatchSize)
        {
            _TableOnCheck = tableName;
            int currCount = _Accessor.LoadQuery<T>(MergeOption.OverwriteChanges).Count();
            _ExpectedTotalCount = currCount + countIncr;
            while (currCount < _ExpectedTotalCount)
            {
                Thread.Sleep(interval * 1000);
                currCount = _Accessor.LoadQuery<T>(MergeOption.OverwriteChanges).Count();

            }

            Console.WriteLine("Loaded to table {0} with count added {1}", tableName.GetType().ToString(), currCount);
            _Accessor.Dispose();
        }

    }

}
