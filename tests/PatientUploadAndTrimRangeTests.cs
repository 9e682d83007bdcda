using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;
using Xunit;

namespace Cytebex.Tests
{
    // The patient upload to the LIS/HIS link (035) and the data trim page's range (040).
    public class PatientUploadAndTrimRangeTests
    {
        // A patient stored without a birth date is sent with the others.
        [Fact]
        public void ThePatientUploadSendsAPatientWithoutABirthDate()
        {
            string mrn = SeededReferenceRowsTests.Unique("MRN");
            var patient = new PatientDO { PatientKey = mrn, MedicalRecordID = mrn, LastName = "Doe" };
            patient.SetState(DOState.New, true);
            new PatientMgr().SaveChanges(patient);

            var upload = new MessageBuilder().ProcessOutgoingMessage(new CommandMessageDO(new PatientUploadCommand())) as PatientsDMLDO;

            Assert.NotNull(upload);
            Assert.Contains(upload.PatientList.Single().PatientList, p => p.PatientId == mrn);
        }

        // The page's inclusive trim end is the last day of the months it trims, the day before the
        // retention starts.
        [Fact]
        public void TheTrimRangeEndsOnTheLastDayOfTheTrimmedMonths()
        {
            var da = DataAccessor.GetInstance();
            string key = SeededReferenceRowsTests.Unique("trim");
            var device = new DeviceDO { Name = key, SerialID = key, DeviceModel = da.LoadQuery<DeviceModelDO>().First(m => m.Name == "IVIS-Hem"), LocationPKID = da.LoadQuery<LocationDO>().Single(l => l.Name == "Unassigned").ID };
            new PatientTestRecordMgr().Add(PatientTestRecordMgrTests.NewTest(device, da.LoadQuery<TestTypeDO>().Single(t => t.Name == "PATIENT").ID, key, DateTimeOffset.Now, 5.4m));

            ResponseDO range = DispatcherTests.Dispatch("DataTrimUI", "GetTrimRange");
            Assert.False(range.Error, range.Data as string);
            Func<string, string> field = name => range.Data.GetType().GetProperty(name).GetValue(range.Data, null).ToString();

            DateTime retentionStart = DateTime.Parse(field("StartTrimDt")).AddMonths(int.Parse(field("AmtToBeTrimmedOffMonths")));
            Assert.Equal(retentionStart.AddDays(-1), DateTime.Parse(field("InclusiveTrimEndDt")).Date);
        }
    }
}
