/*
 * Base for automation runs that reports progress through the OnNotification event. Initialize
 * creates the communicator client, the database helper and the configuration writer. Every
 * incoming communicator event becomes a failed notification unless a subclass overrides the
 * handler. Helpers disable the DE interface by writing configuration first and then publishing a
 * change message. They can also start or stop a fixed pair of Windows services, and parse flat
 * key-value text.
 */
using System;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.OS;
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.ServiceProcess;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public class AutoMateBase
    {        
        protected DMCommunicatorClient _dmCommunicatorClient;
        protected DatabaseUtils _dbReports;
        protected AutoMateDatabase _dmDatabase;
        /// <summary>
        /// Template result that subclasses adjust, for example by setting Test.
        /// </summary>
        protected AutomateResult _result =
            new AutomateResult() { Test = TestType.Unknown, Success = true, ErrorText = String.Empty, ResultText = String.Empty };
        protected string _iStatDEWebServiceHostName = "iStatDEWebServiceHostName";
        protected string _deServerAddress = "10.208.22.179"; 

        /// <summary>
        /// The protected and public address properties share one backing field, so setting either
        /// one changes both.
        /// </summary>
        protected string DeServerAddress
        {
            get
            {
                return _deServerAddress;
            }
            set
            {
                _deServerAddress = value;
            }
        }
        public event Action<AutomateResult> OnNotification;

        public string DEserverAddress
        {
            get
            {
                return _deServerAddress;
            }
            set
            {
                _deServerAddress = value;
            }
        }

        public string IStatDEWebServiceHostName
        {
            get
            {
                return this._iStatDEWebServiceHostName;
            }
            set
            {
                this._iStatDEWebServiceHostName = value;
            }
        }

        public virtual void Initialize(object config)
        {
            _dmCommunicatorClient = new DMCommunicatorClient("AutoMate");
            // The handler is attached before Initialize because a failed subscribe inside
            // Initialize raises its error event immediately.
            _dmCommunicatorClient.NewCommEvent += _OnNewCommunicatorEvent;
            _dmCommunicatorClient.Initialize();

            _dbReports = new DatabaseUtils();
            _dmDatabase = new AutoMateDatabase();
        }

        public virtual void UnInitialize()
        {
            if (_dmCommunicatorClient != null)
            {
               _dmCommunicatorClient.UnInitialize();
            }
        }

        private void _PublishCommunicatorEvent(object evt)
        {
            if (_dmCommunicatorClient != null)
            {
               _dmCommunicatorClient.PublishCommunicatorEvent(evt);
            }                
        }

        /// <summary>
        /// The communicator event id travels as ErrorText and inside ResultText, with Success
        /// false, so listeners can tell these apart from run progress.
        /// </summary>
        protected virtual void _OnNewCommunicatorEvent(string id, object data)
        {
            AutomateResult result = new AutomateResult()
            {
                Test = TestType.Unknown,
                Success = false,
                ErrorText = id,
                ResultText = "CommunicatorEvent: " + id
            };
            _RaiseNotificationEvent(result);
        }

        protected void _RaiseNotificationEvent(AutomateResult result)
        {
            // Copying the delegate first keeps the null check and the call on the same handler
            // list even if a handler unsubscribes meanwhile.
            Action<AutomateResult> evt = OnNotification;
            if (evt != null)
            {
                evt(result);
            }
        }

        /// <summary>
        /// Blocks the caller until the launched process exits and does not check the exit code.
        /// </summary>
        private void _LaunchBatchFileAndWait(string fileName, string exePath)
        {
            var batchProcess = new Process();
            batchProcess.StartInfo.FileName = fileName;
            batchProcess.StartInfo.WorkingDirectory = exePath;
            batchProcess.Start();
            batchProcess.WaitForExit();
        }

        /// <summary>
        /// Enabling publishes ISTATDE with value "1" and action "Add", and disabling publishes "0"
        /// and "Delete".
        /// </summary>
        protected void _DEInterfaceViaCommunicatorMessage(bool enable, TestType test)
        {
            DMSysConfigChangeEvent sysEvent = new DMSysConfigChangeEvent
            {
                ConfigName = "ISTATDE",
                ConfigValue = enable ? "1" : "0",
                Action = enable ? "Add" : "Delete"
            };

            _PublishCommunicatorEvent(sysEvent);
        }

        protected void _NotifyException(Exception ex, String resultText)
        {
            AutomateResult result = new AutomateResult()
            {
                ResultText = resultText,
                Success = false,
                ErrorText = ex.ToString()
            };
            _RaiseNotificationEvent(result);
        }

        /// <summary>
        /// Services are handled one at a time in list order, and each call blocks until its target
        /// state is reached.
        /// </summary>
        private void _StartStopDDM(bool start)
        {
            var serviceList = new List<string>
            {
                "TORRELIX.DataManager.ConnectivityManager",
                "TORRELIX.DataManager.ServiceManager"
            };
            serviceList.ForEach(service =>
            {
                _StartStopService(start, service);
            });
        }

        /// <summary>
        /// Success is true whenever no exception occurs, including when the service was already in
        /// the requested state or in neither Stopped nor Running.
        /// </summary>
        private bool _StartStopService(bool start, string serviceName)
        {
            bool success = false;
            try
            {
                ServiceController sc = new ServiceController(serviceName);
                if ((start) && (sc.Status == ServiceControllerStatus.Stopped))
                {
                    sc.Start();
                    // WaitForStatus is given no timeout, so a service that never reaches the state
                    // blocks this thread indefinitely.
                    sc.WaitForStatus(ServiceControllerStatus.Running);
                }
                else if ((!start) &&
                         (sc.Status == ServiceControllerStatus.Running))
                {
                    sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                success = true;
            }
            catch (Exception)
            {
            }
            return success;            
        }
        protected void _AbortDEProcessingAndDisableInterface()
        {
            TestType test = TestType.DELiveTest;
            AutomateResult result = new AutomateResult()
            {
                Test = test,
                Success = true
            };

            // Order matters here: the DESimulation dropdown goes to "Off" and iSTATDEEnabled to
            // "0" before the disable message is published.
            _dmDatabase.DETurnDevMode(false, "Off");
            _dmDatabase.UpdateConfig("iSTATDEEnabled", "0");

            bool enable = false; // turn off DE
            _DEInterfaceViaCommunicatorMessage(enable, test);
        }

        /// <summary>
        /// Replaces _dbReports and starts polling every 2000 ms until the record count reaches 600.
        /// </summary>
        public void TestOnly()
        {
            int numberUnsentRecords = 600;
            _dbReports = new DatabaseUtils();
            _dbReports.ReportTestRecordCount(2000, numberUnsentRecords);
        }

        /// <summary>
        /// For the input {"a":"1","b":"2"}, splitting on commas and then colons gives the pieces
        /// {"a" and "1", and stripping leaves the pair a=1. A segment without a colon throws, text
        /// after a second colon is dropped, and a later duplicate key overwrites an earlier one
        /// regardless of case.
        /// </summary>
        private Dictionary<string, string> _JSONObjectParse(string data)
        {
            Dictionary<string, string> metaData = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
           string[] foundDataSentList = data.Split(',');
           // Removes every character other than word characters, whitespace, hyphen, comma,
           // semicolon, dot and plus, which strips quotes and braces.
           Regex rgx = new Regex("[^\\w\\s\\-\\,\\;\\.+-]+", RegexOptions.IgnoreCase);
            for (int i = 0; i < foundDataSentList.Count(); i++)
            {
                string[] keyValue = foundDataSentList[i].Split(':');
                string key = keyValue[0];
                key = rgx.Replace(key, string.Empty);
                string value = keyValue[1];
                value = rgx.Replace(value, string.Empty);

                if (metaData.ContainsKey(key))
                {
                    metaData[key] = value;
                }
                else
                {
                    metaData.Add(key, value);
                }
            }
            return metaData;
        }
            
        private void _CreateLIS()
        {
        }
    }
}
