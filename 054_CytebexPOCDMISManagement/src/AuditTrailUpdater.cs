/*
 * Writes a system audit entry recording that a test record's LIS status was updated, keyed by the
 * record ID and carrying the status message's error type. Exceptions raised while saving are
 * logged rather than rethrown.
 */
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.ISManagement
{
    public class AuditTrailUpdater
    {
        public static void UpdateAuditTrail(TestRecordDO testRecord, StatusISMessageDO statusMessage)
        {
            try
            {
                AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.SYSTEM, AuditTrailEventName.RECORD_LIS_STATUS_UPDATED, false,
                    "System", testRecord.ID.ToString(),
                    statusMessage.ErrorType.ToString(), AuditTrailEventName.RECORD_LIS_STATUS_UPDATED.ToString(), null);
            }
            catch (Exception ex)
            {
                // Logging here means a failed audit does not stop the status update that called
                // it.
                TraceLog.LogException("AuditTrailUpdater", ex);
            }
        }
    }
}
