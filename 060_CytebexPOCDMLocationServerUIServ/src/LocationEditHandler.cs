/*
 * Loads a location by sequence number and returns editor data: the location converted to a DTO
 * plus, in one case only, its device profiles. Profiles are loaded only when the OCMEnabled system
 * setting is "1" and the location's type is named "Dept". Failures inside the wrapper become an
 * error response with a parameterized label.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;


using VOMISObjectFactory = Cytebex.POC.Framework.CommonObjectFactory;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;


namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LocationEditHandler : BaseHandler
    {
        ILocationMgr locationMgr = VOMISObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;
        string LocName_Dept = "Dept";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                LocationDO location = locationMgr.FindLocationbyseqnum(request.Parameters[0].Value);
                LocationEditorContentData data = new LocationEditorContentData();
                
                data.Location = LocationDTOConverter.OrganizationDOtoDTO(location);
                // A missing location yields ID 0, but profiles load only when location is
                // non-null, so 0 is never passed to LoadProfileByDeviceModel.
                long locationId = location != null ? location.ID : 0; 
                data.DeviceProfiles = null;                                
                // The cached setting is compared as text, so only a value whose string form is
                // exactly "1" enables profile loading.
                object enabled = AppCacheMgr.GetInstance().GetSysConfigItemValue("OCMEnabled");
                if (enabled != null && enabled.ToString() == "1" && location != null && location.LocationType.Name == LocName_Dept)
                {
                    data.DeviceProfiles = locationMgr.LoadProfileByDeviceModel(locationId);                  
                }
                response.Data = data;                
            }, status, null);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel("Msg_FailedwithErrorCod_1", status.Message);
            }

            return response;
        }
    }
}
