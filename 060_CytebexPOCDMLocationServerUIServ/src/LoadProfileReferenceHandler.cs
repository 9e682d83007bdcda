/*
 * Returns the device profile references loaded for device model 0, or an error label when loading
 * fails. deviceProfiles is declared outside the wrapped lambda so that the loaded list can still
 * be read after DMExceptionMgr.Process returns.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.LocationServerUIService
{
    public class LoadProfileReferenceHandler : BaseHandler
    {
        private ILocationMgr locationMgr = CommonObjectFactory.CreateObject(ObjectNames.LocationMgr) as ILocationMgr;
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            System.Collections.Generic.IList<ProfileReference4DepartmentDTO> deviceProfiles = null;
            DMExceptionMgr.Process(() =>
            {
                deviceProfiles = locationMgr.LoadProfileByDeviceModel(0);

            }, expStatus);

            if (expStatus.Success)
            {
                response.Error = false;
                response.Data = deviceProfiles;
            }
            else
            {
                response.Error = true;
                // On failure, Data holds only the message formatted from expStatus.Message.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new[] { expStatus.Message });
            }
            return response;

        }

    }
}
