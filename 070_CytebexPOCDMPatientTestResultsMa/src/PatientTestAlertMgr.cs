/*
 * Builds three alert lists of patient test records from the database: invalid patient ID flags,
 * range flags and repeated-test flags that are not acknowledged. Each kind has a private method
 * that creates its own DataAccessor and returns an unexecuted query limited to the "PATIENT" test
 * type. A public count method runs that query as a count. A public load method enumerates it,
 * sorts each record's TestItems by analyte order and collects the records. Calls share no state,
 * and OverwriteChanges makes loaded entities take database values over any in-memory edits.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.PatientTestResultsManagement
{
    /// <summary>
    /// To Create Patient Test Alert Manager class
    /// </summary>
    public class PatientTestAlertMgr : IPatientTestAlertMgr
    {
        /// <summary>
        /// To Get Invalid Patient ID Test Records Count
        /// </summary>
        /// <returns></returns>
        public int InvalidPatientIDTestRecordsCount()
        {
            int recordsCount = 0;
            // The query is still lazy here, so Count() below runs as a database count and no
            // records are loaded.
            IQueryable<TestRecordFlagDO> invalidPatientIDTestRecords = _LoadInvalidPatientIDRecords();
            if (invalidPatientIDTestRecords != null)
            {
                recordsCount = invalidPatientIDTestRecords.Count();
            }
            return recordsCount;
        }

        /// <summary>
        /// To Load Invalid Patient ID Test Records
        /// </summary>
        /// <returns></returns>
        public List<TestRecordDO> LoadInvalidPatientIDTestRecords()
        {
            List<TestRecordDO> invalidPatientIDTestRecords = new List<TestRecordDO>();
            IQueryable<TestRecordFlagDO> invalidPatientIDRecs = _LoadInvalidPatientIDRecords();
            // Count() sends its own query before the foreach sends the main one, so a non-empty
            // result costs two database round trips.
            if (invalidPatientIDRecs != null && invalidPatientIDRecs.Count() > 0)
            {
                foreach (TestRecordFlagDO invalidPatientIDRec in invalidPatientIDRecs)
                {
                    // Sorts in memory by AnalyteOrder, so items with orders 3, 1, 2 come back as
                    // 1, 2, 3.
                    invalidPatientIDRec.TestRecord.TestItems = invalidPatientIDRec.TestRecord.TestItems.OrderBy(c => c.Analyte.AnalyteOrder).ToList();
                    // The flag's parent record is collected, not the flag, so a record with two
                    // matching flags appears twice.
                    invalidPatientIDTestRecords.Add(invalidPatientIDRec.TestRecord);
                }
            }
            return invalidPatientIDTestRecords;
        }

        /// <summary>
        /// To load Invalid Patient ID Records from DB
        /// </summary>
        /// <returns>list of ITestRecordFlag with test record that has invalid patient Id</returns>
        private IQueryable<TestRecordFlagDO> _LoadInvalidPatientIDRecords()
        {
            DataAccessor da = new DataAccessor();
            IQueryable<TestRecordFlagDO> testRecordFlagDOs = da.LoadQuery<TestRecordFlagDO>(MergeOption.OverwriteChanges);
            // Writing != true instead of == false keeps flags whose Acknowledged is null as well,
            // if the property allows null.
            IQueryable<TestRecordFlagDO> invalidPatientIDRecs =
                   testRecordFlagDOs.Where(c =>
                   c.TestRecord.TestType.Name.Equals("PATIENT")
                   && c.Acknowledged != true && c.Flag.Name == "INVALID_PATIENTID");
            
            // Callers choose whether to count or enumerate, and the filter runs only at that
            // point.
            return invalidPatientIDRecs;
        }

        /// <summary>
        /// To Get Count of Out Of Range Patient Test Records
        /// </summary>
        /// <returns></returns>
        public int OutOfRangePatientTestRecordsCount()
        {
            int recordsCount = 0;
            IQueryable<TestRecordDO> outOfRangeTestRecords = _LoadOutOfRangeRecords();
            if (outOfRangeTestRecords != null)
            {
                // Counts records, not flags, because the range query tests flags with Any.
                recordsCount = outOfRangeTestRecords.Count();
            }
            return recordsCount;
        }

        /// <summary>
        /// To Load Out Of Range Patient Test Records
        /// </summary>
        /// <returns></returns>
        public List<TestRecordDO> LoadOutOfRangePatientTestRecords()
        {
            List<TestRecordDO> outOfRangePatientTestRecords = new List<TestRecordDO>();
            IQueryable<TestRecordDO> outOfRangeTestRecords = _LoadOutOfRangeRecords();
            if (outOfRangeTestRecords != null)
            {
                foreach (TestRecordDO outOfRangeTestRec in outOfRangeTestRecords)
                {
                    // Same analyte-order sort as the other load methods, so all alert lists show
                    // items the same way.
                    outOfRangeTestRec.TestItems = outOfRangeTestRec.TestItems.OrderBy(c => c.Analyte.AnalyteOrder).ToList();
                    outOfRangePatientTestRecords.Add(outOfRangeTestRec);
                }
            }
            return outOfRangePatientTestRecords;
        }

        /// <summary>
        /// To Load Out of range Records from DB
        /// </summary>
        /// <returns></returns>
        private IQueryable<TestRecordDO> _LoadOutOfRangeRecords()
        {
            DataAccessor da = new DataAccessor();
            IQueryable<TestRecordDO> testRecordsDOs = da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges);
            IQueryable<TestRecordDO> testRecords = testRecordsDOs.Where(c => c.TestType.Name == "PATIENT");
            // The test is on the flag's type name, not its name, so any unacknowledged flag of
            // type "Range Flags" qualifies. Any() keeps each record once, even if it has several
            // such flags.
            var outOfRangeTestRecords = testRecords.Select(rec => new { rec, isOFR = rec.TestRecordFlags.Any(c => c.Flag.FlagType.Name == "Range Flags" && c.Acknowledged != true) }).
                                        Where(h => h.isOFR).Select(h => h.rec);
            return outOfRangeTestRecords;
        }

        /// <summary>
        /// To Get Repeated Test Records Count
        /// </summary>
        /// <returns></returns>
        public int RepeatedTestRecordsCount()
        {
            int recordsCount = 0;
            IQueryable<TestRecordFlagDO> repeatTestRecords = _LoadRepeatTestRecords();

            if (repeatTestRecords != null)
            {
                // This counts flags, so a record with two repeated-test flags adds 2.
                recordsCount = repeatTestRecords.Count();
            }
            return recordsCount;
        }

        /// <summary>
        /// To Load Repeated Test Records
        /// </summary>
        /// <returns></returns>
        public List<TestRecordDO> LoadRepeatedTestRecords()
        {
            List<TestRecordDO> repeatedTestRecords = new List<TestRecordDO>();
            IQueryable<TestRecordFlagDO> repeatTestRecordFlags = _LoadRepeatTestRecords();

            // Projects each flag to its record inside the query, so no flag entities are
            // materialized. A record appears once for each matching flag.
            IQueryable<TestRecordDO> repeatTestRecords = repeatTestRecordFlags.Select(recFlag => recFlag.TestRecord);

            if (repeatTestRecords != null && repeatTestRecords.Count() > 0)
            {
                foreach (TestRecordDO repeatTestRecord in repeatTestRecords)
                {
                    // Records are tracked entities, so the reordered TestItems replaces the
                    // collection on the loaded object itself.
                    repeatTestRecord.TestItems = repeatTestRecord.TestItems.OrderBy(c => c.Analyte.AnalyteOrder).ToList();
                    repeatedTestRecords.Add(repeatTestRecord);
                }
            }

            return repeatedTestRecords;
        }

        /// <summary>
        /// To Load Repeat Test Records from DB
        /// </summary>
        /// <returns></returns>
        private IQueryable<TestRecordFlagDO> _LoadRepeatTestRecords()
        {
            DataAccessor da = new DataAccessor();
            IQueryable<TestRecordFlagDO> testRecordFlagDOs = da.LoadQuery<TestRecordFlagDO>(MergeOption.OverwriteChanges);
            
            // Only flags that point to a reference record count, so a repeated-test flag without
            // one never raises an alert.
            IQueryable<TestRecordFlagDO> Records = testRecordFlagDOs.Where(c =>
                                            c.TestRecord.TestType.Name.Equals("PATIENT") &&
                                            c.Acknowledged != true &&
                                            c.Flag.Name == "REPEATED_TEST" &&
                                            c.ReferenceTestRecord != null);
            
            // Returned unexecuted, like the other query builders.
            return Records;
        }
    }
}
