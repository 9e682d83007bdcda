using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.UserManagement;
using System.Resources;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    /// <summary>
    /// Sets the culture for labels from the first request parameter and returns an empty response.
    /// </summary>
    public class GlobalLoadHandler: BaseHandler
    {
        private IGlobalMgr globalMgr = CommonObjectFactory.CreateObject(ObjectNames.GlobalMgr) as IGlobalMgr;

        /// <summary>
        /// This handling function will translate the culture abbreviation string into real culture culture. 
        /// </summary>
        /// <param name="request"></param>
        /// <returns>ResponseDO - responses the new data to the caller</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            // Throws when the request has no parameters.
            LabelMgr.InitializeCulture(request.Parameters[0].Value);
           
            return response;
        }       
    } 
}
