/*
 * Builds a two-level jsTree list. Every facility returned by LoadAllFacilities becomes a node, and
 * each facility's active children become its child nodes. The work runs inside DMExceptionMgr, so
 * any failure returns an error flag and a parameterized MsgConstants label in place of the tree.
 */
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;
using Cytebex.POC.Common.DataProvider;

using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;

namespace Cytebex.POC.DM.LocationServerUIService
{
    /// <summary>
    /// UI service for providing configuration data for building LocationTree widget
    /// </summary>
    public class TwoLevelLocationsTreeViewHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => { _TwoLevelLocationsTreeView(request, response); }, status, null);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;
        }

        private void _TwoLevelLocationsTreeView(RequestDO request, ResponseDO response)
        {

            // Creates its own LocationMgr and DataAccessor for each request instead of using the
            // object factory, so facility loading always goes through this concrete class.
            LocationMgr lMgr = new LocationMgr();
            DataAccessor dataAccessor = new DataAccessor();            
            List<JsTreeNode> lstTreeNode = new List<JsTreeNode>();

            var lstFacilities = lMgr.LoadAllFacilities(dataAccessor);

            foreach (LocationDO item in lstFacilities)
            {
                JsTreeNode node = LocationDTOConverter.LocationDOtoJSTreeNodeDTO(item);
                // A facility whose LocationChildren is null gets no children list at all, while
                // one whose children are all inactive gets an empty list; the two cases serialize
                // differently.
                if (item.LocationChildren != null)
                {
                    node.children = new List<JsTreeNode>();
                    // Only children with Active == true are added, and only one level of children
                    // is converted; grandchildren are not added.
                    foreach (LocationDO childItem in item.LocationChildren.Where(c => c.Active == true))
                    {
                        node.children.Add(LocationDTOConverter.LocationDOtoJSTreeNodeDTO(childItem));
                    }
                }
                lstTreeNode.Add(node);
            }
            response.Data = lstTreeNode;
        }
    }
}
