/*
 * Returns every role as DataElement entries from UserRoleMgr. The request's parameters are not
 * read, and exceptions are not caught here.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserManagement;

namespace Cytebex.POC.DM.UserServerUIService
{
    public class LoadRoleHandler : UserCmdHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            
            ResponseDO response = GetResponse( request);
            
          UserRoleMgr mgr = new UserRoleMgr();
          DataElement[] roleNames = mgr.LoadRoleDataElements();
            
            response.Data = roleNames;

            return response;


        }

    }

}
