/*
 * Declares cartridge type operations: add, update, delete, load one and list all under a method,
 * and find one by cartridge name through two separate lookups. It also tests whether a cartridge
 * type contains an analyte and updates a cartridge type together with its analyte list.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public interface ICartridgeTypeMgr
    {
        [OperationContract]
        void Add( string method, CartridgeTypeDO cartridgeType );
        [OperationContract]
        void Delete( string method, int cartridgeID );
        [OperationContract]
        void Update( string method, CartridgeTypeDO cartridgeType );
        [OperationContract]
        CartridgeTypeDO LoadByName( string method, int cartridgeID );
        [OperationContract]
        List<CartridgeTypeDO> LoadAll( string method );
        [OperationContract]
        CartridgeTypeDO FindCartridgeTypeByName( string cartridgeName );
        [OperationContract]
        CartridgeTypeDO FindCartridgeTypeByName2( string cartridgeName );
        [OperationContract]
        bool CartridgeContainsAnalyte( CartridgeTypeDO cartrigeType, AnalyteDO analyte );
        [OperationContract]
        void UpdateCartridgeType( CartridgeTypeDO cartridgeType, List<AnalyteDO> analytes );
    }
}
