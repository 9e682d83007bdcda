/*
 * Returns the locations a user may configure: every hospital location when the login name is
 * ADMIN, and otherwise only the facilities assigned to that login. Process wraps the load in
 * DMExceptionMgr.Process and replaces the data with a localized failure message on error. The
 * results are flattened into one list in which, above version 2, each location is followed by its
 * active children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.VersionFeature;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// The handler is used to load location information
    /// </summary>
    public class LoadADTLocationConfigHandler : BaseHandler
    {
        /// <summary>
        /// The main handler for the LoadADTLocationConfig command. The method  
        /// load a list of location information.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DMExceptionMgr.Process(()=>
            {
                // The helper fills the response directly, so Data is set only when the whole load
                // completes.
                _LoadADTLocationConfig(request, response);                
            }, resCode);

            if (resCode.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                       new string[] { resCode.Message });
            }
            return response;
        }

        private void _LoadADTLocationConfig(RequestDO request, ResponseDO response)
        {
            // The request identifiers are copied so the client can match this reply to its
            // request.
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            SystemConfigMgr sysMgr = new SystemConfigMgr();
            ADTLocationMainDTO dto = new ADTLocationMainDTO();
            List<ADTLocationDTO> dtos = new List<ADTLocationDTO>();
            List<LocationDO> locations = null;
            // ToUpper makes the check case-insensitive, so "admin" and "Admin" also receive all
            // locations.
            if (request.LoginName.ToUpper() == "ADMIN")
            {
                locations = sysMgr.LoadAllHospitalLocations();
            }
            else
            {
                locations = sysMgr.LoadUserAssignedFacilities(request.LoginName);
            }

            foreach (LocationDO c in locations)
            {
                dtos.Add(ADTLocationConverter.DOtoDTO(c));
                // The version number is read once for each location. Only when it is above 2 are
                // children added.
                int currentVersion = VersionController.GetCurrentVerNumber();
                if (currentVersion > 2)
                {
                    // Only one level of children is added, and children whose Active is not true
                    // are skipped. For example, at version 3 a location A with active child B and
                    // inactive child C gives [A, B]; at version 2 it gives [A].
                    foreach (LocationDO d in c.LocationChildren.Where(child => child.Active == true))
                    {
                        dtos.Add(ADTLocationConverter.DOtoDTO(d));
                    }
                }
            }

            dto.ItemList = dtos;
            response.Data = dto;
        }

        /// <summary>
        /// This wrapper puts the serialized list under the ItemList name.
        /// </summary>
        private class ADTLocationMainDTO
        {
            public List<ADTLocationDTO> ItemList { get; set; }
        }
    }
}
