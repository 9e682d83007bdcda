/*
 * Builds a new audit trail record by copying the fields of a randomly chosen existing row, giving
 * the copy a fresh sequence number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class AuditTrailRecord 
    {
        public AuditTrailRecord()
        {
        }

        /// <summary>
        /// The seed ID comes from SeedObjectIdRepository's list, which is loaded once at startup;
        /// the passed DataAccessor then fetches that row, and ElementAt(0) throws
        /// ArgumentOutOfRangeException if the row no longer exists.
        /// </summary>
        public AuditTrailDO CreateAuditTrailRecord(DataAccessor da)
        {
            //get a random seed audit trail record from the database
            long recIndex = SeedObjectIdRepository.Instance.getRandomSeedAuditTrailRecordID();
            List<AuditTrailDO> queryResult = da.LoadQuery<AuditTrailDO>().Where(c => c.ID == recIndex).ToList();
            AuditTrailDO auditTrailDO_db = queryResult.ElementAt(0);

            //
            // Generate Audit Trail Record:
            //
            AuditTrailDO _auditTrailDO = new AuditTrailDO();
            // A new Guid on each call keeps copies of the same seed distinct; ID is left unset on
            // the copy.
            _auditTrailDO.SequenceNum = Guid.NewGuid();
            _auditTrailDO.AppID = auditTrailDO_db.AppID;
            _auditTrailDO.FunctionType = auditTrailDO_db.FunctionType;
            _auditTrailDO.UserID = auditTrailDO_db.UserID;
            _auditTrailDO.ObjectID = auditTrailDO_db.ObjectID;
            _auditTrailDO.ObjectName = auditTrailDO_db.ObjectName;
            _auditTrailDO.EventName = auditTrailDO_db.EventName;
            _auditTrailDO.Detail = auditTrailDO_db.Detail;
            _auditTrailDO.SPTransferred = auditTrailDO_db.SPTransferred;
            _auditTrailDO.IsException = auditTrailDO_db.IsException;

            return _auditTrailDO;
        }
    }
}
