/*
 * Returns a fixed two-level jsTree for an organization: its facilities, and under each facility
 * its wards. When parameter 0 is "Organization", Process picks the root organization; otherwise it
 * looks up a location by that value as a sequence number. Process converts the result to an
 * OrganizationDTO, and GetNodesJson fills the node field from it.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationTreeHandler : BaseHandler
    {
        private ILocationMgr locationMgr = CommonObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        /// <summary>
        /// Process and GetNodesJson share this field. Process replaces it at the start of each
        /// request, and GetNodesJson fills and returns that same instance instead of creating a new
        /// one.
        /// </summary>
        private JsTreeNode node;
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            node = new JsTreeNode();
            
            if(request.Parameters[0].Value == "Organization")
            {
                OrganizationDTO organization = LocationDTOConverter.OrganizationDOtoDTO(locationMgr.LoadOrganization());
                response.Data = GetNodesJson(organization);
            }
            else
            {
                var locationDO = locationMgr.FindLocationbyseqnum(request.Parameters[0].Value);
                OrganizationDTO organization = LocationDTOConverter.OrganizationDOtoDTO(locationDO);
                response.Data = GetNodesJson(organization);
            }

            return response;
        }

        private JsTreeNode GetNodesJson(OrganizationDTO organization)
        {
            // When the organization is null, the node is returned with no attr, data or children.
            if (organization != null)
            {
                node.attr = new Attributes();
                node.data = new Data();
                node.data.title = organization.Name;
                node.attr.id = organization.ID;

                // Only FacilityList and each facility's WardList are read, so the tree never goes
                // deeper than ward level, and its nodes carry just an id and a title with no key
                // or parent.
                if (organization.FacilityList != null && organization.FacilityList.Count > 0)
                {
                    node.children = new List<JsTreeNode>();

                    foreach (FacilityDTO facility in organization.FacilityList)
                    {
                        JsTreeNode FacilityNode = new JsTreeNode();
                        FacilityNode.attr = new Attributes();
                        FacilityNode.attr.id = facility.ID;
                        FacilityNode.data = new Data();
                        FacilityNode.data.title = facility.Name;
                        // The facility is added before its wards are filled, and the wards still
                        // appear because the list holds the same node object.
                        node.children.Add(FacilityNode);

                        if (facility.WardList != null && facility.WardList.Count > 0)
                        {
                            FacilityNode.children = new List<JsTreeNode>();

                            foreach (WardDTO ward in facility.WardList)
                            {
                                JsTreeNode ward_child_node = new JsTreeNode();
                                ward_child_node.attr = new Attributes();
                                ward_child_node.attr.id = ward.ID;
                                ward_child_node.data = new Data();
                                ward_child_node.data.title = ward.Name;
                                FacilityNode.children.Add(ward_child_node);
                            }
                        }
                    }
                }
            }

            return node;
        }
    }
}
