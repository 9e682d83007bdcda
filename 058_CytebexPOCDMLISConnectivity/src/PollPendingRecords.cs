/*
 * Polls the database on a timer for test records waiting to be sent and raises
 * NewPendingRecordEvent with their IDs. The timer and the on/off flag are static, so they are
 * shared by every instance. Only the first Initialize creates the timer, bound to that instance's
 * callback and interval. Initialize resets the flag to off, so Start must follow Initialize before
 * any batch is fetched. UnInitialize stops and disposes the timer and clears it, so a later
 * Initialize can create a new one.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TestResultsManagement;
using System.Collections.Generic;

namespace Cytebex.POC.DM.LISConnectivity
{
    public class PollPendingRecords
    {
        //------------------------------------------ Local non-static Variables
        private object lockThis = new object();

        //------------------------------------------ Static Variables
        private static System.Threading.Timer _statusTimer;
        /// <summary>
        /// This shared gate is checked on every tick. Start and Stop flip it without touching the
        /// timer.
        /// </summary>
        private static bool _notificationOn;

        //------------------------------------------ D a t a   m e m b e r s
        private int _msInterval;

        public event System.Action<List<long>> NewPendingRecordEvent;

        public void Initialize(int interval)
        {
            _notificationOn = false;

            // If a timer already exists, this call keeps the old timer and interval and leaves
            // this instance's _msInterval unset.
            if (_statusTimer == null)
            {
                _msInterval = interval;

                System.Threading.TimerCallback tc = this._OnTimerCallback;
                // The interval is in milliseconds, and the first tick comes one interval after
                // creation.
                _statusTimer = new System.Threading.Timer(tc, null, _msInterval, _msInterval);
            }
            TraceLog.LogInfo("PollPendingRecords", "PollPendingRecords Initialize() called.");
        }

        public void UnInitialize()
        {
            if (_statusTimer != null)
            {
                this._Stop();
                _statusTimer.Dispose();
                _statusTimer = null;
            }
        }

        // Timer expeiration handler: Polls peding records from DB
        private void _OnTimerCallback(object state)
        {
            // The lock keeps timer callbacks on this instance from overlapping when a batch takes
            // longer than the interval. Any exception is logged so the timer keeps running.
            lock (lockThis)
            {   try
                {   if (_notificationOn)
                    {   this._ProcessBatchResults();
                    }
                }
                catch (System.Exception ex)
                {   TraceLog.LogException("PollPendingRecords", ex);
                }
            }
        }

        public void Start()
        {
            this._Start();
        }

        private void _Start()
        {
            _notificationOn = true;

            TraceLog.LogInfo("LIS:PollPendingRecords", "Polling for pending test records STARTED ...");
        }

        public void Stop()
        {
            this._Stop();
        }

        private void _Stop()
        {
            _notificationOn = false;

            TraceLog.LogInfo("LIS:PollPendingRecords", "Polling for pending test records STOPPED ...");
        }

        /// <summary>
        /// Each tick asks for at most 65535 pending record IDs. An empty batch raises no event.
        /// </summary>
        private void _ProcessBatchResults()
        {   int batchSize = 65535;

            IRecordTransferUpdateMgr mgr = RecordTransferMgr.GetInstance();

            List<long> pendingList = mgr.GetPendingRecordBatch(batchSize);

            if (pendingList.Count > 0)
            {   this._FireNewPendingRecordEvent(pendingList);
            }
        }

        private void _FireNewPendingRecordEvent(List<long> list)
        {
            // With no subscribers, the batch is dropped. Handlers run on the timer thread while
            // the lock is held.
            if (NewPendingRecordEvent != null)
            {   NewPendingRecordEvent(list);
            }
        }
    }
}
