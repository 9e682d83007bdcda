/*
 * Returns the certification history entries for one record, identified by the Data parameter, as a
 * list of OCMHistoryDTO from OCMDataSource. The loader runs inside DMExceptionMgr.Process. On
 * failure the response carries a formatted label built from the status message instead of the
 * list, and Error is set.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class LoadCertificationHistoryHandler : BaseHandler
    {
        const string _UserID = "UserID";
        const string _Data = "Data";
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _LoadCertificationHistory(request, response);
            }, status);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }
        private void _LoadCertificationHistory(RequestDO request, ResponseDO response)
        {
            OCMDataSource ocmDataSource = new OCMDataSource();
            string userID = string.Empty;
            // A missing UserID leaves userID as an empty string; a missing Data parameter fails on
            // .Value inside the wrapped call.
            CommandParameterDO userIDParm = request.Parameters.Where(c => c.Name == _UserID).FirstOrDefault();
            string cmbID = request.Parameters.Where(c => c.Name == _Data).FirstOrDefault().Value;
            if (userIDParm != null)
            {
                userID = userIDParm.Value;
            }
            List<OCMHistoryDTO> _List = ocmDataSource.LoadCertificationHistory(userID, cmbID);
            response.Data = _List;
        }
    }
}
