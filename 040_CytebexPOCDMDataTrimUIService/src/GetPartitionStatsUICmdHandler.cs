/*
 * Returns key and volume statistics for the partitions of one of two tables, chosen by the
 * TableName parameter. The UI name is mapped to a table name. A mapped name of TORRELIXTestRecord
 * selects the test-record key stats, and any other mapped name selects the audit-trail stats. The
 * mapped name also feeds the volume query.
 */
using System.Linq;
using Cytebex.POC.DM.DataTrimming;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.DataTrimUIService
{
    class GetPartitionStatsUICmdHandler : BaseHandler, IDataTrimUICmd
    {
        public string CmdName
        {
            get
            {
                return "GetPartitionStats";
            }
        }

        #region Process
        public override ResponseDO Process(RequestDO request)
        {
            Dictionary<string, string> dictTblNames = new Dictionary<string, string>()
            {
                {"AuditTrails","APOCDMAuditTrail"},
                {"TestRecords","TORRELIXTestRecord"}
            };

            // The parameter name is matched case-insensitively, but the dictionary lookup inside
            // the delegate uses the default case-sensitive comparer. TableName must therefore be
            // exactly AuditTrails or TestRecords; any other value makes the indexer throw inside
            // the guarded delegate.
            var item = request.Parameters.Where(n => string.Compare(n.Name, "TableName", true) == 0).FirstOrDefault();
            var tableName = item.Value;
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO state = new ExceptionStatusDO();

            DMExceptionMgr.Process(
                () =>
                {
                    var dictionary = dictTblNames[tableName] == "TORRELIXTestRecord" ? TrimEngine.Get_All_PartitionKeyStatsTestRecords() : TrimEngine.Get_All_PartitionKeyStatsAuditTrails();
                    var dictionaryVolume = TrimEngine.Get_All_PartitionVolumeStats(dictTblNames[tableName]);
                    response.Data = new { dictionary, dictionaryVolume };
                },
                "ErrUnableToGetPartitionStats",
                state);

            if (!state.Success)
            {
                response.Error = true;
                response.Data = state.Message;
            }

            return response;
        }
        #endregion
    }

}
