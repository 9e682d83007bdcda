using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    /// <summary>
    /// Calculates the global date range for the requested range selection
    /// </summary>
    public class GetGlobalDatesHandler : BaseHandler
    {
        /// <summary>
        /// Expects the range key at index 1. Fewer than two parameters throws, and no exception
        /// wrapper is used here.
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            string dateRange = request.Parameters[1].Value;
            response.Data = GlobalDateMgr.CalculateDateRange(dateRange);
            return response;
        }
    }
}
