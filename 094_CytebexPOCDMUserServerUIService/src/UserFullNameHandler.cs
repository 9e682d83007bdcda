/*
 * Returns the full name for the login in the request's first parameter. Only the lookup is inside
 * the try, so its failures come back as Error with the exception message. Reading the parameter
 * happens before the try.
 */
using System;

using Cytebex.POC.DM.Framework;

using Cytebex.POC.DM.UserManagement;

namespace Cytebex.POC.DM.UserServerUIService
{
    /// <summary>
    /// get current logged in user's full name
    /// </summary>
    public class UserFullNameHandler : UserCmdHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = GetResponse( request);
            
            string login = GetRequestUserName( request);
            UserRoleMgr mgr = new UserRoleMgr();

            try
            {
                string fullName = mgr.GetUserFullNameByLogin(login);
                response.Error = false;
                response.Data = fullName;
            }
            catch (System.Exception ex)
            {

                response.Error = true;
                response.Data = ex.Message;
            }

            return response;

        }

    }

}
