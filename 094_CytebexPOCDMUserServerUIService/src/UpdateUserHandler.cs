/*
 * Handles an update-user request: it builds the user detail from the request, checks a supplied
 * password, then runs the update through DMExceptionMgr and turns the outcome into the response's
 * Error flag and Data message.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.UserServerUIService
{
    class UpdateUserHandler : CreateUserHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = GetResponse(request);
            UserDetailDTO userUI = BuildUserDetail(request);
            UserRoleMgr _mgr = new UserRoleMgr();
            UserManager userManager = new UserManager();
            // An empty password skips both password checks, so the update goes ahead without them.
            if (userUI.Password.Length != 0)
            {
                if (!UserManager.IsPasswordComplex(userUI.Password))
                {
                    response.Error = true;
                    response.Data = UserLabelConst.Password_Complexity;

                    // Returns early with the label as Data, before any update is attempted.
                    return response;
                }
                if (!UserManager.ValidateUserLogin(userUI.Password))
                {
                    response.Error = true;
                    response.Data = CommonBusinessLabel.Invalid_Input;

                    return response;
                }
            }

            // The delegate's outcome is recorded in statusDO, whose Success and Message decide the
            // response below.
            ExceptionStatusDO statusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                _mgr.UpdateUser(userUI);
            }, statusDO, null);
            if (statusDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // The failure label is filled in with statusDO.Message.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, statusDO.Message);
            }
            return response;
        }
    }
}
