/*
 * Generates QC test records through a QC record source bound to the shared data accessor. It saves
 * them in one SaveChanges call only when the source returned any. One method asks for a given
 * number of records with an optional failed flag status; the other asks for failed QC records.
 */
using System;
using System.Linq;
using System.Diagnostics;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class QCSim
    {
        public void CreateQCRecords(int count, bool setFlagStatusFailed)
        {
            Console.WriteLine("starting to create QC record:"+count);
            DataAccessor da = DataAccessor.GetInstance();

            Stopwatch w = Stopwatch.StartNew();
            TSRecordQCSource rs = new TSRecordQCSource(da, false, setFlagStatusFailed);

            var toBePersisted = rs.GetRecords("", count);
            Console.WriteLine("QCRecords Count: " + toBePersisted.Count);
            if (toBePersisted.Count > 0)
            {
                da.SaveChanges(toBePersisted);
            }
            // Reports the requested count rather than toBePersisted.Count, so the two differ
            // whenever the source returns fewer records.
            Console.WriteLine("QC Records Created={0}/ms={1}", count, w.ElapsedMilliseconds);
        }

        public void CreateFailedQCRecords(int count)
        {
            DataAccessor da = DataAccessor.GetInstance();

            Stopwatch w = Stopwatch.StartNew();
            TSRecordQCSource rs = new TSRecordQCSource(da, false);

            // Asks for the requested number of records.
            var toBePersisted = rs.CreateFailedQCRecords(count);
            // An empty result skips saving entirely.
            if (toBePersisted.Count > 0)
            {
                da.SaveChanges(toBePersisted);
            }
            Console.WriteLine("QCRecords Count: " + toBePersisted.Count);
            Console.WriteLine("QC Records Created={0}/ms={1}", count, w.ElapsedMilliseconds);
        }
    }

    
}
