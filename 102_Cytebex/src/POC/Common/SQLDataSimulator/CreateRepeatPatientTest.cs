/*
 * Simulation task reported as CreateRepeatPatientTestRandom; the caller sets Count, the parallel
 * processor reads it to decide how many runs to make, and Run returns at once when it is zero.
 */
using System.Collections.Concurrent;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    internal class CreateRepeatPatientTest : ISimulationTask
    {
        private int _count;

        public string Description
        {
            get { return "CreateRepeatPatientTestRandom"; }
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
           
        }
    }
}
