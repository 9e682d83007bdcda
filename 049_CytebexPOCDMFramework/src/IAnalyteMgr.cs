/*
 * Declares analyte operations: add, update and delete, loading by id, by name or in full, and
 * finders that return the analytes tied to a method, a device model, a cartridge type or a panel.
 * A further finder returns the analyte groups of a device model.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public interface IAnalyteMgr
    {
        [OperationContract]
        void Add( AnalyteDO analyte );
        [OperationContract]
        void Delete( int analyteID );
        [OperationContract]
        void Update( AnalyteDO analyte );
        [OperationContract]
        AnalyteDO LoadByID( int analyteID );
        [OperationContract]
        AnalyteDO LoadByName( string analyteName );
        [OperationContract]
        List<AnalyteDO> LoadAll();

        [OperationContract]
        List<AnalyteDO> FindAnalytesByMethod( MethodDO method );

        [OperationContract]
        List<AnalyteDO> FindAnalytesByDeviceModel( string deviceModel );

        [OperationContract]
        List<AnalyteGroupDO> FindAnalyteGroupsByDeviceModel( string deviceModel );

        [OperationContract]
        List<AnalyteDO> FindAnalyteByCartridgeType ( CartridgeTypeDO cartridgeType );

        [OperationContract]
        AnalyteDO FindAnalyteByName(string analyteName);

        [OperationContract]
        List<AnalyteDO> FindAnalytesByPanel(PanelDO panel);

        /// <summary>
        /// valueType defaults to "N"; as a C# optional parameter, that default is compiled into
        /// each caller that omits the argument.
        /// </summary>
        [OperationContract]
        void AddAnalyte(string analyteName, string groupName,string valueType="N");
    }
}
