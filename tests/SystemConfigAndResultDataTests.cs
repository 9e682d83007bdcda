using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SQLDataAcess;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A deleted label takes only its own links from the results and an edit of a label that is
    // gone changes nothing (084 SystemConfigMgr), a stored network path keeps its leading backslashes on the settings screen (084
    // FilePathConverter), a record's CpPtTemp annotation gives its temperature (081
    // CartridgeAnalyteGroupMgr), a QC lot text filters on every lot that holds it (081
    // FilterTransformer), a date-offset less-than filter keeps the earlier rows (081 FilterParser), and a date
    // filter takes the zone's offset on summer time too (081 DateRangeFilterProcessorExt).
    public class SystemConfigAndResultDataTests
    {
        static string Unique(string what) => what + "-" + Guid.NewGuid().ToString("N").Substring(0, 12);

        // A result carries two labels; the label page deletes one: the result keeps the other.
        [Fact]
        public void DeletingALabelLeavesTheResultsOtherLabel()
        {
            TestRecordDO stored = ResultItemFlagTests.StoredPiccoloRecord("R|1|^^^K+|4.1|mmol/L|3.6 to 5.1|N||F");
            LabelUIDO deleted = new SystemConfigMgr().AddLabel(Unique("lbl"), "AD1400", "admin");
            LabelUIDO kept = new SystemConfigMgr().AddLabel(Unique("lbl"), "AD1400", "admin");
            var da = new DataAccessor();
            TestRecordDO record = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.ID == stored.ID);
            foreach (LabelUIDO label in new[] { deleted, kept })
                da.SaveChanges(new TestRecordByLabelUIDO { CreateTime = DateTime.Now, TestRecord = record, LabelUI = da.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges).Single(l => l.ID == label.ID) });

            ResponseDO response = DispatcherTests.DispatchAs("admin", "SystemConfig", "LabelManagement", "Action", "DeleteLabel", "ID", deleted.ID.ToString(), "Text", deleted.Text, "Color", "AD1400");

            Assert.False(response.Error, response.Data as string);
            TestRecordDO after = new DataAccessor().LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.ID == stored.ID);
            Assert.Equal(new[] { kept.ID }, after.TestRecordByLabelUIs.Select(m => m.LabelUI.ID));
        }

        // The label page edits a label that another user has just deleted: nothing is changed and
        // the page is answered, as for a delete of a label that is gone.
        [Fact]
        public void EditingALabelThatIsGoneChangesNothingAndAnswers()
        {
            LabelUIDO gone = new SystemConfigMgr().AddLabel(Unique("lbl"), "AD1400", "admin");
            new SystemConfigMgr().DeleteLabel((int)gone.ID, "admin");

            Assert.Null(new SystemConfigMgr().EditLabel((int)gone.ID, Unique("lbl"), "AD1400", "admin"));
        }

        // The settings screen shows a stored network folder (its separators doubled) as a network
        // folder, so saving it back keeps it one.
        [Fact]
        public void AStoredNetworkFolderIsShownWithItsLeadingBackslashes()
        {
            Assert.Equal(@"\\srv\share\export", FilePathConverter.ConvertDouble2SingleBackslash(@"\\\\srv\\share\\export"));
        }

        // A result whose temperature came as a CpPtTemp annotation, with no extra items, shows it.
        [Fact]
        public void ACpPtTempAnnotationGivesTheTemperatureOfAResultWithoutExtraItems()
        {
            var record = new TestRecordDDO { ExtraItems = new List<ExtraItemDDO>(), TestAnnotations = new List<TestAnnotationDDO> { new TestAnnotationDDO { Description = "CpPtTemp", Value = "37.2" } } };

            CartridgeAnalyteGroupMgr.Instance.HandleDynamicGroupWithTemperature(record);

            Assert.Equal("37.2", record.Temperature);
            Assert.Equal("C", record.TemperatureUnit);
        }

        // Two QC lots hold the typed lot text: the QC search filters on both.
        [Fact]
        public void AQCLotTextFiltersOnEveryLotThatHoldsIt()
        {
            var da = DataAccessor.GetInstance();
            var model = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "Pegasus");
            string text = Unique("L");
            var first = new QCFileDefDO { LotNum = text + "1", QCLevel = "L", DeviceModelPKID = model.ID };
            var second = new QCFileDefDO { LotNum = text + "2", QCLevel = "H", DeviceModelPKID = model.ID };
            da.SaveChanges(new List<BaseDO> { first, second });
            var filter = new FilterDO { Name = "QCFileDefPKID", ItemValues = text };

            FilterTransformer.TransformQCFileLotNum(filter);

            Assert.Equal(new[] { first.ID, second.ID }, filter.ItemValues.Split('~').Select(long.Parse).OrderBy(id => id));
        }

        // A date-offset less-than filter on 2020-05-03 keeps the rows before that date.
        [Fact]
        public void ADateOffsetLessThanFilterKeepsTheRowsBeforeTheDate()
        {
            var filter = new FilterDO { Name = "ExpDate", DataType = FilterDataType.DATE_OFFSET_LESS_THAN, ItemValues = "2020-05-03" };

            string clause = new FilterParser().Parse(new List<List<BaseDO>> { new List<BaseDO> { filter } }, "Record", "admin");

            Assert.StartsWith("Record.ExpDate<('2020-05-03 00:00 ", clause.Trim());
        }

        // A date filter's bound is written with the zone's offset of the moment, summer time included.
        [Fact]
        public void ADateFilterTakesTheZonesCurrentOffset()
        {
            Assert.Equal(DateTimeOffset.Now.ToString("zzz"), DateRangeFilterProcessorExt.GetCurrentTimeZoneOffset());
        }
    }
}
