using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserControlService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Turning the i-STAT/DE link on or off in the web app (085 UpdateConfigHandler,
    // setting iSTATDEEnabled) reaches the running connectivity manager (035, in 111).
    public class DELinkSettingTests
    {
        // 085 publishes the setting's change as DMSysConfigChangeEvent named "ISTATDE", Add for 1
        // and Delete for 0; the manager adds and removes the link of DM.ConnectivityManager.config.xml
        // by that name (the seeded setting is 0, so the added link is not connected).
        [Fact]
        public void TheSettingsEventAddsAndRemovesTheConfiguredDELink()
        {
            const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            var mgr = new ConnectivityMgr();
            var links = new List<IISConnectivity>();
            typeof(ConnectivityMgr).GetField("_isConnectivityList", hidden).SetValue(mgr, links);
            typeof(ConnectivityMgr).GetField("_messageRouter", hidden).SetValue(mgr, new MessageRouter(links));
            Assert.NotEmpty(ConnectivityConfigMgr.ConnectivityConfigList); // read as at the manager's start
            MethodInfo onChange = typeof(ConnectivityMgr).GetMethod("_OnDMSysConfigChangeEvent", hidden);

            onChange.Invoke(mgr, new object[] { new DMSysConfigChangeEvent { ConfigName = "ISTATDE", ConfigValue = "1", Action = "Add" } });
            Assert.Equal("DM.iStatDEConnectivity", Assert.Single(links).ConfigDO.TypeName);

            onChange.Invoke(mgr, new object[] { new DMSysConfigChangeEvent { ConfigName = "ISTATDE", ConfigValue = "0", Action = "Delete" } });
            Assert.Empty(links);
        }

        // Add and Delete events that come together run on pool threads (OnEvent queues them); no
        // Delete then misses its link or removes one that another Delete removed.
        [Fact]
        public void AddAndDeleteEventsThatComeTogetherKeepEveryLinkCounted()
        {
            const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            var mgr = new ConnectivityMgr();
            var links = new List<IISConnectivity>();
            typeof(ConnectivityMgr).GetField("_isConnectivityList", hidden).SetValue(mgr, links);
            typeof(ConnectivityMgr).GetField("_messageRouter", hidden).SetValue(mgr, new MessageRouter(links));
            Assert.NotEmpty(ConnectivityConfigMgr.ConnectivityConfigList); // read as at the manager's start
            MethodInfo onChange = typeof(ConnectivityMgr).GetMethod("_OnDMSysConfigChangeEvent", hidden);
            for (int i = 0; i < 10; i++)
                onChange.Invoke(mgr, new object[] { new DMSysConfigChangeEvent { ConfigName = "ISTATDE", ConfigValue = "1", Action = "Add" } });

            var done = new CountdownEvent(20);
            for (int i = 0; i < 20; i++)
                mgr.QueueToThreadPool<DMSysConfigChangeEvent>(e => { onChange.Invoke(mgr, new object[] { e }); done.Signal(); },
                    new DMSysConfigChangeEvent { ConfigName = "ISTATDE", ConfigValue = i % 2 == 0 ? "0" : "1", Action = i % 2 == 0 ? "Delete" : "Add" });
            Assert.True(done.Wait(60000));
            Assert.Equal(10, links.Count);
        }

        // The information systems' disconnected alert (092 ISDisconnectDS) leaves the DE link that
        // the seeded setting keeps off as it found it.
        [Fact]
        public void TheInformationSystemsAlertDoesNotTurnTheDisabledDELinkOn()
        {
            Assert.False(ConnectivityConfigMgr.ConnectivityConfigList.Single(c => c.Name == "ISTATDE").Enabled);

            new ISDisconnectDS();

            Assert.False(ConnectivityConfigMgr.ConnectivityConfigList.Single(c => c.Name == "ISTATDE").Enabled);
        }
    }
}
