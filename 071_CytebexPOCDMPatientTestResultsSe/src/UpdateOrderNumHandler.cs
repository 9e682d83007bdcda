/*
 * Handles the UpdateOrderNum command. It reads a record ID, a patient name and an order number
 * from parameters 1 to 3 and passes them to PatientTestRecordMgr.UpdateOrderNum. The work runs
 * inside DMExceptionMgr.Process with a status object. Execute then flags the response as an error
 * and puts the status message in Data when that status reports failure.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class UpdateOrderNumHandler : ICmdExecuter
    {
        /// <summary>
        /// Implement Interface ICmdExecuter
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            var retStatus = _UpdateOrderNum(request, response);

            // On success, Data is never set, so the reply carries only the copied request fields.
            if (!retStatus.Success)
            {
                response.Error = true;
                response.Data = retStatus.Message;
            }

            return response;
        }

        /// <summary>
        /// Handle the UpdateOrderNum command
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        ExceptionStatusDO _UpdateOrderNum(RequestDO request, ResponseDO response)
        {
            var retStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // Parameters are read by position, with index 0 not used here. Convert.ToInt64
                // throws on text that is not a whole number, instead of defaulting the way
                // TryParse would.
                long recordID = Convert.ToInt64(request.Parameters[1].Value);
                String patientName = (String)request.Parameters[2].Value;
                String orderNum = (String)request.Parameters[3].Value;

                var ptRecMgr = new PatientTestRecordMgr(); 
                ptRecMgr.UpdateOrderNum(recordID, patientName, orderNum);
            }, retStatus);

            return retStatus;
        }
    }
}
