/*
 * Declares add, delete and update of one unit inside a unit type for a device model; the unit type
 * is passed by ref, so an implementation may replace the caller's reference.
 */
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
   public interface IAnalyteUnitSetBO
    {
        void AddAnalyteUnit( string deviceModel, ref UnitTypeDO analyteUnitSet, UnitDO analyteUnit );
        void DeleteAnalyteUnit( string deviceModel, ref UnitTypeDO analyteUnitSet, UnitDO analyteUnit );
        bool UpdateAnalyteUnit( string deviceModel, ref UnitTypeDO analyteUnitSet, UnitDO analyteUnit );
    }
}
