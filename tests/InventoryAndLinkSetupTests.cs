using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryUIService;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The setup and inventory jobs, as the web app's handlers run them.
    public class InventoryAndLinkSetupTests
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        // The inventory screen's free-text item ("-1") holding a lot number lists that lot and
        // leaves out the others, as the lot-number item does.
        [Fact]
        public void TheInventoryFreeTextFindsALot()
        {
            var model = new DeviceModelDO { Name = Unique("model"), Description = "meter", Type = "Meter", Managed = true };
            var lot = new CartridgeLotDO { LotNum = Unique("lot"), Active = true, Enabled = true };
            var other = new CartridgeLotDO { LotNum = Unique("lot"), Active = true, Enabled = true };
            var type = new CartridgeTypeDO { Name = Unique("CG"), DeviceModel = model, Active = true, CartridgeLots = new List<CartridgeLotDO> { lot, other } };
            DataAccessor.GetInstance().SaveChanges(type);
            var config = new CartridgeFilterConfigDO();
            foreach (FilterDO filter in config.CombFilters)
                filter.ItemValues = filter.Name == "-1" ? lot.LotNum : FilterConstants.All;
            config.CombFilters = config.CombFilters;

            ResponseDO response = DispatcherTests.DispatchAs("admin", "Inventory", "ApplyComboFilter", "A", "", "UserID", "admin", "Filter", Json.Serialize(config), "Expired", "false");

            Assert.False(response.Error, response.Data as string);
            var rows = ((CartridgeRecordDTOandFilterConfigDTO)response.Data).testRecordDTOList;
            Assert.Contains(rows, row => row.LotNum == lot.LotNum);
            Assert.DoesNotContain(rows, row => row.LotNum == other.LotNum);
        }

        // A second cartridge type of a name is refused with the manager's message; one is stored.
        [Fact]
        public void ASecondCartridgeTypeOfANameIsRefused()
        {
            string method = Unique("meth"), name = Unique("ct");
            Assert.False(DispatcherTests.DispatchAs("admin", "TestSetup", "Add", "Type", "Method", "Data", Json.Serialize(new { MethodName = method, Description = method, CartridgeTypes = new object[0] })).Error);
            string data = Json.Serialize(new { CartridgeTypeName = name, Method = method, Analytes = new object[0] });

            Assert.False(DispatcherTests.DispatchAs("admin", "TestSetup", "Add", "Type", "CartridgeType", "Method", method, "Data", data).Error);
            ResponseDO second = DispatcherTests.DispatchAs("admin", "TestSetup", "Add", "Type", "CartridgeType", "Method", method, "Data", data);

            Assert.True(second.Error);
            Assert.Contains("exists already", second.Data as string);
            Assert.Equal(1, new DataAccessor().LoadQuery<CartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Count(c => c.Name == name));
        }

        // A second network link of an IS type on the same channel, as the InfoSys screen sends it
        // (Client for an outbound link), is refused: one is stored.
        [Fact]
        public void ASecondLinkOfTheSameTypeAndChannelIsRefused()
        {
            string isType = Unique("IS");
            Func<string, ResponseDO> save = name => DispatcherTests.DispatchAs("admin", "InfoSys", "Save", "Data", Json.Serialize(new { ConnectivityName = name,
                ConnectivityDescription = "x", ISType = isType, Protocol = "HL7", LinkType = "Network", Channel = "Client", HostAddress = "127.0.0.1", Port = "9517" }));

            save(Unique("lnk"));
            Assert.True(save(Unique("lnk")).Error);

            Assert.Equal(1, new DataAccessor().LoadQuery<ConnectivityDO>(System.Data.Objects.MergeOption.OverwriteChanges).Count(c => c.ISType == isType));
        }

        // A device the database does not know says hello from an address no device has: the
        // temporary device 111 makes for that address registers it under IVIS-Hem and ends the
        // session (END) for the device to come back as itself, instead of failing on the hello.
        [Fact]
        public void AnUnknownDevicesHelloRegistersItAndEndsTheSession()
        {
            string serial = Unique("BD");
            DeviceDO temporary = ((IDeviceMgr)CommonObjectFactory.CreateObject(ObjectNames.DeviceMgr)).GetSelfRegisteredTemporaryDevice("127.0.0.1");
            // made as DeviceConnectivityMgr makes a managed device's connectivity, its hello heard by that manager
            var connectivity = (IDeviceConnectivity)typeof(DeviceConnectivityMgr).GetMethod("_createDeviceConnectivity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new DeviceConnectivityMgr(), new object[] { temporary });
            DeviceSessionTests.OnItsChannel(connectivity, temporary.ComputerName, line =>
            {
                string answer = DeviceSessionTests.Exchange(line, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + DeviceSessionTests.Message("HEL.R01", 1, "<DEV><DEV.device_id V=\"" + serial + "\"/><DEV.model_id V=\"IVIS-Hem\"/><DEV.serial_id V=\"" +
                    serial + "\"/></DEV>"), "END.R01");
                Assert.Contains("<TRM.reason_cd V=\"NRM\"", answer);
                line.Close();
            });

            Assert.Equal("IVIS-Hem", new DataAccessor().LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Single(d => d.SerialID == serial).DeviceModel.Name);
        }

        // A device deleted in the web app reaches 111 as DeleteDeviceEvent, whose handler deletes
        // it from the connectivity manager: its connectivity and its address's channel are dropped.
        [Fact]
        public void ADeletedDevicesChannelIsDropped()
        {
            DeviceDO device = ((IDeviceMgr)CommonObjectFactory.CreateObject(ObjectNames.DeviceMgr)).GetSelfRegisteredTemporaryDevice(Unique("host"));
            var mgr = new DeviceConnectivityMgr();
            var channels = new TCPIPChannelMgr();
            channels.Initialize();
            // what Initialize sets up before it adds the managed devices
            typeof(DeviceConnectivityMgr).GetField("_tcpIPChannelMgr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(mgr, channels);
            typeof(DeviceConnectivityMgr).GetField("_deviceConnectivityMap", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(mgr, new Dictionary<string, IDeviceConnectivity>());
            Assert.NotNull(mgr.Add(device));
            Assert.True(channels.DeviceChannelMap.ContainsKey(device.ComputerName));

            mgr.Delete(device.SerialID);

            Assert.False(channels.DeviceChannelMap.ContainsKey(device.ComputerName));
            channels.UnInitialize();
        }
    }
}
