/*
 * Describes one range definition for a device or device model, chosen by gender, age bounds and
 * default flags, with its AnalyteRangeLimits children. Ages are held in two forms: DateTimeOffset
 * start and end values, and separate year, month and day counts. Nothing here keeps those two
 * forms in agreement. The device and device model keys follow the same rule as the other data
 * objects: a changed key clears a loaded navigation object with a different ID.
 */
using System;
using System.Collections.Generic;
using System.Data.Spatial;
namespace Cytebex.POC.Framework
{
    public class AnalyteRangeDO:BaseDO
    {
        private Nullable<long> _devicePKID;
        private Nullable<long> _deviceModelPKID;
        private DeviceDO _torreLixDevice;
        private DeviceModelDO _deviceModel;

        public virtual string Gender { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> StartAge { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> EndAge { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
        public virtual string Status { get; set; }
    
        /// <summary>
        /// GeneralDefault, MaleDefault and FemaleDefault are independent nullable flags, and no
        /// code here stops more than one of them from being true.
        /// </summary>
        public virtual Nullable<bool> GeneralDefault { get; set; }
    
        public virtual Nullable<bool> MaleDefault { get; set; }
    
        /// <summary>
        /// Changing the key drops a loaded TORRELIXDevice with a different ID; null always drops it.
        /// </summary>
        protected virtual Nullable<long> DevicePKID
        {
            get { return _devicePKID; }
            set
            {
                if (_devicePKID != value)
                {
                    if (TORRELIXDevice != null && TORRELIXDevice.ID != value)
                    {
                        TORRELIXDevice = null;
                    }
                    _devicePKID = value;
                }
            }
        }
    
        public virtual Nullable<bool> FemaleDefault { get; set; }
    
        /// <summary>
        /// Example: with key 10 and DeviceModel.ID 10, setting 11 clears DeviceModel, and setting
        /// null clears it as well. Setting 10 while the key is already 10 does nothing.
        /// </summary>
        protected virtual Nullable<long> DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {
                if (_deviceModelPKID != value)
                {
                    if (DeviceModel != null && DeviceModel.ID != value)
                    {
                        DeviceModel = null;
                    }
                    _deviceModelPKID = value;
                }
            }
        }
    
        /// <summary>
        /// Key is a plain string property, separate from the inherited GetKey method, which this
        /// class does not override.
        /// </summary>
        public virtual string Key { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> LastModified { get; set; }
    
        public virtual Nullable<int> StartAgeYears { get; set; }
    
        public virtual Nullable<int> StartAgeMonths { get; set; }
    
        public virtual Nullable<int> StartAgeDays { get; set; }
    
        public virtual Nullable<int> EndAgeYears { get; set; }
    
        public virtual Nullable<int> EndAgeMonths { get; set; }
    
        public virtual Nullable<int> EndAgeDays { get; set; }

		#region Navigation properties
		
		private ICollection<AnalyteRangeLimitDO> _analyteRangeLimits;
		public virtual ICollection<AnalyteRangeLimitDO> AnalyteRangeLimits
		{
			get { return _analyteRangeLimits; }
			set
			{
				if (!ReferenceEquals(_analyteRangeLimits, value))
				{
		            _analyteRangeLimits = value;
	            }
	        }
		}

		/// <summary>
		/// Backed by _torreLixDevice and paired with DevicePKID. Assigning it does not change
		/// DevicePKID.
		/// </summary>
		public virtual DeviceDO TORRELIXDevice
		{
			get { return _torreLixDevice; }
			set
			{
				if (!ReferenceEquals(_torreLixDevice, value))
				{
		            _torreLixDevice = value;
	            }
	        }
		}

		public virtual DeviceModelDO DeviceModel
		{
			get { return _deviceModel; }
			set
			{
				if (!ReferenceEquals(_deviceModel, value))
				{
		            _deviceModel = value;
	            }
	        }
		}
		#endregion
    }
}
