/*
 * Simulation task that, on each run with a nonzero Count, asks RecordSim to simulate a record with
 * an invalid patient ID through its static method.
 */
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    ///  Simulation Test Task. Creates Invalid PatientID Record.
    /// </summary>
    internal class SimulateInvalidPatientIDRecord : ISimulationTask
    {
        private int _count;

        public string Description
        {
            get { return "SimulateInvalidPatientIDRecord"; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public void Run()
        {
            if (Count == 0)
                return;

            RecordSim.SimulateInvalidPatientIDRecord();
            
        }
    }
}
