/*
 * Builds alert cases in the simulated test data through static entry points. Failed QC and invalid
 * patient IDs are handed to QCSim and RecordSim. Out-of-range alerts reuse FlagProcessor, with
 * this class supplying the record query and a random choice of the flagged item. Whole-number
 * results and repeated tests are written directly through a DataAccessor, marking each changed
 * object with SetState before SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// Makes alerts out of the simulated records: failed QC, out-of-range patient results (the
    /// flag processor's range flags), unknown patient IDs, whole-number results for the selected
    /// analytes, and repeated patient tests.
    /// </summary>
    public class AlertSim : FlagProcessor
    {
        private static readonly Random _Random = new Random();

        public static void CreateFailedQC(int count)
        {
            new QCSim().CreateFailedQCRecords(count);
        }

        public static void CreatePatientIDAlert()
        {
            RecordSim.SimulateInvalidPatientIDRecord();
        }

        public static void CreateOutOfRangeAlert(int count)
        {
            // A new AlertSim is created so the base processing runs with this class's overrides;
            // the printed number is whatever that processing returns.
            int flagged = new AlertSim().PostProcessOutOfRangeFlags(count);
            Console.WriteLine("Out of range alerts created: {0}", flagged);
        }

        public override int PostProcessOutOfRangeFlags(int count)
        {
            // Only patient tests whose HasAlert is not true qualify, so a null HasAlert counts as
            // not alerted. OverwriteChanges replaces any cached copies with values from the store.
            List<TestRecordDO> records = _DataAccessor.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges)
                .Where(c => c.TestType.Name == TestConstants.TESTTYPE_PATIENT && c.HasAlert != true).ToList();
            return PostProcessOutOfRangeFlags(records, count);
        }

        protected override TestItemDO GetFlaggedItem(List<TestItemDO> items)
        {
            // Picks uniformly among the items. An empty list makes Next(0) return 0, and the index
            // then throws ArgumentOutOfRangeException.
            return items[_Random.Next(items.Count)];
        }

        /// <summary>
        /// Rounds the results of the analytes in TestConstants.AnalyteList to whole numbers.
        /// </summary>
        public static void SetWholeNumber4SelectedAnalytes()
        {
            DataAccessor da = new DataAccessor();
            List<BaseDO> changed = new List<BaseDO>();
            foreach (TestItemDO item in da.LoadQuery<TestItemDO>(MergeOption.OverwriteChanges)
                .Where(c => TestConstants.AnalyteList.Contains(c.Analyte.Name)).ToList())
            {
                double value;
                // Items whose QualityValue does not parse as a double are skipped and not saved.
                if (!double.TryParse(item.QualityValue, out value))
                    continue;
                // Math.Round rounds halves to even, so 2.5 gives "2", 3.5 gives "4" and 7.49 gives
                // "7". The same whole-number text then feeds the reported value and the decimal.
                item.QualityValue = Math.Round(value).ToString();
                item.ReportedQualityValue = item.QualityValue;
                item.QuantityValue = decimal.Parse(item.QualityValue);
                item.SetState(DOState.Updated);
                changed.Add(item);
            }
            // All changed items go in one SaveChanges, and the printed count leaves out skipped
            // items.
            da.SaveChanges(changed);
            Console.WriteLine("Whole number results: {0}", changed.Count);
        }

        /// <summary>
        /// Repeats count passed patient tests: each copy has the same patient, device, operator
        /// and results, is measured five minutes later, and both carry the repeated-test flag.
        /// </summary>
        public static void CreateRepeatPatientTest(int count)
        {
            DataAccessor da = new DataAccessor();
            // First throws InvalidOperationException when no flag has the repeat-test name, before
            // any record is touched.
            FlagDO repeatFlag = da.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).First(c => c.Name == TestConstants.Flag_RepeatTest);
            List<TestRecordDO> records = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges)
                .Where(c => c.TestType.Name == TestConstants.TESTTYPE_PATIENT && c.Failed != true).Take(count).ToList();
            TSRecordDataResource resource = new TSRecordDataResource(da, false);
            foreach (TestRecordDO record in records)
            {
                TestRecordDO repeat = new TestRecordDO();
                resource.copyTestRecord(record, repeat);
                // These assignments point the copy at the same patient, device, operator and
                // location objects as the original.
                repeat.Patient = record.Patient;
                repeat.PatientID = record.PatientID;
                repeat.Device = record.Device;
                repeat.Operator = record.Operator;
                repeat.Location = record.Location;
                // A null MeasureEndTime stays null, while 10:00 becomes 10:05.
                repeat.MeasureEndTime = record.MeasureEndTime.HasValue ? record.MeasureEndTime.Value.AddMinutes(5) : record.MeasureEndTime;
                // A fresh RecordKey and SequenceNum keep the copy distinct from the original.
                repeat.RecordKey = Guid.NewGuid().ToString();
                repeat.SequenceNum = Guid.NewGuid();
                // The copy gets its flag through its own collection, while the original gets a
                // separate TestRecordFlagDO linked by TestRecord.
                repeat.TestRecordFlagsReference.Add(new TestRecordFlagDO { Flag = repeatFlag });
                repeat.SetState(DOState.Created, true);
                TestRecordFlagDO flag = new TestRecordFlagDO { TestRecord = record, Flag = repeatFlag };
                flag.SetState(DOState.Created, true);
                // Each pair is saved on its own, so a failure part way leaves the earlier repeats
                // stored.
                da.SaveChanges(new List<BaseDO> { repeat, flag });
            }
            // Prints the number of records selected, which can be below count.
            Console.WriteLine("Repeat patient tests created: {0}", records.Count);
        }
    }
}
