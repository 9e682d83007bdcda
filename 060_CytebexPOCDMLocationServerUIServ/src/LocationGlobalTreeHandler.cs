/*
 * Builds the jsTree data for the location tree used by the portal and the location bar. Process
 * loads the organization and converts it to a LocationNodeDTO tree. It then fills a
 * LocationMainDTO with the recursive node tree from GetNodeJson and a flat title list from
 * GetTitlesJson. GetNodeJson queries the devices of every location it visits, so it makes one
 * device query per location in the tree. LocationDataSource calls GetNodeJson and GetTitlesJson
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Web;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Converter = Cytebex.POC.DM.LocationManagement.Converter;

namespace Cytebex.POC.DM.LocationServerUIService
{
    /// <summary>
    /// Handles the request to load location information. This is called as the root to the portal and when using the new bar in the editors and dashboards
    /// </summary>
    public class LocationGlobalTreeHandler : BaseHandler
    {
        private ILocationMgr locationMgr = CommonObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            // Parameter 1 is passed to LoadOrganization; parameter 0 must be "Organization",
            // otherwise the response is returned without Data.
            string LocationDID = request.Parameters[1].Value;
            if (request.Parameters[0].Value == "Organization")
            {
                LocationDO organizationDO = locationMgr.LoadOrganization(LocationDID);
                LocationNodeDTO organization = Converter.LocationDOtoDTO(organizationDO);
                LocationMainDTO data = new LocationMainDTO();
                data.TreeNode = GetNodeJson(organization);
                data.TitleList = GetTitlesJson();
                response.Data = data;
            }

            return response;
        }

        /// <summary>
        /// Device nodes get no attr, key or children. Setting data.title to Device is what marks
        /// them apart from location nodes, and their visible text is the HTML-encoded model
        /// description followed by the serial ID.
        /// </summary>
        private JsTreeNode GetDeviceNodeJson(DeviceDO device, Guid parentSeqNum)
        {
            JsTreeNode ret = new JsTreeNode();
            ret.title = "<div class=\"loc-dev-name\">" + HttpUtility.HtmlEncode(device.DeviceModel.Description) + ": " + HttpUtility.HtmlEncode(Convert.ToString(device.SerialID)) + "</div>";
            ret.data = new Data();
            ret.data.title = "Device";
            ret.parent = parentSeqNum;
            return ret;
        }

        public JsTreeNode GetNodeJson(LocationNodeDTO currentLocation)
        {
            JsTreeNode nodeRet = new JsTreeNode();
            nodeRet.attr = new Attributes();
            nodeRet.data = new Data();
            nodeRet.data.title = currentLocation.Name;
            nodeRet.attr.id = currentLocation.ID;
            nodeRet.attr.SequenceNum = currentLocation.SequenceNum;

            // parentSeqNum is the current location's own parent, or Guid.Empty at the root, and
            // every device node below this location receives this value as its parent.
            Guid parentSeqNum = new Guid();
            if (currentLocation.LocationParent != null)
            {
                parentSeqNum = currentLocation.LocationParent.SequenceNum;
                nodeRet.parent = currentLocation.LocationParent.SequenceNum;
            }

            // The name is HTML-encoded before it goes into the div markup, and the div's id is the
            // location's SequenceNum.
            nodeRet.title = "<div id='" + currentLocation.SequenceNum + "'>" + HttpUtility.HtmlEncode(CommonLabelConstants.OutputLocationDisplay(currentLocation.Name)) + "</div>";

            // Devices are sorted on the description and serial joined as text, so a model named
            // Meter with serials 9 and 12 gives Meter12 before Meter9. The sort is deferred and
            // runs again for Count() and again for the foreach.
            IOrderedEnumerable<DeviceDO> devices = locationMgr.LoadDeviceByLocation(currentLocation.SequenceNum).OrderBy(c => c.DeviceModel.Description + c.SerialID);
            if (devices != null && devices.Count() > 0)
            {
                if (nodeRet.children == null)
                {
                    nodeRet.children = new List<JsTreeNode>();
                }
                foreach (var device in devices)
                {
                    JsTreeNode deviceNode = GetDeviceNodeJson(device, parentSeqNum);
                    nodeRet.children.Add(deviceNode);
                }
            }

            nodeRet.key = currentLocation.SequenceNum;

            nodeRet.tooltip = CommonLabelConstants.OutputLocationDisplay(currentLocation.Name);

            // Device nodes are added before child locations, so all devices come first in
            // children; the null check keeps any list the device loop has already created.
            if (currentLocation.LocationChildren != null && currentLocation.LocationChildren.Count > 0)
            {
                if (currentLocation.LocationParent != null)
                {
                    nodeRet.parent = currentLocation.LocationParent.SequenceNum;
                }

                // Only Organization and Facility nodes that have child locations get rel set to
                // noselect, and a leaf of either type keeps rel unset.
                if (currentLocation.LocationTypeName.Equals("Organization") || currentLocation.LocationTypeName.Equals("Facility"))
                {
                    nodeRet.attr.rel = "noselect";
                }


                if (nodeRet.children == null)
                {
                    nodeRet.children = new List<JsTreeNode>();
                }

                foreach (LocationNodeDTO child in currentLocation.LocationChildren)
                {
                    JsTreeNode nodeChild = GetNodeJson(child);
                    nodeRet.children.Add(nodeChild);
                }
            }

            return nodeRet;
        }

        //gets the titles that are used in drag and drop
        public List<TitleListDTO> GetTitlesJson()
        {

            List<TitleListDTO> titlesList = new List<TitleListDTO>();

            IList<LocationDO> organizations = locationMgr.LoadAllLocations();

            foreach (var currentLocation in organizations)
            {
                TitleListDTO TitleDTO;
                TitleDTO = new TitleListDTO();
                TitleDTO.label = currentLocation.Name;
                // The id is the SequenceNum as a string, which matches the key and the div id used
                // on the tree nodes.
                TitleDTO.id = currentLocation.SequenceNum.ToString();
                titlesList.Add(TitleDTO);
            }
            return titlesList;

        }
    }
}
