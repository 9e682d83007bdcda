/*
 * Wraps a System.Threading.Timer that, once started, calls _OnTimerCallback every _interval
 * milliseconds. The intended order is Initialize, which stores the interval and creates the timer
 * disabled, then StartMonitoring and StopMonitoring. UnInitialize disposes the timer, so
 * Initialize must run again before a restart. The IClientReceive handlers are empty.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;


namespace Cytebex.POC.DM.DeviceManagement
{
    public class DeviceMonitor : IDeviceMonitor, IClientReceive
    {
        #region Private Fields

        private Timer _timer;

        /// <summary>
        /// Set while a callback runs, so that an overlapping tick returns at once.
        /// </summary>
        private bool _executing;

        /// <summary>
        /// Period in milliseconds, read by StartMonitoring. A new value from a repeat Initialize
        /// takes effect at the next StartMonitoring.
        /// </summary>
        private int _interval;

        #endregion //Private Fields

        #region Public Fields

        /// <summary>
        /// 15000 ms, that is, 15 seconds.
        /// </summary>
        public static int DEFAULT_MONITOR_INTERVAL = 15000;
        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize Monitor
        /// </summary>
        public void Initialize(int interval)
        {
            _interval = interval;

            // A repeat Initialize only updates the interval and keeps the existing timer. A due
            // time of Timeout.Infinite means no tick fires until StartMonitoring. The state
            // argument is _timer, which is still null at this point.
            if (_timer == null)
            {
                TimerCallback tc = new TimerCallback(_OnTimerCallback);
                _timer = new Timer(tc, _timer, Timeout.Infinite, 0);
            }

        }

        /// <summary>
        /// Deactivate the monitor with respect to client objects and timer
        /// </summary>
        public void UnInitialize()
        {
            if (_timer != null)
            {
                // Ticks are stopped before disposal.
                _timer.Change(Timeout.Infinite, 0);
                _timer.Dispose();
                // Clearing the field makes Start and Stop do nothing until a later Initialize
                // builds a fresh timer.
                _timer = null;
            }
        }
      
        /// <summary>
        /// Loging
        /// </summary>
        /// <param name="text"></param>
        private void _LogInfo(string text)
        {
            TraceLog.LogInfo("DeviceMonitor", text);
        }
 

        /// <summary>
        /// Starts communication monitoring
        /// </summary>
        public void StartMonitoring()
        {
            if (_timer != null)
            {
                // A due time of 0 fires the first tick immediately, then one every _interval ms.
                // An interval of 0 gives a single tick, because a period of 0 disables periodic
                // signaling.
                _timer.Change(0, _interval);
            }

        }

        /// <summary>
        /// Stop communication monitoring
        /// </summary>
        public void StopMonitoring()
        {
            if (_timer != null)
            {
                // The timer is kept, so StartMonitoring can resume it later.
                _timer.Change(Timeout.Infinite, 0);
            }
        }

        #endregion            

        #region Private Methods

        private void _OnTimerCallback(Object state)
        {
            // A tick is skipped while the previous one is still marked as executing.
            if (_executing) 
                return;

            
            try
            {
                _executing = true;
            }
            catch (Exception ex)
            {
                _LogInfo("Device Monitor timer call failing: " + ex.ToString());
            }
            finally
            {
                // The flag is cleared even when the try block throws, so later ticks are not
                // blocked.
                _executing = false;
            }
        }



        #endregion //Private Methods


        #region IClientReceive Impl
        //not interested at this time
        void IClientReceive.OnConnectionChanged(ConnectionStatus newStatus)
        {
        }
        void IClientReceive.OnCommand(CommandMessageDO commandDO)
        {
        }
        void IClientReceive.OnCommandResponse(CommandResponseMessageDO commandResponseDO)
        {
        }
        void IClientReceive.OnEvent(EventMessageDO eventDO)
        {
        }
        #endregion


    }
}
