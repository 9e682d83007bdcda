/*
 * Service contract for unit types: add, update, delete and list them under a method name, add one
 * from a set name alone, and load one by id or by name.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    [ServiceContract]
    public interface IAnalyteUnitSetMgr
    {
        [OperationContract]
        void Add( string methodName, UnitTypeDO analyteUnitSet );
        /// <summary>
        /// Operations in one service contract need unique names, so this Add overload is exposed as
        /// AddByUnitSetName.
        /// </summary>
        [OperationContract( Name = "AddByUnitSetName" )]
        void Add( string unitSetName );
        [OperationContract]
        void Delete( string methodName, int analyteUnitSetID );
        [OperationContract]
        void Update( string methodName, UnitTypeDO analyteUnitSet );
        [OperationContract]
        UnitTypeDO LoadByID( int analyteUnitSetID );
        [OperationContract]
        UnitTypeDO LoadByName( string unitTypeName );
        [OperationContract]
        List<UnitTypeDO> LoadAll( string methodName );
    }
}
