/*
 * Records one audit entry for a location: who acted, the action, its detail and when, with a
 * nullable location key and no location object.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class LocationAuditDO : BaseDO
    {
        public virtual Nullable<long> LocationPKID
        {
            get;
            set;
        }

        public virtual string UserLogin
        {
            get;
            set;
        }

        public virtual string Action
        {
            get;
            set;
        }

        public virtual string Detail
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }
    }
}
