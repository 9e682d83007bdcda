/*
 * Holds the QC lockout state for one device. It has six numbered levels, each with a pass flag, a
 * test count and the time of its last good status, plus counters and timestamps for the current
 * lockout. The device relation uses the same protected key and reference pairing as the other
 * records: changing DevicePKID drops an attached Device whose ID differs, while setting Device
 * leaves the key untouched. No code here relates the levels to each other or updates them
 * together, so callers set each field on its own.
 */
using System;
using System.Collections.Generic;using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;using System.Linq;

namespace Cytebex.POC.Framework
{
    public class QCLockoutStatusDO : BaseDO 
    {
        private Nullable<long> _devicePKID;
        /// <summary>
        /// Starting from null, the first non-null assignment always passes the inequality check. If
        /// a Device is already attached and its ID differs from the new value, the Device is set to
        /// null before the key is stored.
        /// </summary>
        protected virtual Nullable<long> DevicePKID
        {
			get { return _devicePKID; }
            set
            {
                if (_devicePKID != value)
                {
                    if (this.Device != null && this.Device.ID != value) 
                    {
                        this.Device = null;
                    }
                    _devicePKID = value;
                }
           }
        }
        public virtual String ProfileType {get;set;}
        /// <summary>
        /// The level fields are nullable, so an unset level stays null, distinct from false or a
        /// zero count.
        /// </summary>
        public virtual Nullable<bool> Level1Status {get;set;}
        public virtual Nullable<long> Level1TestCount {get;set;}
        public virtual Nullable<DateTimeOffset> Level1LastGoodStatus {get;set;}
        public virtual Nullable<bool> Level2Status {get;set;}
        public virtual Nullable<long> Level2TestCount {get;set;}
        public virtual Nullable<DateTimeOffset> Level2LastGoodStatus {get;set;}
        public virtual Nullable<bool> Level3Status {get;set;}
        public virtual Nullable<long> Level3TestCount {get;set;}
        public virtual Nullable<DateTimeOffset> Level3LastGoodStatus {get;set;}
        public virtual Nullable<bool> Level4Status {get;set;}
        public virtual Nullable<long> Level4TestCount {get;set;}
        public virtual Nullable<DateTimeOffset> Level4LastGoodStatus {get;set;}
        public virtual Nullable<bool> Level5Status {get;set;}
        public virtual Nullable<long> Level5TestCount {get;set;}
        public virtual Nullable<DateTimeOffset> Level5LastGoodStatus {get;set;}
        public virtual Nullable<bool> Level6Status {get;set;}
        public virtual Nullable<long> Level6TestCount {get;set;}
        public virtual Nullable<DateTimeOffset> Level6LastGoodStatus {get;set;}
        /// <summary>
        /// Separate from the per-level test counts. Nothing here resets it when TimeOfLockout
        /// changes.
        /// </summary>
        public virtual Nullable<int> TestRunSinceLockout {get;set;}
        public virtual Nullable<DateTimeOffset> TimeOfLockout {get;set;}
        public virtual String LastStatusType {get;set;}
        public virtual Nullable<DateTimeOffset> CreateTime {get;set;}
        
        private DeviceDO _device;
        public virtual DeviceDO Device 
        {
            get { return _device; }
            set
            {
                if(!object.ReferenceEquals(_device,value))
                {
                    _device = value;
                }
            }
            
        }
    }
}
