/*
 * Handles a role-update request. It reads the user ID and a JSON certification payload from the
 * request parameters, has the data source apply the update, and returns the updated certification
 * record as the response data. An audit trail entry is written only when the update succeeds,
 * using values captured during the update. On failure the response carries a localized error
 * message instead.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using DMExceptionMgr = Cytebex.POC.DM.ExceptionManagement.DMExceptionMgr;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.OperatorManagement;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    #region << Update Role Information >>
    public class UpdateRoleHandler : BaseHandler
    {
        private const string _UserID = "UserID";
        private const string _Data = "Data";
        /// <summary>
        /// Audit values filled by _UpdateRole and read by Process right after it, so they live on
        /// the handler instance between those two steps.
        /// </summary>
        private string _ObjectID, _ObjectName, _Detail;
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exStatus = new ExceptionStatusDO();
            IAuditTrailMgr _AuditTrailMgr = new Cytebex.POC.DM.AudiTrailMgmt.AuditTrailMgr();
            // Any exception thrown inside the update is recorded in exStatus rather than
            // propagating, and Process decides success or failure from it.
            DMExceptionMgr.Process(() =>
            {
                _UpdateRole(request, response);
            },exStatus);
            if (exStatus.Success)
            {
                response.Error = false;
                // This runs only after a successful update, so the three audit fields hold the
                // values from this request.
                _AuditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.CameraRoleManagement, AuditTrailEventName.UPDATE_ROLE, false, UserRoleMgr.GetCurrentLoginUserID(),_ObjectID,_ObjectName,_Detail);
            }
            else
            {
                response.Error = true;
                // The captured exception message is inserted into a parameterized failure label
                // for the client.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new String[] { exStatus.Message });
            }
            return response;
        }

        private void _UpdateRole(RequestDO request, ResponseDO response)
        {
            OCMDataSource obj = new OCMDataSource();
            String userID = String.Empty;
            // The UserID parameter is optional. When it is missing, userID stays an empty string
            // and is still passed to UpdateRole.
            var _userID = request.Parameters.Where(c => c.Name == _UserID).FirstOrDefault();
            var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The "Data" parameter value is JSON text that is deserialized into the certification
            // record to be applied.
            var certificationDTO = ser.Deserialize<CompetencyCertificationDTO>(request.Parameters.Where(c => c.Name == _Data).FirstOrDefault().Value);
            if (_userID != null)
            { 
                userID = _userID.Value;
            }
            var competencyCertificationDTOCurrent = new CompetencyCertificationDTO();
            competencyCertificationDTOCurrent = obj.UpdateRole(userID, certificationDTO);
            response.Data = competencyCertificationDTOCurrent;
            _ObjectID = competencyCertificationDTOCurrent.OperatorDetailInfromation.ID.ToString();
            // The object name is "first last/model", for example "Ann Lee/X100".
            _ObjectName = competencyCertificationDTOCurrent.OperatorDetailInfromation.firstName + " " + competencyCertificationDTOCurrent.OperatorDetailInfromation.lastName + "/" + competencyCertificationDTOCurrent.DeviceModel;
            // The detail text is "Device Model: X100/Role: Admin" for model X100 and role Admin.
            _Detail = "Device Model: " + competencyCertificationDTOCurrent.DeviceModel + "/Role: " + competencyCertificationDTOCurrent.PermitRole;
        }
    }
    #endregion
}
