/*
 * Builds the evaluation-setting grid as a flat list that encodes a two-level tree. Each device
 * model gets one level-0 row, followed directly by level-1 rows for the cartridge types of that
 * model. The loader runs inside DMExceptionMgr.Process; on failure response.Data holds a formatted
 * error message instead of the list. Cartridge rows carry prebuilt HTML for the hold-time field
 * and for an edit link.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class LoadAllEvaluationSettingHandler : BaseHandler
    {
        #region Public Methods
        /// <summary>
        /// Process
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();
            //execute
            DMExceptionMgr.Process(() =>
            {
                _LoadAllEvaluationSetting(request, response);
            }, exceptionStatus);
            //Gerneral exception handling
            if (exceptionStatus.Success)
            {
                response.Error = false;

            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new String[] { exceptionStatus.Message });
            }
            return response;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// LoadAllEvaluationSetting
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        private void _LoadAllEvaluationSetting(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            SystemConfigMgr ciConfig = new SystemConfigMgr();
            int count = 0;
            List<EvaluationSettingDTO> lst = new List<EvaluationSettingDTO>();

            List<DeviceModelDO> dmlst = ciConfig.LoadAllDeviceModel();
            // Rows are appended model by model, so each parent row directly precedes its own
            // children and the order of dmlst becomes the order of the groups.
            for (count = 0; count < dmlst.Count; count++)
             {
                //创建一个DeviceModel节点
                EvaluationSettingDTO deviceModelNode = new EvaluationSettingDTO();
                deviceModelNode.DeviceModel = dmlst[count].Name;
                // A single space, not an empty string, fills the cells that a model row does not
                // use.
                deviceModelNode.CartridgeType = " ";
                deviceModelNode.RepeatHoldTime = " ";
                deviceModelNode.Action = " ";

                deviceModelNode.id = dmlst[count].ID.ToString();
                deviceModelNode.level = 0;
                // Model rows are roots: they have a null parent, are never leaves and are shown
                // expanded.
                deviceModelNode.parent = null;
                deviceModelNode.isLeaf = false;
                deviceModelNode.expanded = true;

                lst.Add(deviceModelNode);

                //创建DeviceModel节点下的CartridgeType节点
                List<CartridgeTypeDO> ctlst = ciConfig.LoadCartridgesByDeviceModel(dmlst[count].Name);
                // Cartridge types are looked up by model Name, not ID; a model with none still
                // gets its level-0 row but no children.
                foreach (CartridgeTypeDO ctDO in ctlst)
                {
                    EvaluationSettingDTO ctnode = new EvaluationSettingDTO();
                    ctnode.ObjectName = "CartridgeTypeDO";
                    ctnode.ColName = "RepeatHoldMint";
                    ctnode.RowID = string.Empty;

                    ctnode.DeviceModel = " ";
                    ctnode.CartridgeType = ctDO.Name;
                    // The minutes value sits in a disabled input whose id is Input plus the
                    // cartridge ID, so it cannot be typed into directly; the edit link below uses
                    // the same ID in its Cell and Edit ids.
                    ctnode.RepeatHoldTime = @"<input id=""Input" + ctDO.ID + @""" value=""" + ctDO.RepeatHoldMint + @""" disabled />&nbsp;Minutes";
                    ctnode.Action = @"<div id=""Cell" + ctDO.ID + @"""><a href=""#Cell" + ctDO.ID + @""" class=""editbutton marginleft10per"" id=""Edit" + ctDO.ID + @""" ><img title=""Edit "" " + @"  src=""images/dmicons/edit-pencil.png"" /></a></div>";


                    // Child ids join the model ID and the cartridge ID with an underscore: model 7
                    // and cartridge 42 give id 7_42 with parent 7, so the same cartridge under two
                    // models still gets distinct ids.
                    ctnode.id = dmlst[count].ID.ToString() + "_" + ctDO.ID;
                    ctnode.level = 1;
                    ctnode.parent = dmlst[count].ID.ToString();
                    ctnode.isLeaf = true;
                    ctnode.expanded = false;
                    lst.Add(ctnode);
                }
            }
            response.Data = lst;
        }
        #endregion
    }
}
