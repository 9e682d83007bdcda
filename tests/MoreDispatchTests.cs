using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ConnectivityServerUIService;
using Cytebex.POC.DM.DeviceServerUIService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ReportPlugInMgr;
using Cytebex.POC.DM.ReportsServerUIService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The device, device events, connectivity, information systems and reports screens' requests,
    // as DMService hands them to the dispatcher, with the signed-in user's name the page sends.
    public class MoreDispatchTests
    {
        static ResponseDO Dispatch(string requestType, string command, params string[] namesAndValues)
        {
            return DispatcherTests.DispatchAs("admin", requestType, command, namesAndValues);
        }

        static string NewName(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        static long UnassignedID()
        {
            return DataAccessor.GetInstance().LoadQuery<LocationDO>(MergeOption.OverwriteChanges).First(c => c.Name == "Unassigned").ID;
        }

        // The add dialog's device (a JSON DeviceDTO and the user) on a new meter model.
        static DeviceDTO AddDevice()
        {
            var model = new DeviceModelDO { Name = NewName("model-"), Description = "meter", Type = "Meter", Managed = true, Active = true };
            DataAccessor.GetInstance().SaveChanges(model);
            var device = new DeviceDTO { Name = NewName("dev"), SerialNumber = NewName("SN"), Model = model.Name, LocationID = UnassignedID(), HostName = "" };
            ResponseDO response = Dispatch("Device", "Add", "DeviceDTO", new JavaScriptSerializer().Serialize(device), "userID", "admin");
            Assert.False(response.Error, response.Data as string);
            return Assert.IsType<DeviceDTO>(response.Data);
        }

        // A device added on the facility is listed by the page's first load, its details opened;
        // the same serial number again is refused.
        [Fact]
        public void DeviceAddIsListedByInitialLoad()
        {
            DeviceDTO added = AddDevice();

            ResponseDO response = Dispatch("Device", "InitialLoad", "Command", "InitialLoad", "Page", "1", "PageSize", "500",
                "userID", "admin", "LocationID", UnassignedID().ToString());

            Assert.False(response.Error, response.Data as string);
            Assert.Contains(Assert.IsType<DeviceContentData>(response.Data).gridData, d => d.SerialNumber == added.SerialNumber && d.DeviceID == added.DeviceID);
            Assert.NotNull(response.DetailItem);

            var again = new DeviceDTO { Name = "again", SerialNumber = added.SerialNumber, Model = added.Model, LocationID = UnassignedID(), HostName = "" };
            response = Dispatch("Device", "Add", "DeviceDTO", new JavaScriptSerializer().Serialize(again), "userID", "admin");
            Assert.True(response.Error);
        }

        // An event a device reported, stored as the device programs store it (043 PersistDeviceEvents),
        // is listed with its text by the events page's first load for the day.
        [Fact]
        public void DeviceEventsInitialLoadListsTheDevicesEvent()
        {
            DeviceDTO device = AddDevice();
            string name = NewName("Battery low ");
            string error;
            var deviceEvent = new DeviceEventDTO { Description = name, EventType = "Warning", SeverityCode = "Low", EventTime = DateTimeOffset.Now };
            Assert.True(new Cytebex.POC.DM.DeviceManagement.DeviceManager().PersistDeviceEvents(new List<DeviceEventDTO> { deviceEvent }, device.DeviceID, out error), error);

            string day = DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            string next = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            ResponseDO response = Dispatch("DeviceEvents", "InitialLoad", "Command", "InitialLoad", "Page", "1", "PageSize", "500",
                "userID", "admin", "LocationID", UnassignedID().ToString(), "StartDate", day, "EndDate", next);

            Assert.False(response.Error, response.Data as string);
            Assert.Contains(Assert.IsType<DeviceEventsContentData>(response.Data).gridData, e => e.Description == name && e.SerialNum == device.SerialNumber);
        }

        // The connectivity screen reads its settings; the DE link's state is the seeded one.
        [Fact]
        public void ConnectivityConfigReadsTheSettingsAndConnectionStatus()
        {
            var da = DataAccessor.GetInstance();
            var setting = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).First(c => c.Name == "iStatMaximumPatientList");
            string seeded = setting.Value;
            setting.Value = "250";
            setting.SetState(DOState.Updated);
            da.SaveChanges(setting);
            try
            {
                ResponseDO response = Dispatch("Connectivity", "Config");
                Assert.False(response.Error, response.Data as string);
                Assert.Contains("\"MaxPatientListSize\":\"250\"", new JavaScriptSerializer().Serialize(response.Data));
            }
            finally
            {
                setting.Value = seeded;
                setting.SetState(DOState.Updated);
                da.SaveChanges(setting);
            }

            ResponseDO status = Dispatch("Connectivity", "ConnectionStatus", "a", "", "b", "", "ConnectorName", "iStatDEConnector");
            Assert.False(status.Error, status.Data as string);
            Assert.False(Assert.IsType<ConnectionStatusDTO>(status.Data).Connected);
        }

        // The information systems screen lists a link that is saved, with its first setting.
        [Fact]
        public void InfoSysRetrieveAllListsASavedLink()
        {
            ConnectivityDO link = SaveLISLink();

            ResponseDO response = Dispatch("InfoSys", "RetrieveAll");

            Assert.False(response.Error, response.Data as string);
            Assert.Contains("\"Name\":\"" + link.Name + "\"", new JavaScriptSerializer().Serialize(response.Data));
        }

        // The information systems screen's Update without its selectIndex is answered with an error.
        [Fact]
        public void InfoSysUpdateWithoutItsIndexAnswersWithAnError()
        {
            ResponseDO response = Dispatch("InfoSys", "Update", "key", "k", "value", "v");

            Assert.True(response.Error);
        }

        // An inactive HL7 LIS link with its outbound setting, as the information systems screen saves one.
        internal static ConnectivityDO SaveLISLink()
        {
            DataAccessor da = DataAccessor.GetInstance();
            var link = new ConnectivityDO { Name = NewName("LIS "), ISType = "LIS", Protocol = "HL7", LinkType = "Network", Active = false };
            link.SetState(DOState.Created, true);
            da.SaveChanges(link);
            var setting = new ConnectivitySettingDO { Connectivity = link, Name = link.Name + " Setting", Channel = "OutBound", Port = 1, HostAddress = "127.0.0.1" };
            setting.SetState(DOState.Created, true);
            da.SaveChanges(setting);
            return link;
        }

        // The reports menu lists the templates of a type, and a report's saved view under it; the
        // report views page lists a view that was run.
        [Fact]
        public void ReportsLoadListsTheTemplatesAndTheirViews()
        {
            ResponseDO response = Dispatch("Reports", "Load", "Function", "PatientTests", "viewMode", "inline");
            Assert.False(response.Error, response.Data as string);
            Assert.Contains(Assert.IsType<List<ReportTemplateDTO>>(response.Data), t => t.reportID == "101");

            string view = NewName("view");
            foreach (string type in new[] { "SavedView", "AdhocView" })
            {
                var row = new ReportViewDO { Name = view, ViewType = type, FunctionType = "PatientTests", ReportTemplate = "101", UserID = "admin", UseWholePeriod = true,
                    PeriodDurationName = "", FilterData = "LocationID:" + UnassignedID(), Counter = 1, CreateTime = DateTime.Now, SequenceNum = Guid.NewGuid() };
                row.SetState(DOState.Creation, true);
                DataAccessor.GetInstance().SaveChanges(row);
            }

            response = Dispatch("Reports", "Load", "Function", "all", "viewMode", "inline", "reportID", "101");
            Assert.False(response.Error, response.Data as string);
            Assert.Contains(Assert.IsType<List<ReportTemplateDTO>>(response.Data).Single(t => t.reportID == "101").SavedViews, v => v.ReportName == view);

            response = Dispatch("Reports", "LoadReportsViewData", "Function", "all", "User", "admin", "ViewName", view);
            Assert.False(response.Error, response.Data as string);
            var views = (List<ReportViewDTO>)response.Data.GetType().GetProperty("gridData").GetValue(response.Data); // an internal content class
            Assert.Contains(views, v => v.Name == view + "_1" && v.Location == "Unassigned");
        }
    }
}
