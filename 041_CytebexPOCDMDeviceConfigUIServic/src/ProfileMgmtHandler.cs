/*
 * Serves profile and category management requests, where each handler turns a RequestDO into a
 * ResponseDO through one data-source call. Every handler follows the same sequence. It builds the
 * response from the request and runs its work through DMExceptionMgr.Process with a fresh
 * ExceptionStatusDO. It then checks that status to decide whether the response carries the result
 * or a failure message. The two activate handlers differ only in which data source receives the
 * published status. A DTO pairing a profile-management filter with profile records sits beside
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    #region DTO
    /// <summary>
    /// Profile-management counterpart of the assignment DTO pairing, holding a filter configuration
    /// and its profile records as public fields that start null.
    /// </summary>
    public class MgmtDTOandFilterConfigDTO
    {
        public ProfileMgmtFilterConfigDO filterConfigDO;
        public List<ProfileMasterDTO> testRecordDTOList;
    }
    #endregion
    #region handlers
    public class ActivateCategoryHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO returnStatus = new ExceptionStatusDO();
            // The work runs as a delegate, and its outcome is read from returnStatus afterwards
            // instead of being caught here, so the check below alone decides what the caller sees.
            DMExceptionMgr.Process(() =>
            {
                _ActivateCategory(request, response);
            },
            returnStatus);

            // On failure, Data is overwritten, which discards anything the delegate set before
            // failing; a status message of "x" yields "Failed: x".
            if (!returnStatus.Success)
            {
                response.Error = true;
                response.Data = "Failed: " + returnStatus.Message;
            }

            return response;
        }
        private void _ActivateCategory(RequestDO request, ResponseDO response)
        {
			ProfileCategoryDS profileCategoryDS = new ProfileCategoryDS();
            // Activation means setting the category to the published status constant, and whatever
            // the data source returns becomes the response payload.
            response.Data = profileCategoryDS.UpdateCategoryStatus(request, Constants.configstatus_Published);
        }
    }
    public class ActivateProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO returnStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _ActivateProfile(request, response);
            },
            returnStatus);

            if (!returnStatus.Success)
            {
                response.Error = true;
                response.Data = "Failed: " + returnStatus.Message;
            }

            return response;
        }
        private void _ActivateProfile(RequestDO request, ResponseDO response)
        {
            ProfileMgmtDS profileMasterDS = new  ProfileMgmtDS();
            // Same pattern as category activation, but the profile data source is updated to the
            // published status.
            response.Data = profileMasterDS.UpdateProfileStatus(request,Constants.configstatus_Published);
        }
    }

    public class LoadProfilesByDeviceModelHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO returnStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // If no parameter matches, FirstOrDefault gives null and ?. keeps strSystemId
                // null, which is passed on unchecked; with duplicate names only the first match is
                // used.
                string strSystemId = request.Parameters.Where(c => c.Name == Constants.request_DeviceModelID).FirstOrDefault()?.Value;

                ProfileAssignmentDS profileAssignmentDS = new ProfileAssignmentDS();
                response.Data = profileAssignmentDS.GetProfilesListByDeviceModel(strSystemId);
            },
            returnStatus);

            if (!returnStatus.Success)
            {
                response.Error = true;
                response.Data = "Failed: " + returnStatus.Message;
            }

            return response;
        }
    }

    public class AddFromExistingProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO returnStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _AddFromExistingProfile(request, response);
            },
            returnStatus);

            if (!returnStatus.Success)
            {
                response.Error = true;
                response.Data = "Failed: " + returnStatus.Message;
            }

            return response;
        }
        private void _AddFromExistingProfile(RequestDO request, ResponseDO response)
        {
            ProfileMgmtDS profileMasterDS = new ProfileMgmtDS();
            // Both the request and the response are handed to the data source, and its return
            // value then replaces response.Data.
            response.Data = profileMasterDS.AddFromExistingProfile(request, response);
        }
    }
    #endregion handlers
}
