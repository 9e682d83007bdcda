/*
 * Serves the management page's combo filter commands through one handler: "Mgmt" is cut from the
 * command, then a switch picks the matching ProfileMgmtDS method, which gets both request and
 * response and fills the response itself. The switch runs inside DMExceptionMgr.Process, and a
 * failed status turns the response into an error with a parameterized message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class MgmtComboFilterHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
           string _command="Mgmt";
           // Removes the first "Mgmt", so "MgmtApplyComboFilter" becomes "ApplyComboFilter", and
           // stores it in the request before the response is created. The command must contain
           // "Mgmt": otherwise IndexOf returns -1 and Remove throws, outside the exception
           // handling below.
           request.Command = request.Command.Remove(request.Command.IndexOf(_command), _command.Length) ;
           ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
                {
                    ProfileMgmtDS dbGateway = new ProfileMgmtDS();

                        // A command matching no case leaves the response as created, with no error
                        // set.
                        switch (request.Command)
                        {
                            case "LoadComboFilterConfig":
                            dbGateway.LoadComboFilterConfigHandler(request, response);
                                break;

                            case "ApplyComboFilter":
                            dbGateway.ApplyComboFilterHandler(request, response);
                                break;

                            case "SaveComboFilter":
                            dbGateway.SaveComboFilterHandler(request, response);
                                break;

                            case "ApplySavedComboFilter":
                            dbGateway.ApplySavedComboFilterHandler(request, response);
                                break;

                            case "DeleteSavedComboFilter":
                            dbGateway.DeleteSavedComboFilterHandler(request, response);
                                break;


                        }

                }, exceptionStatus);

            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                        new string[] { exceptionStatus.Message });
            }

            return response;
        }
        
    }
}
