/*
 * Simulates range flagging of stored test results. Flag definitions and test items are loaded
 * through one lazily created DataAccessor, and each item's quantity is classified against its
 * analyte's range limits. Item flags and record-level flags are then saved. A protected helper
 * forces a chosen number of records out of range by lowering one item per record, with the item
 * picked by a subclass; subclasses also supply the public entry point. ProcessRangeLimitFlags
 * keeps a per-instance set of record/flag keys, so repeated calls on one instance don't queue a
 * second record flag for the same pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using System.Xml.Serialization;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// Subclasses supply the item-selection rule and the public out-of-range entry point; the
    /// shared querying, classification and saving live here.
    /// </summary>
    public abstract class FlagProcessor
    {
        /// <summary>
        /// Backing field for _DataAccessor; every query and save in this class goes through this
        /// single instance once it exists.
        /// </summary>
        private DataAccessor _DA;
        /// <summary>
        /// Static, so one value is shared by every subclass instance; only Initialize sets it to
        /// true.
        /// </summary>
        protected static bool _Initialized = false;

        static FlagProcessor()
        {
        }

        protected FlagProcessor()
        {
        }

        /// <summary>
        /// Creates the accessor on first read and returns the same object afterwards.
        /// </summary>
        public DataAccessor _DataAccessor
        {
            get
            {
                if (_DA == null)
                {
                    _DA = new DataAccessor();
                }

                return _DA;
            }
        }

        /// <summary>
        /// Flags at most count records, in list order, and returns how many were actually changed.
        /// Records with no items still use up a slot, so with count 3 and an empty second record,
        /// records 1 and 3 are flagged and the result is 2.
        /// </summary>
        protected int PostProcessOutOfRangeFlags(List<TestRecordDO> rdList, int count)
        {
            int counter = 0;
            int rdListCount = rdList.Count;

            // A zero count returns before any query runs; a negative count reaches the loop and
            // breaks on the first record, also giving 0.
            if (count == 0) return 0;
            if (rdListCount < count) count = rdListCount;

            IQueryable<FlagDO> query = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges);
            // First throws if no flag with this name exists, so both lookups need those flag rows
            // in the store.
            FlagDO lowFlag = query.Where(c => c.Name == "CRITICALLOW").First();

            query = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges);
            FlagDO oldDRFlag = query.Where(c => c.Name == "OutOfRange").First();

            Random random = new Random();

            int i = 0;
            foreach (TestRecordDO record in rdList)
            {
                i++;

                // Because i is incremented before this check, the loop stops after the count-th
                // record, so at most count records are altered; with count 5 and 10 records,
                // records 1 to 5 are flagged.
                if (i > count)
                    break;

                List<TestItemDO> items = record.TestItems.ToList();
                if (items.Count == 0)
                    continue;

                TestItemDO item = GetFlaggedItem(items);
                // QualityValue must hold text that parses as a double, or a FormatException ends
                // the loop partway, after earlier records were already saved.
                double refValue = double.Parse(item.QualityValue);

                // PLT items get a fixed value of 20.0; any other analyte is halved, so 8.4 becomes
                // 4.2.
                if (item.Analyte.Name.Equals("PLT"))
                    refValue = 20.0;
                else
                    refValue /= 2.0;
                
                item.QualityValue = refValue.ToString();
                item.ReportedQualityValue = item.QualityValue;
                // The lowered value is written back in both text fields and parsed into
                // QuantityValue, which ProcessRangeLimitFlags later classifies.
                item.QuantityValue = decimal.Parse(item.ReportedQualityValue);

                // The record gets the OutOfRange flag, while the item itself gets the CRITICALLOW
                // flag.
                TestRecordFlagDO tfr = new TestRecordFlagDO { TestRecord = record, Flag = oldDRFlag };
                tfr.SetState(DOState.Created, true);

                TestItemFlagDO tif = new TestItemFlagDO { TestItem = item, Flag = lowFlag };
                tif.SetState(DOState.Created, true);

                record.Status = "Yes";          // use this "Yes" status for DR flagged testrecord
                record.HasAlert = true;

                // Each record's two flags are saved before the counter moves, so a failure leaves
                // the earlier records already stored.
                _DataAccessor.SaveChanges(tfr);
                _DataAccessor.SaveChanges(tif);
                counter++;

            }

            return counter;
        }

        public abstract int PostProcessOutOfRangeFlags(int count);

        protected abstract TestItemDO GetFlaggedItem(List<TestItemDO> items);


        // data report number profile
        protected string devModel_IVIS_Hem = "IVIS-Hem";

        //------------------------------------------------------------------------
        // this method simulate range flag processing
        //------------------------------------------------------------------------
        public int ProcessRangeLimitFlags()
        {
            // All flag definitions are loaded once and matched by name in memory inside the loop.
            List<FlagDO> flags = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).ToList();

            int counter = 0;

            // Only limits belonging to the range with this name are used when classifying items.
            string analyteRange = TestConstants.ANALYTERANGE_USED;
            IQueryable<TestItemDO> items = _DataAccessor.LoadQuery<TestItemDO>(MergeOption.OverwriteChanges);

            List<BaseDO> objs = new List<BaseDO>();
            List<BaseDO> tfr_objs = new List<BaseDO>();

            IQueryable<FlagDO> query = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges);
            FlagDO oldDRFlag = query.Where(c => c.Name == FlagDef.OUTOFRANGE).First();

            // Walks every test item in the store; items with no QuantityValue are skipped.
            foreach (TestItemDO item in items)
            {
                decimal? value = item.QuantityValue;
                if (value != null)
                {
                    decimal val = item.QuantityValue.Value;

                    string flagName = Lookup(item.Analyte, analyteRange, val);
                    // An empty name means the value fell in no flagged band, so no flag is made.
                    if (flagName.Equals("")) continue;

                    // First throws if Lookup returns a name with no matching flag row.
                    FlagDO flag = flags.Where(c => c.Name.Equals(flagName)).First();

                    TestItemFlagDO tif = new TestItemFlagDO();
                    tif.TestItem = item;
                    tif.Flag = flag;
                    objs.Add(tif);

                    TestRecordDO record = item.TestRecord;

                    // Looks for an existing record flag whose name equals the item's flag name,
                    // while the record flag added below always carries the OutOfRange flag.
                    TestRecordFlagDO query2 = _DataAccessor.LoadQuery<TestRecordFlagDO>(MergeOption.OverwriteChanges)
                                             .Where(c => c.TestRecord.ID == record.ID && c.Flag.Name.Equals(flagName))
                                             .FirstOrDefault();

                    if (query2 == null)
                    {
                        // The key joins the two IDs as text, for example record 12 and flag 3 give
                        // "123".
                        string trackerID = string.Concat(record.ID, flag.ID);

                        // The tracker is an instance field, so keys persist across calls on the
                        // same object.
                        if (!recordFlagTracker.Contains(trackerID))
                        {
                            recordFlagTracker.Add(trackerID);

                            TestRecordFlagDO tfr2 = new TestRecordFlagDO();
                            tfr2.Flag = oldDRFlag;
                            tfr2.TestRecord = record;
                            tfr2.SetState(DOState.Created, true);
                            tfr_objs.Add(tfr2);
                        }
                    }
                }
            }

            // The item flags collected in objs and the record flags gathered in tfr_objs are
            // saved here, and the return value is the number of item flags created.
            _DataAccessor.SaveChanges(objs);
            _DataAccessor.SaveChanges(tfr_objs);
            counter = objs.Count;

            return counter;
        }

        // to make sure that same testrecord's item can only be flagged once per range name
        private SortedSet<string> recordFlagTracker = new SortedSet<string>();

        /// <summary>
        /// Returns true when the store already holds a record flag with this record ID and flag ID.
        /// </summary>
        protected bool LookupExistingRecordFlag(TestRecordDO record, FlagDO flag)
        {
            TestRecordFlagDO query = _DataAccessor.LoadQuery<TestRecordFlagDO>(MergeOption.OverwriteChanges)
                                     .Where(c => c.TestRecord.ID == record.ID && c.Flag.ID == flag.ID)
                                     .FirstOrDefault();
            if (query != null) return true;
            return false;
        }

        /// <summary>
        /// Returns true when the store already holds an item flag with this item ID and flag ID.
        /// </summary>
        protected bool LookupExistingItemFlag(TestItemDO item, FlagDO flag)
        {
            TestItemFlagDO query = _DataAccessor.LoadQuery<TestItemFlagDO>(MergeOption.OverwriteChanges)
                                   .Where(c => c.TestItem.ID == item.ID && c.Flag.ID == flag.ID)
                                   .FirstOrDefault();
            if (query != null) return true;
            return false;
        }

        /// <summary>
        /// Returns a flag name for the band the value falls in, or an empty string. With limits
        /// measurable 0–40, critical 5–30 and normal 10–20, a value of 3 gives MeasurableLow, 7
        /// CriticalLow, 25 CriticalHigh, 35 MeasurableHigh, and 15 gives an empty string. Exactly
        /// 30 or 40 also give an empty string, since the high-side tests are strict.
        /// </summary>
        private string Lookup(AnalyteDO analyte, string rangeName, decimal value)
        {
            decimal val = value;
            string flagName = "";

            // pick out TestItem limits
            IEnumerable<AnalyteRangeLimitDO> limits = analyte.AnalyteRangeLimits.Where(c => c.AnalyteRange.Name.Equals(rangeName));
            // Each of the three range types must exist for this analyte and range name, or First
            // throws.
            AnalyteRangeLimitDO lim_normal = limits.Where(c => c.RangeType.Equals("Normal")).First();
            AnalyteRangeLimitDO lim_critical = limits.Where(c => c.RangeType.Equals("Critical")).First();
            AnalyteRangeLimitDO lim_measurable = limits.Where(c => c.RangeType.Equals("Measurable")).First();

            List<BaseDO> tfr_objs = new List<BaseDO>();

            if (val >= lim_measurable.Low && val < lim_critical.Low)
            {
                flagName = TestConstants.FLAG_MEASURABLELOW;
            }
            else if (val >= lim_critical.Low && val < lim_normal.Low)
            {
                flagName = TestConstants.FLAG_CRITICALLOW;
            }
            else if (val > lim_normal.High && val < lim_critical.High)
            {
                flagName = TestConstants.FLAG_CRITICALHIGH;
            }
            else if (val > lim_critical.High && val < lim_measurable.High)
            {
                flagName = TestConstants.FLAG_MEASURABLEHIGH;
            }

            return flagName;
        }

        /// <summary>
        /// Saves an item flag at once, then saves a record flag using the same flag only when the
        /// record has no flag of that name yet.
        /// </summary>
        private void CreateFlag(List<FlagDO> flags, string flagName, TestItemDO item)
        {
            List<BaseDO> objs = new List<BaseDO>();
            FlagDO flag = flags.Where(c => c.Name.Equals(flagName)).First();
            if (flagName == null || flagName.Equals("")) return;

            TestItemFlagDO itemFlag = new TestItemFlagDO();
            itemFlag.TestItem = item;
            itemFlag.Flag = flag;
            _DataAccessor.SaveChanges(itemFlag);

            TestRecordDO record = item.TestRecord;
            TestRecordFlagDO query = _DataAccessor.LoadQuery<TestRecordFlagDO>(MergeOption.OverwriteChanges)
                                     .Where(c => c.TestRecord.ID == record.ID && c.Flag.Name.Equals(flagName))
                                     .FirstOrDefault();

            if (query == null)
            {
                TestRecordFlagDO rf = new TestRecordFlagDO();
                rf.Flag = flag;
                rf.TestRecord = record;
                rf.SetState(DOState.Created, true);

                objs.Add(itemFlag);
                _DataAccessor.SaveChanges(rf);
            }
        }

        /// <summary>
        /// Sets the shared flag the first time it runs; later calls change nothing.
        /// </summary>
        private static void Initialize()
        {
            if (!_Initialized)
            {
                _Initialized = true;
            }
        }

    }
}
