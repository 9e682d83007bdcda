/*
 * Runs one background thread that pushes staged test records through PersistMgr whenever it is
 * signalled. Initialize on the singleton starts the thread, and NotifyToBeProcessed sets the
 * event. The loop resets the event, processes, then waits. A signal that arrives during processing
 * therefore stays set and causes exactly one more pass.
 */
using System.Threading;
using Cytebex.POC.DM.TestResultsManagement;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class DFPersistenceService
    {
        private static readonly DFPersistenceService _instance = new DFPersistenceService();
        private static Thread _procStagingRecordsThread = new Thread(new ParameterizedThreadStart(_ProcessStagedTestRecords));
        private static ManualResetEvent _mreStagingThread = new ManualResetEvent(false);

        public static DFPersistenceService Instance
        {
            get { return _instance; }
        }

        public void NotifyToBeProcessed()
        {
            _mreStagingThread.Set();
        }

        private DFPersistenceService()
        {
        }

        public void Initialize()
        {
            _procStagingRecordsThread.Start();
        }

        private static void _ProcessStagedTestRecords(object data)
        {
            while (true)
            {
                // Resetting before processing rather than after keeps records staged mid-pass from
                // waiting for a later signal.
                _mreStagingThread.Reset();
                PersistMgr.ProcessDeserializedInputDTO();
                _mreStagingThread.WaitOne();
            }
        }

    }
}
