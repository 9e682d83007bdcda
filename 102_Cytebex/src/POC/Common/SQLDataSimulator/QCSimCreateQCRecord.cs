/*
 * Simulation task that, on each run with a nonzero Count, creates one quality check record through
 * a new QCSim. The flag chosen at construction is passed along and decides whether that record
 * gets a failed flag status.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task for Create QualityCheck (Not QC/QCC) Records.
    /// Results vary.
    /// </remarks>
    internal class QCSimCreateQCRecord : ISimulationTask
    {
        private int _count;
        private bool _setFlagStatusFailed;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public QCSimCreateQCRecord(bool setFlagStatusFailed)
        {
            _setFlagStatusFailed = setFlagStatusFailed;
        }

        public void Run()
        {
            if (Count == 0)
                return;
            var qc = new QCSim();
            qc.CreateQCRecords(1, _setFlagStatusFailed);
        }

        public string Description
        {
            // For example, a true flag gives "QCSimCreateQCRecord Set to Failed Flag Status".
            get { return string.Format("{0} {1}", "QCSimCreateQCRecord", _setFlagStatusFailed ? "Set to Failed Flag Status" : "Set to Normal"); }
        }
    }
}
