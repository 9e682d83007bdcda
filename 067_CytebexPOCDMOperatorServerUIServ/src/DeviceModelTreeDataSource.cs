/*
 * Builds the device model tree shown under the "Group Certification" title. GetData copies the
 * request's type, guid and command into a new response whose Data is that tree. Each device model
 * becomes one flat, unchecked TreeNode added straight to the table's node list, with no children.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class DeviceModelTreeDataSource : IOperatorDataSource
    {
        #region Title and ClassName
        protected static string _Title = "Group Certification";
        protected static string _className = "groupCertification";
        #endregion
        #region IOperatorDataSource Members

        public ResponseDO GetData(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command,
                Data = GetDeviceModelTreeData(request),
            };
            return response;
        }

        public ResponseDO SetData(RequestDO request)
        {
            // Writes are not handled: SetData always returns null.
            return null;
        }

        #endregion

        public object GetDeviceModelTreeData(RequestDO request)
        {
            OperatorMgr opMgr = new OperatorMgr();
            // LoadAllDeviceModel is given null rather than a DataAccessor here, and models named
            // i-STATDL are excluded, as on the creation screen.
            List<Cytebex.POC.Framework.DeviceModelDO> deviceModels = opMgr.LoadAllDeviceModel(null).Where(c => c.Name != "i-STATDL").ToList();

            TreeTable table = new TreeTable()
            {
                title = _Title,
                cssClassName = _className
            };
            int i = 1;
            foreach (Cytebex.POC.Framework.DeviceModelDO deviceModel in deviceModels)
            {
                TreeNode deviceNode = new TreeNode();
                deviceNode.names = new string[] { deviceModel.Description }; ;
                deviceNode.value = deviceModel.Name;
                deviceNode.id = deviceModel.ID + string.Empty;
                // Control IDs count from 1 in load order, so the first three models get P1, P2 and
                // P3.
                deviceNode.controlID = "P" + i;
                deviceNode.isChecked = "false";
                i++;
                table.nodeList.Add(deviceNode);
            }
            return table;
        }
    }
}
