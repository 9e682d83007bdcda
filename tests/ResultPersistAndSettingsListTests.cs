using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.SystemConfigServerUIService;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A result's LIS state when sent again, its item list and an acknowledgement's
    // audit (089), and the settings screen's device model lists (085), as the pages' requests and
    // a piccolo's session reach them.
    public class ResultPersistAndSettingsListTests
    {
        // A patient test as PatientTestRecordMgr stores it, with an alert not yet acknowledged.
        static TestRecordDO StoredTestWithAnAlert()
        {
            var da = DataAccessor.GetInstance();
            var device = new DeviceDO { Name = SeededReferenceRowsTests.Unique("dev"), SerialID = SeededReferenceRowsTests.Unique("sn"), DeviceModelPKID = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "IVIS-Hem").ID,
                LocationPKID = da.LoadQuery<LocationDO>().First(c => c.Name == "Unassigned").ID };
            da.SaveChanges(device);
            var record = new PatientTestRecordMgr().Add(new TestRecordDO { Device = device, TestTypePKID = da.LoadQuery<TestTypeDO>().First(t => t.Name == "PATIENT").ID,
                RecordKey = SeededReferenceRowsTests.Unique("key"), PatientID = SeededReferenceRowsTests.Unique("pid"), MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(),
                CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO(), TestItems = new List<TestItemDO>() });
            da.SaveChanges(new TestRecordFlagDO { TestRecordPKID = record.ID, FlagPKID = da.LoadQuery<FlagDO>().First(f => f.Name == "OutOfRange").ID, Acknowledged = false, Corrected = false });
            return record;
        }

        // A test the LIS got once and a user sends again is stored as pending for the LIS, or as
        // not sent while no LIS link is set up.
        [Fact]
        public void ATestSentAgainTakesItsNewLISState()
        {
            TestRecordDO record = StoredTestWithAnAlert();
            RecordTransferMgr.GetInstance().UpdateLISStatus(record.ID, "Sent", "", "", null);
            bool lisLink = new DataAccessor().LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Any(c => c.ISType.ToUpper() == "LIS");

            ResponseDO response = DispatcherTests.DispatchAs("admin", "TestRecord", "ResendToLIS", "Type", "Patient", "IDs", record.ID.ToString(), "EditableInfo", "{}", "userID", "admin", "Location", "");

            Assert.False(response.Error, response.Data as string);
            Assert.Equal(lisLink ? "LISPending" : "NotSent", new DataAccessor().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.ID == record.ID).TransferStatus);
        }

        // A piccolo result with an item the analyzer reports as NULL opens on the result screen
        // with its other items.
        [Fact]
        public void AResultWithANullItemOpensWithItsOtherItems()
        {
            TestRecordDO stored = ResultItemFlagTests.StoredPiccoloRecord("R|1|^^^K+|NULL|mmol/L|3.6 to 5.1|N||F", "R|2|^^^NA+|140|mmol/L|128 to 145|N||F");

            Assert.Equal("140", Assert.Single(ResultItemFlagTests.Detail(stored).HistoryList.First().TestItems).Value);
        }

        // Acknowledging a record's alert on the result screen leaves an audit entry of the user.
        [Fact]
        public void AnAlertAcknowledgedOnTheResultScreenIsAudited()
        {
            TestRecordDO record = StoredTestWithAnAlert();

            ResponseDO response = DispatcherTests.DispatchAs("admin", "TestRecord", "Acknowledge", "Type", "Patient", "IDs", record.ID.ToString(), "EditableInfo", "{}", "Language", "en-US", "userID", "admin");

            Assert.False(response.Error, response.Data as string);
            string id = record.ID.ToString();
            AuditTrailDO audit = Assert.Single(new DataAccessor().LoadQuery<AuditTrailDO>(MergeOption.OverwriteChanges).Where(a => a.ObjectID == id && a.FunctionType == "TestEditing"));
            Assert.Equal("admin", audit.UserID);
            Assert.EndsWith("to Acknowledged", audit.Detail);
        }

        // The device models' RCM support loads with a model whose support was never set, shown as off.
        [Fact]
        public void TheRCMSupportListLoadsWithAModelWhoseSupportIsUnset()
        {
            var model = new DeviceModelDO { Name = SeededReferenceRowsTests.Unique("model"), Description = SeededReferenceRowsTests.Unique("model"), Active = true, Managed = true, CreateTime = DateTimeOffset.Now };
            DataAccessor.GetInstance().SaveChanges(model);

            ResponseDO response = DispatcherTests.Dispatch("SystemConfig", "LoadDeviceModelRCMSetting");

            Assert.False(response.Error, response.Data as string);
            Assert.Equal("0", ((List<DeviceModelRCMSupportDTO>)response.Data).Single(m => m.ID == model.ID.ToString()).RCMSupport);
        }

        // A device type's alert subscriptions saved with an alert that is no longer there keep the
        // known alert, and the subscriptions still list afterwards.
        [Fact]
        public void SubscriptionsSavedWithAnAlertNoLongerThereStillList()
        {
            var da = DataAccessor.GetInstance();
            var type = new DeviceTypeDO { Name = SeededReferenceRowsTests.Unique("type"), Description = SeededReferenceRowsTests.Unique("type"), Active = true, CreateTime = DateTimeOffset.Now };
            da.SaveChanges(type);
            long alert = da.LoadQuery<DMAlertDO>().First(a => a.Type == "Device").ID, gone = da.LoadQuery<DMAlertDO>().Max(a => a.ID) + 1000;

            ResponseDO saved = DispatcherTests.Dispatch("SystemConfig", "UpdateDeviceAlertSubscription", "DeviceModelPKID", type.ID.ToString(), "AlertIDs", alert + "~" + gone);
            ResponseDO listed = DispatcherTests.Dispatch("SystemConfig", "DeviceAlertSubscription");

            Assert.False(saved.Error, saved.Data as string);
            Assert.False(listed.Error, listed.Data as string);
            Assert.Equal(new[] { alert.ToString() }, ((DeviceAlertSubscriptionDTO)listed.Data).Subscriptions.Where(s => s.DeviceTypePKID == type.ID.ToString()).Select(s => s.AlertPKID));
        }
    }
}
