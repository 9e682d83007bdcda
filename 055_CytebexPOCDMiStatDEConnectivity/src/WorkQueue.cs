/*
 * A queue of Operation values that skips duplicates and, on a timer, reports the operation at its
 * head to WorkWaiting listeners. Initialize clears the queue and starts a timer that fires at once
 * and then every interval milliseconds; Uninitialize disposes it. The head is only peeked, never
 * dequeued here, so the same operation is reported on every tick until a caller calls Remove.
 * _lockQueue is held both for changes and while the event runs, so handlers execute inside that
 * lock.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    public class WorkQueue : Queue<Operation>
    {
        #region Private Data
        /// <summary>
        /// Timer period in milliseconds, 1000 unless set through Initialize(int) before the timer
        /// starts.
        /// </summary>
        private int             _interval           = 1000;
        private Timer           _checkWorkTimer;
        private object          _lockQueue          = new object();
        #endregion

        /// <summary>
        /// Raised on a timer thread with the head operation, once per tick, until that operation is
        /// removed.
        /// </summary>
        public event Action<Operation> WorkWaiting;
        public void Initialize(int interval)
        {
            _interval = interval;
            Initialize();
        }

        public void Initialize()
        {
            Clear();
            _CreateTimers();
            _StartWorkCheckTimer();

        }

        public void Uninitialize()
        {
            _DestroyTimers();
        }

        #region Timers
        /// <summary>
        /// A due time of 0 makes the first check run right away, then once every _interval
        /// milliseconds.
        /// </summary>
        private void _StartWorkCheckTimer()
        {
            if(_checkWorkTimer != null)
            {
                _checkWorkTimer.Change(0, _interval);
            }
        }

        private void _StopWorkCheckTimer()
        {
            if (_checkWorkTimer != null)
            {
                _checkWorkTimer.Change(Timeout.Infinite, 0);
            }
        }

        /// <summary>
        /// Created disabled, with an infinite due time, and only if none exists, so repeated
        /// Initialize calls reuse the same timer.
        /// </summary>
        private void _CreateTimers()
        {
            if (_checkWorkTimer == null)
            {
                TimerCallback workTimerCallback = new TimerCallback(_OnCheckWorkTimerCallback);
                _checkWorkTimer =   new Timer(workTimerCallback
                                            , null
                                            , Timeout.Infinite
                                            , 0);
            }
        }

        private void _DestroyTimers()
        {
            if (_checkWorkTimer != null)
            {
                // Setting the field to null lets a later Initialize create a new timer.
                _checkWorkTimer.Dispose();
                _checkWorkTimer = null;
            }
        }

        /// <summary>
        /// Looks only at the head. If the head is Idle nothing is raised, and the operations behind
        /// it are not reported.
        /// </summary>
        private void _OnCheckWorkTimerCallback(object state)
        {

            lock (_lockQueue)
            {
                if (Count > 0)
                {
                    Operation operation = Operation.Idle;
                    if (Count > 0)
                    {
                        operation = Peek();
                    }
                    if (operation != Operation.Idle)
                    {
                        _OnWorkWaiting(operation);
                    }
                }
            }
        }
        #endregion


        #region Queue Management
        private void _OnWorkWaiting(Operation operation)
        {
            if (WorkWaiting != null)
            {
                WorkWaiting(operation);
            }
        }

        /// <summary>
        /// An operation already queued is skipped, so Add never queues the same Operation value
        /// twice.
        /// </summary>
        public void Add(Operation newOperation)
        {
            if (!base.Contains(newOperation))
            {
                lock (_lockQueue)
                {
                    base.Enqueue(newOperation);    
                }
            }
        }

        /// <summary>
        /// Removes the given operation from wherever it sits in the queue, keeping the order of
        /// the rest.
        /// </summary>
        public void Remove(Operation operation)
        {
            // Queue has no removal by value, so the queue is rebuilt from a filtered copy; for
            // example, [A, B, C] minus B becomes [A, C].
            if (Contains(operation))
            {
                lock (_lockQueue)
                {
                    if (Count > 0 )
                    {
                        Operation[] remaining = this.Where(o => !EqualityComparer<Operation>.Default.Equals(o, operation)).ToArray();
                        Clear();
                        foreach (Operation item in remaining)
                        {
                            Enqueue(item);
                        }
                    }
                }        
           }
        }

        public void Dump()
        {
        }
        #endregion
    }
}
