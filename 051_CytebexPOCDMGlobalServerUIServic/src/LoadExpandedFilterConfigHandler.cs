/*
 * Returns the combined filter config for the filter type named in parameter 1, with every filter's
 * outbound data filled by FilterMgr and no narrowing to particular records. The work runs under
 * DMExceptionMgr.Process. On failure the response is flagged as an error, and its Data becomes a
 * failure text instead of the config.
 */
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class LoadExpandedFilterConfigHandler : BaseHandler
    {
        #region Overrides of BaseHandler
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            
            DMExceptionMgr.Process(() =>
            {
                string filterId = request.Parameters[0].Value;
                string filterTypeString = request.Parameters[1].Value;
                

                IFilterMgr filterMgr = new FilterMgr();
                ComboFilterConfigDO comboFilterConfigDo = FilterConstants.LookupFilterConfigByFilterType(filterTypeString);
                filterMgr.LoadFilterOutboundData(comboFilterConfigDo.CombFilters.ToList<FilterDO>());
                response.Data = (object)comboFilterConfigDo;
                

               
            }, status);

            if (!status.Success)
            {
                response.Error = true;

                response.Data = "Failed: " + status.Message;
            }

            return response;
        }
        #endregion
    }
}
