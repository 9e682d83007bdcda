namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using Cytebex.POC.DM.AppCacheMgmt;
    using Cytebex.POC.DM.ExceptionManagement;
    using Cytebex.POC.DM.Framework;
    using Cytebex.POC.DM.TemplateService;
    using Cytebex.POC.DM.Utilities;
    using Cytebex.POC.Framework;

    // Class InfoSysSetupGetNextStepWizardHandler. 
    // Handle GetNextStep command for Information sys, to get the next assistance step provided by wizard.
    //  Usage: Called by client request, used to get the next assistance step provided by wizard.
    // Params - 
    //          1st required, node, it is string, that represents the child node under the root.
    //          2nd required, parentNode, parent node under the root; the node is searched by value.
    // It is implementing the abstract class BaseHandler and Interface IInfoSysCommand.
    internal class InfoSysSetupGetNextStepWizardHandler : BaseHandler, IInfoSysCommand
    {
        /// <summary>
        /// Gets command name.
        /// </summary>
        public string CmdName
        {
            get
            {
                return "GetNextStep";
            }
        }

        /// <summary>
        /// Main processing
        /// Get the next assistance step provided by wizard.
        /// </summary>
        /// <param name="request">RequestDO</param>
        /// <returns>ResponseDO</returns>
        public override ResponseDO Process(RequestDO request)
        {
            var responseDO = CreateResponseDO(request);
            var e = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                responseDO.RequestGuid = request.RequestGuid;
                responseDO.RequestType = request.RequestType;
                responseDO.Command = request.Command;

                // Parameters are positional. The first is the node and the second is the parent
                // node, and fewer than two throws inside the wrapper.
                var node = request.Parameters[0].Value;
                var parentNode = request.Parameters[1].Value;

                // The search is always by value, disambiguated by the parent node.
                responseDO.Data = this.GetNextStep(node, InfoSysConfigUISearchByType.Value, parentNode);
            }, e);

            if (!e.Success)
            {
                responseDO.Error = true;
                responseDO.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, e.Message);
                return responseDO;
            }

            return responseDO;
        }

        // Helper method, finds connection setting option's default value from system configurations.
        // If found, it overwrites the default value; if not found, keeps the default value.
        private void FindAndReplaceWithDefaultValuesFromSysConfiguration(ConnSettingOptionDTO connSetting)
        {
            AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();

            var configValue = appCacheMgr.GetSysConfigItemValue(connSetting.Name);
            if (configValue != null)
            {
                connSetting.DefaultValue = configValue.ToString();
            }
        }

        // Helper method, process requests from client for assistance
        private InfoSysConfigUINavCursorDTO GetNextStep(string node, InfoSysConfigUISearchByType searchByType, string parentNode = null)
        {
            // Builds one wizard step: the children of the found node, grouped under
            // "settingType:uiType" keys.
            InfoSysConfigUINavCursorDTO result = new InfoSysConfigUINavCursorDTO();

            Dictionary<string, List<ConnSettingOptionDTO>> resultCollection = new Dictionary<string, List<ConnSettingOptionDTO>>();
            List<ConnSettingOptionDTO> list = null;

            InfoSysConfigUINavigation navEntity = InfoSysConfigUINavigation.Instance;
            TreeNode<ConSettingOptionDO> treeNode = InfoSysConfigUINavigation.FindNode(navEntity.Tree, node, searchByType, parentNode);
            // If FindNode finds nothing, dereferencing treeNode throws, and Process reports it as
            // a failure.
            foreach (var child in treeNode.Children)
            {
                string connSettingTypeName = child.Value.ConnSettingType.Name;
                string uiType = child.Value.UIType;

                // Children sharing both setting type and UI type land in the same list, and tree
                // order is kept within each list. For example, two "Serial:dropdown" children
                // produce one key with two entries.
                string key = string.Format("{0}:{1}", connSettingTypeName, uiType);
                ConnSettingOptionDTO connSetting = InfoSysConfigUtility.ConvertConnSettingOptionDOtoDTO(child.Value);
                // Defaults are taken from the DTO copy after conversion, so the cached tree node
                // is not written.
                FindAndReplaceWithDefaultValuesFromSysConfiguration(connSetting);
                if (resultCollection.ContainsKey(key))
                {
                    list = resultCollection[key];
                    list.Add(connSetting);
                }
                else
                {
                    list = new List<ConnSettingOptionDTO>();
                    list.Add(connSetting);
                    resultCollection.Add(key, list);
                }
            }

            // CurrentRoot echoes the requested node so the client knows where it is in the wizard.
            result.CurrentRoot = node;
            result.Children = resultCollection;
            return result;
        }
    }
}
