/*
 * Serves the "LoadLockoutHistory" command by reading the audit trail for one record and putting
 * the converted list into the response. Execute builds a response that carries over the request's
 * type, guid and command, then dispatches on the command name. The helper runs the load through
 * DMExceptionMgr.Process with a fresh status object, and Execute then turns that status into the
 * response's error flag and message. LoadAuditTrails queries the audit trail manager and returns
 * an empty list when the id is not positive.
 */
using System;
using System.Collections.Generic;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class LoadAuditTrailsHandler : ICmdExecuter
    {
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO() { RequestType = request.RequestType, RequestGuid = request.RequestGuid, Command = request.Command };

            // The status stays null for any command other than "LoadLockoutHistory", and the check
            // below treats that null as "Unsupported command".
            ExceptionStatusDO status = null;
            switch (request.Command)
            {
                case "LoadLockoutHistory":
                    status = _LoadAuditTrailsHandler(request, response);
                    break;
                default:
                    break;
            }

            if (status == null)
            {
                response.Error = true;
                response.Data = "Unsupported command";
            }
            else if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }
            return response;
        }


        private ExceptionStatusDO _LoadAuditTrailsHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status =
                new ExceptionStatusDO();


            DMExceptionMgr.Process((Action)(() =>
            {
                int recordID = 0;
                // The record id comes from the second request parameter. If that text does not
                // parse, TryParse leaves recordID at 0, so the result is an empty list.
                int.TryParse(request.Parameters[1].Value, out recordID);
                response.Data = LoadAuditTrails(recordID);
            }),
                status, null);

            return status;
        }

        public static List<AuditTrailDTO> LoadAuditTrails(int recordID)
        {
            List<AuditTrailDTO> AuditDTOs = new List<AuditTrailDTO>();

            // Ids of zero or below skip the repository entirely. For example, a parameter of "abc"
            // or "-5" yields an empty list.
            if (recordID > 0)
            {
                //Read AuditTrail Records from repository
                AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                bool hasVendorAuditTrailFormError = false;
                string vendorAuditTrailRecordsError = null;

                // Only the function type and the record id narrow the query; every other filter is
                // passed as "All".
                List<AuditTrailDDO> AuditTrailDos = auditTrailMgr.LoadSystemAuditTrail("All", "All",
                                                                                   AuditTrailFunctionType.SelectedPatientHistory.ToString(),
                                                                                   "All", "All", recordID.ToString(),
                                                              out hasVendorAuditTrailFormError, out vendorAuditTrailRecordsError);

                AuditDTOs = AuditTrailConverters.AuditTrailsDOsToDTOs(AuditTrailDos);
            }

            return AuditDTOs;
        }

    }
}
