/*
 * Answers the GetPrevStep command of the setup wizard. It finds the current step's node in the
 * navigation tree, moves up to that node's parent, and returns the parent's children as option
 * DTOs grouped by type and UI type. Each option's default value is replaced from the system
 * configuration where the configuration has an item with the option's name.
 */
using System.Collections.Generic;
using ABD = Cytebex.POC.DM.Framework;
using ABA = Cytebex.POC.DM.AppCacheMgmt;
using ABT = Cytebex.POC.DM.TemplateService;
using ABDE = Cytebex.POC.DM.ExceptionManagement;
using ABU = Cytebex.POC.DM.Utilities;
using ABDF = Cytebex.POC.Framework;
using ABCM = Cytebex.POC.Common.InformationSysMgr;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    internal class InfoSysSetupGetPrevStepWizardHandler : ABD.BaseHandler, IInfoSysCommand
    {
        public string CmdName
        {
            get { return "GetPrevStep"; }
        }

        public override ABD.ResponseDO Process(ABD.RequestDO request)
        {
            var message = base.CreateResponseDO(request);

            var exceptionStatus = new ABDF.ExceptionStatusDO();
            ABDE.DMExceptionMgr.Process((() =>
                {
                    message.RequestGuid = request.RequestGuid;
                    message.RequestType = request.RequestType;
                    message.Command = request.Command;

                    // The parameters are positional: index 0 is the current node and index 1 its
                    // parent. Fewer than two parameters throws inside the wrapper.
                    var node = request.Parameters[0].Value;
                    var parentNode = request.Parameters[1].Value;

                    message.Data = GetPrevStep(node,InfoSysConfigUISearchByType.Value, parentNode);

                }), exceptionStatus);

            if (!exceptionStatus.Success)
            {
                message.Error = true;
                message.Data = ABT.LabelMgr.GetParameterizedLabel(ABT.MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return message;
        }

        /// <summary>
        /// The option Name doubles as the system configuration key. When no item exists,
        /// DefaultValue keeps whatever the DTO conversion gave it.
        /// </summary>
        private void FindAndReplaceWithDefaultValuesFromSysConfiguration(ConnSettingOptionDTO connSetting)
        {
            ABA.AppCacheMgr cacheMgr = ABA.AppCacheMgr.GetInstance();
            var value = cacheMgr.GetSysConfigItemValue(connSetting.Name);
            if (value != null)
            {
                connSetting.DefaultValue = value.ToString();
            }
        }

        /// <summary>
        /// Returns the current node's siblings, including the node itself, so the wizard can show
        /// the step one level up.
        /// </summary>
        private InfoSysConfigUINavCursorDTO GetPrevStep(string node, InfoSysConfigUISearchByType searchByType, string parentNode = null)
        {
            InfoSysConfigUINavCursorDTO result = new InfoSysConfigUINavCursorDTO();
            Dictionary<string, List<ConnSettingOptionDTO>> childrenDtos = new Dictionary<string, List<ConnSettingOptionDTO>>();
            List<ConnSettingOptionDTO> connSettingList = null;
            string key;
            string typeName;
            string uiType;
            ConnSettingOptionDTO connSettingOptionDTO;
            var currentNode = InfoSysConfigUINavigation.FindNode(InfoSysConfigUINavigation.Instance.Tree, node,
                                                                 searchByType,
                                                                 parentNode);
            // FindNode must find a node that has a parent. A root node has a null Parent, as
            // HasParentMatch treats it, and reading Children from that null throws.
            var parentNd = currentNode.Parent;                
            foreach (var connSettingOption in parentNd.Children)
            {
                typeName = connSettingOption.Value.ConnSettingType.Name;
                uiType = connSettingOption.Value.UIType;
                // The grouping key joins type name and UI type. For example, two options of type
                // "Port" with UI type "Select" both go into the "Port:Select" list, in tree order.
                key = string.Format("{0}:{1}", typeName, uiType);
                connSettingOptionDTO = InfoSysConfigUtility.ConvertConnSettingOptionDOtoDTO(connSettingOption.Value);
                FindAndReplaceWithDefaultValuesFromSysConfiguration(connSettingOptionDTO);
                if (childrenDtos.ContainsKey(key))
                {
                    connSettingList = childrenDtos[key];
                    connSettingList.Add(connSettingOptionDTO);
                }
                else
                {
                    connSettingList = new List<ConnSettingOptionDTO>();
                    connSettingList.Add(connSettingOptionDTO);
                    childrenDtos.Add(key, connSettingList);
                }
            }
            // CurrentRoot echoes the parentNode request parameter rather than a value read from
            // the tree.
            result.CurrentRoot = parentNode;
            result.Children = childrenDtos;
            return result;                
        }
    }
}
