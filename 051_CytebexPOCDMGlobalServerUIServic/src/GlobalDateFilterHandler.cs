using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.GlobalServerUIService
{
    /// <summary>
    /// This class is to get the global filter Date Preferences
    /// </summary>
    class GlobalDateFilterHandler: BaseHandler
    {
        /// <summary>
        /// Created for each handler instance. Process here does not use it.
        /// </summary>
        private IGlobalMgr globalMgr = CommonObjectFactory.CreateObject(ObjectNames.GlobalMgr) as IGlobalMgr;

        /// <summary>
        /// This function returns the default global date range. 
        /// </summary>
        /// <param name="request"></param>
        /// <returns>ResponseDO - responses the new data to the caller</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            // Ignores the request parameters and always returns the default range.
            response.Data = FilterMgr.GetDefaultGlobalDateRange();
            return response;
        }    
    }
}
