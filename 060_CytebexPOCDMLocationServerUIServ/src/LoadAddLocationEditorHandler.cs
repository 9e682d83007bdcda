/*
 * Prepares the editor data for adding a new location under a given parent. The parent id parameter
 * selects either the root organization or a stored parent location. The location type that may sit
 * under that parent becomes the type of the new, otherwise empty, location. All the work runs
 * inside DMExceptionMgr.Process, and expStatus then decides whether the response carries the
 * editor content or an error label.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.LocationServerUIService
{
    /// <summary>
    /// Loads the location editor page to add a new location to POC
    /// </summary>
    public class LoadAddLocationEditorHandler : BaseHandler
    {
        private ILocationMgr locationMgr = CommonObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;
        /// <summary>
        /// Holds the ParentLocId value; it stays empty when that parameter is absent, and the empty
        /// string is then passed to LoadParent.
        /// </summary>
        private string ParentFlag = string.Empty;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                LocationDO locationDo;
                var requestNode = request.Parameters.Where(n => n.Name == CommomPageParameters.LOC.ParentLocId).FirstOrDefault();
                if(requestNode != null)
                {
                    ParentFlag = requestNode.Value;
                }
                if(ParentFlag == "Organization")
                {
                    //This is the root org.
                    locationDo = locationMgr.LoadOrganization();
                }
                else
                {
                    locationDo = locationMgr.LoadParent(ParentFlag);

                    if(locationDo == null)
                    {
                        //Invalid Parent id sent in the request.
                        expStatus.Success = false;
                        expStatus.Message = LocationLabelConstants.Loc_Parent_Not_Found;
                        // This return leaves only the lambda; Process then sees Success as false
                        // and puts the error label in Data.
                        return;
                    }
                }

                // The parent's type ID yields the type that a child of that parent takes, and its
                // name is the only field set on the new LocationDTO.
                LocationTypeDO locType = locationMgr.GetLocationTypeByParent(locationDo.LocationType.ID);

                LocationEditorContentData content = new LocationEditorContentData();
                content.Location = new LocationDTO()
                {
                    LocationType = locType.Name,
                };
                content.DeviceProfiles = null;
                
                var configValue = AppCacheMgr.GetInstance().GetSysConfigItemValue("OCMEnabled");

                // Profiles are loaded only when OCMEnabled is "1" and the new type is Dept; for
                // example, a value of "0", a missing value or a Ward type leaves DeviceProfiles
                // null.
                if (configValue != null && configValue.ToString() == "1" && locType.Name == LocationConstants.LocationType.Dept.ToString())
                {
                    content.DeviceProfiles = locationMgr.LoadProfileByDeviceModel(0);
                }
                
                response.Data = content;
            }, expStatus);

            if (expStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel("Msg_FailedwithErrorCod_1", new[] { expStatus.Message });
            }

            return response;
        }
    }
}
