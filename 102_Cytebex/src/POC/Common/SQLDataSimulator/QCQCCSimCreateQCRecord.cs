/*
 * Simulation task that, on each run with a nonzero Count, creates exactly one QC/QCC record
 * through a new QCQCCSim, so Count runs give Count records.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task for Create QualityCheck (QC/QCC) Records.
    /// </remarks>
    internal class QCQCCSimCreateQCRecord : ISimulationTask
    {
        private int _count;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public void Run()
        {
            if (Count == 0)
                return;

            var qcqcc = new QCQCCSim();
            qcqcc.CreateRecords(1);
        }

        public string Description
        {
            get { return "QCQCCSimCreateQCRecord"; }
        }
    }
}
