/*
 * Loads one user's full details by the login in the request's first parameter and returns them as
 * the response data. Errors are not caught here.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserManagement;

namespace Cytebex.POC.DM.UserServerUIService
{
    class LoadUserDetailHandler : UserCmdHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = GetResponse( request);

            string loginName = GetRequestUserName( request);

            UserRoleMgr mgr = new UserRoleMgr();

            UserDetailDTO user  = mgr.LoadDetailUser(loginName);

            response.Data = user;

            return response;

        }

    }
}
