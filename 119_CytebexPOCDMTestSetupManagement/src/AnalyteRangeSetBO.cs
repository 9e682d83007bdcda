using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestSetupManagement
{
    internal class AnalyteRangeSetBO : IAnalyteRangeSetBO
    {

        public void AddRange(string deviceModelName, ref AnalyteRangeDO rangeSet, AnalyteRangeLimitDO range)
        {
            // Range limits are unique per analyte and RangeType within a set; a second limit of the
            // same analyte and type is silently ignored.
            AnalyteRangeLimitDO dup = rangeSet.AnalyteRangeLimits.Where(c => c.RangeType == range.RangeType && c.Analyte?.Name == range.Analyte?.Name).FirstOrDefault();
            if (dup == null)
            {
                // A copy is added; it refers to the caller's Analyte and Unit, which the manager has
                // made the stored rows of those names.
                AnalyteRangeLimitDO newRange = _CopyRangeLimitDO(range);
                rangeSet.AnalyteRangeLimits.Add(newRange);
            }
        }

        public void DeleteRange(string deviceModelName, ref AnalyteRangeDO rangeSet, AnalyteRangeLimitDO range)
        {
            // Deletion matches on the analyte name and the RangeType, as UpdateRange does.
            AnalyteRangeLimitDO oldRange = rangeSet.AnalyteRangeLimits.Where(c => c.RangeType == range.RangeType && c.Analyte?.Name == range.Analyte?.Name).FirstOrDefault();
            if (oldRange != null)
            {
                rangeSet.AnalyteRangeLimits.Remove(oldRange);
            }
        }

        /// <summary>
        /// Returns false when no limit has both the same analyte name and the same RangeType; only
        /// Low and High change.
        /// </summary>
        public bool UpdateRange(string deviceModelName, ref AnalyteRangeDO rangeSet, AnalyteRangeLimitDO range)
        {
            bool ret = false;

            // Stored limits and the incoming one must both have a non-null Analyte, or the name
            // comparison throws.
            AnalyteRangeLimitDO updatingRange = rangeSet.AnalyteRangeLimits.Where(c => c.Analyte.Name == range.Analyte.Name && c.RangeType == range.RangeType).FirstOrDefault();
            if (updatingRange != null)
            {
                updatingRange.Low = range.Low;
                updatingRange.High = range.High;
                ret = true;
            }
            return ret;
        }

        #region private 

        private AnalyteRangeLimitDO _CopyRangeLimitDO(AnalyteRangeLimitDO limitDO)
        {
            AnalyteRangeLimitDO rangeDO = new AnalyteRangeLimitDO();
            rangeDO.RangeType = limitDO.RangeType;
            rangeDO.Low = limitDO.Low;
            rangeDO.High = limitDO.High;
            if (limitDO.Analyte != null)
            {
                rangeDO.Analyte = limitDO.Analyte;
            }
            if (limitDO.Unit != null)
            {
                rangeDO.Unit = limitDO.Unit;
            }
            return rangeDO;
        }

        #endregion
    }
}
