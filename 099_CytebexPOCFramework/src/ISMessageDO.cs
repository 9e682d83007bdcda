/*
 * Defines a query message and its response. QueryISMessageDO's constructor creates an empty
 * parameter dictionary and an empty ID list, so callers can add to them at once.
 * QueryResponseISMessageDO's constructor creates an empty response list, while adt and patient
 * start null.
 */
using System; 
using System.Collections.Generic; 
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class QueryISMessageDO : BaseISMessageDO
    {
        public QueryISMessageDO()
        {
            Parameters = new CDictionary<string,object>();
            IdList = new List<String>();
        }

        /// <summary>
        /// Query Condition, Like PatientId, SearchLimits, OperatorId, NumofRecords.
        /// </summary>
        public CDictionary<string, object> Parameters { get; set; }

        /// <summary>
        /// Config means OperatorConfiguration/DeviceConfiguration;
        /// Log means OperationLog
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// T/Q/Ps/Ts TestResults(LOTQ/LOTQ+DTCE/LOTQ+DRE); QCResults(LOTQ); Config/LOG
        /// </summary>
        public List<String> IdList { get; set; }
        
    }

    [DataContract]
    public class QueryResponseISMessageDO : BaseISMessageDO
    {
        public QueryResponseISMessageDO()
        {
            QueryResponseList = new List<TestRecordDO>();
            // record starts as a new, empty TestRecordDO, so reading it gives an object rather
            // than null unless a caller replaces it with null.
            record=new TestRecordDO();
        }

        public List<TestRecordDO> QueryResponseList { get; set; }

        public TestRecordDO record { get; set; }
        public PatientADTDO adt { get; set; }
        public PatientDO patient { get; set; }

        public string QueryResponseStatus { get; set; }

        public string MessageType { get; set; }
        private bool DeviceInitiated { get; set; }
    }
}
