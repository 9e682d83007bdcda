/*
 * Drives two page commands, one through the dispatcher and one through a command handler. The
 * label test creates a label and stores a patient record on a new device through the record
 * manager. It then applies the label by the record's ID and checks both the serialized answer and
 * the record's stored label key. The filter test saves a cartridge type with one lot under a new
 * model and builds a filter config with every combo at All except the cartridge type. It sends
 * that config to the inventory handler and expects the lot among the returned rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryUIService;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A label applied to a patient result (TestRecord ApplyLabel) and the inventory screen's combo
    // filter (Inventory ApplyComboFilter), as their pages send them through the dispatcher.
    public class LooseEndsTests
    {
        /// <summary>
        /// A 12-hex-digit slice of a GUID keeps names from separate runs apart in a shared
        /// database.
        /// </summary>
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        // The answer carries the applied label with its colour, read from the label's style.
        [Fact]
        public void ALabelAppliedToAPatientResultIsStoredAndAnswered()
        {
            // AddLabel returns the stored label, and its ID and Text are used below to match the
            // answer.
            LabelUIDO label = new SystemConfigMgr().AddLabel(Unique("lbl"), "AD1400", "admin");
            // the model 089 gives a device it stores a result of before the device is known (125's data set loads it)
            if (!DataAccessor.GetInstance().LoadQuery<DeviceModelDO>().Any(m => m.Name == "i-STAT300"))
                DataAccessor.GetInstance().SaveChanges(new DeviceModelDO { Name = "i-STAT300", Description = "i-STAT300", Type = "Meter", Managed = false, Active = true, CreateTime = DateTimeOffset.Now });
            // The device is placed at the location named Unassigned, which Single requires to
            // exist exactly once; its model object carries only the name and description.
            var device = new DeviceDO { Name = Unique("dev"), SerialID = Unique("sn"), DeviceModel = new DeviceModelDO { Name = "i-STAT300", Description = "i-STAT300" }, LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            // Add returns the record whose ID is sent below. The empty operator, cartridge and
            // list objects fill every navigation property the record carries.
            var record = new PatientTestRecordMgr().Add(new TestRecordDO { Device = device, TestType = new TestTypeDO { Name = "PATIENT" }, RecordKey = Unique("key"), TestLocation = Unique("pc"), PatientID = Unique("pid"), MeasureEndTime = DateTimeOffset.Now,
                TestAnnotations = new List<TestAnnotationDO>(), Operator = new OperatorDO(), CartridgeType = new CartridgeTypeDO(), CartridgeLot = new CartridgeLotDO(), TestItems = new List<TestItemDO>() });

            // IDs takes the record ID as text, and Info is an empty JSON object.
            ResponseDO response = DispatcherTests.DispatchAs("admin", "TestRecord", "ApplyLabel", "Type", "Patient", "IDs", record.ID.ToString(), "Info", "{}", "LabelID", label.ID.ToString(), "UserID", "admin");

            Assert.False(response.Error, response.Data as string);
            // The expected fragment depends on the serializer writing ID before Text, so a
            // different property order in the answer fails the check even when the values are
            // right.
            Assert.Contains("\"ID\":" + label.ID + ",\"Text\":\"" + label.Text + "\"", new JavaScriptSerializer().Serialize(response.Data));
            // A fresh DataAccessor with OverwriteChanges reads the label key as the command wrote
            // it.
            Assert.Equal(label.ID, new DataAccessor().LoadQuery<TestRecordDO>(System.Data.Objects.MergeOption.OverwriteChanges).Single(r => r.ID == record.ID).LabelUIPKID);
        }

        // Combos left at "All" add no condition, the device model's among them: the lots of the
        // chosen cartridge type are listed.
        [Fact]
        public void TheComboFilterWithTheDeviceModelAtAllListsTheChosenTypesLot()
        {
            var model = new DeviceModelDO { Name = Unique("model"), Description = "meter", Type = "Meter", Managed = true };
            var lot = new CartridgeLotDO { LotNum = Unique("lot"), Active = true, Enabled = true };
            var type = new CartridgeTypeDO { Name = Unique("CG"), DeviceModel = model, Active = true, CartridgeLots = new List<CartridgeLotDO> { lot } };
            // Saving the type also saves the new model and the lot, which are reached through the
            // type's navigation properties.
            DataAccessor.GetInstance().SaveChanges(type);
            var config = new CartridgeFilterConfigDO();
            // Each combo's value is chosen by its name: the cartridge type filter gets the new
            // type's ID, and every other filter gets FilterConstants.All.
            foreach (FilterDO filter in config.CombFilters)
                filter.ItemValues = filter.Name == "CartridgeTypePKID" ? type.ID.ToString() : FilterConstants.All;
            // The property is assigned to itself so that its setter runs on the edited filters
            // before the config is serialized.
            config.CombFilters = config.CombFilters;

            // The handler is created by name through the object factory and called directly,
            // without the dispatcher.
            var handler = (IClientCmdHandler)CommonObjectFactory.CreateObject("InventoryCmdHandler");
            ResponseDO response = handler.Process(new RequestDO { RequestType = "Inventory", Command = "ApplyComboFilter", Parameters = new List<CommandParameterDO> {
                new CommandParameterDO { Name = "A", Value = "" }, new CommandParameterDO { Name = "UserID", Value = "admin" },
                new CommandParameterDO { Name = "Filter", Value = new JavaScriptSerializer().Serialize(config) }, new CommandParameterDO { Name = "Expired", Value = "false" } } });

            Assert.False(response.Error, response.Data as string);
            // The lot is found in the returned list only if the device model combo, left at All,
            // added no condition.
            Assert.Contains(((CartridgeRecordDTOandFilterConfigDTO)response.Data).testRecordDTOList, row => row.LotNum == lot.LotNum);
        }
    }
}
