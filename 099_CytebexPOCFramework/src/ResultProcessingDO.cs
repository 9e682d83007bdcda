/*
 * Plain data holder for a processing time, a processing status key and a creation time, plus a
 * test-record key that is protected so only the class hierarchy can set it.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class ResultProcessingDO : BaseDO
    {
        public virtual Nullable<System.DateTimeOffset> ProcessingTime {
            get;
            set;
        }
        public virtual Nullable<long> ProcessingStatusID {
            get;
            set;
        }
        protected virtual Nullable<long> TestRecordPKID {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }
    }

}
