/*
 * Applies one label to a set of QC test records and returns the record IDs together with the
 * resulting label converted to a DTO. The named parameters supply the '~'-joined record IDs
 * ("IDList"), the label ID (carried in "Comment") and the user ("UserID"). A DataAccessor is
 * created for the request, passed to UpdateLabelToRecords and disposed after the response data is
 * set. Failures reach the client as in the other handlers: Error is set and the message replaces
 * Data.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    public class UpdateLabelHandler : ICmdExecuter
    {
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO { RequestType = request.RequestType, RequestGuid = request.RequestGuid, Command = request.Command };
            var status = _UpdateLabelHandler(request, response);
            if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }

        private ExceptionStatusDO _UpdateLabelHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // load test record info and qc info first
                string[] recordIDArray = request.Parameters.Where(c => c.Name == "IDList").FirstOrDefault().Value.Split('~');
                int labelID = 0;
                // The label ID travels in the parameter named "Comment"; text that does not parse
                // leaves it at 0.
                int.TryParse(request.Parameters.Where(c => c.Name == "Comment").FirstOrDefault().Value, out labelID);
                string userName = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault().Value;

                var labelResponseData = new LabelActionResponseData();

                Cytebex.POC.Framework.LabelUIDO labelUIDO = new LabelUIDO();

                DataAccessor dal = new DataAccessor();
                // Split always returns at least one element, so the update runs for any IDList
                // value and replaces the default LabelUIDO.
                if (recordIDArray != null && recordIDArray.Length > 0)
                {
                    var qCTestRecordMgr = new QCTestRecordMgr();
                    labelUIDO = qCTestRecordMgr.UpdateLabelToRecords(recordIDArray, labelID, userName, dal);
                }

                labelResponseData.RecordIDs = recordIDArray;
                labelResponseData.Label = SvgMgr.LabelUIDO2LabelDTO(labelUIDO);
                response.Data = labelResponseData;
                // The accessor is disposed only after the label DTO is built from the update
                // result.
                dal.Dispose();
            }, status);
            return status;
        }
    }
}
