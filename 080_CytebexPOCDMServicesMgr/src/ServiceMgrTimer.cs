/*
 * Runs an action on a System.Timers.Timer every mins minutes plus secs seconds, after an optional
 * immediate first run on the calling thread.
 */
using System;
using System.Timers;

namespace Cytebex.POC.DM.ServicesMgr
{
	/// <summary>
    /// Executes an action at given time interval 
	/// </summary>
    public class ServiceMgrTimer
    {
        private Timer _timer;
        private Action _action;
        public ServiceMgrTimer(Action action, int mins, int secs = 0, bool isExecuteOnStartup = true)
        {
            if (isExecuteOnStartup)
            {
                // Runs synchronously before the timer is created, so an exception here stops the
                // constructor.
                action.Invoke();
                
            }
            
            // In milliseconds: mins 1 and secs 30 give 60000 + 30000 = 90000. A total of zero
            // makes the Timer constructor throw.
            int elapsedTime = mins * 60 * 1000 + secs * 1000;
            _timer = new Timer(elapsedTime);
            _action = action;
            _timer.Elapsed += OnTimedEvent;
            _timer.Enabled = true;            
        }

        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread each time the timer elapses.
            _action.Invoke();
        }
    }
}
