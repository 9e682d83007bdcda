/*
 * Applies a batch of ADT location name changes and returns the refreshed list of locations the
 * caller may see. The batch arrives as a JSON array in the ADTLocationList parameter, and each
 * entry updates one location by its sequence Guid. The list is then rebuilt from the caller's
 * visible locations. An audit trail entry is written only when the whole guarded operation
 * succeeds.
 */
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.VersionFeature;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class UpdateADTLocationListHandler : BaseHandler
    {
        /// <summary>
        /// Name of the request parameter that holds the JSON array.
        /// </summary>
        private string _ADTLocationList = "ADTLocationList";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            IAuditTrailMgr atmgr = new AuditTrailMgr();
            //execute
            DMExceptionMgr.Process(() =>
            {
                _UpdateADTLocationList(request, response);
            }, exceptionStatus);
            //Gerneral exception handling
            if (exceptionStatus.Success)
            {
                response.Error = false;
                // Logged after the work, under the current login user, so failed updates leave no
                // audit record.
                atmgr.SaveAuditTrail(AuditTrailFunctionType.SystemConfig, AuditTrailEventName.SystemSettings, false, 
                    UserRoleMgr.GetCurrentLoginUserID(), string.Empty, string.Empty, DMSysLabelConstants.UpdateADTLocationConfigList);
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatus.Message });
            }
            return response;
        }
        /// <summary>
        /// _UpdateADTLocationList
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        private void _UpdateADTLocationList(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            SystemConfigMgr ciConfig = new SystemConfigMgr();
            List<ADTLocationDTO> dtos = serializer.Deserialize<List<ADTLocationDTO>>(request.Parameters.Where(c => c.Name == _ADTLocationList).FirstOrDefault().Value);
            foreach (var dto in dtos)
            {
                // Each entry is sent separately, so if a later LocationSequence fails to parse,
                // the loop stops with the earlier updates already issued.
                ciConfig.UpdateADTLocation(System.Guid.Parse(dto.LocationSequence), dto.ADTLocationName);
            }
            List<ADTLocationDTO> dtoList = new List<ADTLocationDTO>();
            //LoadAllHospitalLocations
            List<Cytebex.POC.Framework.LocationDO> locList = null;
            // Login name ADMIN, in any letter case, sees all hospital locations; any other login
            // sees only its assigned facilities.
            if (request.LoginName.ToUpper() == "ADMIN")
            {
                locList = ciConfig.LoadAllHospitalLocations();
            }
            else
            {
                locList = ciConfig.LoadUserAssignedFacilities(request.LoginName);
            }
            foreach (var loc in locList)
            {
                dtoList.Add(ADTLocationConverter.DOtoDTO(loc));
                int verNum = VersionController.GetCurrentVerNumber();
                // On version numbers above 2, each location's active children follow it. For
                // example, a parent with three children, two of them active, adds three rows: the
                // parent, then the two active children.
                if (verNum > 2)
                {
                    // Children whose Active is null or false are skipped.
                    foreach (var childloc in loc.LocationChildren.Where(c => c.Active.HasValue && c.Active.Value))
                    {
                        dtoList.Add(ADTLocationConverter.DOtoDTO(childloc));
                    }
                }
            }
            response.Data = dtoList;
        }
    }
}
