/*
 * Simulation task that, on each run with a nonzero Count, writes a start line to the console and
 * asks SystemSim to create one quality check record for a patient test.
 */
using System;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <remarks>
    /// Simulation Test Task.
    /// </remarks>
    internal class CreateQualityCheckRecordPatientTest : ISimulationTask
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
            
            Console.WriteLine("CreateQualityCheckRecordPatientTest started: {0}");
            SystemSim.CreateQualityCheckRecord4PatientTest(1);
        }

        public string Description
        {
            get { return "CreateQualityCheckRecordPatientTest"; }
        }
    }
}
