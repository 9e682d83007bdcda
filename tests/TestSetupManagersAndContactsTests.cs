using System;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestSetupManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // Parts 119 (test setup managers) and 126 (contacts): a second test result flag of a
    // name already stored is refused, a stored range set's limit is found by its range type, and
    // a contact sent as JSON with a space after each colon and comma keeps its fields.
    public class TestSetupManagersAndContactsTests
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        // The test setup screen adds a flag, then another of the same name: the second is refused
        // and one flag of that name is stored.
        [Fact]
        public void ASecondFlagOfTheSameNameIsRefused()
        {
            string name = SeededReferenceRowsTests.Unique("flg");
            Func<int, ResponseDO> add = code => DispatcherTests.DispatchAs("admin", "TestSetup", "Add", "Type", "TestResultFlag", "Model", "",
                "Data", Json.Serialize(new { FlagCode = code, Flag = "F", Description = name, Type = "Record" }));

            ResponseDO response = add(61);
            Assert.False(response.Error, response.Data as string);
            Assert.True(add(62).Error);

            Assert.Equal(1, new DataAccessor().LoadQuery<FlagDO>(MergeOption.OverwriteChanges).Count(c => c.Name == name));
        }

        // A range set stored with a Normal and a Critical limit of GLU: the Normal one is found by
        // its range type.
        [Fact]
        public void AStoredRangeSetsLimitIsFoundByItsRangeType()
        {
            string set = SeededReferenceRowsTests.Unique("rs");
            var rangeSet = new AnalyteRangeDO { Name = set, AnalyteRangeLimits = new Collection<AnalyteRangeLimitDO>() };
            rangeSet.AnalyteRangeLimits.Add(new AnalyteRangeLimitDO { RangeType = "Critical", Low = 40, High = 400, Analyte = new AnalyteDO { Name = "GLU" }, Unit = new UnitDO { Name = "mg/dL" } });
            rangeSet.AnalyteRangeLimits.Add(new AnalyteRangeLimitDO { RangeType = "Normal", Low = 70, High = 110, Analyte = new AnalyteDO { Name = "GLU" }, Unit = new UnitDO { Name = "mg/dL" } });
            var mgr = new AnalyteRangeSetMgr();
            mgr.Add("Pegasus", rangeSet);

            AnalyteRangeDO stored = mgr.LoadAll("Pegasus").Single(c => c.Name == set);
            AnalyteDO glu = new DataAccessor().LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges).First(c => c.Name == "GLU");
            AnalyteRangeLimitDO normal = mgr.FindAnalyteRangeLimit(stored, glu, "Normal");

            Assert.NotNull(normal);
            Assert.Equal(70m, normal.Low);
            Assert.Equal(110m, normal.High);
        }

        // A range set stored with a Normal limit of GLU is updated with a Normal limit of Ketone:
        // the Ketone limit is added beside the GLU one.
        [Fact]
        public void AnUpdateAddsTheNormalLimitOfASecondAnalyte()
        {
            string set = SeededReferenceRowsTests.Unique("rs");
            var rangeSet = new AnalyteRangeDO { Name = set, AnalyteRangeLimits = new Collection<AnalyteRangeLimitDO>() };
            rangeSet.AnalyteRangeLimits.Add(new AnalyteRangeLimitDO { RangeType = "Normal", Low = 70, High = 110, Analyte = new AnalyteDO { Name = "GLU" }, Unit = new UnitDO { Name = "mg/dL" } });
            var mgr = new AnalyteRangeSetMgr();
            mgr.Add("Pegasus", rangeSet);
            long id = mgr.LoadAll("Pegasus").Single(c => c.Name == set).ID;

            var update = new AnalyteRangeDO { ID = id, AnalyteRangeLimits = new Collection<AnalyteRangeLimitDO>() };
            update.AnalyteRangeLimits.Add(new AnalyteRangeLimitDO { RangeType = "Normal", Low = 1, High = 6, Analyte = new AnalyteDO { Name = "Ketone" }, Unit = new UnitDO { Name = "mg/dL" } });
            new AnalyteRangeSetMgr().Update("", update);

            var stored = new DataAccessor().LoadQuery<AnalyteRangeLimitDO>(MergeOption.OverwriteChanges).Where(c => c.AnalyteRange.ID == id).Select(c => c.Analyte.Name).ToList();
            Assert.Equal(new[] { "GLU", "Ketone" }, stored.OrderBy(n => n));
        }

        // A range set stored with a Normal limit of GLU is updated with a Critical one: the new
        // limit is of the stored GLU and is found by it.
        [Fact]
        public void AnUpdatesNewLimitIsOfTheStoredAnalyte()
        {
            string set = SeededReferenceRowsTests.Unique("rs");
            var rangeSet = new AnalyteRangeDO { Name = set, AnalyteRangeLimits = new Collection<AnalyteRangeLimitDO>() };
            rangeSet.AnalyteRangeLimits.Add(new AnalyteRangeLimitDO { RangeType = "Normal", Low = 70, High = 110, Analyte = new AnalyteDO { Name = "GLU" }, Unit = new UnitDO { Name = "mg/dL" } });
            var mgr = new AnalyteRangeSetMgr();
            mgr.Add("Pegasus", rangeSet);
            long id = mgr.LoadAll("Pegasus").Single(c => c.Name == set).ID;

            var update = new AnalyteRangeDO { ID = id, AnalyteRangeLimits = new Collection<AnalyteRangeLimitDO>() };
            update.AnalyteRangeLimits.Add(new AnalyteRangeLimitDO { RangeType = "Critical", Low = 40, High = 400, Analyte = new AnalyteDO { Name = "GLU" }, Unit = new UnitDO { Name = "mg/dL" } });
            new AnalyteRangeSetMgr().Update("", update);

            var da = new DataAccessor();
            AnalyteDO glu = da.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "GLU").OrderBy(c => c.ID).First();
            AnalyteRangeDO stored = da.LoadQuery<AnalyteRangeDO>(MergeOption.OverwriteChanges).Single(c => c.ID == id);
            Assert.NotNull(new AnalyteRangeSetMgr().FindAnalyteRangeLimit(stored, glu, "Critical"));
        }

        // The contacts screen adds a contact whose JSON has a space after each colon and comma:
        // each field is stored as sent.
        [Fact]
        public void AContactSentAsFormattedJsonKeepsItsFields()
        {
            string last = SeededReferenceRowsTests.Unique("Lee");
            ResponseDO response = DispatcherTests.DispatchAs("admin", "ContactsMgrUI", "ContactAdd",
                "DataInput", "{\"FirstName\": \"Ann\", \"LastName\": \"" + last + "\", \"Email\": \"ann@mail.example\"}", "FuncType", "QC");
            Assert.False(response.Error, response.Data as string);

            ContactDO contact = new DataAccessor().LoadQuery<ContactDO>(MergeOption.OverwriteChanges).Single(c => c.Email == "ann@mail.example" && c.LastName == last);
            Assert.Equal("Ann", contact.FirstName);
        }
    }
}
