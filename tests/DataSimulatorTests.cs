using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.IO;
using System.Linq;
using System.Reflection;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The data simulator (102, as the build installs it in out/bin) makes out-of-range
    // alerts on as many patient tests as it is asked for.
    public class DataSimulatorTests
    {
        public DataSimulatorTests()
        {
            ConfigurationPath.Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Configuration");
        }

        static TestRecordDO StoredPatientTest(DeviceDO device, long patientType)
        {
            var record = PatientTestRecordMgrTests.NewTest(device, patientType, SeededReferenceRowsTests.Unique("pid"), DateTimeOffset.Now, 140m);
            record.TestItems.Single().QualityValue = "140";
            return new PatientTestRecordMgr().Add(record);
        }

        // Asked for two of three patient tests, the simulator's alert step flags the first two,
        // each with the record's OutOfRange flag, and leaves the third as it was.
        [Fact]
        public void TheOutOfRangeAlertStepFlagsAsManyTestsAsAskedFor()
        {
            var device = new DeviceDO { Name = SeededReferenceRowsTests.Unique("dev"), SerialID = SeededReferenceRowsTests.Unique("sn"), DeviceModel = new DeviceModelDO { Name = "IVIS-Hem", Description = "IVIS-Hem" },
                LocationPKID = DataAccessor.GetInstance().LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            DataAccessor.GetInstance().SaveChanges(device);
            long patientType = DataAccessor.GetInstance().LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID;
            List<long> ids = Enumerable.Range(0, 3).Select(i => StoredPatientTest(device, patientType).ID).ToList();

            Type alertSim = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "out", "bin", "Cytebex.POC.Common.SQLDataSimulator.exe"))
                .GetType("Cytebex.POC.Common.SQLDataSimulator.AlertSim");
            object sim = Activator.CreateInstance(alertSim);
            var da = (DataAccessor)alertSim.GetProperty("_DataAccessor").GetValue(sim, null);
            List<TestRecordDO> records = ids.Select(id => da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges).Single(r => r.ID == id)).ToList();
            MethodInfo flag = alertSim.GetMethod("PostProcessOutOfRangeFlags", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(List<TestRecordDO>), typeof(int) }, null);

            Assert.Equal(2, (int)flag.Invoke(sim, new object[] { records, 2 }));
            var flags = new DataAccessor().LoadQuery<TestRecordFlagDO>(MergeOption.OverwriteChanges).Where(f => ids.Contains(f.TestRecord.ID) && f.Flag.Name == "OutOfRange")
                .Select(f => f.TestRecord.ID).ToList();
            Assert.Equal(ids.Take(2), flags.OrderBy(id => id));
        }

        // Asked for random operators of a facility with no department beneath it, the simulator
        // makes them all, with no department to give them as home.
        [Fact]
        public void RandomOperatorsOfAFacilityWithNoDepartmentAreMade()
        {
            string facility = SeededReferenceRowsTests.Unique("fac");
            OperatorAssignmentTests.AddLocation("Organization", facility);
            Type operatorSim = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "out", "bin", "Cytebex.POC.Common.SQLDataSimulator.exe"))
                .GetType("Cytebex.POC.Common.SQLDataSimulator.OperatorSim");
            Func<int> count = () => new DataAccessor().LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Count();
            int before = count();

            operatorSim.GetMethod("CreateRandomOperators").Invoke(null, new[] { Enum.Parse(operatorSim.GetNestedType("DeviceModel"), "BullDog"), 2, facility });
            Assert.Equal(before + 2, count());
        }

        // 018's i-STAT item simulator keeps the analytes of its type (iSTAT) and makes an item of
        // each; it compared the analyte's CLR type name, so it kept none.
        [Fact]
        public void TheIStatItemSimulatorMakesItemsOfTheIStatAnalytes()
        {
            var analyte = new AnalyteDO { Name = SeededReferenceRowsTests.Unique("an"), type = "iSTAT", Active = true };
            DataAccessor.GetInstance().SaveChanges(analyte);
            object sim = Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "out", "bin", "Cytebex.POC.Common.SQLDataEntity.Test.exe"))
                .GetType("Cytebex.POC.Common.SQLDataEntity.Test.IStatItemSim"));
            sim.GetType().GetProperty("_DataAccessor").SetValue(sim, new DataAccessor(), null);
            var record = new TestRecordDO();

            sim.GetType().GetMethod("FillItems", new[] { typeof(TestRecordDO) }).Invoke(sim, new object[] { record });
            Assert.Contains(analyte.Name, record.TestItems.Select(i => i.DisplayName));
        }
    }
}
