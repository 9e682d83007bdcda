/*
 * Runs as a Windows service that hosts two WCF services, MessageSubscriptionService and
 * MessagePublishService, each in its own ServiceHost. OnStart sets up the shared trace log first,
 * then opens the subscription host, patches its channel dispatchers' timeouts by reflection, and
 * then opens the publish host. OnStop closes both hosts. Exceptions in either path are logged
 * through TraceLog and not rethrown, so the service control manager sees start and stop succeed.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceProcess;
using Cytebex.POC.Common.WCFMessaging;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.CommunicatorWS
{
    public class CommunicatorService : ServiceBase
    {
        /// <summary>
        /// Both hosts live between OnStart and OnStop. OnStart closes any existing host before
        /// building a new one, so an earlier instance is released first.
        /// </summary>
        internal ServiceHost _SubscriptionHost = null;
        internal ServiceHost _PublishHost = null;

        private IContainer components;

        /// <summary>
        /// Nothing in this class changes this flag, so the trace log is always initialized at Debug
        /// verbosity.
        /// </summary>
        private bool _debugOn = true;

        public CommunicatorService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            #region logging initialization

            try
            {
                System.Threading.Thread.Sleep(500);
                
                // Logging is registered with TraceLog.SetLog before anything else, so every later
                // step, including the failures caught below, can be written to it.
                ITraceLog tl = (ITraceLog)CommonObjectFactory.CreateObject(TraceLog.Name);
                VerbosityLevel vLevel = _debugOn == true ? VerbosityLevel.Debug : VerbosityLevel.Release;
                tl.Initialize("DMCommunicatorWS.Log.config", vLevel, false);

                TraceLog.SetLog(tl);
                TraceLog.LogInfo("CommunicatorService", "DM Communicator Service trace log initialized.");
                #endregion

                TraceLog.LogInfo("CommunicatorService", "Attempt to Start DM Communicator Service.");

                // Create a ServiceHost for the subscription service type.
                if (_SubscriptionHost != null)
                {
                    _SubscriptionHost.Close();
                }
                _SubscriptionHost = new ServiceHost(typeof(MessageSubscriptionService));

                TraceLog.LogInfo("CommunicatorService", "Attempting to Open MessageSubscriptionService.");

                // Open must come before the loop below, because a ServiceHost builds its
                // ChannelDispatchers when it opens.
                _SubscriptionHost.Open();
                // Mono's channel listeners keep the default 10-minute receive timeout whatever the
                // binding sets, and its dispatcher closes a subscriber's session that has sent
                // nothing for that long; the dispatcher is given the binding's timeouts instead.
                foreach (ChannelDispatcher dispatcher in _SubscriptionHost.ChannelDispatchers)
                {
                    // Every dispatcher gets the binding of the first endpoint. If the private
                    // field is not found, GetField returns null and SetValue throws. The general
                    // catch then logs it, and the publish host is not opened.
                    typeof(ChannelDispatcher).GetField("timeouts", BindingFlags.NonPublic | BindingFlags.Instance)
                        .SetValue(dispatcher, _SubscriptionHost.Description.Endpoints[0].Binding);
                }

                if (_PublishHost != null)
                {
                    _PublishHost.Close();
                }
                _PublishHost = new ServiceHost(typeof(MessagePublishService));

                TraceLog.LogInfo("CommunicatorService", "Attempting to Open MessagePublishService.");
                _PublishHost.Open();

                TraceLog.LogInfo("CommunicatorService", "DM Communicator Service Started and Initialized.");
            }
            catch (DMException ex)
            {
                // A DMException is only logged, while the general catch also writes a
                // start-failure message. Neither rethrows, so OnStart returns normally even when a
                // host failed to open.
                TraceLog.LogException("CommunicatorService", ex);
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo("CommunicatorService", "Error Starting DM Communicator Service.");
                TraceLog.LogException("CommunicatorService", ex);
            }
        }

        protected override void OnStop()
        {
            try
            {
                TraceLog.LogInfo("CommunicatorService", "Attempting to Stop DM Communicator Service");
                // The subscription host closes before the publish host. An exception in the first
                // Close skips the second, and the exception is logged below.
                if (_SubscriptionHost != null)
                {
                    _SubscriptionHost.Close();
                }
                if (_PublishHost != null)
                {
                    _PublishHost.Close();
                    _PublishHost = null;
                }
                TraceLog.LogInfo("CommunicatorService", "DM Communicator Service Stopped");
            }
            catch (DMException ex)
            {
                TraceLog.LogException("CommunicatorService", ex);
            }
            catch (Exception ex)
            {
                TraceLog.LogInfo("CommunicatorService", "Error Stopping DM Communicator Service.");
                TraceLog.LogException("CommunicatorService", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container comes from InitializeComponent and is disposed only on
            // explicit disposal.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Cytebex Data Manager Communicator";
        }
    }
}
