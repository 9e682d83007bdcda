/*
 * Fills the audit trail with simulated records for testing. CreateAuditTrail gets one DataAccessor
 * and calls CreateRecord once per requested record; each record repeats fixed test values but
 * takes the current local time and a new GUID, and is saved on its own.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class AuditrailSim
    {
        private Random random = new Random();

        public static void CreateAuditTrail(int count)
        {
           
            var da = DataAccessor.GetInstance();
            // A count of zero or less saves nothing.
            for (var i = 0; i < count; i++)
            {
                CreateRecord(da);
                
            }

        }
        public static void CreateRecord(DataAccessor da)
        {
            AuditTrailDO audittrailDO = new AuditTrailDO();


            audittrailDO.FunctionType = TestConstants.FunctionType;
            audittrailDO.UserID = TestConstants.User;
            audittrailDO.ObjectName = "MyObejct";
            audittrailDO.ObjectID = "123";
            audittrailDO.EventName = "MyEvent";
            audittrailDO.Detail = "MyDetail";
            audittrailDO.CreateTime = DateTime.Now;
            audittrailDO.SequenceNum = Guid.NewGuid();
            da.SaveChanges(audittrailDO);
        }

        }
}
