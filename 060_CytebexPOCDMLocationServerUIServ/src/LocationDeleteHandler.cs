/*
 * Deletes one location and answers with a refreshed location bar and tree. Process reads the
 * location's record first, then runs the deletion and the reload inside DMExceptionMgr.Process. On
 * success it writes an audit entry that names the deleted location; on failure it replaces Data
 * with an error label.
 */
using System;
using System.Data.Objects;
using System.Linq;
using System.Web;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.LocationServerUIService
{
    /// <summary>
    /// Deletes a location from the POC system
    /// </summary>
    public class LocationDeleteHandler : BaseHandler
    {

        private ILocationMgr locationMgr = CommonObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            // The first parameter is the location's SequenceNum as a Guid string, and the Guid
            // constructor throws on a string that is not in Guid format.
            string locationId = request.Parameters[0].Value;
            Guid sequencenum = new Guid(locationId);

            var helper = new DataAccessor();
            // The record is read before the deletion so that its Name is still available for the
            // audit message; OverwriteChanges makes the query take the stored values over any
            // values the context already tracks.
            var deleteLocationRecord = helper.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.SequenceNum == sequencenum).FirstOrDefault();

            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            Action processDataSource = delegate()
            {
                _DeleteLocation(request, response);
            };

            DMExceptionMgr.Process(processDataSource, expStatus);

            if (expStatus.Success)
            {
                IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.ManageLocation, AuditTrailEventName.Location_DeleteLocation, false, UserRoleMgr.GetCurrentLoginUserID(), "", "", LabelMgr.GetParameterizedLabel("Locationdeleted_1", new[] { deleteLocationRecord.Name }), null);
            }
            else
            { 
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel("Msg_FailedwithErrorCod_1", new[] { expStatus.Message });
            }

            return response;
        }

        private void _DeleteLocation(RequestDO request, ResponseDO response)
        {
            
            locationMgr.DeleteData(request.Parameters[0].Value);

            LocationDataSource ds = new LocationDataSource();
            // The tree is rebuilt for the user named in the UserID parameter, and that tree
            // becomes the response data on success.
            response.Data = ds.LoadData4LocationBarTree(request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value);
        }
    }
}
