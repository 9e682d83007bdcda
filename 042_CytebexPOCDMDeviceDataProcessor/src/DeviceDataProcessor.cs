/*
 * Runs the DataProcessingActivity workflow from a thread-pool timer every five seconds,
 * synchronously and with errors traced rather than rethrown. Start creates the timer that Stop
 * disposes.
 */
using System;
using System.Threading;
using System.Activities;

namespace Cytebex.POC.DM.DeviceDataProcessor
{
    public class DeviceDataProcessor
    {
        private Timer _DataProcessingTimer;

        public void Start()
        {
            // Due time and period are both 5000 ms, so the first run happens five seconds after
            // Start.
            _DataProcessingTimer = new Timer(_onTimer,
                                             null,
                                             5000,
                                             5000);
        }

        public void Stop()
        {
            _DataProcessingTimer.Dispose();

            _DataProcessingTimer = null;
        }

        private void _onTimer(object argument)
        {

            // Catching here matters because an unhandled exception on a timer callback thread
            // would end the process.
            try
            {
                DataProcessingActivity _DataProcessingActivity = new DataProcessingActivity(); 

              // Blocks until the workflow finishes; a run longer than five seconds lets the next
              // tick overlap on another thread.
              WorkflowInvoker.Invoke(_DataProcessingActivity);
                
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(new ApplicationException(string.Format("Unable to create a new DataProcessingActivity in _onTimer"), ex).ToString());
            }
        }
    }
}
