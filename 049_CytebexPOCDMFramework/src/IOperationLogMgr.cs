using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Operation Log Module: As a management tool to record user operation data on devices.
    /// When user operates device, the record will be added  to Operation Log.
    /// </summary>
    public interface IOperationLogMgr
    {
        /// <summary>
        /// Called for each user operation on a device.
        /// </summary>
        void Add(OperationLogDO operationLog);
        /// <summary>
        /// The device ID is an int here, consistent with IDeviceMgr.GetOperationLogsByDeviceID.
        /// </summary>
        List<OperationLogDO> LoadByDevice(int deviceID);
    }
}
