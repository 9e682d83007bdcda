/*
 * Saves operation logs and reads them back by device, through the shared DataAccessor instance.
 * Before saving, Add swaps the log's device and operator for entities loaded by device ID and
 * operator code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;

namespace Cytebex.POC.DM.OperationLogManagement
{
    public class OperationLogMgr : IOperationLogMgr
    {
        public void Add(Cytebex.POC.Framework.OperationLogDO operationLog)
        {
            DataAccessor da;
                da = DataAccessor.GetInstance();
                // Device must be non-null on input; if no stored device has that ID, the reference
                // becomes null.
                operationLog.Device = da.LoadQuery<Cytebex.POC.Framework.DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == operationLog.Device.ID).FirstOrDefault();

                // Operator is optional; a null operator is left as it is.
                if (operationLog.Operator != null)
                {
                    operationLog.Operator = da.LoadQuery<Cytebex.POC.Framework.OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.Code.Equals(operationLog.Operator.Code)).FirstOrDefault();
                }


                operationLog.SetState(Cytebex.POC.Framework.DOState.New, true);

                da.SaveChanges(operationLog);
        }

        public List<Cytebex.POC.Framework.OperationLogDO> LoadByDevice(int deviceID)
        {
            List<Cytebex.POC.Framework.OperationLogDO> operationLogs;
            // OverwriteChanges makes loaded rows replace cached entity values; no matching logs
            // gives an empty list.
            operationLogs = DataAccessor.GetInstance().LoadQuery<Cytebex.POC.Framework.OperationLogDO>(MergeOption.OverwriteChanges).Where(c => c.Device.ID == deviceID).ToList();
            return operationLogs;
        }
    }
}
