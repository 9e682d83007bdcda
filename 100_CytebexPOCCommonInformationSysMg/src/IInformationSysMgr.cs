/*
 * Declares the contract for saving key/value data, tracking connection status per info-system
 * type, reading connectivity records and device models, and logging.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.InformationSysMgr
{
    public interface IInformationSysMgr
    {
        void Save(Dictionary<string, string> dictValues);

        void SetConnectionStatus(string InfoSysType, Cytebex.POC.Framework.ConnectionStatus status);

        InfoSysStatusObject GetStatus(string ID, string type);
        /// <summary>
        /// Nullable, so an implementation can report a status that is neither true nor false.
        /// </summary>
        bool? GetConnectionStatus(string InfoSysType);

        bool? GetiSTATDEConnectionStatus();
        void SetiSTATDEConnectionStatus(bool isConnected);

        List<ConnectivityDO> RetrieveAllConnectivityRecords();

        void LogInfo(string text);

        List<DeviceModelDO> DeviceModels { get; }
    }
}
