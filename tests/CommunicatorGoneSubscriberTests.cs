using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.WCFMessaging;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The communicator (116) with a subscriber that has gone: the publish that fails to reach it
    // takes it off every list, so later publishes don't try it again.
    public class CommunicatorGoneSubscriberTests
    {
        [Fact]
        public void ASubscriberThatHasGoneLeavesTheListsAtThePublishThatFails()
        {
            // In an application domain of its own, as CommunicatorTests hosts the communicator.
            AppDomain.CreateDomain("communicator25", null, AppDomain.CurrentDomain.SetupInformation).DoCallBack(_HostAndPublishToTheGone);
        }

        private static void _HostAndPublishToTheGone()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
            _Open(typeof(MessageSubscriptionService), typeof(IMessageSubscriptionService), "net.tcp://localhost:18025");
            _Open(typeof(MessagePublishService), typeof(IClientReceive), "net.tcp://localhost:18026");
            var run = System.Threading.Tasks.Task.Run(() =>
            {
                EndPoint gone = _Subscribe("ASTMConnectivityService");
                EndPoint sender = _Subscribe("DMDataConfig");
                var events = (Dictionary<string, List<IClientReceive>>)typeof(SubscriptionManager<IClientReceive>)
                    .GetField("_EventSubscriberListMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.Single(events["RefreshAppCacheMgrEvent"]);

                // As a program that ends: its channel is aborted, and the communicator's session
                // with it closes (the Close that UnInitialize then makes waits a minute on Mono).
                System.Threading.Tasks.Task.Run(() => gone.UnInitialize());
                Thread.Sleep(1000);
                sender.PublishEvent(new EventMessageDO { Name = "RefreshAppCacheMgrEvent" });
                Thread.Sleep(2000);

                Assert.False(events.ContainsKey("RefreshAppCacheMgrEvent"));
            });
            Assert.True(run.Wait(60000), "The communicator did not answer within a minute.");
            run.GetAwaiter().GetResult();
        }

        private static void _Open(Type service, Type contract, string address)
        {
            var host = new ServiceHost(service);
            host.AddServiceEndpoint(contract, new CustomNetTcpBinding(SecurityMode.None), address);
            host.Open();
        }

        private static EndPoint _Subscribe(string name)
        {
            var endPoint = new EndPoint { MessageAuditingEnabled = false };
            endPoint.Initialize(new CommunicatorConfigDO
            {
                EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                PublishServiceAddress = "net.tcp://localhost:18026",
                SubscriptionServiceAddress = "net.tcp://localhost:18025",
                ClientInstance = new CommunicatorEventReceiver(),
                SourceModuleName = name
            });
            Assert.True(endPoint.Subscribe(name));
            return endPoint;
        }
    }
}
