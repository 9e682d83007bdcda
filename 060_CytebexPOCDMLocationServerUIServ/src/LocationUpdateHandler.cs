/*
 * Handles a location edit. Under processLock it copies the parent id, old and new names, user id
 * and JSON-encoded LocationDTO into instance fields, then runs _UpdateLocation inside
 * DMExceptionMgr. On success it writes an audit entry only when the trimmed name changed and no
 * duplicate was reported. _UpdateLocation resolves the parent and rejects names that already exist
 * at the same or another level. Otherwise it saves the location, returns the user's refreshed
 * location bar tree and reloads LocationDataCache.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using System.Linq;



using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;

using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationUpdateHandler : BaseHandler
    {
        ILocationMgr locationMgr = VOMISObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;
        /// <summary>
        /// These fields carry request values from Process into _UpdateLocation, and both methods
        /// touch them only inside processLock. Apart from locationdto, each field is overwritten
        /// only when its parameter is present, so a request that lacks one keeps the previous
        /// request's value.
        /// </summary>
        string userId = string.Empty;
        string ParentFlag = string.Empty;
        string OldName = string.Empty;
        string NewName = string.Empty;
        LocationDTO locationdto;
        private readonly object processLock = new object();

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            lock (processLock)
            {
                CommandParameterDO parentparam = request.Parameters.Where(n => n.Name == CommomPageParameters.LOC.ParentLocId).FirstOrDefault();
                if (parentparam != null)
                { ParentFlag = parentparam.Value; };

                CommandParameterDO oldname = request.Parameters.Where(n => n.Name == CommomPageParameters.LOC.OldName).FirstOrDefault();
                // Names are trimmed before comparison, so " Ward A" and "Ward A" count as
                // unchanged and produce no audit entry.
                if (oldname != null)
                { OldName = oldname.Value.Trim(); };

                CommandParameterDO newname = request.Parameters.Where(n => n.Name == CommomPageParameters.LOC.NewName).FirstOrDefault();
                if (newname != null)
                { NewName = newname.Value.Trim(); };

                //Get Current LoginUserId
                CommandParameterDO userid = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
                if (userid != null)
                {
                    userId = userid.Value;
                }

                var value = request.Parameters.Where(n => n.Name == CommomPageParameters.LOC.Location).FirstOrDefault();
                System.Web.Script.Serialization.JavaScriptSerializer jsserializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                // Deserialization runs before the exception wrapper, so a missing Location
                // parameter or bad JSON throws to the caller instead of setting status.
                locationdto = jsserializer.Deserialize<LocationDTO>(value.Value);

                ExceptionStatusDO status = new ExceptionStatusDO();
                DMExceptionMgr.Process(() => { _UpdateLocation(request, response); }, status, null);
                if (status.Success)
                {
                    AuditTrailMgr auditrailmgr = new AuditTrailMgr();
                    List<DetailInfoDTO> Detailoldinfo = new List<DetailInfoDTO>();
                    // _UpdateLocation sets response.Error when it finds a duplicate, so a rejected
                    // rename writes no audit entry even though status reports success.
                    if (OldName != NewName && !response.Error)
                    {
                        Detailoldinfo.Add(auditrailmgr.ConstructDetailDTO(LocationLabelConstants.LocationName, OldName, NewName));
                        auditrailmgr.SaveAuditTrail(AuditTrailFunctionType.Configuration, AuditTrailEventName.Configuration_EditLocation, false,
                                                    UserRoleMgr.GetCurrentLoginUserID(), "", "", Detailoldinfo, null);
                    }
                }
                else
                {
                    response.Error = true;
                    response.Data = LabelMgr.GetParameterizedLabel("Msg_FailedwithErrorCod_1", status.Message);
                }
            }

            return response;
        }

        private void _UpdateLocation(RequestDO request, ResponseDO response)
        {

            ActionChainContentData<LocationUpdateContentData> content = new ActionChainContentData<LocationUpdateContentData>();

            LocationDO parent;
            // "Organization" selects the root. Any other ParentFlag must parse as a 64-bit ID,
            // otherwise Convert.ToInt64 throws and DMExceptionMgr reports the failure.
            if (ParentFlag == "Organization")
            {
                parent = locationMgr.LoadOrganization();
            }
            else
            {
                parent = locationMgr.LoadParentByID(Convert.ToInt64(ParentFlag));
            }
            LocationDO location = LocationDTOConverter.LocationDTOtoDO(locationdto);

            bool existsInOtherLevel = false;
            // Same contract as the add check: the same-level result is returned and the
            // other-level result comes back through the ref flag.
            bool existsInSameLevel = locationMgr.CheckEditDuplicateLocation(parent, location, ref existsInOtherLevel);
            if ((!existsInSameLevel) && (!existsInOtherLevel))
            {
                LocationDO loc = locationMgr.FindLocationbyid(Convert.ToInt64(locationdto.ID));
                locationMgr.UpdateData(userId, location);
                LocationDataSource locationsource = new LocationDataSource();
                response.Data = locationsource.LoadData4LocationBarTree(userId);
                // The cache is reloaded only after a successful save, so rejected edits leave it
                // untouched.
                LocationDataCache.GetInstance().Reload();
            }
            else if (existsInSameLevel && !existsInOtherLevel)
            {
                // Duplicate outcomes set Error but leave status successful, so Process keeps this
                // label as Data rather than replacing it with the failure label.
                response.Error = true;
                response.Data = LocationLabelConstants.LocationExistAlready;
            }
            else if (!existsInSameLevel)
            {
                if (existsInOtherLevel)
                {
                    response.Error = true;
                    response.Data = LocationLabelConstants.LocationExistsInOtherLevels;
                }
            }
        }
    }
}
