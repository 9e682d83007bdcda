/*
 * Simulates liquid QC results for a test record. For each analyte limit defined in the record's QC
 * file, it creates a test item whose value is drawn at random between that analyte's expected low
 * and high limits. Subclasses can override _SetOffRangeValueFlag to return true, which halves
 * every value. Each value is compared with its limits. A value below or above them gets the
 * QCFAILEDLOW or QCFAILEDHIGH flag, loaded by name, and once any item is flagged the record gets a
 * QCFAILED flag. FillItems finds the QC file through the record's first QC record and also stores
 * a serialized applied range, while FillItems4QCRecord reads the file straight from the record and
 * formats the limits per analyte.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class LiquidQCItemSim:BloodItemSim
    {
        protected static int _AnalyteValueOffRangeRate = 5;
        /// <summary>
        /// Linear interpolation: low + r·(high − low), with r from NextDouble in [0, 1), so a
        /// normal result is at least low and below high; it is computed in double and cast back to
        /// decimal. With low 10, high 20 and r 0.25 the value is 12.5, and halved it becomes 6.25,
        /// which the callers flag as low. Halving does not always leave the range, though: with low
        /// 2, high 20 and r 0.5 the value is 11, and halved it is 5.5, still in range.
        /// </summary>
        protected decimal _TestItemValue(QCAnalyteDefDO range, bool setOffRange)
        {
            decimal value = 0;
            Random rd = new Random();
            double curRate = rd.NextDouble();
            value = (decimal)((double)((decimal)range.ExpectedLimitLow)
                  + curRate
                    * ((double)((decimal)range.ExpectedLimitHigh - (decimal)range.ExpectedLimitLow)));
            if (setOffRange)
                value /= 2;

            return value;
        }

        /// <summary>
        /// Returning false here gives in-range values; an override returning true makes
        /// _TestItemValue halve every value it produces for this simulator.
        /// </summary>
        protected virtual bool _SetOffRangeValueFlag()
        { return false; }

        /// <summary>
        /// Returns without adding items when QCRecords is null or empty.
        /// </summary>
        public override void FillItems(TestRecordDO record)
        {
            // 设置标识位，用于判断是否设置record flag
            bool analyteResultIsOffRange = false;//liquid result off range falg
            // The try/finally attaches the QCFAILED record flag for items already flagged even if
            // a later step throws. The early returns also pass through finally, but they leave the
            // off-range flag false, so nothing is added.
            try
            {

                DataAccessor dataAccessor = _DataAccessor;

                if (record.QCRecords == null)
                {
                    return;
                }
                // Only the first QC record is used, and its QCFileDef decides which analyte limits
                // are simulated. If that record has no file def, the call ends with no items
                // added.
                QCRecordDO qcRecordDO = record.QCRecords.FirstOrDefault();

                QCFileDefDO qCFileDefDO = qcRecordDO == null ? null : qcRecordDO.QCFileDef;

                if (qCFileDefDO == null)
                {
                    return;
                }

                // Loads every analyte limit definition that belongs to this QC file.
                // MergeOption.OverwriteChanges makes the loaded entities take the stored values
                // over any pending changes in the context.
                IQueryable<QCAnalyteDefDO> qCAnalyteDefDOs = dataAccessor
                    .LoadQuery<QCAnalyteDefDO>(MergeOption.OverwriteChanges)
                    .Where<QCAnalyteDefDO>(c => c.QCFileDef.ID == qCFileDefDO.ID);

                int i = 0;
                foreach (QCAnalyteDefDO range in qCAnalyteDefDOs)
                {
                    i++;

                    // One test item is made per analyte definition, with a fresh GUID as its
                    // sequence number. The same generated value fills both the measured and the
                    // reported quantity, and their text forms use two fixed decimals (12.5 becomes
                    // "12.50").
                    TestItemDO items = new TestItemDO();
                    items.SequenceNum = Guid.NewGuid();
                    items.Analyte = range.Analyte;
                    decimal analyteResultValue = _TestItemValue(range, _SetOffRangeValueFlag());
                    items.QuantityValue = analyteResultValue;
                    items.ReportedQuantityValue = analyteResultValue;

                    items.DisplayName = items.Analyte.NickName;
                    items.QualityValue = analyteResultValue.ToString("F2");
                    items.ReportedQualityValue = analyteResultValue.ToString("F2");

                    items.UnitLabel = range.Unit;

                    // The limits are cast to decimal before formatting. The same strings go to
                    // RefLow and RefHigh and, XML-serialized through AppliedQCAnalyteRangeLimit,
                    // into the item's AppliedQCAnalyteRangeLimit text.
                    string refLow = ((decimal)range.ExpectedLimitLow).ToString("F2");
                    string refHigh = ((decimal)range.ExpectedLimitHigh).ToString("F2");

                    AppliedQCAnalyteRangeLimit refRange = new AppliedQCAnalyteRangeLimit();
                    refRange.ExpectedLimitLowString = refLow;
                    refRange.ExpectedLimitHighString = refHigh;

                    items.RefLow = refLow;
                    items.RefHigh = refHigh;

                    items.AppliedQCAnalyteRangeLimit = CommonXmlSerializer.SerializeToString(refRange);

                    // Comparisons are strict, so a value equal to a limit is not flagged. The flag
                    // row is looked up by name on each hit; if no QCFAILEDLOW flag is found, the
                    // item stays unflagged and does not count toward the record flag.
                    if (analyteResultValue < range.ExpectedLimitLow)
                    {
                        TestItemFlagDO itemFlag = new TestItemFlagDO();
                        itemFlag.Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
                            .FirstOrDefault<FlagDO>(c => c.Name == "QCFAILEDLOW");

                        if (itemFlag.Flag != null)
                        {
                            if (items.TestItemFlags == null)
                            {
                                items.TestItemFlags = new List<TestItemFlagDO>();
                            }

                            items.TestItemFlags.Add(itemFlag);
                            analyteResultIsOffRange = true;
                        }
                    }
                    else if (analyteResultValue > range.ExpectedLimitHigh)
                    {
                        // Mirrors the low branch for values above the upper limit, using the
                        // QCFAILEDHIGH flag.
                        TestItemFlagDO itemFlag = new TestItemFlagDO();
                        itemFlag.Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
                            .FirstOrDefault<FlagDO>(c => c.Name == "QCFAILEDHIGH");
                        if (itemFlag.Flag != null)
                        {
                            if (items.TestItemFlags == null)
                            {
                                items.TestItemFlags = new List<TestItemFlagDO>();
                            }
                            items.TestItemFlags.Add(itemFlag);
                            analyteResultIsOffRange = true;
                        }
                    }

                    // The items list is created only when missing, so items already on the record
                    // are kept and the new ones are appended.
                    if (record.TestItems == null)
                    {
                        record.TestItems = new List<TestItemDO>();
                    }
                    record.TestItems.Add(items);
                }
            }
            finally
            {
               // A single QCFAILED flag is added per call, however many items failed, and only
               // when a flag of that name is found.
               if (analyteResultIsOffRange)
                {
                    TestRecordFlagDO qcRecordFlag = new TestRecordFlagDO();
                    qcRecordFlag.Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
                        .FirstOrDefault<FlagDO>(c => c.Name == "QCFAILED");

                    if (qcRecordFlag.Flag != null)
                    {
                        if (record.TestRecordFlags == null)
                        {
                            record.TestRecordFlags = new List<TestRecordFlagDO>();
                        }
                        record.TestRecordFlags.Add(qcRecordFlag);
                    }
                } 
            }
        }

        /// <summary>
        /// Uses the same generation and flagging as FillItems, but the QC file comes directly from
        /// record.QCFileDef and no serialized applied range is stored. There is no try/finally
        /// here, so the record flag is set only when the loop completes.
        /// </summary>
        public void FillItems4QCRecord(TestRecordDO record)
        {
            // 设置标识位，用于判断是否设置record flag
            bool analyteResultIsOffRange = false;//liquid result off range falg

                DataAccessor dataAccessor =_DataAccessor;

                if (record.QCFileDef == null)
                {
                    return;
                }

                QCFileDefDO qCFileDefDO = record.QCFileDef;
                
                if (qCFileDefDO == null)
                {
                    return;
                }

                IQueryable<QCAnalyteDefDO> qCAnalyteDefDOs = dataAccessor
                    .LoadQuery<QCAnalyteDefDO>(MergeOption.OverwriteChanges)
                    .Where<QCAnalyteDefDO>(c => c.QCFileDef.ID == qCFileDefDO.ID);

                foreach (QCAnalyteDefDO range in qCAnalyteDefDOs)
                {
                    TestItemDO items = new TestItemDO();
                    items.SequenceNum = Guid.NewGuid();
                    items.Analyte = range.Analyte;
                    decimal analyteResultValue = _TestItemValue(range, _SetOffRangeValueFlag());
                    items.QuantityValue = analyteResultValue;
                    
                    items.DisplayName = items.Analyte.NickName;
                    items.ReportedQuantityValue = analyteResultValue;
                    items.QualityValue = analyteResultValue.ToString("F2");
                    items.ReportedQualityValue = analyteResultValue.ToString("F2");

                    items.UnitLabel = range.Unit;
                    // Analytes named in TestConstants.AnalyteList get limits with up to two
                    // decimals and trailing zeros dropped (5.50 becomes "5.5", 5.00 becomes "5").
                    // All other analytes always show two decimals ("5.00"). Measured values still
                    // use F2.
                    string analyteResultNumberFormatter = TestConstants.AnalyteList.Contains(items.Analyte.Name) ? "{0:0.##}" : "{0:0.00}";

                    items.RefLow = String.Format(analyteResultNumberFormatter, range.ExpectedLimitLow);
                    items.RefHigh = String.Format(analyteResultNumberFormatter, range.ExpectedLimitHigh);

                    // The comparison is strict as in FillItems, and an item counts toward the
                    // record flag only when the named flag is found.
                    if (analyteResultValue < range.ExpectedLimitLow)
                    {
                        TestItemFlagDO itemFlag = new TestItemFlagDO();
                        itemFlag.Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
                            .FirstOrDefault<FlagDO>(c => c.Name == "QCFAILEDLOW");

                        if (itemFlag.Flag != null)
                        {
                            if (items.TestItemFlags == null)
                            {
                                items.TestItemFlags = new List<TestItemFlagDO>();
                            }

                            items.TestItemFlags.Add(itemFlag);
                            analyteResultIsOffRange = true;
                        }
                    }
                    else if (analyteResultValue > range.ExpectedLimitHigh)
                    {
                        TestItemFlagDO itemFlag = new TestItemFlagDO();
                        itemFlag.Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
                            .FirstOrDefault<FlagDO>(c => c.Name == "QCFAILEDHIGH");
                        if (itemFlag.Flag != null)
                        {
                            if (items.TestItemFlags == null)
                            {
                                items.TestItemFlags = new List<TestItemFlagDO>();
                            }
                            items.TestItemFlags.Add(itemFlag);
                            analyteResultIsOffRange = true;
                        }
                    }

                    if (record.TestItems == null)
                    {
                        record.TestItems = new List<TestItemDO>();
                    }
                    record.TestItems.Add(items);
                }
                // This runs after the loop, so an exception while building items leaves the record
                // without a QCFAILED flag, even if some items were already flagged.
                if (analyteResultIsOffRange)
                {
                    TestRecordFlagDO qcRecordFlag = new TestRecordFlagDO();
                    qcRecordFlag.Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
                        .FirstOrDefault<FlagDO>(c => c.Name == "QCFAILED");

                    if (qcRecordFlag.Flag != null)
                    {
                        if (record.TestRecordFlags == null)
                        {
                            record.TestRecordFlags = new List<TestRecordFlagDO>();
                        }
                        record.TestRecordFlags.Add(qcRecordFlag);
                    }
                }
        }
    }
}
