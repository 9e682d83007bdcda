/*
 * Answers a command by returning the audit trail entries for one quality-control record. Execute
 * copies RequestType, RequestGuid and Command into a new response, then runs the load through
 * DMExceptionMgr.Process with an ExceptionStatusDO whose Success and Message are read afterwards.
 * The record ID comes from the request's "ID" parameter, and the result list is placed in the
 * response's Data.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    public class LoadAuditTrailsHandler : ICmdExecuter
    {
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            var statusDO = _LoadAuditTrailsHandler(request, response);
            // On failure the status message replaces Data, so callers must check Error before
            // treating Data as a list.
            if (!statusDO.Success)
            {
                response.Error = true;
                response.Data = statusDO.Message;
            }

            return response;
        }

        private ExceptionStatusDO _LoadAuditTrailsHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process
                (
                    method: () =>
                    {
                        // id stays 0 when the parameter is absent or empty or fails TryParse (for
                        // example "abc"), which later yields an empty list.
                        int id = 0;
                        var idObj = request.Parameters.Where(c => c.Name == "ID").FirstOrDefault();
                        if (idObj != null)
                        {
                            if (!String.IsNullOrEmpty(idObj.Value))
                            {
                                int.TryParse(idObj.Value, out id);
                            }
                        }
                        response.Data = _LoadAuditTrails(id);
                    },
                    expStatus: statusDO
                 );

            return statusDO;
        }


        private List<AuditTrailDTO> _LoadAuditTrails(int recordID)
        {
            List<AuditTrailDTO> auditTrailList = new List<AuditTrailDTO>();
            // IDs of zero or below skip the audit trail query and return an empty, non-null list.
            if (recordID > 0)
            {
                AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                Boolean moreRowsExist;
                String sqlErrorCode;
                // Only the function type and record ID narrow the query, and every other filter is
                // "All"; moreRowsExist and sqlErrorCode are not used.
                var list = auditTrailMgr.LoadSystemAuditTrail("All", "All", AuditTrailFunctionType.QUALITYCONTROLRECORD.ToString(), "All", "All", recordID.ToString(), out moreRowsExist, out sqlErrorCode);
                auditTrailList = AuditTrailConverters.AuditTrailsDOsToDTOs(list);
            }
            return auditTrailList;
        }
    }
}
