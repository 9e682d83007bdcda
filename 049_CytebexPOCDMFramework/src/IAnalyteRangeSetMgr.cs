/*
 * Service contract for analyte range sets. It adds, updates, deletes and lists sets under a method
 * name, and loads one set by id or by device model and name. It also reads the range limits a set
 * holds for an analyte, either all of them or the one for a given range type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    [ServiceContract]
    public interface IAnalyteRangeSetMgr
    {
        [OperationContract]
        void Add( string methodName, AnalyteRangeDO analyteRangeSet );
        [OperationContract]
        void Delete( string methodName, int analyteRangeSetID );
        [OperationContract]
        void Update( string methodName, AnalyteRangeDO analyteRangeSet );
        [OperationContract]
        AnalyteRangeDO LoadByName( string deviceModel, string analyteRangeName );

        [OperationContract]
        AnalyteRangeDO LoadByID( int analyteRangeID );

        [OperationContract]
        List<AnalyteRangeDO> LoadAll( string methodName );

        [OperationContract]
        List<AnalyteRangeLimitDO> LoadAnalyteRangeLimits( AnalyteRangeDO rangeSet, AnalyteDO analyte );

        [OperationContract]
        AnalyteRangeLimitDO FindAnalyteRangeLimit( AnalyteRangeDO rangeSet, AnalyteDO analyte, string rangeType );
    }
}
