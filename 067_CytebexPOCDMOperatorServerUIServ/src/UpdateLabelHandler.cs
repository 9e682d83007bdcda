/*
 * Applies one label to a set of records and returns the record IDs together with the resulting
 * label. Process runs the work through DMExceptionMgr.Process. On failure it sets Error and leaves
 * Data as an empty string, with no message. The helper parses the request, calls
 * UpdateLabelToRecords with a DataAccessor it creates, and converts the returned label with SvgMgr
 * for the client.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class UpdateLabelHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                _UpdateLabelHandler(request, response);
            }, status, null);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = string.Empty;
            }
            return response;
        }

        private void _UpdateLabelHandler(Framework.RequestDO request, Framework.ResponseDO response)
        {
            // IDs arrive as one string joined by '~', so "4~9~12" becomes three IDs.
            string[] idList = request.Parameters.Where(c => c.Name == "IDList").FirstOrDefault().Value.Split('~');
            int labelId = 0;
            // The label ID travels in the Comment parameter; text that is not an integer leaves
            // labelId at 0.
            int.TryParse(request.Parameters.Where(c => c.Name == "Comment").FirstOrDefault().Value, out labelId);
            string userID = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value;

            LabelActionResponseData respData = new LabelActionResponseData();
            LabelUIDO labelUIDO = new LabelUIDO();
            DataAccessor accessor = new DataAccessor();
            if (idList != null && idList.Length > 0)
            {
                IOperatorMgr iOperatorMgr = new OperatorMgr();
                // Both the update and the returned label use the same accessor, which is disposed
                // at the end of the method.
                labelUIDO = iOperatorMgr.UpdateLabelToRecords(idList, labelId, userID, accessor);
            }
            respData.RecordIDs = idList;
            // If no update ran, the freshly created, empty LabelUIDO is converted instead.
            respData.Label = SvgMgr.LabelUIDO2LabelDTO(labelUIDO);
            response.Data = respData;
            accessor.Dispose();
        }
    }
}
