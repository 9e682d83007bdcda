/*
 * Links an analyte to a device model with an optional instrument low and high pair. It uses the
 * same scheme as the other link objects: protected keys clear a mismatched navigation object, and
 * navigation setters leave the keys alone.
 */
using System;
using System.Data.Spatial;
namespace Cytebex.POC.Framework
{
    public class AnalyteByDeviceModelDO:BaseDO
    {
        private long _analytePKID;
        private long _deviceModelPKID;
        private AnalyteDO _analyte;
        private DeviceModelDO _deviceModel;

        /// <summary>
        /// Nothing here checks that InstrumentLow is below InstrumentHigh, and either value may be
        /// null on its own.
        /// </summary>
        public virtual Nullable<decimal> InstrumentHigh { get; set; }
    
        public virtual Nullable<decimal> InstrumentLow { get; set; }
    
        protected virtual long AnalytePKID
        {
            get { return _analytePKID; }
            set
            {
                if (_analytePKID != value)
                {
                    if (Analyte != null && Analyte.ID != value)
                    {
                        Analyte = null;
                    }
                    _analytePKID = value;
                }
            }
        }
    
        /// <summary>
        /// Clears DeviceModel only when one is loaded with an ID other than the new key, then
        /// stores the key. Assigning the current key again is ignored.
        /// </summary>
        protected virtual long DeviceModelPKID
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
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }

		#region Navigation properties

		public virtual AnalyteDO Analyte
		{
			get { return _analyte; }
			set
			{
				if (!ReferenceEquals(_analyte, value))
				{
		            _analyte = value;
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
