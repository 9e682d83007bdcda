/*
 * Simulation task that writes a batch of audit trail records. Each run asks AuditTrailRecord for
 * _numRecords new records in turn and saves every non-null one, with CreateTime set to the current
 * time.
 */
using System;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task for Generate AuditTrailRecord from Seed Records.
    /// </remarks>
    internal class GenerateAuditTrailRecordFromSeed : ISimulationTask
    {
        private long _numRecords;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// Defaults to 1 so the processor calls Run once; Run does not read Count, so Count 3 with
        /// 500 records gives three runs and up to 1500 records.
        /// </summary>
        private int _count=1;

        public GenerateAuditTrailRecordFromSeed(long numRecords)
        {
            _numRecords = numRecords;
        }

        public void Run()
        {
            var da = DataAccessor.GetInstance();

            var ar = new AuditTrailRecord();
            for (long num = 0; num < _numRecords; num++)
            {
                DateTime newTimeStamp = DateTime.Now;
                AuditTrailDO auditTrailDO = null;
                auditTrailDO = ar.CreateAuditTrailRecord(da);
                   
                if (auditTrailDO != null)
                {
                    auditTrailDO.CreateTime = DateTime.Now;
                    da.SaveChanges(auditTrailDO);
                }
            }
        }

        public string Description
        {
            get { return "GenerateAuditTrailRecordFromSeed"; }
        }
    }
}
