using System;
using System.Collections.Generic;
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.LocationServerUIService
{
    /// <summary>
    /// Provides the data source for the tree control used in the Global POC Location management.
    /// </summary>
    public class JSTreeDataSource
    {
        /// <summary>
        /// Builds the tree of the given location types. The types in NotSelectableLocationTypeList will be NOT selectable by an user. 
        /// IE the check box will not appear next to these types.
        /// </summary>
        public static LocationMainDTO ConstructData4LocationWidget(LocationDO organizationDO, List<string> DisplayLocationTypeList, List<string> NotSelectableLocationTypeList)
        {
            LocationNodeDTO organization = Cytebex.POC.DM.LocationManagement.Converter.LocationDOtoDTOWithCondition(organizationDO, DisplayLocationTypeList, NotSelectableLocationTypeList);

            LocationMainDTO ret = new LocationMainDTO()
            {
                TreeNode = _GetNodesJson(organization)
            };
            return ret;
        }

        private static JsTreeNode _GetNodesJson(LocationNodeDTO organization)
        {
            ILocationMgr _locationMgr = CommonObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;
            JsTreeNode nodeRet = new JsTreeNode();
            nodeRet.attr = new Attributes();
            nodeRet.data = new Data();
           

                nodeRet.data.title = CommonLabelConstants.OutputLocationDisplay(organization.Name);
                nodeRet.attr.id = organization.ID;
                nodeRet.attr.SequenceNum = organization.SequenceNum;
                nodeRet.attr.originalName = organization.Name;                
                nodeRet.key = organization.SequenceNum;
                if (organization.LocationParent != null)
                {
                    nodeRet.parent = organization.LocationParent.SequenceNum;
                }
                nodeRet.attr.rel = organization.selectable;


                if (organization.LocationChildren != null && organization.LocationChildren.Count > 0)
                {
                    nodeRet.children = new List<JsTreeNode>();
                    foreach (LocationNodeDTO child in organization.LocationChildren)
                    {
                        JsTreeNode nodeChild = _GetNodesJson(child);
                        nodeRet.children.Add(nodeChild);
                    }
                }

            return nodeRet;
        }
    }
}
