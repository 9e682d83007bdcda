/*
 * Reads and changes whether QC test records are omitted. Execute dispatches on the command to one
 * of two handlers, and each runs its work inside DMExceptionMgr.Process with a fresh status. An
 * unmatched command gives an unsupported-command error, and a failed status gives an error
 * carrying its message. Both handlers read positional request parameters from index 1 on and use
 * the one QCTestRecordMgr held by the handler.
 */
using System;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    /// <summary>
    /// Command handler to manage QC test exclusion
    /// </summary>
    public class OmitHandler : ICmdExecuter
    {
        #region Instance Variables
        QCTestRecordMgr _qcTestRecordMgr = new QCTestRecordMgr();
        #endregion Instance Variables

        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO status = null;
            switch (request.Command)
            {
                case "GetExclusionStatus":
                    status = _GetExclusionStatusHandler(request, response);
                    break;
                case "ExlusionInclusion":
                    status = _ExlusionInclusionHandler(request, response);
                    break;
            }
            if (status == null)
            {
                response.Error = true;
                response.Data = CommonLabelConstants.Unsupportedcommand;
            }
            else if (!status.Success)
            {
                //Exception occurred.
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }

        private ExceptionStatusDO _ExlusionInclusionHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate ()
            {
                char[] delimiterChars = { '~' };
                // Parameter 1 lists entries like 12:1~15:0, each a record id and a flag; here
                // record 12 is omitted and record 15 is included.
                string[] ids = request.Parameters[1].Value.Split(delimiterChars);
                if (ids != null)
                {
                    foreach (string id in ids)
                    {
                        int qcId = 0;
                        bool omit = false;
                        // An entry without ':' makes idl[1] throw, which ends the loop inside
                        // Process after the earlier entries were already applied.
                        string[] idl = id.Split(':');
                        bool result = int.TryParse(idl[0], out qcId);
                        if (result)
                        {
                            int value = 0;
                            // Any flag above 0 means omit. A flag of 0 or a negative flag leaves
                            // omit false, and an unparsable flag also causes the entry to be
                            // skipped.
                            result = int.TryParse(idl[1], out value);
                            if (value > 0)
                                omit = true;
                        }

                        if (result && qcId > 0)
                        {
                            // The same reason and user from parameters 2 and 3 are applied to
                            // every entry.
                            string reason = request.Parameters[2].Value;
                            string user = request.Parameters[3].Value;
                            _qcTestRecordMgr.MarkQCTestOmitted(qcId, reason, user, omit);
                        }
                    }
                }
            }, status);

            return status;
        }

        private ExceptionStatusDO _GetExclusionStatusHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate ()
            {
                string testRecordId = request.Parameters[1].Value;
                string location = request.Parameters[2].Value;
                // A non-numeric record id makes Convert.ToInt64 throw before any lookup, so Data
                // is not set.
                ExclusionStatusDTO dto = _qcTestRecordMgr.GetExclusionStatus(Convert.ToInt64(testRecordId),location);
                response.Data = dto;
            }, status);
            return status;
        }
    }
}
