using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // A patient test that another program holds for the grace period (103 stores the
    // MeterCOM results and runs no release) is released to the LIS by the release 111 runs, once.
    public class LISReleaseTests
    {
        // A Pegasus meter at Unassigned, named and numbered so.
        static DeviceDO UnassignedPegasus(DataAccessor da, string name) => new DeviceDO { Name = name, SerialID = name, CreateTime = DateTimeOffset.Now,
            DeviceModel = da.LoadQuery<DeviceModelDO>().Single(m => m.Name == "Pegasus"), LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };

        [Fact]
        public void ATestHeldByAnotherProgramIsReleasedOnce()
        {
            var da = DataAccessor.GetInstance();
            string key = Guid.NewGuid().ToString("N");
            MoreDispatchTests.SaveLISLink();
            // as that program leaves it: stored with its grace-period flag, in no queue of this program
            var held = new TestRecordDO { Device = UnassignedPegasus(da, key), TestTypePKID = da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID,
                PatientID = key, RecordKey = key, MeasureEndTime = DateTimeOffset.Now, TestAnnotations = new List<TestAnnotationDO>(), TransferStatus = "NotSent", RepeatInGracePeriod = true,
                TestItems = new List<TestItemDO> { new TestItemDO { Analyte = new AnalyteDO { Name = "Glu" + key }, QualityValue = "98" } } };
            held.LocationPKID = held.Device.LocationPKID;
            da.SaveChanges(held);

            var mgr = new PatientTestRecordMgr();
            mgr.ProcessRepeatTestQueues();
            mgr.ProcessRepeatTestQueues();

            Assert.Equal(1, new DataAccessor().LoadQuery<TestRecordLISDO>(System.Data.Objects.MergeOption.OverwriteChanges).Count(l => l.TestRecordPKID == held.ID));
        }

        // On the seeded PatientIDMinLength and PatientIDMaxLength (1 and 20), a result with a patient ID
        // of 16 characters is not flagged INVALID_PATIENTID, so it is not kept from the LIS.
        [Fact]
        public void AValidPatientIDIsNotFlaggedOnTheSeededSettings()
        {
            var da = DataAccessor.GetInstance();
            var device = UnassignedPegasus(da, Guid.NewGuid().ToString("N"));
            da.SaveChanges(device);

            var added = new PatientTestRecordMgr().Add(PatientTestRecordMgrTests.NewTest(device, da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID,
                Guid.NewGuid().ToString("N").Substring(0, 16), DateTimeOffset.Now, 5.4m));

            Assert.DoesNotContain("INVALID_PATIENTID", new DataAccessor().LoadQuery<TestRecordFlagDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(f => f.TestRecordPKID == added.ID).Select(f => f.Flag.Name).ToList());
        }
    }
}
