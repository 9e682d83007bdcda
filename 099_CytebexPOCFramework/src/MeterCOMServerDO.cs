/*
 * Describes a meter COM server: its number, its service and active flags, its version, its update
 * and creation times, and its links to facilities.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class MeterCOMServerDO : BaseDO
    {
        private ICollection<MeterCOMServerByFacilityDO> _meterCOMServerByFacilities;
        
        /// <summary>
        /// MeterCOMID is an Int32 of its own, and nothing here ties it to any other key.
        /// </summary>
        public virtual Int32 MeterCOMID
        {
            get;
            set;
        }

        /// <summary>
        /// The three flags are nullable, so each can be true, false or null, and nothing here
        /// treats null as false.
        /// </summary>
        public virtual Nullable<bool> CommSvcActive
        {
            get;
            set;
        }

        public virtual Nullable<bool> CacheUpdateSvcActive
        {
            get;
            set;
        }

        public virtual Nullable<bool> Active
        {
            get;
            set;
        }

        /// <summary>
        /// UpdateDTT is a DateTime without an offset, while CreateTime is a nullable
        /// DateTimeOffset.
        /// </summary>
        public virtual Nullable<DateTime> UpdateDTT
        {
            get;
            set;
        }

        public virtual string Version
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        /// <summary>
        /// The collection is null until assigned, and assigning the same reference again changes
        /// nothing.
        /// </summary>
        public virtual ICollection<MeterCOMServerByFacilityDO> MeterCOMServerByFacilities
        {
            get
            {
                return _meterCOMServerByFacilities;
            }

            set
            {
                if (!Object.ReferenceEquals(_meterCOMServerByFacilities, value))
                {
                    _meterCOMServerByFacilities = value;
                }
            }
        }
    }
}
