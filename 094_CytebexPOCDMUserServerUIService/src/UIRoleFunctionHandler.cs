/*
 * Returns the function definition of the role named in the request's first parameter, found
 * through UIRoleFunctionAccess. Data is null when no role matches.
 */
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserServerUIService.BusinessService;

namespace Cytebex.POC.DM.UserServerUIService
{
    public class UIRoleFunctionHandler : UserCmdHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            // This read happens before the response is built, so an empty parameter list throws
            // before anything else.
            string roleName = request.Parameters[0].Value;

		    ResponseDO response = GetResponse(request); 

            UIRoleFunctionAccess uiFuncAccess = new UIRoleFunctionAccess();
            
            RoleFunctionDTO roleFunc = uiFuncAccess.GetFunctionList(roleName);

            response.Data = roleFunc;
 
            return response;
           
            
        }

    }

}
