using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.WCFMessaging;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The communicator (116) as its clients use it: the subscription and publish hosts on net.tcp,
    // clients subscribing by name through EndPoint with the subscriptions of
    // Configuration/DM.Communicator.*.xml.
    public class CommunicatorTests
    {
        class Client : IClientReceive
        {
            public readonly List<string> Received = new List<string>();
            public readonly EndPoint EndPoint = new EndPoint();
            private readonly string _name;

            public Client(string name)
            {
                _name = name;
                EndPoint.MessageAuditingEnabled = false;
                EndPoint.Initialize(new CommunicatorConfigDO
                {
                    EventFilePath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Event,
                    CommandPath = ConfigurationPath.Path + "\\" + CommunicatorConfigFiles.Command,
                    PublishServiceAddress = "net.tcp://localhost:18006",
                    SubscriptionServiceAddress = "net.tcp://localhost:18005",
                    ClientInstance = this,
                    SourceModuleName = name
                });
                Assert.True(EndPoint.Subscribe(name));
            }

            public void OnConnectionChanged(ConnectionStatus newStatus) { }
            public void OnCommand(CommandMessageDO commandDO) { lock (Received) Received.Add("command " + commandDO.Name); }
            public void OnCommandResponse(CommandResponseMessageDO commandResponseDO) { lock (Received) Received.Add("response " + commandResponseDO.Name); }
            public void OnEvent(EventMessageDO eventDO) { lock (Received) Received.Add("event " + eventDO.Name); }
            public override string ToString() { return _name; }
        }

        [Fact]
        public void PublishedMessagesReachTheirSubscribersOnce()
        {
            // The hosts run in an application domain of their own (not unloaded: Mono can wait for
            // ever on the listener threads it still holds).
            AppDomain domain = AppDomain.CreateDomain("communicator", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(_HostAndPublish);
        }

        private static void _HostAndPublish()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
            var subscription = new ServiceHost(typeof(MessageSubscriptionService));
            subscription.AddServiceEndpoint(typeof(IMessageSubscriptionService), new CustomNetTcpBinding(SecurityMode.None), "net.tcp://localhost:18005");
            var publish = new ServiceHost(typeof(MessagePublishService));
            publish.AddServiceEndpoint(typeof(IClientReceive), new CustomNetTcpBinding(SecurityMode.None), "net.tcp://localhost:18006");
            // The hosts stay open until the run ends: Mono's net.tcp listener, once closed, may still
            // begin another accept from a pool thread and throw there, which ends the test process.
            subscription.Open();
            publish.Open();
            // Bounded, so a channel that never answers fails the test rather than stalling the run.
            var run = System.Threading.Tasks.Task.Run(() => _PublishAndCheck());
            Assert.True(run.Wait(60000), "The communicator did not answer within a minute.");
            run.GetAwaiter().GetResult();
        }

        private static void _PublishAndCheck()
        {
            var astm = new Client("ASTMConnectivityService");
            var manager = new Client("ConnectivityManager");
            var sender = new Client("DMDataConfig");

            sender.EndPoint.PublishEvent(new EventMessageDO { Name = "RefreshAppCacheMgrEvent" });
            var command = new CommandMessageDO { Name = "TimeSyncCommand" };
            sender.EndPoint.PublishCommand(command);
            manager.EndPoint.PublishCommandResponse(new CommandResponseMessageDO(command));
            Thread.Sleep(3000);

            Assert.Equal(new[] { "event RefreshAppCacheMgrEvent", "response TimeSyncCommand" }, System.Linq.Enumerable.OrderBy(astm.Received, s => s));
            Assert.Equal(new[] { "command TimeSyncCommand", "event RefreshAppCacheMgrEvent" }, System.Linq.Enumerable.OrderBy(manager.Received, s => s));
            Assert.Equal(new[] { "response TimeSyncCommand" }, sender.Received);
            // Mono's transaction-flow element would leave its own transaction current here (and
            // completed once the publish channels closed), for SqlClient to enlist in or fail on.
            Assert.Null(System.Transactions.Transaction.Current);
        }
    }
}
