/*
 * Generates simulated complete-blood-count test items for a test record. On first use, Start loads
 * every analyte from the data accessor and keeps those whose type equals GetAnalyteType ("CBC").
 * FillItems then builds one TestItemDO for each active panel analyte that GetAnalytes returns,
 * draws its value from that analyte's range-limit processor and attaches the Default reference,
 * critical and measurable ranges. Once every item exists, a biological-rule pass makes related
 * values agree, and a final pass writes the formatted quality strings, so formatting must stay
 * last to reflect the adjusted numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Serialization;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// for blood item test utility
    /// </summary>
    public class BloodItemSim : BaseItemSim
    {
        /// <summary>
        /// One static generator shared by _DrawAllowedFluc, so every fluctuation draw comes from
        /// the same sequence instead of from newly created instances.
        /// </summary>
        private static System.Random _Random = new System.Random();

        // constants used in this class
        // The range displayed in C1Grid was without decimal number even though some of analytes such as BLR has one decimal number. 
        // i.e Normal Range BLR : 0.0 - 1.25  but it shows 0-1.25 in grid. also iSTATInterpreter_Str_mlyl - replaced from Cytebex.POC.Framework 
        // - errata - We are now showing decimal values as per limits
        protected static string ValueFMT_2d = "{0:0.00}";
        protected static string ValueFMT_Int = "{0:0.##}";
        private bool _Started = false;

        protected System.Random ran2 = new System.Random();

        /// <summary>
        /// Filled once by Start with the analytes whose type matches GetAnalyteType; _Started keeps
        /// a second call from loading them again.
        /// </summary>
        private List<AnalyteDO> _Analytes = new List<AnalyteDO>();

        /// <summary>
        /// Appends to record.TestItems instead of replacing it, so calling this twice on the same
        /// record adds a second set of items.
        /// </summary>
        public override void FillItems(TestRecordDO record)
        {
            if (!_Started)
            {
                this.Start();
            }

            if (record.TestItems == null)
            {
                record.TestItems = new List<TestItemDO>();
            }

            List<AnalyteDO> analyteList = this.GetAnalytes();
            foreach (AnalyteDO analyte in analyteList)
            {
                // An analyte is used only if it has a panel link that points back to its own ID
                // and that link is active; otherwise it produces no item at all.
                AnalyteByPanelDO analyteByPanel = analyte.AnalyteByPanels.Where(c => c.Analyte.ID == analyte.ID).FirstOrDefault();

                if ((analyteByPanel == null) || analyteByPanel.Active == false)
                    continue;

                string unitLabel="";
                
                AnalyteRangeLimitMgr analyteRangeLimitMgr = AnalyteRangeLimitMgr.GetInstance(TestConstants.ANALYTERANGE_USED, _DataAccessor);
                // First() throws when the range-limit manager has no processor for this analyte,
                // so every active analyte needs a configured limit processor.
                AnalyteRangeLimitProcessor limitProcessor = analyteRangeLimitMgr.LimitProcessorList.Where(c => c.Analyte.ID == analyte.ID).First();
                if (analyte.Units.Count != 0)
                {
                    // Prefers the unit of the configured unit type, falls back to the "iSTAT" unit
                    // type, and leaves the label empty when neither exists or the analyte has no
                    // units.
                    UnitDO unit = analyte.Units.Where(c => c.UnitType.Name.Equals(TestConstants.UNITTYPE_USED)).FirstOrDefault();
                    if (unit == null)
                    {
                        unit = analyte.Units.Where(c => c.UnitType.Name.Equals("iSTAT")).FirstOrDefault();
                    }
                    unitLabel = unit != null ? unit.Name : "";
                }
                
                TestItemDO testItem = new TestItemDO();

                // Each item gets a fresh Guid as its sequence number, so items are never matched
                // to each other by this value.
                testItem.SequenceNum = Guid.NewGuid();
                testItem.Analyte = analyte;
                decimal drawValue = (decimal)limitProcessor.DrawValueInLimits();
                testItem.QuantityValue = drawValue;
				// Both start with the same drawn value; only QuantityValue is changed by the
				// biological rule further down.
				testItem.ReportedQuantityValue =drawValue; 
                testItem.UnitLabel = unitLabel;
                testItem.TestRecord = record;

                testItem.CreateTime = DateTime.Now;
                testItem.ReportedUnitLabel = unitLabel;

                // set reference range
                IEnumerable<AnalyteRangeLimitDO> analyteRangeLimits = analyte.AnalyteRangeLimits.Where(c => c.AnalyteRange.Name == "Default");

                AppliedAnalyteRangeLimit appliedAnalyteRangeLimit = new AppliedAnalyteRangeLimit();

                if (TestConstants.AnalyteList.Contains(testItem.Analyte.Name))
                {
                    ValueFMT_2d = ValueFMT_Int;
                }
                if (analyteRangeLimits != null && analyteRangeLimits.Count() > 0)
                {
                    // Each range type takes the first Default limit of that type; a type with no
                    // limit leaves its reference fields unset on the item.
                    AnalyteRangeLimitDO low = analyteRangeLimits.Where(c => c.RangeType == "Normal").FirstOrDefault();
                    AnalyteRangeLimitDO critic = analyteRangeLimits.Where(c => c.RangeType == "Critical").FirstOrDefault();
                    AnalyteRangeLimitDO messur = analyteRangeLimits.Where(c => c.RangeType == "Measurable").FirstOrDefault();

                    if (low != null)
                    {
                        if (TestConstants.AnalyteList.Contains(testItem.Analyte.Name))
                        {
                            appliedAnalyteRangeLimit.LowString = string.Format("{0:0.##}", low.Low) ?? "";
                            appliedAnalyteRangeLimit.HighString = string.Format("{0:0.##}", low.High) ?? "";
                        }
                        // Reference strings always use two decimals, e.g. a Normal High of 1.25
                        // gives "1.25" and a Low of 0 gives "0.00"; the applied limit then takes
                        // the same text.
                        testItem.RefLow = string.Format("{0:0.00}", low.Low) ?? "";
                        appliedAnalyteRangeLimit.LowString = testItem.RefLow;
                        testItem.RefHigh = string.Format("{0:0.00}", low.High) ?? "";
                        appliedAnalyteRangeLimit.HighString = testItem.RefHigh;

                    }

                    if (critic != null)
                    {
                        if (TestConstants.AnalyteList.Contains(testItem.Analyte.Name))
                        {
                            appliedAnalyteRangeLimit.CriticalLowString = string.Format("{0:0.##}", critic.Low) ?? "";
                            appliedAnalyteRangeLimit.CriticalHighString = string.Format("{0:0.##}", critic.High) ?? "";
                        }
                        testItem.RefCLow = string.Format("{0:0.00}", critic.Low) ?? "";
                        testItem.RefCHigh = string.Format("{0:0.00}", critic.High) ?? "";
                        appliedAnalyteRangeLimit.CriticalLowString = testItem.RefCLow;
                        appliedAnalyteRangeLimit.CriticalHighString = testItem.RefCHigh;
                    }

                    // DisplayName and the serialized applied range are set only when a Measurable
                    // limit exists, so items without one keep those properties at their defaults.
                    if (messur != null)
                    {
                        if (TestConstants.AnalyteList.Contains(testItem.Analyte.Name))
                        {
                            appliedAnalyteRangeLimit.MeasurableLowString = string.Format("{0:0.##}", messur.Low) ?? "";
                            appliedAnalyteRangeLimit.MeasurableHighString = string.Format("{0:0.##}", messur.High) ?? "";
                        }

                        testItem.RefMLow = string.Format("{0:0.00}", messur.Low) ?? "";
                        testItem.RefMHigh = string.Format("{0:0.00}", messur.High) ?? "";
                        appliedAnalyteRangeLimit.MeasurableLowString = testItem.RefMLow;
                        appliedAnalyteRangeLimit.MeasurableHighString = testItem.RefMHigh;


                        testItem.DisplayName = testItem.Analyte.Name;
                        
                        // Additional Behavior :  Applied range should populate test item
                        testItem.AppliedAnalyteRangeLimit = Serializer.SerializeToString(appliedAnalyteRangeLimit);
                    }
                }
                // Items are added even when no Default limits were found, in which case they carry
                // only the drawn value and unit.
                record.TestItems.Add(testItem);
            }

            // Process the value of test item specific for Bio rule
            this._ReProcessValueByBiologicalRule(record);

            // Format the value  and reportedvalue
            _FormatQualityValue(record);
        }

        private void _ReProcessValueByBiologicalRule(TestRecordDO record)
        {
            // Runs after every item exists because it reads values across items; each analyte is
            // matched by exact name and the first match wins.
            TestItemDO rbcTI = record.TestItems.Where(c => c.Analyte.Name == "RBC").FirstOrDefault();
            TestItemDO hgbTI = record.TestItems.Where(c => c.Analyte.Name == "HGB").FirstOrDefault();
            TestItemDO htcTI = record.TestItems.Where(c => c.Analyte.Name == "HCT").FirstOrDefault();

            if (rbcTI != null && hgbTI != null && htcTI != null)
            {
                // new hgb = 3 * rbc +/-5% (allowed value fluctulation)
                // new htc = hgb * 3 +/-5%
                double hgb = (double)(rbcTI.QuantityValue * 3) * _DrawAllowedFluc();
                double htc = (hgb * 3) * _DrawAllowedFluc();

                hgbTI.QuantityValue = (decimal)hgb;
                htcTI.QuantityValue = (decimal)htc;
            }

            TestItemDO wbcTestItem = record.TestItems.Where(c => c.Analyte.Name == "WBC").FirstOrDefault();
            // Without a WBC item the method stops here, so the percentage, PLT and MCH/MCHC steps
            // are skipped as well.
            if (wbcTestItem == null)
                return;
            TestItemDO lymTestItem = record.TestItems.Where(c => c.Analyte.Name == "LYM #").FirstOrDefault();
            TestItemDO monTestItem = record.TestItems.Where(c => c.Analyte.Name == "MONO #").FirstOrDefault();
            TestItemDO neuTestItem = record.TestItems.Where(c => c.Analyte.Name == "NEU #").FirstOrDefault();
            TestItemDO eosTestItem = record.TestItems.Where(c => c.Analyte.Name == "EOS #").FirstOrDefault();
            TestItemDO basTestItem = record.TestItems.Where(c => c.Analyte.Name == "BASO #").FirstOrDefault();

            double wbc = 0;
            // All five absolute counts must be present; if any is missing, wbc stays 0 and the
            // drawn WBC value is kept.
            if (lymTestItem != null && monTestItem != null && neuTestItem != null && eosTestItem != null && basTestItem != null)
                wbc = (double)(lymTestItem.QuantityValue + neuTestItem.QuantityValue + monTestItem.QuantityValue + eosTestItem.QuantityValue + basTestItem.QuantityValue);

            if (wbc > 0)
            {
                wbcTestItem.QuantityValue = (decimal)wbc;
                // This string is replaced later by _FormatQualityValue, which formats every item
                // again.
                wbcTestItem.QualityValue = wbcTestItem.QuantityValue + "";
            }


            // Re calcuate percentage value for LYM%, MON%, NEU%, EOS% and BAS%
            TestItemDO lymPTestItem = record.TestItems.Where(c => c.Analyte.Name == "LYM %").FirstOrDefault();
            TestItemDO monPTestItem = record.TestItems.Where(c => c.Analyte.Name == "MONO %").FirstOrDefault();
            TestItemDO neuPTestItem = record.TestItems.Where(c => c.Analyte.Name == "NEU %").FirstOrDefault();
            TestItemDO eosPTestItem = record.TestItems.Where(c => c.Analyte.Name == "EOS %").FirstOrDefault();
            TestItemDO basPTestItem = record.TestItems.Where(c => c.Analyte.Name == "BASO %").FirstOrDefault();
            if (lymPTestItem != null && monPTestItem != null && eosPTestItem != null && neuPTestItem != null && basPTestItem != null
                && lymTestItem != null && monTestItem != null && neuTestItem != null && eosTestItem != null && basTestItem != null)
            {
                if (wbcTestItem.QuantityValue != 0 || (wbcTestItem.QuantityValue == null))
                {
                    // Example: LYM # 2 with WBC 8 gives LYM % 2 / 8 * 100 = 25.
                    lymPTestItem.QuantityValue = lymTestItem.QuantityValue / wbcTestItem.QuantityValue * 100;
                    neuPTestItem.QuantityValue = neuTestItem.QuantityValue / wbcTestItem.QuantityValue * 100;
                    eosPTestItem.QuantityValue = eosTestItem.QuantityValue / wbcTestItem.QuantityValue * 100;
                    monPTestItem.QuantityValue = monTestItem.QuantityValue / wbcTestItem.QuantityValue * 100;
                    basPTestItem.QuantityValue = basTestItem.QuantityValue / wbcTestItem.QuantityValue * 100;
                }
            }

            TestItemDO pltTestItem = record.TestItems.Where(c => c.Analyte.Name == "PLT").FirstOrDefault();
            if (pltTestItem != null)
            {
                // The int cast drops the fraction, e.g. 250.7 becomes 250; .Value throws if PLT
                // has no quantity.
                pltTestItem.QuantityValue = (int)pltTestItem.QuantityValue.Value;
                pltTestItem.QualityValue = pltTestItem.QuantityValue + "";
            }

            // MCH/MCHC
            TestItemDO mchTestItem = record.TestItems.Where(c => c.Analyte.Name == "MCH").FirstOrDefault();
            TestItemDO mchcTestItem = record.TestItems.Where(c => c.Analyte.Name == "MCHC").FirstOrDefault();
            if (mchTestItem != null && mchcTestItem != null)
            {
                mchcTestItem.QuantityValue = mchTestItem.QuantityValue;
            }
        }

        private static double _DrawAllowedFluc()
        {
            double rt = 1.0;

            // The bounds are truncated to integers and Random.Next excludes the upper one, so
            // draws are whole percents from about 95 up to just below about 105, giving a factor
            // of roughly 0.95 to 1.04 in steps of 0.01.
            int randN = _Random.Next((int)(100*(1.0-_FluctuationLevel)), (int)(100*(1.0+_FluctuationLevel)));
            rt = randN / 100.0;

            return rt;
        }

        /// <summary>
        /// Changing this widens or narrows both the HGB and HCT fluctuation, since both use
        /// _DrawAllowedFluc.
        /// </summary>
        private static double _FluctuationLevel = 0.05;

        private static void _FormatQualityValue(TestRecordDO record)
        {
            // Must run after _ReProcessValueByBiologicalRule so the strings match the adjusted
            // quantities; PLT is written with no decimals, e.g. 250 gives "250", all others with
            // two, e.g. 13.77 or 25 gives "25.00".
            foreach (TestItemDO testItem in record.TestItems)
            {
                testItem.QualityValue = string.Format("{0:0.00}", testItem.QuantityValue);
                if (testItem.Analyte.Name.Equals("PLT"))
                {
                    testItem.QualityValue = string.Format("{0:0}", testItem.QuantityValue);
                }
                else
                {
                    testItem.QualityValue = string.Format("{0:0.00}", testItem.QuantityValue);
                }
                testItem.ReportedQualityValue = testItem.QualityValue;
            }
        }

        private void Start()
        {
            if (_Started)
            {
                return;
            }

            // Loads every analyte and filters in memory by type, so the list holds only analytes
            // whose type string equals GetAnalyteType exactly, with case counting.
            List<AnalyteDO> analyteList = _DataAccessor.Load<AnalyteDO>(new AnalyteDO());
            foreach (AnalyteDO analyte in analyteList)
            {
                AnalyteDO analyteDO = analyte as AnalyteDO;

                string analyteType = this.GetAnalyteType();
                string type = analyteDO.type;
                // Calling Equals on the constant side means an analyte with a null type is simply
                // skipped.
                if (analyteType.Equals(type))
                {
                    _Analytes.Add(analyteDO);
                }
            }

            // Set only after the loop finishes, so if loading throws, the next FillItems call
            // tries to load again.
            _Started = true;
        }

        /// <summary>
        /// This value decides which analytes Start keeps in _Analytes.
        /// </summary>
        public override string GetAnalyteType()
        {
            return "CBC";
        }
    }
}
