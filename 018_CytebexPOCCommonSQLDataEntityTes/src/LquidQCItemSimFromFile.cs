/*
 * Fills a test record with simulated QC items. It matches the record's QC file analyte definitions
 * against simulated item values and flags results outside the expected limits. For each definition
 * of the record's QC file, the first simulated item whose analyte name contains the definition's
 * analyte name becomes a new TestItemDO. That item has formatted values and reference limits, plus
 * a low or high failure flag when out of range. If any item received a flag, the record gets one
 * QCFAILED flag after the loop. Flags are looked up by name through the DataAccessor passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    // This is used for POC simulation    
    public class LquidQCItemSimFromFile : BloodItemSim
    {

        public LquidQCItemSimFromFile(DataAccessor da)
        {
            _DataAccessor = da;
        }

        public override void FillItems(TestRecordDO record, TestRecordSimDTO recordSimDTO)
        {
            var bRedFlag = false;

            var da = _DataAccessor;

            var qcFile = record.QCFileDef;
            // A record with no QC file definition gets no items at all, since there are no limits
            // to match against.
            if (qcFile == null)
            {
                return;
            }
          
            var rangeList = da.LoadQuery<QCAnalyteDefDO>(MergeOption.OverwriteChanges);
            var a = rangeList.FirstOrDefault();
            // Only definitions belonging to this record's QC file are kept, matched by foreign key
            // against qcFile.ID.
            var rList = from c in rangeList where c.QCFileDefPKID == qcFile.ID select c;

  

            foreach (var range in rList)
	        {
                // Matching is a substring test, so a simulated name "Glucose (mg/dL)" matches an
                // analyte "Glucose". Only the first match is used, and definitions with no match
                // add no item.
                var recordI = from c in recordSimDTO.TestItemSimDTOList where c.AnalyteName.Contains(range.Analyte.Name) select c;
                TestItemSimDTO dt = recordI.FirstOrDefault();

                if (dt != null)
                {
                    var item = new TestItemDO
                    {
                        SequenceNum = Guid.NewGuid(),
                        Analyte = range.Analyte,
                        QuantityValue = (decimal)dt.QuantityValue,
                        DisplayName = dt.AnalyteName,
                        ReportedQuantityValue = (decimal)dt.QuantityValue
                    };
                    // "F2" gives exactly two decimals, for example 5.1 becomes "5.10".
                    item.QualityValue = ((decimal)dt.QuantityValue).ToString("F2");
                    item.ReportedQualityValue = ((decimal)dt.QuantityValue).ToString("F2");
                    item.UnitLabel =dt.UnitLabel;

                    // Analytes in TestConstants.AnalyteList drop trailing zeros ("0.##": 5.10 →
                    // "5.1", 5 → "5"), while others keep two places ("0.00": 5 → "5.00"). A null
                    // limit formats as an empty string.
                    string analyteFormStr = TestConstants.AnalyteList.Contains(item.Analyte.Name) ? "{0:0.##}" : "{0:0.00}";
                    item.RefLow = string.Format(analyteFormStr, range.ExpectedLimitLow);
                    item.RefHigh = string.Format(analyteFormStr, range.ExpectedLimitHigh);
                    // Because of the else-if, a value below the low limit is never also tested
                    // against the high limit, so an item gets at most one failure flag.
                    var quantityValue = (decimal)dt.QuantityValue;
                    // The limits are nullable, and a missing limit is not checked.
                    // A value equal to a limit is in range.
                    if (range.ExpectedLimitLow.HasValue && quantityValue < (range.ExpectedLimitLow).Value)
                    {
                        // The flag row is looked up by name on each failing item, and
                        // FirstOrDefault yields null when no FlagDO named QCFAILEDLOW exists.
                        TestItemFlagDO itemFlag = new TestItemFlagDO()
                        {
                            Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == "QCFAILEDLOW")

                        }
                        ;
                       
                        // Without a matching flag row the item stays unflagged and does not
                        // trigger the record-level flag.
                        if (itemFlag.Flag != null)
                        {
                            if (item.TestItemFlags == null) { item.TestItemFlags = new List<TestItemFlagDO>(); }
                            item.TestItemFlags.Add(itemFlag);
                            bRedFlag = true;
                        }
                    }
                    else if (range.ExpectedLimitHigh.HasValue && quantityValue > (range.ExpectedLimitHigh).Value)
                    {
                        TestItemFlagDO itemFlag = new TestItemFlagDO()
                        {
                            Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == "QCFAILEDHIGH")

                        }
                        ;
                       
                        if (itemFlag.Flag != null)
                        {
                            if (item.TestItemFlags == null) { item.TestItemFlags = new List<TestItemFlagDO>(); }
                            item.TestItemFlags.Add(itemFlag);
                            bRedFlag = true;
                        }
               
                    }
                    // The item is added whether or not it was flagged, and the collection is
                    // created on the first add.
                    if ( record.TestItems == null) { record.TestItems = new List<TestItemDO>(); }

                     record.TestItems.Add(item);
                }

	        }
            // Only one QCFAILED record flag is added, however many items failed.
            if (bRedFlag)
            {
                TestRecordFlagDO recordFlag = new TestRecordFlagDO
                {
                    // load from database
                    Flag = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == "QCFAILED")


                }
                    ;
                
                if (recordFlag.Flag != null)
                {
                    if (record.TestRecordFlags == null) { record.TestRecordFlags = new List<TestRecordFlagDO>(); }
                    record.TestRecordFlags.Add(recordFlag);
                }
            }
        }
    }
}
