using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.OS;
using Cytebex.POC.Common.Utilities.DataFeeds.DEServiceReference;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Data.OleDb;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    /// <summary>
    /// Drives export playback: for each file it selects the simulation file, enables the interface
    /// and announces it on the bus.
    /// </summary>
    public class AutoMateDE : AutoMateBase
    {
        private bool _receivedEventForZeroRecords;
        ManualResetEvent _waitHandleDEDoneTests;
  
	    /// <summary>
	    /// The interface is first disabled so every file starts from a known off state.
	    /// </summary>
	    private void RunDEPlaybackFiles(List<String> playbackFiles)
        {
            TestType test = TestType.DELiveTest;
            AutomateResult result = new AutomateResult() { Test = test, Success = true };
                        
            _AbortDEProcessingAndDisableInterface();

            // Each file gets a fresh handle before its waiter thread starts, and the next file
            // is only switched in once the zero unsent event has been received.
            for (int i = 0; i < playbackFiles.Count; i++)
            {
                var playbackFile = playbackFiles[i];

                _waitHandleDEDoneTests = new ManualResetEvent(false);
                _receivedEventForZeroRecords = false;
                new Thread(_WaitForDENumUnsentAtZeroEvent).Start();
          
                _dmDatabase.DETurnDevMode(true, playbackFile);
             
                result.ResultText = "DE DevMode dropdown set for file: " + playbackFile;
                _RaiseNotificationEvent(result);

                result.ResultText = "Turn/Write DE value in DDM Database to ENABLE.";
                _RaiseNotificationEvent(result);
                                
                _dmDatabase.UpdateConfig("iSTATDEEnabled", "1");
                
                result.ResultText = "Communicator msg sent! START COLLECTING RESULTS from " + playbackFile;
                _RaiseNotificationEvent(result);

                bool enable = true; 
                _DEInterfaceViaCommunicatorMessage(enable, test);

                _waitHandleDEDoneTests.WaitOne();
            }
        }

        /// <summary>
        /// Polls once a second and spins until the flag is set. The zero unsent event sets the
        /// flag to true.
        /// </summary>
        private void _WaitForDENumUnsentAtZeroEvent()
        {
            _receivedEventForZeroRecords = false;
            while (!_receivedEventForZeroRecords)
            {
                Thread.Sleep(1000);
            }
            _waitHandleDEDoneTests.Set();
        }

        private void _RunDEVHxTest(List<String> playbackFiles)
        {
            // Runs on the thread pool so the caller is not blocked while waiting for the zero
            // unsent event. The playbackFiles argument is not used.
            WaitCallback msg = new WaitCallback(delegate (object state)
            {
                _receivedEventForZeroRecords = false;
                new Thread(_WaitForDENumUnsentAtZeroEvent).Start();
                _waitHandleDEDoneTests = new ManualResetEvent(false);

                _waitHandleDEDoneTests.WaitOne();
            });

            ThreadPool.QueueUserWorkItem(msg);
        }

        /// <summary>
        /// The base call raises the notification first. The zero unsent event sets the wait flag.
        /// </summary>
        protected override void _OnNewCommunicatorEvent(String id, object data)
        {
            base._OnNewCommunicatorEvent(id, data);

            switch (id)
            {
                case "DENumUnsentAtZeroEvent":
                    _receivedEventForZeroRecords = true;
                    break;
                default:
                    break;
            }
        }

    }
}
