using System.Collections.Generic;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Framework;
using Xunit;

namespace Cytebex.Tests
{
    // The QC intake (QCTestRecordMgr.Add) gives an i-STAT control test the common pass/fail status
    // and flags a failed one with the QCFAILED flag; the ADC rule fails a control reading under its range.
    public class QCFlagRuleTests
    {
        [Fact]
        public void FailedIStatControlIsFlaggedAndPassedOneIsNot()
        {
            var evaluator = new iSTATQCFlagEvaluator();

            var failed = new TestRecordDO { Status = "FAIL" };
            Assert.True(evaluator.Evaluate(failed, "CONTROL", 7));
            Assert.Equal("Failed", failed.Status);
            Assert.Contains(failed.TestRecordFlags, f => f.FlagPKID == 7);

            var passed = new TestRecordDO { Status = "PASS" };
            Assert.False(evaluator.Evaluate(passed, "CONTROL", 7));
            Assert.Equal("Passed", passed.Status);

            var patient = new TestRecordDO { Status = "FAIL" };
            Assert.False(evaluator.Evaluate(patient, "PATIENT", 7));
            Assert.Equal("FAIL", patient.Status);
        }

        [Fact]
        public void AnADCControlReadingZeroUnderItsRangeFailsLow()
        {
            var rec = new TestRecordDO { Status = "Unknown", TestItems = new List<TestItemDO> { new TestItemDO { RefLow = "10", RefHigh = "20", QualityValue = "0" } } };

            Assert.True(new ADCQCFlagEvaluator().Evaluate(rec, "CONTROL", 7));
            Assert.Equal("Failed", rec.Status);
        }
    }
}
