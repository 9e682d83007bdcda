/*
 * Handles an add-location request. It reads the user id and a JSON-encoded LocationDTO from the
 * request parameters, then runs _AddLocation inside DMExceptionMgr.Process. _AddLocation resolves
 * the parent, checks for duplicates and, only when the name is free at every level, stores the
 * location, writes an audit entry and returns that user's refreshed location bar tree. Any
 * exception caught by DMExceptionMgr becomes an error response that carries a parameterized
 * failure label.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.AppCacheMgmt;
using System.Linq;
using Cytebex.POC.DM.AudiTrailMgmt;


using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;


namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationAddHandler : BaseHandler
    {
        ILocationMgr locationMgr = VOMISObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        /// <summary>
        /// userId and locationdto carry request values from Process into _AddLocation.
        /// LocationCmdHandler reuses one instance for all requests, so both fields are written and
        /// read only inside processLock.
        /// </summary>
        string userId = string.Empty;
        LocationDTO locationdto;
        private readonly object processLock = new object();

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO status = new ExceptionStatusDO();
            lock (processLock)
            {
                // Reset so that a request without a UserId parameter does not inherit the previous
                // request's user.
                userId = string.Empty;
                CommandParameterDO userid = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
                if (userid != null)
                {
                    userId = userid.Value;
                }

                var value = request.Parameters.Where(n => n.Name == CommomPageParameters.LOC.Location).FirstOrDefault();
                System.Web.Script.Serialization.JavaScriptSerializer jsserializer = new System.Web.Script.Serialization.JavaScriptSerializer();

                // Deserialization runs before the DMExceptionMgr wrapper, so a missing Location
                // parameter or malformed JSON throws to the caller rather than producing an error
                // response.
                locationdto = jsserializer.Deserialize<LocationDTO>(value.Value);

                DMExceptionMgr.Process(() => { _AddLocation(request, response); }, status, null);
            }
            // status is set only by DMExceptionMgr.Process. On failure the error label replaces
            // whatever Data _AddLocation may already have set.
            if (!(status.Success))
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel("Msg_FailedwithErrorCod_1", status.Message);
            }

            return response;
        }

        private void _AddLocation(RequestDO request, ResponseDO response)
        {
            LocationDO parent;
            // The first parameter is read by position: the literal "Organization" selects the
            // root, and any other value is passed to LoadParent as the parent key.
            if (request.Parameters[0].Value == "Organization")
            {
                parent = locationMgr.LoadOrganization();
            }
            else
            {
                parent = locationMgr.LoadParent(request.Parameters[0].Value);
            }
            LocationDO location = LocationDTOConverter.LocationDTOtoDO(locationdto);

            bool existsInOtherLevel = false;
            // The call returns the same-level result and reports the other-level result through
            // the ref flag. Both must be false before anything is written.
            bool existsInSameLevel = locationMgr.CheckDuplicateLocation(parent, location, ref existsInOtherLevel);
            if ((!existsInSameLevel)&&(!existsInOtherLevel))
            {
                response.Error = false;
                // Error is cleared before AddData, so if AddData throws, the failure path in
                // Process sets it back to true.
                locationMgr.AddData(parent, location, locationdto.LocationType);

                IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.Configuration, AuditTrailEventName.Configuration_AddLocation, false,
                               UserRoleMgr.GetCurrentLoginUserID(), "", "", LabelMgr.GetParameterizedLabel("Msg_NewLocationAdded_1", locationdto.Name), null);

                LocationDataSource locationsource = new LocationDataSource();
                // On success, Data holds the user's location bar tree rebuilt after the insert,
                // not the new location itself.
                response.Data = locationsource.LoadData4LocationBarTree(userId);
            }
            else if (existsInSameLevel && !existsInOtherLevel)
            {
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
