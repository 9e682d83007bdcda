/*
 * Declares add, delete and update of one range limit inside a range set for a named device model;
 * the set is passed by ref, so an implementation may replace the caller's reference.
 */
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public interface IAnalyteRangeSetBO
    {
        void AddRange( string deviceModelName, ref AnalyteRangeDO rangeSet, AnalyteRangeLimitDO range );
        void DeleteRange( string deviceModelName, ref AnalyteRangeDO rangeSet, AnalyteRangeLimitDO range );
        bool UpdateRange( string deviceModelName, ref AnalyteRangeDO rangeSet, AnalyteRangeLimitDO range );
    }
}
