/*
 * Backfills stored test items with reference ranges taken from their analyte's limits. The public
 * entry point loads every test item, passes each one to the private helper, marks it for update
 * and saves the whole batch in one SaveChanges call. The helper reads the analyte's "Default"
 * range limits and copies the normal, critical and measurable bounds into the item's reference
 * fields as two-decimal strings. It also stores the same bounds, serialized as one applied-limit
 * string, on the item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.Framework;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class AppliedAnalyteRangeLimitGen
    {
        /// <summary>
        /// Every loaded item is added to the save list and marked Update, including items whose
        /// analyte has no Default limits and which the helper therefore left unchanged.
        /// </summary>
        public static void ProcessAppliedAnalyteRangeLimit4TestItem()
        {
            DataAccessor accessor = new DataAccessor();
            List<BaseDO> itemList = new List<BaseDO>();
            // OverwriteChanges makes the loaded entities take the values in the store, replacing
            // any pending in-memory edits on copies already tracked.
            IQueryable<TestItemDO> itemQuery = accessor.LoadQuery<TestItemDO>(MergeOption.OverwriteChanges);
            foreach (TestItemDO newItem in itemQuery)
            {
                SetAnalyteRangeLimit2TestItem(newItem);
                // add item to upate list
                itemList.Add(newItem);
                // mark it is to update
                newItem.SetState(DOState.Update, true);
            }
            // Persist
           accessor.SaveChanges(itemList);
        }

        // if testitem.analyte.analyterangelimit.
        private static void SetAnalyteRangeLimit2TestItem(TestItemDO newItem)
        {
            // Only limits whose range is named Default count. An item whose analyte has none keeps
            // its existing reference fields and applied-limit string.
            var rangeLimits = newItem.Analyte.AnalyteRangeLimits.Where(c => c.AnalyteRange.Name == "Default");
            AppliedAnalyteRangeLimit appliedRangeLimit = new AppliedAnalyteRangeLimit();

            // If there is no analyte range limit set, will leave the applied limit empty.
            if ((rangeLimits != null) && (rangeLimits.Count() > 0))
            {
                // Retrieve data for applied.
                var normalRange = rangeLimits.Where(c => c.RangeType == "Normal").FirstOrDefault();
                // FirstOrDefault takes the first limit of each type, so extra limits of the same
                // type are ignored. A missing type leaves its fields untouched.
                var criticalRang = rangeLimits.Where(c => c.RangeType == "Critical").FirstOrDefault();
                var measurableRange = rangeLimits.Where(c => c.RangeType == "Measurable").FirstOrDefault();

                // Get normal range value and set it to result
                if (normalRange != null)
                {
                    //fix for  04401: AUT03178: INT - New Unread Test? - False test status is being displayed in the Recently Resulted section.
                    if (TestConstants.AnalyteList.Contains(newItem.Analyte.Name))
                    {
                        appliedRangeLimit.LowString = string.Format("{0:0.##}", normalRange.Low) ?? "";
                        appliedRangeLimit.HighString = string.Format("{0:0.##}", normalRange.High) ?? "";
                    }
                    // The 0.00 format always writes two decimals using the current culture's
                    // separator: a Low of 3.5 gives "3.50" and a Low of 12 gives "12.00".
                    newItem.RefLow = string.Format("{0:0.00}", normalRange.Low) ?? "";
                    appliedRangeLimit.LowString = newItem.RefLow;
                    newItem.RefHigh = string.Format("{0:0.00}", normalRange.High) ?? "";
                    appliedRangeLimit.HighString = newItem.RefHigh;
                }

                // Get critical range value and set it to result
                if (criticalRang != null)
                {
                    if (TestConstants.AnalyteList.Contains(newItem.Analyte.Name))
                    {
                        appliedRangeLimit.CriticalLowString = string.Format("{0:0.##}", criticalRang.Low) ?? "";
                        appliedRangeLimit.CriticalHighString = string.Format("{0:0.##}", criticalRang.High) ?? "";
                    }
                    newItem.RefCLow = string.Format("{0:0.00}", criticalRang.Low) ?? "";
                    newItem.RefCHigh = string.Format("{0:0.00}", criticalRang.High) ?? "";
                    appliedRangeLimit.CriticalLowString = newItem.RefCLow;
                    appliedRangeLimit.CriticalHighString = newItem.RefCHigh;
                }

                // Get measurable range value and set it to result
                if (measurableRange != null)
                {
                    if (TestConstants.AnalyteList.Contains(newItem.Analyte.Name))
                    {
                        appliedRangeLimit.MeasurableLowString = string.Format("{0:0.##}", measurableRange.Low) ?? "";
                        appliedRangeLimit.MeasurableHighString = string.Format("{0:0.##}", measurableRange.High) ?? "";
                    }
                    newItem.RefMLow = string.Format("{0:0.00}", measurableRange.Low) ?? "";
                    newItem.RefMHigh = string.Format("{0:0.00}", measurableRange.High) ?? "";
                    appliedRangeLimit.MeasurableLowString = newItem.RefMLow;
                    appliedRangeLimit.MeasurableHighString = newItem.RefMHigh;
                }

                // Serialization runs only when at least one Default limit exists, after all three
                // blocks, so the string holds whichever bounds were found.
                newItem.AppliedAnalyteRangeLimit = Serializer.SerializeToString(appliedRangeLimit);
            }
        }
    }
}
