/*
 * Creates QC/QCC records in bulk. CreateRecords builds a new DataAccessor, fetches the requested
 * number of records from TSRecordQCQCCSource and saves them in one call. It logs the elapsed
 * milliseconds, covering both fetching and saving, and returns how many records the source
 * actually gave.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class QCQCCSim
    {
        public QCQCCSim()
        {
        }

        public int CreateRecords(int count)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            var da = new DataAccessor();
            var dr = new TSRecordQCQCCSource(da);
            // An empty string is passed as the first argument; the count limits how many records
            // come back.
            var lstRes = dr.GetRecords("", count);
            da.SaveChanges(lstRes);

            Console.WriteLine("QC QCC  Records Created={0}/ms={1}", count, stopwatch.ElapsedMilliseconds);
            return lstRes.Count();
        }
    }
}
