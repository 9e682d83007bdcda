using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using System.Linq.Expressions;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// This handler is used to load all meter com services.
    /// </summary>
    public class LoadMeterCOMServerHandler : BaseHandler
    {
        /// <summary>
        /// The main handler for the LoadMeterCOMServerHandler command. 
        /// The method reads the meter com server list from database.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();
            MeterCOMServerContentDTO dataContainer = new MeterCOMServerContentDTO();
            DMExceptionMgr.Process(() =>
            {
                CommandParameterDO parameter = request.Parameters.Where
                           (c => c.Name == "userID").FirstOrDefault();
                string userID = (parameter != null ? parameter.Value : null);

                // Fixed key naming the column layout; with userID it selects the per-user grid
                // configuration.
                string serviceName = "MeterCOMServiceControlConfig";

                dataContainer.ConfigData = MeterCOMServiceColumnConfig.LoadControlConfig(serviceName, userID);

                MeterCOMServerDS ds = new MeterCOMServerDS();
                dataContainer.gridData = ds.LoadGridData();

                // An empty grid leaves DetailItem unset, so the client gets no preselected record.
                if (dataContainer.gridData.Count > 0)
                {
                    //select the first item on the list, and get the detail
                    long firstItemID = dataContainer.gridData.First().ID;
                    // The detail is looked up by the string form of the first row's ID, the same
                    // path as the by-ID handler.
                    response.DetailItem = ds.GetMeterCOMDataByID(firstItemID.ToString());
                }

                response.Data = dataContainer;
            }, resCode);

            if (resCode.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // Replacing Data drops the partly filled container, but DetailItem may still hold
                // a value set before the failure.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                       new string[] { resCode.Message });
            }
            return response;
        }
    }
}
