/*
 * Data object holding a status, a required CreateTime, nullable acknowledgement and pending times
 * and a timeout flag for one test record, which it references only by key.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Framework
{
    public class TestRecordLISDO : BaseDO
    {
        public virtual long TestRecordPKID { get; set; }

        public virtual string Status { get; set; }

        public virtual DateTime CreateTime { get; set; }

        public virtual DateTime? CommunicationAckTime { get; set; }

        public virtual DateTime? ApplicationAckTime { get; set; }

        public virtual DateTime? PendingTime { get; set; }

        public virtual bool? CommTimeout { get; set; }
    }
}
